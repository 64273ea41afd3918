using System;
using System.Collections.Generic;

/// <summary>
/// The VIP table, loaded on the first Instance() call: one row per VIP level.
/// </summary>
public class VipPlusConfigManager
{
    private const string CSV_PATH = "vipPlus_mobile";

    private static VipPlusConfigManager ms_Instance;

    private Dictionary<int, VipPlusConfig> m_Dict = new Dictionary<int, VipPlusConfig>();

    public static VipPlusConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new VipPlusConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        string[] typeNames = Enum.GetNames(typeof(VipPlusConfig.Type));
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            VipPlusConfig cfg = new VipPlusConfig();
            cfg.Level = int.Parse(sc["Level"]);
            cfg.Values = new int[typeNames.Length];
            for (int i = 0; i < typeNames.Length; i++)
            {
                cfg.Values[i] = int.Parse(sc[typeNames[i]]);
            }
            m_Dict[cfg.Level] = cfg;
        }
    }

    /// <summary>
    /// The level's value of that kind; 0 for a level the table does not hold.
    /// </summary>
    public int GetIntData(VipPlusConfig.Type eType, int iVipLevel)
    {
        VipPlusConfig cfg;
        if (!m_Dict.TryGetValue(iVipLevel, out cfg))
        {
            return 0;
        }
        return cfg.Values[(int)eType];
    }
}
