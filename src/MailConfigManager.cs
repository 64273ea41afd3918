using System.Collections.Generic;

/// <summary>
/// The system broadcast text table, loaded on the first Instance() call and looked up by reason.
/// </summary>
public class MailConfigManager
{
    private const string CSV_PATH = "mail_mobile";

    private static MailConfigManager ms_Instance;

    private Dictionary<int, MailConfig> m_Dict = new Dictionary<int, MailConfig>();

    public static MailConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new MailConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            MailConfig cfg = new MailConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.content = sc["content"];
            cfg.argCount = int.Parse(sc["argCount"]);
            cfg.showinworld = sc["showinworld"] == "1";
            cfg.priority = sc["priority"] == "1";
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown reason.
    /// </summary>
    public MailConfig GetMailConfigFromCSV(int iID)
    {
        MailConfig cfg;
        m_Dict.TryGetValue(iID, out cfg);
        return cfg;
    }
}
