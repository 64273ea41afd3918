/*
 * Reads the sign-in gift table once into a list and hands that list out through Data. The first
 * Instance() call makes the one manager and fills it.
 */
using System.Collections.Generic;

/// <summary>
/// The sign-in gift table, loaded on the first Instance() call; one row per day, in order.
/// </summary>
public class SignSysConfigManager
{
    private const string CSV_PATH = "signSys_mobile";

    private static SignSysConfigManager ms_Instance;

    private List<SignSysConfig> m_Data = new List<SignSysConfig>();

    public static SignSysConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new SignSysConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    public List<SignSysConfig> Data
    {
        // This is the manager's own list, not a copy, so a change made through it is seen by every
        // later caller.
        get { return m_Data; }
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            SignSysConfig cfg = new SignSysConfig();
            cfg.Day = int.Parse(sc["Day"]);
            cfg.ItemID = uint.Parse(sc["ItemID"]);
            cfg.ItemNum = int.Parse(sc["ItemNum"]);
            m_Data.Add(cfg);
        }
    }
}
