/// <summary>
/// Result codes the union boss answers carry.
/// </summary>
public enum ErrorCodeCS
{
    NOTIFY_UNION_BOSS_FIGHTING_SUCCESS = 0,
    NOTIFY_UNION_BOSS_FIGHTING_BUFF_BUY_SUCCESS = 1,
}
