/// <summary>
/// A stall: its id, its name and, once its details came, its slots.
/// </summary>
public class SaleShopData
{
    public uint shopId;
    public string shopName;
    public SaleItemData[] saleItemDatas;
}
