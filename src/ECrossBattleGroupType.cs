/// <summary>
/// The side of a player in the sacred-ruins cross-server battle.
/// </summary>
public enum ECrossBattleGroupType
{
    ECBGT_BLUE_TEAM = 1,
}
