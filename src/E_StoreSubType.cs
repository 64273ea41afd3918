/// <summary>
/// The page of a mall shop.
/// </summary>
public enum E_StoreSubType
{
    All = 0,
}
