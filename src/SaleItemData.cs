/// <summary>
/// One slot of a stall: the item, the stall it is in, its place there, its price and how long it has
/// left on sale.
/// </summary>
public class SaleItemData
{
    public UIItem item;
    public uint shopId;
    public string shopName;
    public byte itemIndex;
    public uint itemPrice;
    public uint itemOnTime;

    public SaleItemData(UIItem item, uint shopId, string shopName)
    {
        this.item = item;
        this.shopId = shopId;
        this.shopName = shopName;
    }

    /// <summary>
    /// The item's config; null for an empty slot.
    /// </summary>
    public ItemConfig Cfg
    {
        get { return item.Cfg; }
    }
}
