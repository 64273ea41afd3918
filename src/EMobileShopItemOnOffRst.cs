/// <summary>
/// The server's answer to putting an item on or taking it off the player's stall.
/// </summary>
public enum EMobileShopItemOnOffRst
{
    E_SHOP_ONOFF_ITEM_OK = 0,
}
