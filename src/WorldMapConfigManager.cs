using System.Collections.Generic;

/// <summary>
/// The world map table, loaded on the first Instance() call and looked up by entry ID or by the
/// level an entry opens.
/// </summary>
public class WorldMapConfigManager
{
    private const string CSV_PATH = "worldMap_mobile";

    private static WorldMapConfigManager ms_Instance;

    private List<WorldMapConfig> m_List = new List<WorldMapConfig>();

    public static WorldMapConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new WorldMapConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            WorldMapConfig cfg = new WorldMapConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.BigWorldID = int.Parse(sc["BigWorldID"]);
            cfg.Name = sc["Name"];
            cfg.LevelID = int.Parse(sc["LevelID"]);
            cfg.Level_Lv = int.Parse(sc["Level_Lv"]);
            cfg.ActionPointCost = int.Parse(sc["ActionPointCost"]);
            cfg.SweepLimitToday = int.Parse(sc["SweepLimitToday"]);
            m_List.Add(cfg);
        }
    }

    /// <summary>
    /// Null for an unknown entry.
    /// </summary>
    public WorldMapConfig GetWorldMapConfig(int iID)
    {
        return m_List.Find(cfg => cfg.ID == iID);
    }

    /// <summary>
    /// The entries that open the level, in table order; empty when none does.
    /// </summary>
    public WorldMapConfig[] FindWorldMapCfgByLevelID(int iLevelID)
    {
        return m_List.FindAll(cfg => cfg.LevelID == iLevelID).ToArray();
    }
}
