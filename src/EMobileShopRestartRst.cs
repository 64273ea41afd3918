/// <summary>
/// The server's answer to putting an expired stall item on sale again.
/// </summary>
public enum EMobileShopRestartRst
{
    E_SHOP_RESTART_ITEM_OK = 0,
}
