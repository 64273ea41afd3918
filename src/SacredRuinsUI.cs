using System.Collections.Generic;

/// <summary>
/// The entrance of the sacred ruins (the cross-server battle): it asks whether the ruins are open and
/// for how long, lets the player queue for a match and leave the queue, and lists the players the
/// match found.
/// </summary>
public class SacredRuinsUI : UILogicBase<SacredRuinsUI>
{
    SacredRuinsAccessor m_accessor;
    List<UIVisitor> m_rows = new List<UIVisitor>();
    bool m_matchEnabled;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuSacredRuins; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<SacredRuinsAccessor>();
        GUIGlobalEvent.Instance().OnHandleOnSacredRuinsOpenStatus += SetOpenStatus;
        GUIGlobalEvent.Instance().OnHandleOnSacredRuinsMatchResult += SetMatching;
        GUIGlobalEvent.Instance().OnHandleSacredRuinsMatchPlayerEnd += AddPlayer;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnHandleOnSacredRuinsOpenStatus -= SetOpenStatus;
        GUIGlobalEvent.Instance().OnHandleOnSacredRuinsMatchResult -= SetMatching;
        GUIGlobalEvent.Instance().OnHandleSacredRuinsMatchPlayerEnd -= AddPlayer;
        m_rows.Clear();
        base.DestroyMenuProc();
    }

    /// <summary>
    /// Opens the entrance; the match button works only when enableBtn is set (and the ruins are open).
    /// </summary>
    public void ShowWithEnableBtn(bool enableBtn)
    {
        Show();
        m_matchEnabled = enableBtn;
        SetMatching(false);
        GUIGlobalEventHandler.Instance().RequestSacredRuinsGetOpenStatus();
    }

    /// <summary>
    /// The time the ruins stay open (or take to open).
    /// </summary>
    void SetOpenStatus(ECrossBattleStatusType type, uint seconds)
    {
        m_accessor.m_status.text = GUIHelper.ConvertTimeToString(seconds);
        m_accessor.m_matchBtn.isEnabled = m_matchEnabled && type == ECrossBattleStatusType.ECBST_OPENING;
    }

    /// <summary>
    /// While queued the player can only cancel; the team list starts empty.
    /// </summary>
    void SetMatching(bool matching)
    {
        GUIHelper.ShowActive(m_accessor.m_matchBtn.transform, !matching);
        GUIHelper.ShowActive(m_accessor.m_cancelBtn.transform, matching);
        GUIHelper.SetRowCount(m_accessor.m_team, m_rows, 0);
    }

    void AddPlayer(CopyTeamInfoChg info)
    {
        GUIHelper.SetRowCount(m_accessor.m_team, m_rows, m_rows.Count + 1);
        UIVisitor row = m_rows[m_rows.Count - 1];
        row.labels[0].text = info.roleName;
        row.labels[1].text = "Lv" + info.roleLevel;
    }

    void MatchBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestSacredRuinsMecth();
    }

    void CancelBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestSacredRuinsCancelMecth();
    }

    void CloseBtnOnClick()
    {
        Hide(true);
    }
}
