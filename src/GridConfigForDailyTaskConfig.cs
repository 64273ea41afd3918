/// <summary>
/// One grid of the daily task board (DailyTasksConfigManager): a random grid draws a random result
/// instead of giving a task, and quality multiplies the awards of a task on it (0 for none).
/// </summary>
public class GridConfigForDailyTaskConfig
{
    public int ID;
    public bool isRandGird;
    public int quality;
}
