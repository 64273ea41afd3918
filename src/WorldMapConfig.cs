/// <summary>
/// One level entry of the world map (WorldMapConfigManager): the chapter (big world) it lies in,
/// its name, the level it opens, the player level it needs, its action point cost and how often it
/// may be swept a day.
/// </summary>
public class WorldMapConfig
{
    public int ID;
    public int BigWorldID;
    public string Name;
    public int LevelID;
    public int Level_Lv;
    public int ActionPointCost;
    public int SweepLimitToday;
}
