/// <summary>
/// The kind of rebirth screen.
/// </summary>
public enum E_RebornType
{
    Union = 1,
}
