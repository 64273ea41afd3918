using System.Collections.Generic;

/// <summary>
/// The routine (offline) task table, loaded on the first Instance() call: each task kind has rows
/// for bands of player level.
/// </summary>
public class RoutineTasksConfigManager
{
    private const string CSV_PATH = "routineTasks_mobile";

    private static RoutineTasksConfigManager ms_Instance;

    private List<RoutineTasksConfig> m_List = new List<RoutineTasksConfig>();

    public static RoutineTasksConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new RoutineTasksConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(CSV_PATH, true))
        {
            RoutineTasksConfig cfg = new RoutineTasksConfig();
            cfg.m_ID = uint.Parse(sc["ID"]);
            cfg.m_TaskType = int.Parse(sc["TaskType"]);
            cfg.m_TaskName = sc["TaskName"];
            cfg.m_MinLevel = int.Parse(sc["MinLevel"]);
            cfg.m_MaxLevel = int.Parse(sc["MaxLevel"]);
            cfg.m_OpenLevel = int.Parse(sc["OpenLevel"]);
            cfg.m_ChallengeNum = int.Parse(sc["ChallengeNum"]);
            cfg.m_TaskIntroduction = sc["TaskIntroduction"];
            cfg.m_RewardExp = int.Parse(sc["RewardExp"]);
            cfg.m_RewardCoin = int.Parse(sc["RewardCoin"]);
            cfg.m_levelExpPar = int.Parse(sc["levelExpPar"]);
            cfg.m_levelCoinPar = int.Parse(sc["levelCoinPar"]);
            cfg.m_RewardItem1ID = uint.Parse(sc["RewardItem1ID"]);
            cfg.m_RewardItem1Num = int.Parse(sc["RewardItem1Num"]);
            cfg.m_RewardItem2ID = uint.Parse(sc["RewardItem2ID"]);
            cfg.m_RewardItem2Num = int.Parse(sc["RewardItem2Num"]);
            m_List.Add(cfg);
        }
    }

    /// <summary>
    /// The first row of that task kind; null for an unknown kind.
    /// </summary>
    public RoutineTasksConfig getTasksConfig(int iTaskType)
    {
        return m_List.Find(cfg => cfg.m_TaskType == iTaskType);
    }

    /// <summary>
    /// The tasks of the level band that holds the player level, in table order.
    /// </summary>
    public RoutineTasksConfig[] getTasksConfigdata(uint uiLevel)
    {
        return m_List.FindAll(cfg => cfg.m_MinLevel <= uiLevel && uiLevel <= cfg.m_MaxLevel).ToArray();
    }
}
