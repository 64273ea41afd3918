/// <summary>
/// One reward line of the level clearing screen.
/// </summary>
public class LevelClearingAward
{
    public uint itemID;
    public int reward;
}
