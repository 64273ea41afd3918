/// <summary>
/// The widgets of the settings screen: its switches and the feedback text.
/// </summary>
public class SettingAccessor : UIAccessorBase
{
    public UIToggle m_sound;
    public UIToggle m_music;
    public UIToggle m_voice;
    public UIToggle m_quality;
    public UIToggle m_showPlayer;
    public UIToggle m_uiAnimation;
    public UIInput m_suggestion;
}
