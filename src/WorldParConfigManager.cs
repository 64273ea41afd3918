using System.Collections.Generic;

/// <summary>
/// The world parameter table, loaded on the first Instance() call and looked up by parameter ID.
/// </summary>
public class WorldParConfigManager
{
    private const string CSV_PATH = "worldpar_mobile";

    private static WorldParConfigManager ms_Instance;

    private Dictionary<uint, WorldParConfig> m_Dict = new Dictionary<uint, WorldParConfig>();

    public static WorldParConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new WorldParConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            WorldParConfig cfg = new WorldParConfig();
            cfg.ID = uint.Parse(sc["ID"]);
            cfg.parValue = uint.Parse(sc["parValue"]);
            m_Dict[cfg.ID] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public WorldParConfig getParConfig(uint uiID)
    {
        WorldParConfig cfg;
        m_Dict.TryGetValue(uiID, out cfg);
        return cfg;
    }

    public WorldParConfig getParConfig(E_WORLD_PAR ePar)
    {
        return getParConfig((uint)ePar);
    }
}
