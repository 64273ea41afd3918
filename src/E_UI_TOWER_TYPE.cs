/// <summary>
/// Who holds a tower floor: a player or the floor's monster.
/// </summary>
public enum E_UI_TOWER_TYPE
{
    Player = 0,
    Monster = 1,
}
