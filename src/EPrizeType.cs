/// <summary>
/// Kinds of prize, as the gain animation shows them.
/// </summary>
public enum EPrizeType
{
    ERT_MONEY = 1,
    ERT_REDCRY,
    ERT_BLUECRY,
    ERT_REVIVEACCUMULATION,
    ERT_KNOWLEDGE,
    ERT_PVPMEDOL,
}
