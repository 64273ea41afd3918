/// <summary>
/// The server's answer to renaming the player's stall.
/// </summary>
public enum EMobileModifyShopNameRst
{
    E_SHOP_NAME_MODIFY_OK = 0,
}
