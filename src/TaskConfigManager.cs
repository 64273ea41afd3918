/*
 * Loads the task table once into a dictionary keyed by task ID and answers lookups from it. The
 * first call to Instance creates the single manager and runs _Init. _Init reads every CSV row,
 * turns each non-empty cell into a typed TaskConfig field and adds the result under its ID.
 * GetTaskConfig fetches one task by ID. GetFirstTask picks a task with no predecessor, and the
 * PreTaskID and PostTaskID values can be followed on from there.
 */
using System.Collections.Generic;

public class TaskConfigManager
{
	/// <summary>
	/// Created lazily by Instance and kept for the rest of the run. The private constructor leaves
	/// Instance as the only way to obtain a manager.
	/// </summary>
	private static TaskConfigManager ms_Instance = null;

	private const string TASK_CONFIG_FILE = "taskatt_mobile";

	private Dictionary<uint, TaskConfig> m_Dict = new Dictionary<uint, TaskConfig>();

	private TaskConfigManager()
	{
	}

	/// <summary>
	/// The manager is assigned before _Init runs, so the CSV is parsed on the first call only;
	/// later calls return the same object without reading it again.
	/// </summary>
	public static TaskConfigManager Instance()
	{
		if (ms_Instance == null)
		{
			ms_Instance = new TaskConfigManager();
			ms_Instance._Init();
		}
		return ms_Instance;
	}

	public Dictionary<uint, TaskConfig> Dict
	{
		// Returns the manager's own dictionary rather than a copy, so entries added or removed
		// through it are seen by GetTaskConfig and GetFirstTask.
		get { return m_Dict; }
	}

