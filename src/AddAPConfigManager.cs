using System.Collections.Generic;

/// <summary>
/// The action point price table, loaded on the first Instance() call and looked up by the number of
/// the purchase.
/// </summary>
public class AddAPConfigManager
{
    private const string CSV_PATH = "addAP_mobile";

    private static AddAPConfigManager ms_Instance;

    private Dictionary<int, AddAPConfig> m_Dict = new Dictionary<int, AddAPConfig>();

    public static AddAPConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new AddAPConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            AddAPConfig cfg = new AddAPConfig();
            cfg.times = int.Parse(sc["times"]);
            cfg.cost_crystal = uint.Parse(sc["cost_crystal"]);
            cfg.add_ap = int.Parse(sc["add_ap"]);
            m_Dict[cfg.times] = cfg;
        }
    }

    /// <summary>
    /// Null past the last purchase the table prices.
    /// </summary>
    public AddAPConfig GetAPConfigFromCSV(int iTimes)
    {
        AddAPConfig cfg;
        m_Dict.TryGetValue(iTimes, out cfg);
        return cfg;
    }
}
