/// <summary>
/// One kingdom (dungeon) boss as the dungeon boss list shows it.
/// </summary>
public class DungeonBossData
{
    public UnionBossConfig Cfg;
    public string Icon;
    public string BossName;
    public DUNGEON_TYPE DungeonType;
    public uint LeftFightingSeconds;
    public float BloodPercent;
    public int GoldCost;
}
