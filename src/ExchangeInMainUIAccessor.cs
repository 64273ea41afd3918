/// <summary>
/// The widgets of the main screen's exchange: its list (a row: costs, reward, times claimed, claim
/// button).
/// </summary>
public class ExchangeInMainUIAccessor : UIAccessorBase
{
    public UITableEX m_list;
}
