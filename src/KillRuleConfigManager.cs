using System.Collections.Generic;

/// <summary>
/// The sacred ruins kill notice table, loaded on the first Instance() call and looked up by notice ID.
/// </summary>
public class KillRuleConfigManager
{
    private const string CSV_PATH = "killRule_mobile";

    private static KillRuleConfigManager ms_Instance;

    private Dictionary<byte, KillRuleConfig> m_Dict = new Dictionary<byte, KillRuleConfig>();

    public static KillRuleConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new KillRuleConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            KillRuleConfig cfg = new KillRuleConfig();
            cfg.ID = byte.Parse(sc["ID"]);
            cfg.Notice = sc["Notice"];
            cfg.ArgCount = int.Parse(sc["ArgCount"]);
            cfg.Background = sc["Background"];
            cfg.Voice = sc["Voice"];
            cfg.RuleType = byte.Parse(sc["RuleType"]);
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown notice.
    /// </summary>
    public KillRuleConfig GetKillRuleConfig(byte byID)
    {
        KillRuleConfig cfg;
        m_Dict.TryGetValue(byID, out cfg);
        return cfg;
    }
}
