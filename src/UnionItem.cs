/// <summary>
/// An item of the union shop: what it is, how many, what it costs in contribution and its place in
/// the shop (a config id of 0 marks an emptied place).
/// </summary>
public class UnionItem
{
    public int uiIndex;
    public ItemConfig cfg;
    public uint count;
    public uint cost;

    /// <summary>
    /// "xN" for more than one.
    /// </summary>
    public string GetCountStr()
    {
        return count > 1 ? "x" + count : string.Empty;
    }
}
