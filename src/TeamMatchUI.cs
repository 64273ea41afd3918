/*
 * Runs the team match screen for the copy the world map has selected. On show it reads that map's
 * level and name and hides the matching panel. The buttons start a random match or send invites
 * using the stored map and level IDs. Global events then fill the teammate slots, start the wait
 * timer, disable cancel or hide the panel. Chat invites arrive one at a time as rows, kept by row
 * so a later event can remove the row for a given map and team.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The team match screen of the world map's current copy: a random match, an invite on the world or
/// union channel, or hired NPC teammates; then the teammates as they join and the time left. It also
/// lists the copy invites chat brings in, each with a join button.
/// </summary>
public class TeamMatchUI : UILogicBase<TeamMatchUI>
{
    private TeamMatchAccessor m_accessor;
    private int m_iBigMapID;
    private int m_iLevelID;
    /// <summary>
    /// True while a random match runs and false for an invite; set by ShowMatching and passed back
    /// unchanged when the player cancels.
    /// </summary>
    private bool m_bMatchOrInvite;
    /// <summary>
    /// Each invite row's join data, so HideInveiteChat can find the row by map and team ID.
    /// </summary>
    private Dictionary<Transform, CliChatInfo_JoinCopy> m_invites = new Dictionary<Transform, CliChatInfo_JoinCopy>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuTeamMatch; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<TeamMatchAccessor>();
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnMatchPlayerEnd += MatchPlayerEnd;
        ge.OnSetMatchTeamWaitTime += SetMatchTeamWaitTime;
        ge.OnHideMatchMenu += HideMatchMenu;
        ge.OnDisactiveCancelTMBtn += DisactiveCancelTMBtn;
        ge.OnEnterInviteTeamMenu += EnterInviteTeamMenu;
        ge.OnShowChatDataToTeamMatch += ShowChatDataToTeamMatch;
        ge.OnHideInveiteChat += HideInveiteChat;
        // Called here as well, so the level ID and copy name are set before any button or event
        // uses them.
        OnShowActive();
    }

    /// <summary>
    /// The screen is for the copy the world map has chosen; it starts with no match running.
    /// </summary>
    protected override void OnShowActive()
    {
        m_iBigMapID = WorldMapManager.Instance().CurBigid;
        WorldMapConfig cfg = WorldMapConfigManager.Instance().GetWorldMapConfig(m_iBigMapID);
        // An unknown map gives level 0 and a blank copy name instead of a null reference error.
        m_iLevelID = cfg != null ? cfg.LevelID : 0;
        m_accessor.m_CopyNameLabel.text = cfg != null ? cfg.Name : string.Empty;
        HideMatchMenu();
        GUIGlobalEventHandler.Instance().CheckTeamMatchJoin_CopyQueues();
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnMatchPlayerEnd -= MatchPlayerEnd;
        ge.OnSetMatchTeamWaitTime -= SetMatchTeamWaitTime;
        ge.OnHideMatchMenu -= HideMatchMenu;
        ge.OnDisactiveCancelTMBtn -= DisactiveCancelTMBtn;
        ge.OnEnterInviteTeamMenu -= EnterInviteTeamMenu;
        ge.OnShowChatDataToTeamMatch -= ShowChatDataToTeamMatch;
        ge.OnHideInveiteChat -= HideInveiteChat;
        m_invites.Clear();
        base.DestroyMenuProc();
    }

    private void ShowMatching(bool matchOrInvite)
    {
        m_bMatchOrInvite = matchOrInvite;
        GUIHelper.ShowActive(m_accessor.m_MatchingRoot, true);
        m_accessor.m_CancelBtn.isEnabled = true;
        // Old names are cleared so that a new match starts with empty slots.
        foreach (UILabel label in m_accessor.m_TeammateLabels)
        {
            label.text = string.Empty;
        }
    }

    private void RandomMatchBtnOnClick()
    {
        ShowMatching(true);
        GUIGlobalEventHandler.Instance().BeginRandomMatchTeam(m_iLevelID);
    }

    private void InviteWorldBtnOnClick()
    {
        // The last argument picks the channel: 0 here for world, 1 below for union.
        GUIGlobalEventHandler.Instance().SendInvitePlayer(m_iBigMapID, m_iLevelID, 0);
    }

    private void InviteUnionBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().SendInvitePlayer(m_iBigMapID, m_iLevelID, 1);
    }

    private void InviteNPCBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().InviteNPCPlayer(m_iLevelID);
    }

    private void CancelBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().CancelMatchOrInvite(m_bMatchOrInvite);
    }

    private void CloseBtnOnClick()
    {
        Hide(true);
    }

    private void EnterInviteTeamMenu(string copyName)
    {
        ShowMatching(false);
        // Replaces the world map's copy name with the one the invite event carries.
        m_accessor.m_CopyNameLabel.text = copyName;
    }

    /// <summary>
    /// Slot index gets the teammate; a null name empties it (the teammate left).
    /// </summary>
    private void MatchPlayerEnd(int index, string roleName, ushort roleLevel, E_JOB_TYPE job, bool bMatchOrInvite, object arg5, string roleOpenID, ulong roleUID)
    {
        // An index past the last label is ignored. A roleName of Rook at level 30 shows Rook
        // Lv.30.
        if (index < m_accessor.m_TeammateLabels.Length)
        {
            m_accessor.m_TeammateLabels[index].text = roleName == null ? string.Empty : roleName + " Lv." + roleLevel;
        }
    }

    private void SetMatchTeamWaitTime(int seconds)
    {
        // Begin starts a countdown on the label from the given seconds; the format is set
        // afterwards, to minutes and seconds.
        TimeCoolDown tcd = TimeCoolDown.Begin(m_accessor.m_WaitTimeLabel.gameObject, seconds);
        tcd.mTimeType = TimeCoolDown.TimeType.FormatTimeSpanMS;
    }

    private void HideMatchMenu()
    {
        GUIHelper.ShowActive(m_accessor.m_MatchingRoot, false);
    }

    private void DisactiveCancelTMBtn()
    {
        m_accessor.m_CancelBtn.isEnabled = false;
    }

    /// <summary>
    /// Adds the invite, then asks for the next one waiting.
    /// </summary>
    private void ShowChatDataToTeamMatch(ChatData data)
    {
        Transform row = m_accessor.m_InviteTable.Add(string.Empty, true, false);
        UIVisitor visitor = row.GetComponent<UIVisitor>();
        visitor.labels[0].text = data.sender;
        CliChatInfo_JoinCopy joinCopy = data.cci.additionInfo1;
        m_invites.Add(row, joinCopy);
        // joinCopy is a new local on each call, so each button joins the team of its own row.
        UIEventListener.Get(visitor.buttons[0].gameObject).onClick = go =>
        {
            GUIGlobalEventHandler.Instance().JionTeam(joinCopy.bigMapID, joinCopy.inviteType, joinCopy.teamID);
        };
        GUIGlobalEventHandler.Instance().CheckTeamMatchJoin_CopyQueues();
    }

    private void HideInveiteChat(int bigWorldID, int teamID)
    {
        foreach (KeyValuePair<Transform, CliChatInfo_JoinCopy> pair in m_invites)
        {
            // Both sides are compared as uint: the map by conversion and the team by cast.
            if (pair.Value.bigMapID == System.Convert.ToUInt32(bigWorldID) && pair.Value.teamID == (uint)teamID)
            {
                m_invites.Remove(pair.Key);
                m_accessor.m_InviteTable.Remove(pair.Key);
                // Returning at once matters: the dictionary has just changed, and stepping the
                // foreach on would throw.
                return;
            }
        }
    }
}
