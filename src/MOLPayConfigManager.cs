using System.Collections.Generic;

/// <summary>
/// The MOL prepaid card package table, loaded on the first Instance() call and looked up by package
/// ID or card kind.
/// </summary>
public class MOLPayConfigManager
{
    private const string CSV_PATH = "molPay_mobile";

    private static MOLPayConfigManager ms_Instance;

    private List<MOLPayConfig> m_List = new List<MOLPayConfig>();

    public static MOLPayConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new MOLPayConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            MOLPayConfig cfg = new MOLPayConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.Type = int.Parse(sc["Type"]);
            cfg.Diamonds = sc["Diamonds"];
            cfg.Money = sc["Money"];
            cfg.THB = int.Parse(sc["THB"]);
            cfg.DesCount = sc["DesCount"];
            cfg.PSW = int.Parse(sc["PSW"]);
            m_List.Add(cfg);
        }
    }

    /// <summary>
    /// Null for an unknown package.
    /// </summary>
    public MOLPayConfig GeMOLPayConfigFromCSV(int iID)
    {
        return m_List.Find(cfg => cfg.ID == iID);
    }

    /// <summary>
    /// The packages of a card kind, in table order.
    /// </summary>
    public List<MOLPayConfig> GetMOLPayByType(int iType)
    {
        return m_List.FindAll(cfg => cfg.Type == iType);
    }
}
