using System.Collections.Generic;

/// <summary>
/// The world boss table, loaded when the singleton is created and looked up by boss ID.
/// </summary>
public class WorldBossConfigManager : TSingleton<WorldBossConfigManager>
{
    private const string CSV_PATH = "worldBoss_mobile";

    private Dictionary<int, WorldBossConfig> m_Dict = new Dictionary<int, WorldBossConfig>();

    public WorldBossConfigManager()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            WorldBossConfig cfg = new WorldBossConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.Name = sc["Name"];
            cfg.BossMonsterID = int.Parse(sc["BossMonsterID"]);
            cfg.LevelID = int.Parse(sc["LevelID"]);
            cfg.LimitLevel = int.Parse(sc["LimitLevel"]);
            cfg.OpenTime = int.Parse(sc["OpenTime"]);
            cfg.CoinCost = int.Parse(sc["CoinCost"]);
            cfg.CrystalCost = int.Parse(sc["CrystalCost"]);
            cfg.Buff1Max = int.Parse(sc["Buff1Max"]);
            cfg.Buff2Max = int.Parse(sc["Buff2Max"]);
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown boss.
    /// </summary>
    public WorldBossConfig GetWorldBossConfig(int iID)
    {
        WorldBossConfig cfg;
        m_Dict.TryGetValue(iID, out cfg);
        return cfg;
    }
}
