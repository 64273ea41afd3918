/// <summary>
/// The frame of the common menu around its sub-systems: their buttons, the help button of the
/// current one and the settings list.
/// </summary>
public class CommonUI : UILogicBase<CommonUI>
{
    /// <summary>
    /// The sub-system buttons that others press or mark.
    /// </summary>
    public enum EButtonType
    {
        Strengthen,
        Variant,
    }

    private const int HELP_BUTTON_X = 30;
    private const int HELP_BUTTON_Y = -20;

    private CommonUIAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuCommon; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<CommonUIAccessor>();
    }

    /// <summary>
    /// The help button now explains this sub-system.
    /// </summary>
    public void ChangeHelpButtonType(HelpUI.HelpMenuType type)
    {
        if (m_accessor != null)
        {
            GUIHelper.RegisterHelpButton(m_accessor.m_helpButtonRoot, type, HELP_BUTTON_X, HELP_BUTTON_Y);
        }
    }

    /// <summary>
    /// Scrolls the settings list back to its start.
    /// </summary>
    public void RestSettingScrowView()
    {
        if (m_accessor != null)
        {
            m_accessor.m_settingScrollView.ResetPosition();
        }
    }
}
