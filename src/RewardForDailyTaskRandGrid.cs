/// <summary>
/// The fixed award of the daily-task board for yesterday's level (DailyTasksConfigManager).
/// </summary>
public class RewardForDailyTaskRandGrid
{
    public int coin;
    public int exp;
}
