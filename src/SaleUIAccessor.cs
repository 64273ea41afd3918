using UnityEngine;

/// <summary>
/// The widgets of the stall screen: the player's stall (name, rename, its slots), the bag's
/// equipment that can go on sale with the price to ask, the other stalls and the goods of the stall
/// or search looked at.
/// </summary>
public class SaleUIAccessor : UIAccessorBase
{
    public UILabel m_shopName;
    public UIInput m_nameInput;
    public Transform m_btnRename;
    public Transform m_btnConfirmRename;
    public UITableEX m_myShop;
    public UITableEX m_bag;
    public UIInput m_priceInput;
    public UITableEX m_shops;
    public UITableEX m_goods;
}
