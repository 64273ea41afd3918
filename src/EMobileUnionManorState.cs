/// <summary>
/// The phase of a union manor war, as the server sends it.
/// </summary>
public enum EMobileUnionManorState
{
    MUMS_WAIT_BID_STATE = 0,
    MUMS_BID_STATE = 1,
    MUMS_WAIT_FIGHT_STATE = 2,
    MUMS_FIGHT_STAE = 3,
}
