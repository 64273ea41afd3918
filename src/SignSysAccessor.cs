/// <summary>
/// The widgets of the daily sign-in screen: the month's gift list (a row: day, gift, signed mark)
/// and the sign button.
/// </summary>
public class SignSysAccessor : UIAccessorBase
{
    public UITableEX m_list;
    public UILabel m_signCount;
    public UIButton m_signBtn;
}
