/// <summary>
/// The kill-rule kinds of the sacred-ruins battle notices.
/// </summary>
public enum HalidomRuleID
{
    BEGIN = 0,
    KILL = 1,
    BEKILLED = 2,
    CLEANUP = 3,
}
