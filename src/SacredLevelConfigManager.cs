using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The sacred ruins level table, loaded on the first Instance() call and looked up by ID.
/// </summary>
public class SacredLevelConfigManager
{
    private const string CSV_PATH = "sacredLevel_mobile";

    private static SacredLevelConfigManager ms_Instance;

    private Dictionary<int, SacredLevelConfig> m_Dict = new Dictionary<int, SacredLevelConfig>();

    public static SacredLevelConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new SacredLevelConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            SacredLevelConfig cfg = new SacredLevelConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.reborntime = int.Parse(sc["reborntime"]);
            cfg.speed = float.Parse(sc["speed"], CultureInfo.InvariantCulture);
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public SacredLevelConfig GetSacredLevelConfig(int iID)
    {
        SacredLevelConfig cfg;
        m_Dict.TryGetValue(iID, out cfg);
        return cfg;
    }
}
