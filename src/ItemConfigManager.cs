using System.Collections.Generic;

/// <summary>
/// The item table, loaded on the first Instance() call and looked up by item id.
/// </summary>
public class ItemConfigManager
{
    private const string CSV_PATH = "item_mobile";

    private static ItemConfigManager ms_Instance;

    private Dictionary<uint, ItemConfig> m_Dict = new Dictionary<uint, ItemConfig>();

    public static ItemConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new ItemConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            ItemConfig config = new ItemConfig();
            config.id = uint.Parse(sc["id"]);
            config.avatar_part = sc["avatar_part"];
            m_Dict[config.id] = config;
        }
    }

    /// <summary>
    /// Null for an unknown id.
    /// </summary>
    public ItemConfig GetItemConfigFromCSV(uint id)
    {
        ItemConfig config;
        m_Dict.TryGetValue(id, out config);
        return config;
    }
}
