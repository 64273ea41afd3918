/// <summary>
/// Where a kingdom (dungeon) boss stands for the player in the boss list.
/// </summary>
public enum DUNGEON_TYPE
{
    CAN_COMBAT = 0,
    COMBATED = 1,
    COMBATING = 2,
    NOT_OPEN = 3,
}
