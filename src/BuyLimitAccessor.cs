/// <summary>
/// The widgets of the limited-time offer: the items offered (a row: frame, icon, count), the
/// discount, the money price and the blue crystal price.
/// </summary>
public class BuyLimitAccessor : UIAccessorBase
{
    public UITableEX m_items;
    public UILabel m_percent;
    public UILabel m_price;
    public UILabel m_blueCrystal;
}
