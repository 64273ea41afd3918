using System.Collections.Generic;

/// <summary>
/// The daily mission (welfare) screen, opened from the popups; its close button closes it. While it is
/// open its requests go to the server: on opening every tab's data (so each tab's badge counts what
/// waits there) and on a tab's choice that tab's again; each tab's claims. The answers fill the tabs:
/// the level gifts, the global events' rewards (a row an event, until it is taken), the timed action
/// points (ready once their time has come), the strengthening gifts (by the best worn equipment's
/// level), and the power and tower gifts (the operation activities).
/// </summary>
public class DailyMissionManager
{
    /// <summary>
    /// The action points of one timed gift.
    /// </summary>
    const uint TIMED_AP = 60;

    static DailyMissionManager ms_instance;

    /// <summary>
    /// The global events whose rewards wait, as the server named them.
    /// </summary>
    List<uint> m_rankEvents = new List<uint>();

    public static DailyMissionManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new DailyMissionManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        m_rankEvents.Clear();
        GUIGlobalEventHandler.Instance().OnSetCloseDailyMissionUI += OnExit;
        GUIGlobalEventHandler.Instance().OnExcuteOpenDailyMissionUI += RequestAll;
        GUIGlobalEventHandler.Instance().OnSetDailyMissionUIToggle += HandleOnToggle;
        GUIGlobalEventHandler.Instance().OnGetReachLevelReward += NetworkProxy.SendReceiveReachLevelGiftReq;
        GUIGlobalEventHandler.Instance().OnGetReward += HandleOnGetReward;
        GUIGlobalEventHandler.Instance().OnGetStrengthReward += NetworkProxy.SendPickItemUpRewardReq;
        GUIGlobalEventHandler.Instance().OnGetActionPoint += HandleOnGetActionPoint;
        GUIGlobalEventHandler.Instance().OnGetFightReward += HandleOnGetFightReward;
        GUIGlobalEventHandler.Instance().OnGetTowerReward += HandleOnGetTowerReward;
        GlobalEvent.Instance().OnSetRewardToReachLevelInfo += HandleOnRewardToReachLevelInfo;
        GlobalEvent.Instance().OnSetReceiveReachLevelGiftRes += HandleOnReceiveReachLevelGiftRes;
        GlobalEvent.Instance().OnGlobalEventNtf += HandleOnGlobalEventNtf;
        GlobalEvent.Instance().OnPickGlobalRewardRst += HandleOnPickGlobalRewardRst;
        GlobalEvent.Instance().OnGetActionPointTimePlus += HandleOnGetActionPointTimePlus;
        GlobalEvent.Instance().OnSetStrengthRewardBasicInfo += HandleOnStrengthRewardBasicInfo;
        GlobalEvent.Instance().OnSetStrengthRewardRst += HandleOnStrengthRewardRst;
        GlobalEvent.Instance().OnSetOperateOtherActionRes += HandleOnOperateOtherActionRes;
        GlobalEvent.Instance().OnSetGetOperateOtherActionGiftRes += HandleOnOperateOtherActionGiftRes;
        ComponentSingleton<DailyMissionUI>.Ins.Show();
    }

    void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnSetCloseDailyMissionUI -= OnExit;
        GUIGlobalEventHandler.Instance().OnExcuteOpenDailyMissionUI -= RequestAll;
        GUIGlobalEventHandler.Instance().OnSetDailyMissionUIToggle -= HandleOnToggle;
        GUIGlobalEventHandler.Instance().OnGetReachLevelReward -= NetworkProxy.SendReceiveReachLevelGiftReq;
        GUIGlobalEventHandler.Instance().OnGetReward -= HandleOnGetReward;
        GUIGlobalEventHandler.Instance().OnGetStrengthReward -= NetworkProxy.SendPickItemUpRewardReq;
        GUIGlobalEventHandler.Instance().OnGetActionPoint -= HandleOnGetActionPoint;
        GUIGlobalEventHandler.Instance().OnGetFightReward -= HandleOnGetFightReward;
        GUIGlobalEventHandler.Instance().OnGetTowerReward -= HandleOnGetTowerReward;
        GlobalEvent.Instance().OnSetRewardToReachLevelInfo -= HandleOnRewardToReachLevelInfo;
        GlobalEvent.Instance().OnSetReceiveReachLevelGiftRes -= HandleOnReceiveReachLevelGiftRes;
        GlobalEvent.Instance().OnGlobalEventNtf -= HandleOnGlobalEventNtf;
        GlobalEvent.Instance().OnPickGlobalRewardRst -= HandleOnPickGlobalRewardRst;
        GlobalEvent.Instance().OnGetActionPointTimePlus -= HandleOnGetActionPointTimePlus;
        GlobalEvent.Instance().OnSetStrengthRewardBasicInfo -= HandleOnStrengthRewardBasicInfo;
        GlobalEvent.Instance().OnSetStrengthRewardRst -= HandleOnStrengthRewardRst;
        GlobalEvent.Instance().OnSetOperateOtherActionRes -= HandleOnOperateOtherActionRes;
        GlobalEvent.Instance().OnSetGetOperateOtherActionGiftRes -= HandleOnOperateOtherActionGiftRes;
        ComponentSingleton<DailyMissionUI>.Ins.Hide(true);
    }

    void RequestAll()
    {
        NetworkProxy.SendGetRewardToReachLevelInfo();
        // The power gifts' answer holds the tower gifts too.
        for (EDailyMsToggle tab = EDailyMsToggle.Rank; tab <= EDailyMsToggle.FightNum; tab++)
        {
            HandleOnToggle(tab);
        }
    }

    /// <summary>
    /// The chosen tab's data is asked for again (the level gifts come with the opening). The power
    /// and tower gifts come in one answer.
    /// </summary>
    void HandleOnToggle(EDailyMsToggle type)
    {
        switch (type)
        {
            case EDailyMsToggle.Rank:
                NetworkProxy.SendQueryGlobalEventReq();
                break;
            case EDailyMsToggle.ActionPoint:
                RefreshActionPoint();
                break;
            case EDailyMsToggle.StrengthReward:
                NetworkProxy.SendMsg(new CGMobileItemUpRewardInfoReq(), true, false);
                break;
            case EDailyMsToggle.FightNum:
            case EDailyMsToggle.TowerNum:
                NetworkProxy.SendCGOperateOtherActionReq();
                break;
        }
    }

    /// <summary>
    /// The server marks which of the player's job's level gifts (in table order) were received.
    /// </summary>
    void HandleOnRewardToReachLevelInfo(RewardToReachLevel[] info)
    {
        List<ReachLevelConfig> gifts = ReachLevelConfigManager.Instance().GetData((E_JOB_TYPE)MyPlayerInfo.Instance().JobType);
        int due = 0;
        for (int i = 0; i < gifts.Count && i < info.Length; i++)
        {
            gifts[i].HasReceive = info[i].hasReceiveGift;
            if (!gifts[i].HasReceive && MyPlayerInfo.Instance().Level >= gifts[i].needLevel)
            {
                due++;
            }
        }
        GUIGlobalEvent.Instance().SetReachLevelInfo(gifts);
        GUIGlobalEvent.Instance().SetDailyMissionInnerTips(EDailyMsToggle.Level, due);
    }

    /// <summary>
    /// A received gift (result 0) is shown as received once the gifts are read again; a refusal says
    /// why.
    /// </summary>
    void HandleOnReceiveReachLevelGiftRes(uint result)
    {
        if (result == 0)
        {
            NetworkProxy.SendGetRewardToReachLevelInfo();
        }
        else
        {
            Helper.showOpMsg(result);
        }
    }

    /// <summary>
    /// A global event whose reward waits: its kind is the reward's row, the event its id.
    /// </summary>
    void HandleOnGlobalEventNtf(uint eventType, uint globalEventId)
    {
        QualifyingGlobalRewardConfig cfg = QualifyingGlobalRewardConfigManager.Instance().GetDataById((int)eventType);
        if (cfg == null || m_rankEvents.Contains(globalEventId))
        {
            return;
        }
        m_rankEvents.Add(globalEventId);
        GUIGlobalEvent.Instance().SetDailyMission(globalEventId, cfg, EDailyMissionState.NewData);
        GUIGlobalEvent.Instance().SetDailyMissionInnerTips(EDailyMsToggle.Rank, m_rankEvents.Count);
    }

    void HandleOnGetReward(uint missionId)
    {
        NetworkProxy.SendMsg(new CGMobilePickGlobalRewardReq() { globalEventId = missionId }, true, false);
    }

    void HandleOnPickGlobalRewardRst(uint rst, uint globalEventId)
    {
        if (rst != 0)
        {
            Helper.showOpMsg(rst);
            return;
        }
        m_rankEvents.Remove(globalEventId);
        GUIGlobalEvent.Instance().SetDailyMission(globalEventId, null, EDailyMissionState.Delete);
        GUIGlobalEvent.Instance().SetDailyMissionInnerTips(EDailyMsToggle.Rank, m_rankEvents.Count);
    }

    /// <summary>
    /// The timed action points: ready once the time the server gave for them has come.
    /// </summary>
    void RefreshActionPoint()
    {
        int now = (int)(System.DateTime.Now - GameInfo.TIME_START).TotalSeconds;
        bool waiting = MyPlayerInfo.Instance().MyAssetProperty.nextAddSixtyApTime > now;
        GUIGlobalEvent.Instance().SetDailyMissionActionPoint(new List<DailyMissionActionPoint>
        {
            new DailyMissionActionPoint { index = 1, ap = TIMED_AP, des = string.Empty, IsGetState = waiting },
        });
        GUIGlobalEventHandler.Instance().DailyMissionApTip(!waiting, waiting ? 0 : 1);
    }

    /// <summary>
    /// The timed action point goes to whoever asks in its time; the row does not name it.
    /// </summary>
    void HandleOnGetActionPoint(uint missionId)
    {
        NetworkProxy.SendAddActionPointTimingReq();
    }

    /// <summary>
    /// After a taking, the seconds to the next timed action points.
    /// </summary>
    void HandleOnGetActionPointTimePlus(uint nextAddSixtyPointTime)
    {
        int now = (int)(System.DateTime.Now - GameInfo.TIME_START).TotalSeconds;
        MyPlayerInfo.Instance().MyAssetProperty.nextAddSixtyApTime = now + (int)nextAddSixtyPointTime;
        RefreshActionPoint();
    }

    /// <summary>
    /// Gift n was claimed when bit n-1 is set; a gift is due once a worn piece is strengthened to
    /// its grade.
    /// </summary>
    void HandleOnStrengthRewardBasicInfo(uint pickFlags)
    {
        int level = 0;
        foreach (ItemInMsg_CSharp equip in BagManager.Instance().getAllEquipAvatarInfo())
        {
            level = System.Math.Max(level, equip.itemLev);
        }
        List<ForgingEquipConfig> gifts = ForgingEquipConfigManager.Instance().Data;
        int due = 0;
        foreach (ForgingEquipConfig gift in gifts)
        {
            gift.IsReceive = (pickFlags >> (int)(gift.ID - 1) & 1) == 1;
            if (!gift.IsReceive && level >= gift.ForgingGrade)
            {
                due++;
            }
        }
        GUIGlobalEvent.Instance().SetStrengthReward(gifts, level);
        GUIGlobalEventHandler.Instance().DailyMissionStrengthRewardTip(due > 0, due);
    }

    void HandleOnStrengthRewardRst(uint rewardId, uint pickRst)
    {
        if (pickRst != 0)
        {
            Helper.showOpMsg(pickRst);
            return;
        }
        NetworkProxy.SendMsg(new CGMobileItemUpRewardInfoReq(), true, false);
    }

    /// <summary>
    /// The operation activities' claimed gifts: a kind's 16 bits from (kind - 1) * 16, gift n at bit
    /// n-1. A power gift is due at the power the server last gave, a tower gift at the highest floor
    /// climbed.
    /// </summary>
    void HandleOnOperateOtherActionRes(uint operateOtherActionList)
    {
        E_JOB_TYPE job = (E_JOB_TYPE)MyPlayerInfo.Instance().JobType;
        List<ReachFightNumConfig> fights = ReachFightNumConfigManager.Instance().GetData(job);
        int due = 0;
        foreach (ReachFightNumConfig gift in fights)
        {
            gift.IsRev = Picked(operateOtherActionList, OperateActionTaskType.ReachFightNum, gift.ID);
            gift.CanBeGet = MyPlayerInfo.Instance().ServerPower >= gift.FightNum;
            due += gift.CanBeGet && !gift.IsRev ? 1 : 0;
        }
        GUIGlobalEvent.Instance().DailyMissionReachFightNum(fights);
        GUIGlobalEventHandler.Instance().DailyMissionFightTip(due > 0, due);

        LocalTowerInfo tower = TowerInfo.Instance().LocalTowerInfo;
        uint floor = tower != null ? tower.uiPVEFloor : 0;
        List<ReachTowerConfig> towers = ReachTowerConfigManager.Instance().GetData(job);
        due = 0;
        foreach (ReachTowerConfig gift in towers)
        {
            gift.IsRcv = Picked(operateOtherActionList, OperateActionTaskType.ReachTower, gift.ID);
            due += floor >= gift.TowerNum && !gift.IsRcv ? 1 : 0;
        }
        GUIGlobalEvent.Instance().DailyMissionReachTower(towers, floor);
        GUIGlobalEventHandler.Instance().DailyMissionTowerTip(due > 0, due);
    }

    static bool Picked(uint list, OperateActionTaskType task, uint id)
    {
        return (list >> (((int)task - 1) * 16 + (int)id - 1) & 1) == 1;
    }

    void HandleOnGetFightReward(uint missionId)
    {
        NetworkProxy.SendCGGetOperateOtherActionGiftReq(OperateActionTaskType.ReachFightNum, missionId);
    }

    void HandleOnGetTowerReward(uint missionId)
    {
        NetworkProxy.SendCGGetOperateOtherActionGiftReq(OperateActionTaskType.ReachTower, missionId);
    }

    /// <summary>
    /// A claimed gift shows as claimed once the gifts are read again; a refusal says why.
    /// </summary>
    void HandleOnOperateOtherActionGiftRes(EOperateActionRst rst)
    {
        if (rst != EOperateActionRst.Success)
        {
            Helper.showOpMsg((int)rst);
            return;
        }
        NetworkProxy.SendCGOperateOtherActionReq();
    }
}
