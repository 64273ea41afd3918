/// <summary>
/// The server's answer to buying an item from another player's stall.
/// </summary>
public enum EMobileShopBuyItemRst
{
    E_SHOP_BUY_ITEM_OK = 0,
}
