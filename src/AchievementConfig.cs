/// <summary>
/// One achievement of the achievement table (AchievementConfigManager). Achievements form chains
/// through nextId; prevId and headId (the chain's first achievement) are worked out on loading.
/// isEstablished and isRewarded are the player's state, as the server reports it.
/// </summary>
public class AchievementConfig
{
    public int id;
    public string name;
    public string icon;
    /// <summary>
    /// ACHIEVE_TYPE and its parameters (for PERFORM_SKILL: the job, the skill and the count).
    /// </summary>
    public int type;
    public int param1;
    public int param2;
    public int param3;
    /// <summary>
    /// The counter the server reports progress for.
    /// </summary>
    public int condition;
    public int reward;
    public int nextId;
    public int prevId;
    public int headId;
    public bool isEstablished;
    public bool isRewarded;
}
