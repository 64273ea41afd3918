/// <summary>
/// A won PVE level's results as the victory screen (LevelClearingUI) shows them.
/// </summary>
public class LevelPVEClearingData
{
    public LevelClearingUI.E_LevelType type;
    public int starCount;
    public uint clearedTime;
    public int maxHit;
    public int coin;
    public int exp;
    public UIItem[] dropItems;
}
