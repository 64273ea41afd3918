/// <summary>
/// GCMobileSrvNotify.notifyType. Type 1 carries an operation message code instead.
/// </summary>
public enum ESrvNotifyType
{
    MonsterDie = 0,
}
