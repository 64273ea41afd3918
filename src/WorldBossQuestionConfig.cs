/// <summary>
/// One question of the world boss quiz (WorldBossQuestionConfigManager): the question, its two
/// answers, and whether the first one is right.
/// </summary>
public class WorldBossQuestionConfig
{
    public int ID;
    public string Question;
    public string OptionA;
    public string OptionB;
    public bool RightA;
}
