using System;
using System.Collections.Generic;

/// <summary>
/// The ranked challenge (qualifying), opened from the main screen; its close request closes it. It
/// keeps what the server last said of the player's ladder (rank, challenges left, prayer, the top ten
/// it worshipped, the rank list and the records), asks the server for the screen's requests and hands
/// the answers on to the screen.
/// </summary>
public class ChallengeManager
{
    /// <summary>
    /// The qualifying answers' success code (as the worship answer's handler has it).
    /// </summary>
    const uint QUALIFYING_OK = 29000;

    /// <summary>
    /// The challenges of a day (QualifyingUI's ChallengeLimit).
    /// </summary>
    const int CHALLENGE_LIMIT = 3;

    /// <summary>
    /// The reward types of the rank reward table (as the daily mission screen reads them).
    /// </summary>
    const int REWARD_COIN = 1;
    const int REWARD_HONOR = 5;

    static ChallengeManager ms_instance;

    QualifyingData m_data;
    List<QualifyRankPlayer> m_ranks = new List<QualifyRankPlayer>();
    List<QualifyRecord> m_records = new List<QualifyRecord>();
    List<ulong> m_worshipped = new List<ulong>();
    bool m_inFight;
    int m_fightCoin;
    int m_fightHonor;

    ChallengeManager()
    {
        GlobalEvent ge = GlobalEvent.Instance();
        ge.OnQualifyingBaseInfoRst += HandleOnBaseInfo;
        ge.OnQualifyingRankListRst += HandleOnRankList;
        ge.OnQualifyingChallengeRecordRst += HandleOnRecords;
        ge.OnQualifyingNewChallengeRecordNtf += HandleOnNewRecord;
        ge.OnQualifyingMatchChallengeTargetRst += HandleOnTargets;
        ge.OnQualifyingChallengeRst += HandleOnChallenge;
        ge.OnQualifyingWorshipRst += HandleOnWorship;
        ge.OnQualifyingPrayRst += HandleOnPray;
        ge.OnQualifyingPickRewardRst += HandleOnPickReward;
        ge.OnQualifyingResetChallengeCDRst += HandleOnResetCD;
        ge.OnQualifyingResetLeftCountRst += HandleOnResetLeftCount;
        ge.OnQualifyingRankListRoleInfoRst += (rank, info, bRankItem) => GUIGlobalEvent.Instance().RefreshQualifyPlayerEquipment(rank, info, bRankItem);
        ge.OnChangeHonorPoint += HandleOnChangeHonorPoint;
        GamePlayEvent.Instance().OnAddMoney += HandleOnAddMoney;

        GUIGlobalEventHandler gh = GUIGlobalEventHandler.Instance();
        gh.OnRequestQualifyRankInfos += () => NetworkProxy.SendMsg(new CGMobileQualifyingRankListReq(), false);
        gh.OnRequestQualifyRecords += () => NetworkProxy.SendMsg(new CGMobileQualifyingChallengeRecordReq(), false);
        gh.OnQualifyRefreshChallengePlayers += () => NetworkProxy.SendMsg(new CGMobileQualifyingMatchChallengeTargetReq(), false);
        gh.OnQualifyChallengePlayer += (uid, type) => NetworkProxy.SendMsg(new CGMobileQualifyingChallengeReq { playerId = uid, targetType = (uint)type });
        gh.OnMobileQualifyingWorship += (slot, uid) => NetworkProxy.SendMsg(new CGMobileQualifyingWorshipReq { rankIndex = (uint)slot, targetRoleUID = uid });
        gh.OnBeginQualifyPray += () => NetworkProxy.SendMsg(new CGMobileQualifyingPrayReq());
        gh.OnQualifyGetAward += () => NetworkProxy.SendMsg(new CGMobileQualifyingPickRewardReq());
        gh.OnQualifyRevertAgainTime += () => NetworkProxy.SendMsg(new CGMobileQualifyingResetChallengeCDReq());
        gh.OnQualifyRevertTodayCount += () => NetworkProxy.SendMsg(new CGMobileQualifyingResetLeftCountReq());
        gh.OnRequestQualifyCheckPlayerEquipment += (bRankItem, rank, uid, robotDataId) => NetworkProxy.SendMsg(
            new CGMobileQualifyingRankListRoleInfoReq { isRankListItem = bRankItem, rank = (uint)rank, roleUID = uid, robotDataId = robotDataId }, false);
        gh.OnRequestQualifyRewardDetail += RefreshRewardDetail;
        gh.OnQualifyActiveAddButton += HandleOnActiveAddButton;
    }

