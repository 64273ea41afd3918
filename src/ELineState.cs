/// <summary>
/// How full a crystal-land channel line is.
/// </summary>
public enum ELineState
{
    Empty = 0,
}
