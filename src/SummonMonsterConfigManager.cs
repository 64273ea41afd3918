using System.Collections.Generic;

/// <summary>
/// The table of the monsters a monster's AI summons, loaded on the first Instance() call.
/// </summary>
public class SummonMonsterConfigManager
{
    private const string CSV_PATH = "summonMonster_mobile";
    private const string BUNDLE_EXT = ".assetbundle";

    private static SummonMonsterConfigManager ms_Instance;

    private Dictionary<string, string[]> m_Dict = new Dictionary<string, string[]>();

    public static SummonMonsterConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new SummonMonsterConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            m_Dict[sc["Summoner"]] = CSVHelper.ConvertToArrayData(sc["Prefabs"]);
        }
    }

    /// <summary>
    /// Adds the prefabs the summoner calls to the list, each once: as their bundles' paths when
    /// bAsBundle is set, otherwise as prefab names.
    /// </summary>
    public void appendPrefab(string strSummoner, List<string> prefabList, bool bAsBundle)
    {
        string[] prefabs;
        if (!m_Dict.TryGetValue(strSummoner, out prefabs))
        {
            return;
        }
        foreach (string prefab in prefabs)
        {
            string entry = bAsBundle ? AssetBundleHelper.getMonsterFolderPath() + prefab + BUNDLE_EXT : prefab;
            if (!prefabList.Contains(entry))
            {
                prefabList.Add(entry);
            }
        }
    }
}
