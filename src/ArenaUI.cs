using UnityEngine;

/// <summary>
/// The arena: the player's season (score, medals, honour, wins and losses, challenges left) and the
/// rival match. ShowArenaMainUI(true) opens the arena's main page; ShowArenaMainUI(false) comes from
/// an automatic match and starts matching at once.
/// </summary>
public class ArenaUI : UILogicBase<ArenaUI>
{
    private ArenaAccessor m_accessor;

    /// <summary>
    /// The screen was opened to match at once rather than on its main page.
    /// </summary>
    public bool isAutoShowMatchUI;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuArenaPVP; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<ArenaAccessor>();
        // The rival's widgets are kept out of the editor: they are found on the match page by name.
        Transform rival = m_accessor.m_RivalMatchTF;
        m_accessor.m_RivalHeroNameLabel = rival.Find("Name").GetComponent<UILabel>();
        m_accessor.m_RivalHeroLevelLabel = rival.Find("Level").GetComponent<UILabel>();
        m_accessor.m_RivalFightForceLabel = rival.Find("Force").GetComponent<UILabel>();
        m_accessor.m_RivalWinLabel = rival.Find("Win").GetComponent<UILabel>();
        m_accessor.m_RivalLoseLabel = rival.Find("Lose").GetComponent<UILabel>();
        m_accessor.m_RivalOddsLabel = rival.Find("Odds").GetComponent<UILabel>();
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnRefreshPVPArenaInfo += RefreshPVPArenaInfo;
        ge.OnRefreshHeroInfo += RefreshHeroInfo;
        ge.OnRefreshFightForce += RefreshFightForce;
        ge.OnRefreshPVPClearingTime += RefreshPVPClearingTime;
        ge.OnRefreshPVPStartMatch += RefreshPVPStartMatch;
        ge.OnRefreshPVPCancelMatch += RefreshPVPCancelMatch;
        ge.OnRefreshPVPMatchEnd += RefreshPVPMatchEnd;
        ge.OnRefreshPVPRibalHeroInfo += RefreshPVPRibalHeroInfo;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnRefreshPVPArenaInfo -= RefreshPVPArenaInfo;
        ge.OnRefreshHeroInfo -= RefreshHeroInfo;
        ge.OnRefreshFightForce -= RefreshFightForce;
        ge.OnRefreshPVPClearingTime -= RefreshPVPClearingTime;
        ge.OnRefreshPVPStartMatch -= RefreshPVPStartMatch;
        ge.OnRefreshPVPCancelMatch -= RefreshPVPCancelMatch;
        ge.OnRefreshPVPMatchEnd -= RefreshPVPMatchEnd;
        ge.OnRefreshPVPRibalHeroInfo -= RefreshPVPRibalHeroInfo;
        base.DestroyMenuProc();
    }

    public void ShowArenaMainUI(bool showMain)
    {
        isAutoShowMatchUI = !showMain;
        if (m_accessor == null)
        {
            return;
        }
        GUIHelper.ShowActive(m_accessor.m_MainArenaTF, showMain);
        GUIHelper.ShowActive(m_accessor.m_RivalMatchTF, !showMain);
        if (!showMain)
        {
            GUIGlobalEventHandler.Instance().StartPVPRivalMatch();
        }
    }

    private void RefreshPVPArenaInfo(int minParticipationLevel, ushort curScore, int medal, uint winNum, uint lostNum, int leftPVPTimes, int maxPVPTimes, int honor)
    {
        m_accessor.m_ScoreLabel.text = curScore.ToString();
        m_accessor.m_MedalLabel.text = medal.ToString();
        m_accessor.m_HonorLabel.text = honor.ToString();
        m_accessor.m_WinLabel.text = winNum.ToString();
        m_accessor.m_LoseLabel.text = lostNum.ToString();
        m_accessor.m_OddsLabel.text = OddsText(winNum, lostNum);
        m_accessor.m_ChallengNum.text = leftPVPTimes.ToString();
        m_accessor.m_MaxChallengNum.text = maxPVPTimes.ToString();
    }

    /// <summary>
    /// The share of fights won, in percent.
    /// </summary>
    private static string OddsText(uint winNum, uint lostNum)
    {
        uint total = winNum + lostNum;
        return (total == 0 ? 0 : winNum * 100 / total) + "%";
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
    /// Counts down the ban (mode 0) or the season's score match time (mode 1).
    /// </summary>
    private void RefreshPVPClearingTime(int mode, int seconds)
    {
        TimeCoolDown.Begin(m_accessor.m_ClearingTimeLabel.gameObject, seconds).mTimeType = TimeCoolDown.TimeType.FromateTimeSpan_DH_HM_MS_zh;
    }

    private void RefreshPVPStartMatch()
    {
        GUIHelper.ShowActive(m_accessor.m_MainArenaTF, false);
        GUIHelper.ShowActive(m_accessor.m_RivalMatchTF, true);
        GUIHelper.ShowActive(m_accessor.m_StartMatchBtn.transform, false);
        GUIHelper.ShowActive(m_accessor.m_CancelMatchBtn.transform, true);
        m_accessor.m_RivalHeroNameLabel.text = string.Empty;
    }

    private void RefreshPVPCancelMatch()
    {
        GUIHelper.ShowActive(m_accessor.m_RivalMatchTF, false);
        GUIHelper.ShowActive(m_accessor.m_MainArenaTF, true);
        GUIHelper.ShowActive(m_accessor.m_StartMatchBtn.transform, true);
        GUIHelper.ShowActive(m_accessor.m_CancelMatchBtn.transform, false);
    }

    /// <summary>
    /// A failed match goes back to the main page; a found one keeps the rival shown, can no longer
    /// be cancelled, and enters the fray (the arena is the page to come back to).
    /// </summary>
    private void RefreshPVPMatchEnd(bool matched, string roleOpenID)
    {
        if (!matched)
        {
            RefreshPVPCancelMatch();
            return;
        }
        GUIHelper.ShowActive(m_accessor.m_CancelMatchBtn.transform, false);
        GUIGlobalEventHandler.Instance().StartPVPEnterFray();
    }

    private void RefreshPVPRibalHeroInfo(E_JOB_TYPE job, string roleName, ushort roleLevel, int fightForce, uint winNum, uint lostNum, ushort curScore)
    {
        m_accessor.m_RivalHeroNameLabel.text = roleName;
        m_accessor.m_RivalHeroLevelLabel.text = roleLevel.ToString();
        m_accessor.m_RivalFightForceLabel.text = fightForce.ToString();
        m_accessor.m_RivalWinLabel.text = winNum.ToString();
        m_accessor.m_RivalLoseLabel.text = lostNum.ToString();
        m_accessor.m_RivalOddsLabel.text = OddsText(winNum, lostNum);
    }

    private void StartMatchBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().StartPVPRivalMatch();
    }

    private void CancelMatchBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().CancelPVPRivalMatch();
    }

    private void AddChalBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().PVPBuyChallengesNumber(1);
    }

    private void MedalShopBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenPVPMedalShop();
    }

    private void OldRanklistBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenPVPOldRanklistMenu();
    }

    private void CloseBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().ExitPVPArenaMenu();
    }
}
