using System.Collections.Generic;

/// <summary>
/// The daily sign-in screen: the month's gifts one a day, the days already signed marked; the player
/// signs once a day, taking the next day's gift.
/// </summary>
public class SignSysUI : UILogicBase<SignSysUI>
{
    SignSysAccessor m_accessor;
    List<UIVisitor> m_rows = new List<UIVisitor>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuSignSys; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<SignSysAccessor>();
        GUIGlobalEvent.Instance().OnSetSignUIInfo += SetInfo;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnSetSignUIInfo -= SetInfo;
        m_rows.Clear();
        base.DestroyMenuProc();
    }

    /// <summary>
    /// A day up to the days signed carries the signed mark; signing is open while today's gift is
    /// not taken.
    /// </summary>
    void SetInfo(SignDailySys info, List<SignSysConfig> cfgData)
    {
        GUIHelper.SetRowCount(m_accessor.m_list, m_rows, cfgData.Count);
        for (int i = 0; i < cfgData.Count; i++)
        {
            SignSysConfig cfg = cfgData[i];
            UIVisitor row = m_rows[i];
            row.labels[0].text = cfg.Day.ToString();
            row.labels[1].text = GUIHelper.ItemCountText(cfg.ItemID, cfg.ItemNum);
            row.sprites[0].enabled = cfg.Day <= info.alreadyReceiveNum;
        }
        m_accessor.m_signCount.text = info.alreadyReceiveNum.ToString();
        m_accessor.m_signBtn.isEnabled = info.alreadyReceiveBaseGift == 0;
    }

    void SignBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().GetSignSysGift();
    }

    void HelpBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().SignSysHelp();
    }

    void CloseBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().SignSysCloseUI();
    }
}
