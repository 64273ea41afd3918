/// <summary>
/// One row of the fight evaluation table (FightEvaluationConfigManager): a system that adds to the
/// player's power, at one level, with the name and icon its row shows.
/// </summary>
public class FightEvaluationConfig
{
    public E_FIGHTEVALUATION_TYPE Type;
    public int Level;
    public string Name;
    public string Icon;
}
