using System.Collections.Generic;

/// <summary>
/// The achievement table, loaded on the first Instance() call: the achievements by ID and the
/// chains they form, listed by their first achievement in table order.
/// </summary>
public class AchievementConfigManager
{
    private const string CSV_PATH = "achievement_mobile";

    private static AchievementConfigManager ms_Instance;

    private Dictionary<int, AchievementConfig> m_Dict = new Dictionary<int, AchievementConfig>();
    private AchievementConfig[] m_GroupedList;

    public static AchievementConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new AchievementConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        List<AchievementConfig> list = new List<AchievementConfig>();
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            AchievementConfig cfg = new AchievementConfig();
            cfg.id = int.Parse(sc["id"]);
            cfg.name = sc["name"];
            cfg.icon = sc["icon"];
            cfg.type = int.Parse(sc["type"]);
            cfg.param1 = int.Parse(sc["param1"]);
            cfg.param2 = int.Parse(sc["param2"]);
            cfg.param3 = int.Parse(sc["param3"]);
            cfg.condition = int.Parse(sc["condition"]);
            cfg.reward = int.Parse(sc["reward"]);
            cfg.nextId = int.Parse(sc["nextId"]);
            m_Dict[cfg.id] = cfg;
            list.Add(cfg);
        }

        foreach (AchievementConfig cfg in list)
        {
            if (cfg.nextId != 0)
            {
                m_Dict[cfg.nextId].prevId = cfg.id;
            }
        }

        List<AchievementConfig> heads = new List<AchievementConfig>();
        foreach (AchievementConfig cfg in list)
        {
            if (cfg.prevId == 0)
            {
                heads.Add(cfg);
                // Every achievement of the chain takes this one as its head.
                for (AchievementConfig node = cfg; node != null; node = getConfig(node.nextId))
                {
                    node.headId = cfg.id;
                }
            }
        }
        m_GroupedList = heads.ToArray();
    }

    /// <summary>
    /// The first achievement of each chain, in table order.
    /// </summary>
    public AchievementConfig[] getGroupedList()
    {
        return m_GroupedList;
    }

    /// <summary>
    /// Null for an unknown ID (and for 0, the end of a chain).
    /// </summary>
    public AchievementConfig getConfig(int id)
    {
        AchievementConfig cfg;
        m_Dict.TryGetValue(id, out cfg);
        return cfg;
    }

    /// <summary>
    /// The chain's place in getGroupedList(); -1 when headId heads no chain.
    /// </summary>
    public int getHeadIdIndex(int headId)
    {
        for (int i = 0; i < m_GroupedList.Length; i++)
        {
            if (m_GroupedList[i].id == headId)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Forgets the player's state (on leaving the game); the table stays loaded.
    /// </summary>
    public void clearAchievementStatus()
    {
        foreach (AchievementConfig cfg in m_Dict.Values)
        {
            cfg.isEstablished = false;
            cfg.isRewarded = false;
        }
    }
}
