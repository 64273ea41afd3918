using System;
using UnityEngine;

/// <summary>
/// The blood castle screen: the entries left and the best score, a sweep, and the team match. When
/// the city starts the match it hands over what to do once the matching panel is up; the matched
/// players show as they come, and the final match ends the panel, solo if no one else came.
/// </summary>
public class BloodCastleUI : UILogicBase<BloodCastleUI>
{
    private BloodCastleAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuBloodCastle; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<BloodCastleAccessor>();
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnRefreshCastleInfe += RefreshCastleInfo;
        ge.OnRefreshHeroInfo += RefreshHeroInfo;
        ge.OnRefreshFightForce += RefreshFightForce;
        ge.OnRefreshBloodCastleStartMatch += RefreshBloodCastleStartMatch;
        ge.OnRefreshBloodCastleCanceMatch += RefreshBloodCastleCanceMatch;
        ge.OnRefreshBloodyCastleMatchResult += RefreshBloodyCastleMatchResult;
        GUIHelper.ShowActive(m_accessor.m_MatchingRoot, false);
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnRefreshCastleInfe -= RefreshCastleInfo;
        ge.OnRefreshHeroInfo -= RefreshHeroInfo;
        ge.OnRefreshFightForce -= RefreshFightForce;
        ge.OnRefreshBloodCastleStartMatch -= RefreshBloodCastleStartMatch;
        ge.OnRefreshBloodCastleCanceMatch -= RefreshBloodCastleCanceMatch;
        ge.OnRefreshBloodyCastleMatchResult -= RefreshBloodyCastleMatchResult;
        base.DestroyMenuProc();
    }

    private void RefreshCastleInfo(int leftTimes, int maxTimes, uint maxScore)
    {
        m_accessor.m_LeftTimesLabel.text = leftTimes + "/" + maxTimes;
        m_accessor.m_MaxScoreLabel.text = maxScore.ToString();
    }

    private void RefreshHeroInfo(E_JOB_TYPE job, string name, int level)
    {
        m_accessor.m_HeroNameLabel.text = name.ToString();
        m_accessor.m_HeroLevelLabel.text = level.ToString();
    }

    private void RefreshFightForce(int serverPower)
    {
        m_accessor.m_FightForceLabel.text = serverPower.ToString();
    }

    /// <summary>
    /// The matching panel comes up empty, then the city's match step runs.
    /// </summary>
    private void RefreshBloodCastleStartMatch(Action onMatchPanelShown)
    {
        GUIHelper.ShowActive(m_accessor.m_MatchingRoot, true);
        foreach (UILabel label in m_accessor.m_MatchPlayerLabels)
        {
            label.text = string.Empty;
        }
        onMatchPanelShown();
    }

    private void RefreshBloodCastleCanceMatch()
    {
        GUIHelper.ShowActive(m_accessor.m_MatchingRoot, false);
    }

    private void RefreshBloodyCastleMatchResult(int matchPlayerNum, BloodyCastleMatchPlayerInfo[] matchPlayers, bool isFinal, int beginTimestamp)
    {
        for (int i = 0; i < m_accessor.m_MatchPlayerLabels.Length; i++)
        {
            bool has = i < matchPlayerNum && i < matchPlayers.Length;
            m_accessor.m_MatchPlayerLabels[i].text = has ? matchPlayers[i].name + " Lv." + matchPlayers[i].level : string.Empty;
        }
        if (isFinal)
        {
            GUIGlobalEventHandler.Instance().BloodCastleMatchUIEnd(matchPlayerNum <= 1);
        }
    }

    private void MatchBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().StartBloodMatch(true);
    }

    private void CancelMatchBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().CancelBloodMatch();
    }

    private void WipeBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestWipeBloodCastleLevel();
    }

    private void CloseBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().ExitBloodMatchUI();
    }
}
