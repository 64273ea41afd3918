/// <summary>
/// Where Logger writes: a set of flags.
/// </summary>
[System.Flags]
public enum ELogMode
{
    Console = 1,
    File = 2,
    Screen = 4,
}
