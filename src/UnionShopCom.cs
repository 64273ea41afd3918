using UnityEngine;

/// <summary>
/// The union shop page: its items, the player's contribution, when it refreshes and where an item's
/// tip shows.
/// </summary>
public class UnionShopCom : MonoBehaviour
{
    public UITableEX m_shop_ItemsEX;
    public UILabel m_shop_contribution;
    public UILabel m_shop_refreshTime;
    public Transform m_pressShowRoot;
}
