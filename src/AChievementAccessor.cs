/// <summary>
/// The widgets of the achievement screen: its list of achievements (a row: name, progress, icon
/// and claim button).
/// </summary>
public class AChievementAccessor : UIAccessorBase
{
    public UITableEX m_list;
}
