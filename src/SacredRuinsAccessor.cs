/// <summary>
/// The widgets of the sacred ruins entrance: the opening state, the match and cancel buttons and the
/// team found so far (a row: name, level).
/// </summary>
public class SacredRuinsAccessor : UIAccessorBase
{
    public UILabel m_status;
    public UIButton m_matchBtn;
    public UIButton m_cancelBtn;
    public UITableEX m_team;
}
