using UnityEngine;

/// <summary>
/// The frame of the common menu around its sub-systems: their buttons (in the settings list, each
/// named Common_ and its E_COMMON_UI number, with its red tip), the help button of the current one,
/// the settings button and the way back to the town.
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
    private const string BUTTON_PREFIX = "Common_";

    private CommonUIAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuCommon; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<CommonUIAccessor>();
        for (E_COMMON_UI i = E_COMMON_UI.BAG; i < E_COMMON_UI.Num; i++)
        {
            E_COMMON_UI page = i;
            UIEventListener.Get(GetButton(page).gameObject).onClick += go => OpenPage(page);
        }
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnSetSkillPointTip += SetSkillPointTip;
        ge.OnSetRedPointTip += SetRedPointTip;
        ge.OnClickCommonBtn += ClickCommonBtn;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnSetSkillPointTip -= SetSkillPointTip;
        ge.OnSetRedPointTip -= SetRedPointTip;
        ge.OnClickCommonBtn -= ClickCommonBtn;
        base.DestroyMenuProc();
    }

    private Transform GetButton(E_COMMON_UI page)
    {
        return m_accessor.m_settingScrollView.transform.Find(BUTTON_PREFIX + (int)page);
    }

    private static E_COMMON_UI PageOf(EButtonType type)
    {
        return type == EButtonType.Strengthen ? E_COMMON_UI.STRENGTH : E_COMMON_UI.Variant;
    }

    /// <summary>
    /// Asks the common menu's manager for the sub-system (CommonUIManager listens).
    /// </summary>
    private static void OpenPage(E_COMMON_UI page)
    {
        GUIGlobalEventHandler eh = GUIGlobalEventHandler.Instance();
        switch (page)
        {
            case E_COMMON_UI.BAG: eh.OpenBagMenu(); break;
            case E_COMMON_UI.PET: eh.OpenDradonMenu(); break;
            case E_COMMON_UI.STRENGTH: eh.OpenForgingMenu(); break;
            case E_COMMON_UI.SKILL: eh.OpenSkillMenu(); break;
            case E_COMMON_UI.TEMPLE: eh.OpenEquipTemple(); break;
            case E_COMMON_UI.MAYA: eh.OpenMayaTrainMenu(); break;
            case E_COMMON_UI.ASTROLOGY: eh.OpenAstrologyMenu(); break;
            case E_COMMON_UI.ACHIEVEMENT: eh.OpenAchievementMenu(); break;
            case E_COMMON_UI.UNION: eh.OpenAllianceMenu(); break;
            case E_COMMON_UI.SUPPLICATION: GlobalEvent.Instance().OpenSupplicationUI(true); break;
            case E_COMMON_UI.ARTIFACT: eh.OpenArtifactUI(); break;
            case E_COMMON_UI.ROLETITLE: eh.OpenRoleTitleUI(); break;
            case E_COMMON_UI.Variant: eh.OpenTransSystemUI(); break;
            case E_COMMON_UI.SELL: eh.OpenConsignment(); break;
        }
    }

    private void SettingBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenSetting();
    }

    private void BackBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenMainMenu();
    }

    /// <summary>
    /// The skill button's tip shows while skill points are left to spend.
    /// </summary>
    private void SetSkillPointTip(int remainPoint)
    {
        ShowTip(E_COMMON_UI.SKILL, remainPoint > 0);
    }

    private void SetRedPointTip(bool show, EButtonType type)
    {
        ShowTip(PageOf(type), show);
    }

    /// <summary>
    /// Another screen presses a sub-system button (an item's inlay goes to the strengthening).
    /// </summary>
    private void ClickCommonBtn(EButtonType type, bool click)
    {
        OpenPage(PageOf(type));
    }

    private void ShowTip(E_COMMON_UI page, bool show)
    {
        GUIHelper.ShowActive(GetButton(page).Find("Tip"), show);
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
