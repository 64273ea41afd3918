/// <summary>
/// One result of a random daily task grid (DailyTasksConfigManager): its kind (E_DailyTasks_ResultType;
/// 1 changes the dice count, 6 walks on), its amount, and the icon and text ({0} takes the amount)
/// that show it.
/// </summary>
public class RandGridForDailyTaskConfig
{
    public int ID;
    public string icon;
    public string des;
    public int resultType;
    public int resultParameter;
}
