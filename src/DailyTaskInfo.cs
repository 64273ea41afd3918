/// <summary>
/// The player's daily-task board as the server last sent it: the round and the grid reached, the
/// task of each grid and the one taken, the dice thrown and left, and the round chests.
/// </summary>
public class DailyTaskInfo
{
    /// <summary>
    /// Whether a round chest waits to be opened.
    /// </summary>
    public enum E_BoxModleState
    {
        Close,
        Open,
    }

    /// <summary>
    /// The board's grids; a throw past the last starts a new round.
    /// </summary>
    public const int GRID_COUNT = 24;

    private static DailyTaskInfo ms_Instance;

    public int levelYesterday;
    public uint nextResetDailyTaskTime;
    public int round;
    public uint alreadyUseCount;
    public int changeUseCountByAward;
    public int curGirdID;
    public uint[] taskList;
    public DailyTaskStruct alreadyAcceptTask;
    public int maxUseCount;
    public int maxRewardGridCount = GRID_COUNT;
    public E_DailyTask_RewardBoxState[] roundValuableBoxStates = new E_DailyTask_RewardBoxState[0];

    public static DailyTaskInfo Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new DailyTaskInfo();
        }
        return ms_Instance;
    }

    public void SetMaxUseCount(uint uiMaxUseCount)
    {
        maxUseCount = (int)uiMaxUseCount;
    }

    public void SetNewCurGridID(uint uiGridID)
    {
        curGirdID = (int)uiGridID;
    }

    /// <summary>
    /// The dice left today: the day's throws and those the awards added, less those thrown.
    /// </summary>
    public int GetCanUseCount()
    {
        return maxUseCount + changeUseCountByAward - (int)alreadyUseCount;
    }

    /// <summary>
    /// The grids passed in this round, which fill the chests' progress bar.
    /// </summary>
    public int GetCurRewardCount()
    {
        return curGirdID;
    }

    public DailyTaskStruct GetCurTask_ServerRef()
    {
        return alreadyAcceptTask;
    }

    public TaskConfigForDailyTaskConfig GetCurTaskCfg()
    {
        return alreadyAcceptTask == null ? null : DailyTasksConfigManager.Instance().GetTaskConfigForDailyTaskConfig((int)alreadyAcceptTask.taskID);
    }

    /// <summary>
    /// The player can throw again: dice are left and no taken task is still being done.
    /// </summary>
    public bool CheckHasDiceCountAndComplete(int iCanUseCount, DailyTaskStruct task)
    {
        return iCanUseCount > 0 && (task == null || task.taskID == 0 || task.curTaskStatus != (uint)TaskStatusForDailyTask.AcceptTask_DailyTask);
    }

    public E_BoxModleState CheckBoxModleState()
    {
        foreach (E_DailyTask_RewardBoxState state in roundValuableBoxStates)
        {
            if (state == E_DailyTask_RewardBoxState.CanGet)
            {
                return E_BoxModleState.Open;
            }
        }
        return E_BoxModleState.Close;
    }

    /// <summary>
    /// Chest i is reached once round i+1 has begun: then it waits (canRev) or was opened; the others
    /// are still closed.
    /// </summary>
    public void SetRewardStates(RoundValuableBoxForDailyTask[] boxes)
    {
        roundValuableBoxStates = new E_DailyTask_RewardBoxState[boxes.Length];
        for (int i = 0; i < boxes.Length; i++)
        {
            if (i >= round)
            {
                roundValuableBoxStates[i] = E_DailyTask_RewardBoxState.Close;
            }
            else
            {
                roundValuableBoxStates[i] = boxes[i].canRev ? E_DailyTask_RewardBoxState.CanGet : E_DailyTask_RewardBoxState.HasGet;
            }
        }
    }
}
