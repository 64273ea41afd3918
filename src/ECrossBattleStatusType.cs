/// <summary>
/// Where the sacred-ruins battle of the day stands.
/// </summary>
public enum ECrossBattleStatusType
{
    ECBST_OPENING = 1,
}
