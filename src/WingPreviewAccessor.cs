/// <summary>
/// The widgets of the wing preview: the title, one label per stat line, and the time until wings
/// open.
/// </summary>
public class WingPreviewAccessor : UIAccessorBase
{
    public UILabel m_TitleLabel;
    public UILabel[] m_PropertyLabels;
    public UILabel m_CoolDownLabel;
}
