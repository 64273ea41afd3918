/*
 * Parses the buff CSV once, on the first Instance() call, into BuffConfig objects keyed by the
 * row's ID cell. Each buff carries one main property change and two extra ones, each made of a
 * property, a factor and a value. Each buff also holds timing, scale and effect names. The
 * operation and the properties are cast from their numbers into EBuffOp and E_PROPERTY.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The buff table, loaded on the first Instance() call and looked up by buff ID.
/// </summary>
public class BuffConfigManager
{
    private const string CSV_PATH = "buff_mobile";

    private static BuffConfigManager ms_Instance;

    private Dictionary<int, BuffConfig> m_Dict = new Dictionary<int, BuffConfig>();

    public static BuffConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new BuffConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            BuffConfig cfg = new BuffConfig();
            cfg.m_iType = int.Parse(sc["Type"]);
            cfg.m_strName = sc["Name"];
            cfg.m_strDesc = sc["Desc"];
            cfg.m_Icon = sc["Icon"];
            // True only for the exact text 1.
            cfg.m_bIsDebuff = sc["IsDebuff"] == "1";
            // A number with no named EBuffOp member still casts, giving an unnamed enum value.
            cfg.m_eOp = (EBuffOp)int.Parse(sc["Op"]);
            // Properties are written as their E_PROPERTY number.
            cfg.m_eProperty = (E_PROPERTY)int.Parse(sc["Property"]);
            cfg.m_fFactor = float.Parse(sc["Factor"], CultureInfo.InvariantCulture);
            cfg.m_fValue = float.Parse(sc["Value"], CultureInfo.InvariantCulture);
            cfg.m_ePropEx1 = (E_PROPERTY)int.Parse(sc["PropEx1"]);
            cfg.m_fFactorEx1 = float.Parse(sc["FactorEx1"], CultureInfo.InvariantCulture);
            cfg.m_fValueEx1 = float.Parse(sc["ValueEx1"], CultureInfo.InvariantCulture);
            cfg.m_ePropEx2 = (E_PROPERTY)int.Parse(sc["PropEx2"]);
            cfg.m_fFactorEx2 = float.Parse(sc["FactorEx2"], CultureInfo.InvariantCulture);
            cfg.m_fValueEx2 = float.Parse(sc["ValueEx2"], CultureInfo.InvariantCulture);
            cfg.m_bAdaptByPower = sc["AdaptByPower"] == "1";
            // Duration and interval parse with the invariant culture, so 0.5 is one half whatever
            // the device locale.
            cfg.m_fDuration = float.Parse(sc["Duration"], CultureInfo.InvariantCulture);
            cfg.m_fOpInterval = float.Parse(sc["OpInterval"], CultureInfo.InvariantCulture);
            cfg.m_fAddScale = float.Parse(sc["AddScale"], CultureInfo.InvariantCulture);
            cfg.m_VFXPrefab = sc["VFXPrefab"];
            cfg.m_SFX = sc["SFX"];
            // The ID is not kept on BuffConfig, only as the key. A repeated ID replaces the
            // earlier row.
            m_Dict[int.Parse(sc["ID"])] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public BuffConfig GetBuffConfig(int iBuffID)
    {
        BuffConfig cfg;
        // A missing ID leaves cfg null.
        m_Dict.TryGetValue(iBuffID, out cfg);
        return cfg;
    }
}
