/*
 * Reads the wing CSV once into a dictionary keyed by ID and serves lookups from it. The one shared
 * instance is created and filled inside Instance(), so every lookup goes through Instance().
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The wing table, loaded on the first Instance() call and looked up by wing ID.
/// </summary>
public class GuardianConfigManager
{
    private const string CSV_PATH = "wing_mobile";

    private static GuardianConfigManager ms_Instance;

    private Dictionary<int, WingConfig> m_Dict = new Dictionary<int, WingConfig>();

    public static GuardianConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new GuardianConfigManager();
            // ms_Instance is set before the CSV is read, so if a parse error throws here, later
            // Instance() calls return the partly filled table.
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            WingConfig cfg = new WingConfig();
            cfg.id = int.Parse(sc["id"]);
            cfg.name = sc["name"];
            cfg.level = int.Parse(sc["level"]);
            cfg.rank = int.Parse(sc["rank"]);
            // Prop1 to Prop13 follow WingConfig.propTypeList.
            cfg.propValueList = new float[WingConfig.propTypeList.Length];
            for (int i = 0; i < cfg.propValueList.Length; i++)
            {
                // InvariantCulture makes the parse expect a '.' decimal point on every device
                // locale, so a value such as 1.5 reads the same under a comma locale.
                cfg.propValueList[i] = float.Parse(sc["Prop" + (i + 1)], CultureInfo.InvariantCulture);
            }
            // A repeated id keeps the last row read.
            m_Dict[cfg.id] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown wing.
    /// </summary>
    public WingConfig GetWingCFG(int iWingID)
    {
        WingConfig cfg;
        m_Dict.TryGetValue(iWingID, out cfg);
        return cfg;
    }

    public WingConfig GetWingCFG(uint uiWingID)
    {
        // The cast wraps IDs above int.MaxValue, so 4294967295 looks up -1.
        return GetWingCFG((int)uiWingID);
    }
}
