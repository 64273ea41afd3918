/// <summary>
/// One goods entry of the item mall (ItemMallConfigManager): the item sold, the store it is in
/// (0 honor, 1 diamond, 2 medal, 3 bound diamond) and its price.
/// </summary>
public class ItemMallConfig
{
    public int Index;
    public int ItemId;
    public string ItemName;
    public int StoreType;
    public uint UnitPrice;
}
