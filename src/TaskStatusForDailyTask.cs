/// <summary>
/// The state of the task on the player's daily-task grid, as the server sends it.
/// </summary>
public enum TaskStatusForDailyTask
{
    NoTask_DailyTask = 0,
    AcceptTask_DailyTask = 1,
    CompleteTask_DailyTask = 2,
    RewardTaskGift_DailyTask = 3,
    AlreadyRevAward_DailyTask = 4,
    Abandon_DailyTask = 5,
}