    public static ChallengeManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new ChallengeManager();
        }
        return ms_instance;
    }

    /// <summary>
    /// The screen opens with the player's own look and honour, and asks for the player's ladder.
    /// </summary>
    public void OnEnter()
    {
        GUIGlobalEventHandler.Instance().OnCloseQualifyMenu += OnExit;
        ComponentSingleton<QualifyingUI>.Ins.Show();
        MyPlayerInfo me = MyPlayerInfo.Instance();
        GUIGlobalEvent.Instance().RefreshQualifyMyInfos((E_JOB_TYPE)me.JobType, (int)me.Power, me.Name, m_data != null ? m_data.beWorshipedCount : 0);
        if (me.MyAssetProperty != null)
        {
            GUIGlobalEvent.Instance().RefreshQualifyHonor((int)me.MyAssetProperty.honor);
        }
        NetworkProxy.SendMsg(new CGMobileQualifyingBaseInfoReq(), false);
    }

    void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnCloseQualifyMenu -= OnExit;
        ComponentSingleton<QualifyingUI>.Ins.Hide(true);
        GUIHelper.OpenAndRefreshMainUI(false);
    }

    /// <summary>
    /// The player's rank, worships, prayer, challenges and daily reward as the server keeps them.
    /// </summary>
    void HandleOnBaseInfo(uint rst, QualifyingData info, uint createRoleTime)
    {
        if (rst != QUALIFYING_OK)
        {
            Helper.showOpMsg(rst);
            return;
        }
        m_data = info;
        m_worshipped = new List<ulong>(Array.FindAll(info.worshipTargets, uid => uid != 0));
        GUIGlobalEvent ev = GUIGlobalEvent.Instance();
        MyPlayerInfo me = MyPlayerInfo.Instance();
        ev.RefreshQualifyMyRank((int)info.currentRank);
        ev.RefreshQualifyMyInfos((E_JOB_TYPE)me.JobType, (int)me.Power, me.Name, info.beWorshipedCount);
        ev.RefreshQualifyPrayBuff(new QualifyPrayStatus(info.prayedBuffId), 0, Helper.EndTimeToTimeSpanSeconds(info.prayedBuffEndTime));
        ev.ActiveQualifyRevertButton(true);
        RefreshChallengeCount(Helper.EndTimeToTimeSpanSeconds(info.lastChallengeCdTime));
        ev.RefreshQualifyAwardLeftTime(IsToday(info.lastDailyRewardPickTime) ? SecondsToTomorrow() : 0);
        RefreshRewardDetail();
        RefreshWorshipButtons();
    }

    void RefreshChallengeCount(uint cdLeft)
    {
        GUIGlobalEvent.Instance().RefreshQualifyRemainCountAndAgainTime((int)m_data.challengeLeftCount, CHALLENGE_LIMIT, cdLeft, 0, 0);
    }

    /// <summary>
    /// The first page starts the list over; later pages add to it.
    /// </summary>
    void HandleOnRankList(uint pageIndex, QualifyingRankListItem[] items)
    {
        if (pageIndex == 0)
        {
            m_ranks.Clear();
        }
        foreach (QualifyingRankListItem item in items)
        {
            if (item != null && item.roleRank != 0)
            {
                m_ranks.Add(new QualifyRankPlayer { roleId = item.roleId, name = item.roleName, job = (E_JOB_TYPE)item.roleClass,
                    level = item.roleLevel, rank = (int)item.roleRank, isRobot = item.isRobot });
            }
        }
        GUIGlobalEvent.Instance().RefreshQualifyRankPlayers(m_ranks.ToArray());
        RefreshWorshipButtons();
    }

    void HandleOnRecords(uint pageIndex, QualifyingChallengeRecord[] items)
    {
        if (pageIndex == 0)
        {
            m_records.Clear();
        }
        foreach (QualifyingChallengeRecord item in items)
        {
            if (item != null && item.challengeTime != 0)
            {
                m_records.Add(new QualifyRecord(item));
            }
        }
        GUIGlobalEvent.Instance().RefreshQualifyRecords(m_records.ToArray());
    }

    /// <summary>
    /// A fight of the player's that just ended goes on top of the records.
    /// </summary>
    void HandleOnNewRecord(QualifyingChallengeRecord record)
    {
        m_records.Insert(0, new QualifyRecord(record));
        GUIGlobalEvent.Instance().RefreshQualifyRecords(m_records.ToArray());
    }

    void HandleOnTargets(QualifyingChallengeTarget[] items)
    {
        List<QualifyChallengePlayer> players = new List<QualifyChallengePlayer>();
        foreach (QualifyingChallengeTarget item in items)
        {
            if (item != null && item.targetRank != 0)
            {
                players.Add(new QualifyChallengePlayer { uid = item.targetId, name = item.targetName, job = (E_JOB_TYPE)item.targetClass,
                    level = item.targetLevel, rank = (int)item.targetRank, force = (int)item.targetFightingCapable, vipLv = (int)item.targetVipLev,
                    targetType = (int)item.targetType, targetRobotDataId = item.targetRobotDataId });
            }
        }
        GUIGlobalEvent.Instance().RefreshQualifyChallengePlayers(players.ToArray());
    }

    /// <summary>
    /// The server has fought the challenge out: the player is at its new rank if the challenge was
    /// won. The duel plays against the opponent and ends on the clearing screen.
    /// </summary>
    void HandleOnChallenge(uint rst, uint newSystemRank, RemotePlayerInfo remotePlayerInfo, RobotRoleExtraAttr robotExtraAttr)
    {
        if (rst != QUALIFYING_OK)
        {
            Helper.showOpMsg(rst);
            return;
        }
        uint rankBefore = m_data != null ? m_data.currentRank : 0;
        bool bWin = newSystemRank != 0 && (rankBefore == 0 || newSystemRank < rankBefore);
        m_inFight = true;
        m_fightCoin = 0;
        m_fightHonor = 0;
        PlayerInfo opponent = PlayerInfoManager.Instance().AddRemotePlayerInfo(remotePlayerInfo);
        GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuQualifying;
        ComponentSingleton<QualifyingUI>.Ins.Hide(true);
        GUIGlobalEventHandler.Instance().OnCloseQualifyMenu -= OnExit;
        Helper.AutoPVPFight(GamePlayConfig.QUALIFYING_PVP_LEVEL, opponent.ID, bWin);
    }

    /// <summary>
    /// The top ten's worship buttons of those the player worshipped today go off (by slot).
    /// </summary>
    void HandleOnWorship(uint rankIndex, ulong targetRoleUID)
    {
        m_worshipped.Add(targetRoleUID);
        RefreshWorshipButtons();
    }

    void RefreshWorshipButtons()
    {
        ulong[] slots = new ulong[10];
        foreach (QualifyRankPlayer player in m_ranks)
        {
            if (player.rank >= 1 && player.rank <= 10 && m_worshipped.Contains(player.roleId))
            {
                slots[player.rank - 1] = player.roleId;
            }
        }
        GUIGlobalEvent.Instance().RefreshWorshipButtonsState(slots);
    }

    void HandleOnPray(uint rst, uint buffId, uint buffLeftTime, uint prayCount)
    {
        if (rst != QUALIFYING_OK)
        {
            Helper.showOpMsg(rst);
            return;
        }
        GUIGlobalEvent.Instance().RefreshQualifyPrayBuff(new QualifyPrayStatus(buffId), 0, buffLeftTime);
    }

    /// <summary>
    /// The day's rank reward is taken: the next one comes with the next day.
    /// </summary>
    void HandleOnPickReward(uint rst)
    {
        if (rst != QUALIFYING_OK)
        {
            Helper.showOpMsg(rst);
            return;
        }
        GUIGlobalEvent.Instance().RefreshQualifyAwardLeftTime(SecondsToTomorrow());
    }

    /// <summary>
    /// A refused reset turns the button off (the message tells why) until the server's next word.
    /// </summary>
    void HandleOnResetCD(uint rst)
    {
        if (rst != QUALIFYING_OK)
        {
            Helper.showOpMsg(rst);
            GUIGlobalEvent.Instance().ActiveQualifyRevertButton(false);
        }
        else if (m_data != null)
        {
            RefreshChallengeCount(0);
        }
    }

    void HandleOnResetLeftCount(uint rst, uint leftCount, uint resetChallengeLeftCountTimes)
    {
        if (rst != QUALIFYING_OK)
        {
            Helper.showOpMsg(rst);
            GUIGlobalEvent.Instance().ActiveQualifyRevertButton(false);
            return;
        }
        if (m_data == null)
        {
            return;
        }
        m_data.challengeLeftCount = leftCount;
        m_data.resetChallengeLeftCountTimes = resetChallengeLeftCountTimes;
        RefreshChallengeCount(0);
    }

    /// <summary>
    /// The wait before the next challenge is over: with no challenge left the button buys one.
    /// </summary>
    void HandleOnActiveAddButton()
    {
        if (m_data != null && m_data.challengeLeftCount == 0)
        {
            GUIGlobalEvent.Instance().ActiveQualifyAddButton(0);
        }
    }

    void HandleOnChangeHonorPoint(uint playerID, int chgVal, uint honor)
    {
        if (m_inFight)
        {
            m_fightHonor += chgVal;
        }
        GUIGlobalEvent.Instance().RefreshQualifyHonor((int)honor);
    }

    void HandleOnAddMoney(uint uiActorID, int iAddMoney, uint uiCurrMoney)
    {
        if (m_inFight && uiActorID == MyPlayerInfo.Instance().ID)
        {
            m_fightCoin += iAddMoney;
        }
    }

    /// <summary>
    /// The challenge's duel is over: the coin and honour the server gave the player since the
    /// challenge began.
    /// </summary>
    public void EndFight(out int coin, out int honor)
    {
        m_inFight = false;
        coin = m_fightCoin;
        honor = m_fightHonor;
    }

    /// <summary>
    /// The daily reward of the player's rank and of the next better band of ranks, from the rank
    /// reward table.
    /// </summary>
    void RefreshRewardDetail()
    {
        int rank = m_data != null ? (int)m_data.currentRank : 0;
        int rankMin = 0;
        QualifyingGlobalRewardConfig mine = rank > 0 ? QualifyingGlobalRewardConfigManager.Instance().GetDataByRank(rank, out rankMin) : null;
        int nextMax = mine != null ? rankMin - 1 : int.MaxValue;
        int nextMin = 0;
        QualifyingGlobalRewardConfig next = nextMax > 0 ? QualifyingGlobalRewardConfigManager.Instance().GetDataByRank(nextMax, out nextMin) : null;
        GUIGlobalEvent ev = GUIGlobalEvent.Instance();
        ev.RefreshQualifyDetail(RewardOf(mine, REWARD_COIN), RewardOf(mine, REWARD_HONOR), RewardOf(next, REWARD_COIN), RewardOf(next, REWARD_HONOR),
            next != null ? next.SuperRobotName : string.Empty);
        if (next != null)
        {
            ev.SetNextRewardTitle(nextMin, next.ID);
        }
        else
        {
            ev.SetNextRewardTitle(0, 0);
        }
    }

    static int RewardOf(QualifyingGlobalRewardConfig cfg, int type)
    {
        if (cfg == null)
        {
            return 0;
        }
        return (cfg.RewardType1 == type ? cfg.Reward1Num : 0) + (cfg.RewardType2 == type ? cfg.Reward2Num : 0);
    }

    static bool IsToday(uint time)
    {
        return time != 0 && Helper.StandardTimeToDateTime(time).Date == GameInfo.Instance().CurrentTime.Date;
    }

    static uint SecondsToTomorrow()
    {
        DateTime now = GameInfo.Instance().CurrentTime;
        return (uint)(now.Date.AddDays(1) - now).TotalSeconds;
    }
}
