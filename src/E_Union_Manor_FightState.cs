/// <summary>
/// A union manor fight as the fight screen shows it.
/// </summary>
public enum E_Union_Manor_FightState
{
    WAITING = 0,
    Enter = 1,
    FIGHTING = 2,
    SUCCESS = 3,
    FAIL = 4,
}
