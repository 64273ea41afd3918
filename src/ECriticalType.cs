/// <summary>
/// How hard a hit landed. Common is the plain hit, the same value as None.
/// </summary>
public enum ECriticalType
{
    None = 0,
    Common = None,
    Critical,
    ExCritical,
}
