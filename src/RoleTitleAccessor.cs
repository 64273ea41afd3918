/// <summary>
/// The widgets of the title screen: the title list (a row: name, description, owned mark, worn
/// mark, wear button) and the worn title's name.
/// </summary>
public class RoleTitleAccessor : UIAccessorBase
{
    public UITableEX m_list;
    public UILabel m_curTitle;
}
