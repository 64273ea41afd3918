/*
 * Reads the activity exchange CSV once, on the first Instance() call, into a dictionary keyed by
 * activityID, and GetDataById serves lookups from it. Each row holds four conditions, each an ID
 * with a count, and one reward ID with its count.
 */
using System.Collections.Generic;

/// <summary>
/// The activity exchange table, loaded on the first Instance() call and looked up by activity ID.
/// </summary>
public class ActivityExchangeConfigManager
{
    private const string CSV_PATH = "activityExchange_mobile";

    private static ActivityExchangeConfigManager ms_Instance;

    /// <summary>
    /// A repeated activityID keeps the last row read.
    /// </summary>
    private Dictionary<uint, ActivityExchangeConfig> m_Dict = new Dictionary<uint, ActivityExchangeConfig>();

    public static ActivityExchangeConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new ActivityExchangeConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            ActivityExchangeConfig cfg = new ActivityExchangeConfig();
            // uint and ushort parsing throw on negative or oversize cells, so a bad cell stops
            // loading during the first Instance() call.
            cfg.activityID = uint.Parse(sc["activityID"]);
            cfg.activityTagID = ushort.Parse(sc["activityTagID"]);
            cfg.Count = int.Parse(sc["Count"]);
            cfg.Condition_A = uint.Parse(sc["Condition_A"]);
            cfg.Condition_A_Num = int.Parse(sc["Condition_A_Num"]);
            cfg.Condition_B = uint.Parse(sc["Condition_B"]);
            cfg.Condition_B_Num = int.Parse(sc["Condition_B_Num"]);
            cfg.Condition_C = uint.Parse(sc["Condition_C"]);
            cfg.Condition_C_Num = int.Parse(sc["Condition_C_Num"]);
            cfg.Condition_D = uint.Parse(sc["Condition_D"]);
            cfg.Condition_D_Num = int.Parse(sc["Condition_D_Num"]);
            cfg.rewards_ID = uint.Parse(sc["rewards_ID"]);
            cfg.rewards_Num = int.Parse(sc["rewards_Num"]);
            m_Dict[cfg.activityID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public ActivityExchangeConfig GetDataById(uint uiActivityID)
    {
        ActivityExchangeConfig cfg;
        // A missing key leaves cfg null rather than throwing.
        m_Dict.TryGetValue(uiActivityID, out cfg);
        return cfg;
    }
}
