using System.Collections.Generic;

/// <summary>
/// The property numbering table, loaded on the first Instance() call: for each kind of scaled
/// property (E_PropertyScaleType), the client property (E_PROPERTY) of each server property number.
/// </summary>
public class PropertyScaleConfigManager
{
    private const string CSV_PATH = "propertyScale_mobile";

    private static PropertyScaleConfigManager ms_Instance;

    private Dictionary<E_PropertyScaleType, Dictionary<uint, uint>> m_Dict = new Dictionary<E_PropertyScaleType, Dictionary<uint, uint>>();

    public static PropertyScaleConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new PropertyScaleConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            E_PropertyScaleType eType = (E_PropertyScaleType)int.Parse(sc["ScaleType"]);
            if (!m_Dict.ContainsKey(eType))
            {
                m_Dict[eType] = new Dictionary<uint, uint>();
            }
            m_Dict[eType][uint.Parse(sc["ServerType"])] = uint.Parse(sc["ClientType"]);
        }
    }

    /// <summary>
    /// The client property of a server property number; E_PROPERTY.NONE for one the table does not
    /// map.
    /// </summary>
    public uint PropertyTypeSToC(E_PropertyScaleType eType, uint uiServerType)
    {
        Dictionary<uint, uint> types;
        uint uiClientType;
        if (m_Dict.TryGetValue(eType, out types) && types.TryGetValue(uiServerType, out uiClientType))
        {
            return uiClientType;
        }
        return unchecked((uint)E_PROPERTY.NONE);
    }
}
