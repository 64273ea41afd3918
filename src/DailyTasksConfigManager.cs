using System.Collections.Generic;

/// <summary>
/// The daily task tables, loaded on the first Instance() call: the board's grids, the random grids'
/// results, the fixed award of a random grid by level, the tasks and the chests.
/// </summary>
public class DailyTasksConfigManager
{
    private const string GRID_CSV_PATH = "dailyTaskGrid_mobile";
    private const string RAND_GRID_CSV_PATH = "dailyTaskRandGrid_mobile";
    private const string RAND_GRID_REWARD_CSV_PATH = "dailyTaskRandGridReward_mobile";
    private const string TASK_CSV_PATH = "dailyTask_mobile";
    private const string BOX_CSV_PATH = "dailyTaskBox_mobile";

    /// <summary>
    /// One item of a chest.
    /// </summary>
    public class BoxRewardItem
    {
        public uint itemID;
        public uint count;
        public ItemConfig cfg;
    }

    /// <summary>
    /// What the chest at one position of the board gives.
    /// </summary>
    public class BoxReward
    {
        public List<BoxRewardItem> boxRewardITems = new List<BoxRewardItem>();
    }

    private static DailyTasksConfigManager ms_Instance;

    private Dictionary<int, GridConfigForDailyTaskConfig> m_GridDict = new Dictionary<int, GridConfigForDailyTaskConfig>();
    private List<RandGridForDailyTaskConfig> m_RandGridList = new List<RandGridForDailyTaskConfig>();
    private Dictionary<int, RewardForDailyTaskRandGrid> m_RandGridRewardDict = new Dictionary<int, RewardForDailyTaskRandGrid>();
    private Dictionary<int, TaskConfigForDailyTaskConfig> m_TaskDict = new Dictionary<int, TaskConfigForDailyTaskConfig>();
    private Dictionary<int, BoxReward> m_BoxDict = new Dictionary<int, BoxReward>();

    public static DailyTasksConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new DailyTasksConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(GRID_CSV_PATH, true))
        {
            GridConfigForDailyTaskConfig cfg = new GridConfigForDailyTaskConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.isRandGird = sc["isRandGird"] == "1";
            cfg.quality = int.Parse(sc["quality"]);
            m_GridDict[cfg.ID] = cfg;
        }

        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(RAND_GRID_CSV_PATH, true))
        {
            RandGridForDailyTaskConfig cfg = new RandGridForDailyTaskConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.icon = sc["icon"];
            cfg.des = sc["des"];
            cfg.resultType = int.Parse(sc["resultType"]);
            cfg.resultParameter = int.Parse(sc["resultParameter"]);
            m_RandGridList.Add(cfg);
        }

        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(RAND_GRID_REWARD_CSV_PATH, true))
        {
            RewardForDailyTaskRandGrid cfg = new RewardForDailyTaskRandGrid();
            cfg.coin = int.Parse(sc["coin"]);
            cfg.exp = int.Parse(sc["exp"]);
            m_RandGridRewardDict[int.Parse(sc["level"])] = cfg;
        }

        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(TASK_CSV_PATH, true))
        {
            TaskConfigForDailyTaskConfig cfg = new TaskConfigForDailyTaskConfig();
            cfg.ID = int.Parse(sc["ID"]);
            cfg.taskType = int.Parse(sc["taskType"]);
            cfg.challengeNum = int.Parse(sc["challengeNum"]);
            cfg.levelID = int.Parse(sc["levelID"]);
            cfg.LevelChapter = int.Parse(sc["LevelChapter"]);
            cfg.level_min = int.Parse(sc["level_min"]);
            cfg.levelExpPar = int.Parse(sc["levelExpPar"]);
            cfg.levelCoinPar = int.Parse(sc["levelCoinPar"]);
            cfg.getExp = int.Parse(sc["getExp"]);
            cfg.getCoin = int.Parse(sc["getCoin"]);
            cfg.getRedCrystal = int.Parse(sc["getRedCrystal"]);
            cfg.getSeeing = int.Parse(sc["getSeeing"]);
            cfg.getHonor = int.Parse(sc["getHonor"]);
            cfg.getItemID = int.Parse(sc["getItemID"]);
            cfg.rewardItemNum = int.Parse(sc["rewardItemNum"]);
            m_TaskDict[cfg.ID] = cfg;
        }

        // A chest lists its items {id;id} and their counts {n;n}, paired by index.
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(BOX_CSV_PATH, true))
        {
            uint[] items = CSVHelper.ArrayDataConvertToUint(CSVHelper.ConvertToArrayData(sc["items"]));
            uint[] counts = CSVHelper.ArrayDataConvertToUint(CSVHelper.ConvertToArrayData(sc["counts"]));
            BoxReward box = new BoxReward();
            for (int i = 0; i < items.Length; i++)
            {
                BoxRewardItem item = new BoxRewardItem();
                item.itemID = items[i];
                item.count = counts[i];
                item.cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(items[i]);
                box.boxRewardITems.Add(item);
            }
            m_BoxDict[int.Parse(sc["position"])] = box;
        }
    }

    /// <summary>
    /// Null for an unknown grid.
    /// </summary>
    public GridConfigForDailyTaskConfig GetGridConfigForDailyTaskConfig(int iGridID)
    {
        GridConfigForDailyTaskConfig cfg;
        m_GridDict.TryGetValue(iGridID, out cfg);
        return cfg;
    }

    /// <summary>
    /// Null for an unknown result.
    /// </summary>
    public RandGridForDailyTaskConfig GetRandGridForDailyTaskConfig(int iID)
    {
        return m_RandGridList.Find(cfg => cfg.ID == iID);
    }

    /// <summary>
    /// Every random result, in table order (the wheel the board spins).
    /// </summary>
    public RandGridForDailyTaskConfig[] GetRandGridForDailyTaskConfigs()
    {
        return m_RandGridList.ToArray();
    }

    /// <summary>
    /// The fixed award of a random grid at this player level; null for a level the table does not
    /// hold.
    /// </summary>
    public RewardForDailyTaskRandGrid GetRewardForDailyTaskRandGridCfg(int iLevel)
    {
        RewardForDailyTaskRandGrid cfg;
        m_RandGridRewardDict.TryGetValue(iLevel, out cfg);
        return cfg;
    }

    /// <summary>
    /// Null for an unknown task.
    /// </summary>
    public TaskConfigForDailyTaskConfig GetTaskConfigForDailyTaskConfig(int iTaskID)
    {
        TaskConfigForDailyTaskConfig cfg;
        m_TaskDict.TryGetValue(iTaskID, out cfg);
        return cfg;
    }

    /// <summary>
    /// Null for a position without a chest.
    /// </summary>
    public BoxReward GetBoxReward(int iPosition)
    {
        BoxReward box;
        m_BoxDict.TryGetValue(iPosition, out box);
        return box;
    }
}