    void _Init()
    {
        SingleContent[] sc = CSVHelper.ReadConfigFromCSV(TASK_CONFIG_FILE, true);
        foreach (var datas in sc)
        {
            // Each cell below is parsed only when it is non-empty. An empty cell leaves the field
            // at its default, 0 for numbers and null for strings. A non-numeric value makes Parse
            // throw, which ends the whole load.
            TaskConfig taskConfig = new TaskConfig();

            if (!string.IsNullOrEmpty(datas["TaskID"]))
            {
                taskConfig.ID = uint.Parse(datas["TaskID"]);
            }   

            if (!string.IsNullOrEmpty(datas["TaskName"]))
            {
                taskConfig.Name = datas["TaskName"];
            }


            if (!string.IsNullOrEmpty(datas["NewTaskDesc"]))
            {
                taskConfig.NewTaskDesc = datas["NewTaskDesc"];
            }

            if (!string.IsNullOrEmpty(datas["NewTaskUnderLevelDesc"]))
            {
                taskConfig.NewTaskUnderLevelDesc = datas["NewTaskUnderLevelDesc"];
            }

            if (!string.IsNullOrEmpty(datas["TaskDesc"]))
            {
                taskConfig.Desc = datas["TaskDesc"];
            }

            if (!string.IsNullOrEmpty(datas["FinishTaskDesc"]))
            {
                taskConfig.FinishTaskDesc = datas["FinishTaskDesc"];
            }

            // 前置任务ID
            if (!string.IsNullOrEmpty(datas["PreTaskID"]))
            {
                taskConfig.PreTaskID = uint.Parse(datas["PreTaskID"]);
            }

            // 后续任务ID
            if (!string.IsNullOrEmpty(datas["SubsequentTaskID"]))
            {
                // The SubsequentTaskID column is stored in PostTaskID.
                taskConfig.PostTaskID = uint.Parse(datas["SubsequentTaskID"]);
            }

            // 需求等级
            if (!string.IsNullOrEmpty(datas["NeedRoleLevel"]))
            {
                taskConfig.NeedRoleLevel = uint.Parse(datas["NeedRoleLevel"]);
            }

            // 接取目标NPC
            if (!string.IsNullOrEmpty(datas["AcceptNpcID"]))
            {
               taskConfig.AcceptNpcID = uint.Parse(datas["AcceptNpcID"]);
            }

            // 接取目标NPC的对话ID
            if (!string.IsNullOrEmpty(datas["AcceptChatID"]))
            {
                taskConfig.AcceptChatID = uint.Parse(datas["AcceptChatID"]);
            }

            // 提交目标NPC
            if (!string.IsNullOrEmpty(datas["SubmitNpcID"]))
            {
                taskConfig.SubmitNpcID = uint.Parse(datas["SubmitNpcID"]);
            }

            // 提交目标NPC的对话ID
            if (!string.IsNullOrEmpty(datas["SubmitChatID"]))
            {
                taskConfig.SubmitChatID = uint.Parse(datas["SubmitChatID"]);
            }

            // 副本ID
            if (!string.IsNullOrEmpty(datas["ResCopyTypeID"]))
            {
                // The ResCopyTypeID column is stored in RelevaneLevelID.
                taskConfig.RelevaneLevelID = uint.Parse(datas["ResCopyTypeID"]);
            }

            // 任务完成条件
            if (!string.IsNullOrEmpty(datas["TaskType"]))
            {
                // The number is cast to ETaskCondType without a range check, so an integer with no
                // matching enum member is stored as is.
                taskConfig.TaskType = (ETaskCondType)(int.Parse(datas["TaskType"]));
            }

            // 作用在什么任务ID上(TaskType的作用)
            if (!string.IsNullOrEmpty(datas["TaskCondID"]))
            {
                taskConfig.TaskCondID = uint.Parse(datas["TaskCondID"]);
            }

            // 成功执行条件的值
            if (!string.IsNullOrEmpty(datas["TaskCondVal"]))
            {
                taskConfig.TaskCondValue = uint.Parse(datas["TaskCondVal"]);
            }

            // 系统奖励的经验值
            if (!string.IsNullOrEmpty(datas["PrizeExp"]))
            {
                taskConfig.PrizeExp = uint.Parse(datas["PrizeExp"]);
            }

            // 系统奖励的金币数
            if (!string.IsNullOrEmpty(datas["PrizeGold"]))
            {
                taskConfig.PrizeGold = uint.Parse(datas["PrizeGold"]);
            }

            // 成功完成后系统奖励的物品
            if (!string.IsNullOrEmpty(datas["PrizeItemForWarrior"]))
            {
                taskConfig.PrizeItemForWarrior = uint.Parse(datas["PrizeItemForWarrior"]);
            }

            if (!string.IsNullOrEmpty(datas["PrizeItemForArchers"]))
            {
                taskConfig.PrizeItemForArcher = uint.Parse(datas["PrizeItemForArchers"]);
            }

            if (!string.IsNullOrEmpty(datas["PrizeItemForMage"]))
            {
                taskConfig.PrizeItemForMage = uint.Parse(datas["PrizeItemForMage"]);
            }

            if (!string.IsNullOrEmpty(datas["PrizeItemForAssassin"]))
            {
                taskConfig.PrizeItemForAssassin = uint.Parse(datas["PrizeItemForAssassin"]);
            }

            if (!string.IsNullOrEmpty(datas["PrizeEquipNum"]))
            {
                taskConfig.PrizeItemNum = uint.Parse(datas["PrizeEquipNum"]);
            }

            if (!string.IsNullOrEmpty(datas["PrizeItemLevel"]))
            {
                taskConfig.PrizeItemLevel = uint.Parse(datas["PrizeItemLevel"]);
            }

            // 开启地图ID
            if(!string.IsNullOrEmpty(datas["OpenBigWorldID"]))
            {
                // Parsed as int, unlike the uint columns above, so a value such as -1 is accepted
                // here, while uint.Parse would throw on it.
                taskConfig.OpenBigWorldID =int .Parse(datas["OpenBigWorldID"]);
            }

            // Add throws on a repeated key, so the load stops at the second row with the same
            // TaskID. Rows with an empty TaskID all share key 0, so two of them also stop it.
            m_Dict.Add(taskConfig.ID, taskConfig);
        }
    }

	public TaskConfig GetTaskConfig(uint uiID)
	{
		TaskConfig tc = null;
		// Returns null for an unknown ID instead of throwing, so callers must check the result.
		if (m_Dict.TryGetValue(uiID,out tc))
		{
			return tc;
		}
		
		return null;
	}

	public TaskConfig GetFirstTask()
	{
		// Returns the first task whose PreTaskID is 0, which includes rows whose PreTaskID cell
		// was empty. If several tasks qualify, the one returned depends on the dictionary's
		// enumeration order; null comes back when none qualifies.
		foreach (TaskConfig tc in m_Dict.Values)
		{
			if (tc.PreTaskID == 0)
			{
				return tc;
			}
		}

		return null;
	}
}
