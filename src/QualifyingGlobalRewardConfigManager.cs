/*
 * Loads the qualifying global reward table once, on the first Instance() call, into a dictionary
 * keyed by the parsed ID column. It then answers lookups either by exact ID or by rank. Init must
 * run before any lookup, and Instance guarantees that, because the private constructor leaves the
 * dictionary null. GetDataByRank treats the IDs as the upper ends of consecutive rank bands, so
 * the table needs no explicit lower bounds.
 */
using System.Collections.Generic;
using System.Xml;   //xml

public class QualifyingGlobalRewardConfigManager
{
    public const string CONFIG_NAME = "qualifyingGlobalReward_mobile";
    private Dictionary<int, QualifyingGlobalRewardConfig> m_CSVConfigs;


    private QualifyingGlobalRewardConfigManager()
    { }

    static private QualifyingGlobalRewardConfigManager ms_Instance = null;
    static public QualifyingGlobalRewardConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new QualifyingGlobalRewardConfigManager();
            ms_Instance.Init();
        }

        return ms_Instance;
    }


    void Init()
    {
        initCSVConfig();
    }

    void initCSVConfig()
    {
        SingleContent[] configs = null;
        configs = CSVHelper.ReadConfigFromCSV(CONFIG_NAME, true);
        if (m_CSVConfigs == null)
        {
            m_CSVConfigs = new Dictionary<int, QualifyingGlobalRewardConfig>();
        }

        for (int i = 0, count = configs.Length; i < count; i++)
        {
            SingleContent sc = configs[i];
            // The ID cell must parse as an int or int.Parse throws and the whole load stops. A
            // repeated ID overwrites the earlier row.
            int actorid = (int.Parse(sc["ID"]));
            m_CSVConfigs[actorid] = AnalyzeParConfig(sc);
        }
    }

    public QualifyingGlobalRewardConfig GetDataById(int Id)
    {
        QualifyingGlobalRewardConfig configData = null;
        // Returns null for an unknown ID rather than throwing.
        if (m_CSVConfigs.TryGetValue(Id, out configData))
        {
            return configData;
        }

        return null;
    }

    /// <summary>
    /// The row of the band that holds the rank: a row's ID is its band's last rank, and its band
    /// starts (rankMin) after the row with the next smaller ID. Null past the last band.
    /// </summary>
    public QualifyingGlobalRewardConfig GetDataByRank(int rank, out int rankMin)
    {
        // The first pass picks the smallest ID not below rank. For example, with IDs 3, 10 and 50,
        // rank 7 gives the row with ID 10. Rank 10 gives the same row, because the bound is
        // inclusive.
        QualifyingGlobalRewardConfig found = null;
        int before = 0;
        foreach (KeyValuePair<int, QualifyingGlobalRewardConfig> pair in m_CSVConfigs)
        {
            if (pair.Key >= rank && (found == null || pair.Key < found.ID))
            {
                found = pair.Value;
            }
        }
        // The second pass finds the largest ID below the chosen one, here 3, so rankMin becomes 4.
        // If no smaller ID exists, as for rank 2 choosing ID 3, before stays 0 and rankMin is 1.
        // When nothing is found (rank 60), rankMin is also 1.
        foreach (int id in m_CSVConfigs.Keys)
        {
            if (found != null && id < found.ID && id > before)
            {
                before = id;
            }
        }
        rankMin = before + 1;
        return found;
    }

    /// <summary>
    /// An empty cell leaves its field at the default, 0 or null. A non-empty numeric cell that does
    /// not parse throws FormatException.
    /// </summary>
    QualifyingGlobalRewardConfig AnalyzeParConfig(SingleContent sc)
    {
        QualifyingGlobalRewardConfig config = new QualifyingGlobalRewardConfig();
        if (!string.IsNullOrEmpty(sc["ID"]))
        {
            config.ID = int.Parse(sc["ID"]);
        }
        if (!string.IsNullOrEmpty(sc["SuperRobotName"]))
        {
            config.SuperRobotName = sc["SuperRobotName"];
        }
        if (!string.IsNullOrEmpty(sc["RewardType1"]))
        {
            config.RewardType1 = int.Parse(sc["RewardType1"]);
        }
        if (!string.IsNullOrEmpty(sc["Reward1Num"]))
        {
            config.Reward1Num = int.Parse(sc["Reward1Num"]);
        }
        if (!string.IsNullOrEmpty(sc["RewardType2"]))
        {
            config.RewardType2 = int.Parse(sc["RewardType2"]);
        }
        if (!string.IsNullOrEmpty(sc["Reward2Num"]))
        {
            config.Reward2Num = int.Parse(sc["Reward2Num"]);
        }
        return config;
    }
}
