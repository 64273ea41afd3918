/*
 * Shows the player's local PVP wins and fights left, and runs the matching flow. The start button
 * swaps to a matching panel and asks for a match, and cancel swaps back. Server events fill in the
 * rival or end the matching. Other buttons forward to GUIGlobalEventHandler to buy fights, open
 * the ranking or close. ShowMatching is the one place that toggles between the two panel states.
 */
using UnityEngine;

/// <summary>
/// The local PVP screen: the player's wins and fights left, and a match against a rival of the same
/// server, shown when found.
/// </summary>
public class LocalPvpUI : UILogicBase<LocalPvpUI>
{
    private LocalPvpAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuLocalPvp; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<LocalPvpAccessor>();
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnRefreshLocalPvpSelfInfo += RefreshLocalPvpSelfInfo;
        ge.OnLocalPvpMatchEnd += LocalPvpMatchEnd;
        ge.OnRefreshLocalPvpRivalHeroInfo += RefreshLocalPvpRivalHeroInfo;
        // The screen opens in the not-matching state, with the rival name blank.
        ShowMatching(false);
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnRefreshLocalPvpSelfInfo -= RefreshLocalPvpSelfInfo;
        ge.OnLocalPvpMatchEnd -= LocalPvpMatchEnd;
        ge.OnRefreshLocalPvpRivalHeroInfo -= RefreshLocalPvpRivalHeroInfo;
        base.DestroyMenuProc();
    }

    private void ShowMatching(bool matching)
    {
        GUIHelper.ShowActive(m_accessor.m_MatchingRoot, matching);
        GUIHelper.ShowActive(m_accessor.m_StartMatchBtn, !matching);
        // Every switch, in either direction, clears only the rival name label; the rival's level,
        // force and win and loss labels keep their old text.
        m_accessor.m_RivalNameLabel.text = string.Empty;
    }

    private void RefreshLocalPvpSelfInfo(uint winTimes, ushort leftTimes)
    {
        m_accessor.m_WinTimesLabel.text = winTimes.ToString();
        m_accessor.m_LeftTimesLabel.text = leftTimes.ToString();
    }

    /// <summary>
    /// A failed match ends the matching; a found rival stays shown until the fight loads.
    /// </summary>
    private void LocalPvpMatchEnd(bool matched)
    {
        if (!matched)
        {
            ShowMatching(false);
        }
    }

    private void RefreshLocalPvpRivalHeroInfo(E_JOB_TYPE job, string roleName, ushort roleLevel, int fightForce, uint winNum, uint lostNum, ushort curScore)
    {
        m_accessor.m_RivalNameLabel.text = roleName;
        m_accessor.m_RivalLevelLabel.text = roleLevel.ToString();
        m_accessor.m_RivalForceLabel.text = fightForce.ToString();
        m_accessor.m_RivalWinLabel.text = winNum.ToString();
        m_accessor.m_RivalLoseLabel.text = lostNum.ToString();
    }

    private void StartMatchBtnOnClick()
    {
        // The panel switches before the request is sent, without waiting for the server.
        ShowMatching(true);
        GUIGlobalEventHandler.Instance().StartLocalPvpMatch();
    }

    private void CancelMatchBtnOnClick()
    {
        // Cancel uses the same order: the start button returns before the cancel is sent.
        ShowMatching(false);
        GUIGlobalEventHandler.Instance().CancelStartLocalPvpMatch();
    }

    private void AddTimesBtnOnClick()
    {
        // Buying more fights is left to the handler; the fights-left label changes only when the
        // next self-info event arrives.
        GUIGlobalEventHandler.Instance().AddLocalPvpChallengesNumber();
    }

    private void RankBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenLocalPvpRank();
    }

    private void CloseBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().CloseLocalPvp();
    }
}
