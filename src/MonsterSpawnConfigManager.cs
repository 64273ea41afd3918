using System.Collections.Generic;

/// <summary>
/// The table of the monsters each level's design works spawns, loaded on the first Instance() call.
/// </summary>
public class MonsterSpawnConfigManager
{
    private const string CSV_PATH = "monsterSpawn_mobile";

    private static MonsterSpawnConfigManager ms_Instance;

    private Dictionary<string, List<string>> m_Dict = new Dictionary<string, List<string>>();

    public static MonsterSpawnConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new MonsterSpawnConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            m_Dict[sc["DesignWorks"]] = new List<string>(CSVHelper.ConvertToArrayData(sc["Prefabs"]));
        }
    }

    /// <summary>
    /// The monster prefabs of the design works; null when it spawns none.
    /// </summary>
    public List<string> getPrefabList(string strDesignWorks)
    {
        List<string> prefabs;
        m_Dict.TryGetValue(strDesignWorks, out prefabs);
        return prefabs;
    }
}
