/// <summary>
/// One world boss (WorldBossConfigManager): its monster and level, the player level it needs, the
/// minute of the day it opens, and the price and highest level of its two buffs.
/// </summary>
public class WorldBossConfig
{
    public int ID;
    public string Name;
    public int BossMonsterID;
    public int LevelID;
    public int LimitLevel;
    public int OpenTime;
    public int CoinCost;
    public int CrystalCost;
    public int Buff1Max;
    public int Buff2Max;
}
