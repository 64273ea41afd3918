/// <summary>
/// One item of the item table (ItemConfigManager).
/// </summary>
public class ItemConfig
{
    public uint id;
    /// <summary>
    /// The model part an equipment shows on the avatar; empty for items that show none.
    /// </summary>
    public string avatar_part;
}
