/// <summary>
/// A daily-task chest: not reached yet (Close), ready to open (CanGet) or opened (HasGet); Unknow
/// before the first state arrives.
/// </summary>
public enum E_DailyTask_RewardBoxState
{
    Unknow = 0,
    Close,
    CanGet,
    HasGet,
}
