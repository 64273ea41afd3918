/// <summary>
/// One world boss as the world boss list shows it.
/// </summary>
public class WorldBossLevelData
{
    public int bossId;
    public string bossName;
    public int levelId;
    public int needLevel;
    public string atlas;
    public string icon;
    public string startTime;
    public string endTime;
    public E_WorldBossBattle eBattle;
    public int leftEnterSeconds;
}
