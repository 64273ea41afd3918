/// <summary>
/// What a random grid of the daily-task board gives.
/// </summary>
public enum E_DailyTasks_ResultType
{
    Coin = 0,
    EXP = 1,
    RedCystal = 2,
    Seeing = 3,
}
