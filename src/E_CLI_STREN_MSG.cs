/// <summary>
/// The strengthen screen's message boxes that the player may tell not to show again (their names are
/// the ignore keys).
/// </summary>
public enum E_CLI_STREN_MSG
{
    WILL_BIND_BY_INLAY,
}
