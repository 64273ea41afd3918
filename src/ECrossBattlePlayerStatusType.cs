/// <summary>
/// What a player in the sacred-ruins battle is doing.
/// </summary>
public enum ECrossBattlePlayerStatusType
{
    ECBPST_NORMAL = 0,
    ECBPST_COLLECT_HALIDOM = 1,
    ECBPST_TRANSIT = 2,
    ECBPST_PLACE_ITEM = 3,
}
