using System.Collections.Generic;

/// <summary>
/// The operating activity table, loaded on the first Instance() call and looked up by activity ID.
/// </summary>
public class OpenActivityConfigManager
{
    private const string CSV_PATH = "openActivity_mobile";

    private static OpenActivityConfigManager ms_Instance;

    private Dictionary<int, ActivityConfig> m_Dict = new Dictionary<int, ActivityConfig>();

    public static OpenActivityConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new OpenActivityConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            ActivityConfig cfg = new ActivityConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.tagName = sc["tagName"];
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public ActivityConfig GetActiviConfigByActiviID(int iActivityID)
    {
        ActivityConfig cfg;
        m_Dict.TryGetValue(iActivityID, out cfg);
        return cfg;
    }
}
