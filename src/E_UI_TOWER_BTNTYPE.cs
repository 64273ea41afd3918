/// <summary>
/// The tower buff button the player pressed.
/// </summary>
public enum E_UI_TOWER_BTNTYPE
{
    NONE = 0,
    POWER = 1,
    GUARDS = 2,
    LUCKY = 3,
}
