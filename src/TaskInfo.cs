/// <summary>
/// The player's main quest as the server last sent it: the task, its state and progress, and the task
/// finished before it. It listens for the server's current-task message from its first Instance().
/// </summary>
public class TaskInfo
{
    private static TaskInfo ms_Instance;

    public uint CurrentTask;
    public TaskConfig CurrentTaskCfg;
    public EMobileTaskStatus Status;
    public uint Progress;
    public uint PreTask;

    /// <summary>
    /// Set once the server has sent the task; until then no quest guide is shown.
    /// </summary>
    public bool Inited;

    private TaskInfo()
    {
        GlobalEvent.Instance().OnCurrentTaskInfo += HandleOnCurrentTaskInfo;
    }

    public static TaskInfo Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new TaskInfo();
        }
        return ms_Instance;
    }

    /// <summary>
    /// Task 0 means no task is running; the guide then offers the one after PreTask.
    /// </summary>
    private void HandleOnCurrentTaskInfo(MobilePlayerTaskInfo info)
    {
        PreTask = info.lastFinishedTaskID;
        CurrentTask = info.currentTaskID;
        CurrentTaskCfg = CurrentTask == 0 ? null : TaskConfigManager.Instance().GetTaskConfig(CurrentTask);
        Status = (EMobileTaskStatus)info.currentTaskStatus;
        Progress = info.currentTaskProgress;
        Inited = true;

        TSingleton<TaskHandler>.Instance().RefreshTaskUI();
    }
}
