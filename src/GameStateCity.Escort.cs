/*
 * Runs the city state's world boss countdown and its escort and plunder feature. Escort requests
 * flow in three steps: a UI event calls a Request method, which sends a NetworkProxy request, and
 * the server result arrives through a GlobalEvent handler. That handler updates the cached counts
 * or ids and forwards them to GUIGlobalEvent. OnEnter_Escort and OnExit_Escort add and remove the
 * same handler set on the shared event singletons. The world boss part computes a daily window and
 * either broadcasts a countdown or reschedules itself through MainUI.Invoke.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Protocol;
using ProtoTable;
using Network;

public partial class GameStateCity : GameStateBase
{
    public void upDateWorldBossState()
    {
        // Gathers configs for the non-zero boss ids, skipping any id that has no config.
        List<WorldBossConfig> configList = new List<WorldBossConfig>();
        if (m_worldBossIDList != null)
        {
            for (int i = 0; i < m_worldBossIDList.Length; ++i)
            {
                if (m_worldBossIDList[i] == 0)
                    continue;
                WorldBossConfig config = TSingleton<WorldBossConfigManager>.Instance().GetWorldBossConfig((int)m_worldBossIDList[i]);
                if (config == null)
                    continue;
                configList.Add(config);
            }
        }
        // The time values are declared outside the loop so the broadcast below uses the window of
        // the config that matched, or of the last one checked.
        bool bIsInTimeRange = false;
        int time_open = 0;
        int time_close = 0;
        int time_current = 0;
        for (int i = 0; i < configList.Count; ++i)
        {
            // OpenTime is in minutes of the day and the window lasts 600 seconds. For example,
            // OpenTime 720 gives open 43200 (12:00:00) and close 43800 (12:10:00).
            time_open = configList[i].OpenTime * 60;
            time_close = time_open + 600;
            DateTime nowtime = GameInfo.Instance().CurrentTime;
            // Seconds since midnight; at 11:59:00 this is 43140.
            time_current = nowtime.Second + nowtime.Minute * 60 + nowtime.Hour * 3600;
            if (time_current >= time_open && time_current < time_close)
            {
                bIsInTimeRange = true;
            }
            else if(time_current < time_open)
            {
                // The parameterless CancelInvoke stops every pending Invoke on MainUI. Each config
                // that opens later than now reschedules, so the last such config in the list sets
                // the wake-up time. At 11:59:00 with open 43200, the delay is 60 seconds.
                if (ComponentSingleton<MainUI>.Ins.IsInvoking("upDateWorldBossState"))ComponentSingleton<MainUI>.Ins.CancelInvoke();
                ComponentSingleton<MainUI>.Ins.Invoke("upDateWorldBossState", time_open - time_current);
            }
            if (bIsInTimeRange)
                break;
        }
        if (bIsInTimeRange)
        {
            // Inside the window, a countdown is only broadcast while the server state is waiting
            // or started. With current 43500 and close 43800 the broadcast carries 300 seconds.
            // Any other state flags the cached status as dirty.
            if (m_CurrWorldBossState == WorldBossStatus.WBS_WAITING || m_CurrWorldBossState == WorldBossStatus.WBS_START)
            {
                int lefttime = Mathf.Max(0, time_close - time_current);
                if(lefttime > 0)
                    GUIGlobalEvent.Instance().BroadcastWorldBossStatus(m_CurrOpenBossid, m_CurrWorldBossState, (ulong)lefttime);
                else
                    GameDataCacheUpdateManager.Instance().SetDirty(GameDataCacheUpdateManager.E_CacheDataType.WorldBossStatus, true);
            }
            else
                GameDataCacheUpdateManager.Instance().SetDirty(GameDataCacheUpdateManager.E_CacheDataType.WorldBossStatus, true);
        }
        else if (m_CurrWorldBossState == WorldBossStatus.WBS_END)
        {
            // After the fight ends, the countdown is taken from m_EndTime rather than the daily
            // window. It is clamped at zero once that time has passed.
            int lefttime = Mathf.Max(0,(int)(m_EndTime - GameInfo.Instance().CurrentTime).TotalSeconds);
            GUIGlobalEvent.Instance().BroadcastWorldBossStatus(m_CurrOpenBossid, m_CurrWorldBossState, (ulong)lefttime);
        }
        else
            GameDataCacheUpdateManager.Instance().SetDirty(GameDataCacheUpdateManager.E_CacheDataType.WorldBossStatus, true);
    }

    /// <summary>
    /// Removes the world boss handlers from the GUI and global event singletons so they no longer
    /// call into this state after it is left.
    /// </summary>
    void OnExit_WorldBoss()
    {
        GUIGlobalEventHandler.Instance().OnOpenWorldBossMenu -= HandleOnOpenWorldBossMenu;
        GUIGlobalEventHandler.Instance().OnEnterWorldBossLevelReq -= HandleOnEnterWorldBossLevelReq;

        GlobalEvent.Instance().OnNoticeOpenWorldBoss -= HandleOnNoticeOpenWorldBoss;
        GlobalEvent.Instance().OnWorldBossListRst -= HandleOnWorldBossListRst;
        GlobalEvent.Instance().OnJoinWorldBossFightRst -= HandleOnJoinWorldBossFightRst;
        GlobalEvent.Instance().OnBroadcastWorldBossStatus -= BroadcastWorldBossStatus;
        GlobalEvent.Instance().OnupdateWorldbossEntry -= upDateWorldBossState;
        GlobalEvent.Instance().OnReceiveSystemBroadcast -= SystemBroadcast;
    }

    /// <summary>
    /// Read-only view of the remaining escort count computed in SelfEscortInfo.
    /// </summary>
    public int m_CurrentEscortCount
    {
        get
        {

            return CurrentEscortCount;
        }
    }

    /// <summary>
    /// Read-only view of the configured total escort count.
    /// </summary>
    public int m_AllEscortCount
    {
        get
        {
            return AllEscortCount;
        }
    }

    /// <summary>
    /// Subscribes server results first and then UI requests; OnExit_Escort removes the same pairs.
    /// </summary>
    void OnEnter_Escort()
    {
        GlobalEvent.Instance().OnOpenEscortDartCarUI += this.openEscortUI;
        GlobalEvent.Instance().OnGetSelfEscortInfoRst += this.SelfEscortInfo;
        GlobalEvent.Instance().OnSelectEscortRst += this.SelectEscort;
        GlobalEvent.Instance().OnCancelSelectEscortRst += this.CancelSelectEscort;
        GlobalEvent.Instance().OnGetCanBePlunderListRst += this.setCanBePlunderList;
        GlobalEvent.Instance().OnGetPlunderEscortInfoRst += this.setPlunderEscortInfo;
        GlobalEvent.Instance().OnStartEscortOrPlunderRst += this.StartEscortOrPlunder;
        GlobalEvent.Instance().OnPickEscortProgressRewardRst += this.PickEscortProgressReward;

        /// GUiEvent
        GUIGlobalEventHandler.Instance().OnRequestSelfEscortInfo += this.RequestSelfEscortInfo;
        GUIGlobalEventHandler.Instance().OnRequestSelectEscort += this.RequestSelectEscort;
        GUIGlobalEventHandler.Instance().OnRequestCancelSelectEscort += this.RequestCancelSelectEscort;
        GUIGlobalEventHandler.Instance().OnRequestsetCanBePlunderList += this.RequestsetCanBePlunderList;
        GUIGlobalEventHandler.Instance().OnRequestStartEscortOrPlunder += this.RequestStartEscortOrPlunder;
        GUIGlobalEventHandler.Instance().OnRequestsetPlunderEscortInfo += this.RequestsetPlunderEscortInfo;
        GUIGlobalEventHandler.Instance().OnGetPickEscortProgressReward += this.RequestPickEscortProgressReward;
        // StartEscortOrPlunder sets BeforeBattlePage to the escort menu, so on coming back to the
        // city from an escort or plunder battle the escort UI is reopened.
        if (GameInfo.Instance().BeforeBattlePage == GUIMenuConfig.E_UINameType.MenuEscortUI)
            openEscortUI(true);
    }

    void OnExit_Escort()
    {
        GlobalEvent.Instance().OnOpenEscortDartCarUI -= this.openEscortUI;
        GlobalEvent.Instance().OnGetSelfEscortInfoRst -= this.SelfEscortInfo;
        GlobalEvent.Instance().OnSelectEscortRst -= this.SelectEscort;
        GlobalEvent.Instance().OnCancelSelectEscortRst -= this.CancelSelectEscort;
        GlobalEvent.Instance().OnGetCanBePlunderListRst -= this.setCanBePlunderList;
        GlobalEvent.Instance().OnGetPlunderEscortInfoRst-= this.setPlunderEscortInfo;
        GlobalEvent.Instance().OnStartEscortOrPlunderRst-= this.StartEscortOrPlunder;
        GlobalEvent.Instance().OnPickEscortProgressRewardRst -= this.PickEscortProgressReward;
        /// GUiEvent
        GUIGlobalEventHandler.Instance().OnRequestSelfEscortInfo -= this.RequestSelfEscortInfo;
        GUIGlobalEventHandler.Instance().OnRequestSelectEscort -= this.RequestSelectEscort;
        GUIGlobalEventHandler.Instance().OnRequestCancelSelectEscort -= this.RequestCancelSelectEscort;
        GUIGlobalEventHandler.Instance().OnRequestsetCanBePlunderList -= this.RequestsetCanBePlunderList;
        GUIGlobalEventHandler.Instance().OnRequestStartEscortOrPlunder -= this.RequestStartEscortOrPlunder;
        GUIGlobalEventHandler.Instance().OnRequestsetPlunderEscortInfo -= this.RequestsetPlunderEscortInfo;
        GUIGlobalEventHandler.Instance().OnGetPickEscortProgressReward -= this.RequestPickEscortProgressReward;
    }

    /// <summary>
    /// Opening caches and closes the other menus before showing the escort UI. Closing restores the
    /// main UI and reopens the routine tasks UI if its mark is set.
    /// </summary>
    private void openEscortUI(bool open)
    {
        if (open)
        {
            MenuPlatform.Ins.CloseAndCacheMenus(false);
            ComponentSingleton<EscortDartCarUI>.Ins.Show();
        }
        else
        {
            ComponentSingleton<EscortDartCarUI>.Ins.Hide();
            GUIHelper.OpenAndRefreshMainUI(false);
            if (GameInfo.Instance().OpenRoutineTasksUIMark)
            {
                GUIGlobalEventHandler.Instance().openRoutineTasksUI();
            }
        }
    }

    /// <summary>
    /// Handles the self escort info result. Remaining counts are the configured totals minus what
    /// the server reports as used. For example, a total of 3 with 1 success, 1 fail and 0 cancels
    /// leaves 1.
    /// </summary>
    private void SelfEscortInfo(EscortData info)
    {
        CurrentProgress = info.currentProgress;
        AllEscortCount = (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.ESCORT_TOTAL_COUNT).parValue;
        AllPlunderCount = (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.ESCORT_PLUNDER_COUNT).parValue;
        AllCrystalCount = (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.ESCORT_CRYSTAL_TIMES).parValue;
        CurrentEscortCount = AllEscortCount - info.successTotalCount - info.failTotalCount - info.cancelTotalCount;
        CurrentCrystalCount = AllCrystalCount - info.crystalTotalCount;
        CurrentPlunderCount = AllPlunderCount - info.plunderCount;
        CurrentEscortId = info.currentEscortId;
        progressRewardPickedInfos = info.progressRewardPickedInfos;
        progressRewardID = info.progressRewardId;
        // UI refresh, reward popup and plunder list request happen only while the escort UI is
        // showing; otherwise only the cached values change.
        if (ComponentSingleton<EscortDartCarUI>.Ins.IsShow)
        {
            GUIGlobalEvent.Instance().GetSelfEscortInfoRst(CurrentEscortId, CurrentProgress, CurrentEscortCount, AllEscortCount, CurrentCrystalCount, AllCrystalCount, CurrentPlunderCount, AllPlunderCount,progressRewardPickedInfos,info.progressRewardId);
            CratedropsForEscortcfg cfg = CratedropsForEscortcfgManager.Instance().getCSVConfig((int)info.progressRewardId);
            // An unpicked progress reward is shown at once. Each non-zero reward amount becomes a
            // UIItem.
            if (null != cfg && !progressRewardPickedInfos)
            {
                List<UIItem> award = new List<UIItem>();
                if (cfg.RewardExpNum > 0)
                {
                    _AddAwardItem(award, _GenUIItem(65530u, cfg.RewardExpNum));
                }

                if (cfg.RewardCoinNum > 0)
                {
                    _AddAwardItem(award, _GenUIItem(65535u, cfg.RewardCoinNum));
                }

                if (cfg.RewardItemID_0 > 0)
                {
                    _AddAwardItem(award, _GenUIItem(cfg.RewardItemID_0, cfg.RewardItemNum_0));
                }

                if (cfg.RewardItemID_1 > 0)
                {
                    _AddAwardItem(award, _GenUIItem(cfg.RewardItemID_1, cfg.RewardItemNum_1));
                }
                if (!ComponentSingleton<RewarUI>.Ins.IsShowAndActive())
                {
                    ComponentSingleton<RewarUI>.Ins.Show();
                }
                string tip = string.Format(GUIHelper.ParseStringTable(1050099, new object[] { }), cfg.ProgressNode);

                GUIGlobalEvent.Instance().RefreshPVPPrizes(GUIHelper.ParseStringTable(1050100, new object[] { }), tip, award.ToArray(), RewarType.Escort);
                // The click callback is replaced on every refresh. It requests the pick by
                // ProgressNode, whose result goes to PickEscortProgressReward.
                ComponentSingleton<RewarUI>.Ins.m_OnButtonClickEvent = () => { RequestPickEscortProgressReward((uint)cfg.ProgressNode); };
            }
            // Each self info refresh also asks for a new plunder target list.
            RequestsetCanBePlunderList();
        }
    }

    /// GuiEvent
    private void SelectEscort(bool isCrystal, uint escortid)
    {
        // A selection whose id has no config is logged and dropped.
        EscortConfig config = CratedropsForEscortcfgManager.Instance().getEscortcfg(escortid);
        if (null == config)
        {
            Logger.LogError("SelectEscort(bool isCrystal, uint escortid): 获取运镖任务:" + escortid + " 没有对应配置!");
            return;
        }
        if(isCrystal)
        {
            // A crystal escort skips the UI selection step and starts at once with the player's
            // own RoleID as the escort owner.
            RequestStartEscortOrPlunder(true, MyPlayerInfo.Instance().RoleID,escortid, true);
        }
        else
        GUIGlobalEvent.Instance().SelectEscortRst(escortid);
    }

    private void CancelSelectEscort(uint escortid)
    {
        // Zero here lets RequestSelectEscort send a new selection, provided id 0 has no config.
        CurrentEscortId = 0;
        GUIGlobalEvent.Instance().CancelSelectEscortRst();
    }

    private void setCanBePlunderList(CanBePlunderEscort[] canBePlunderList)
    {
        // Rebuilt from scratch on each result, keyed by roleId. Entries with roleId 0 or an empty
        // name are left out.
        canbeplunderlist.Clear();
        for (int i = 0; i < canBePlunderList.Length;++i )
        {
            if (canBePlunderList[i].roleId > 0 && !string.IsNullOrEmpty(canBePlunderList[i].roleName))
            {
                canbeplunderlist.Add(canBePlunderList[i].roleId, canBePlunderList[i]);
            }
        }
        GUIGlobalEvent.Instance().GetCanBePlunderListRst(canbeplunderlist);
    }

    private void setPlunderEscortInfo(GCGetPlunderEscortInfoRst data)
    {
        GUIGlobalEvent.Instance().GetPlunderEscortInfoRst(data);
    }
    /// <summary>
    /// Records whether the coming battle is an escort or a plunder, and marks the escort menu as
    /// the page to reopen afterwards.
    /// </summary>
    private void StartEscortOrPlunder(bool isEscort)
    {
        GameInfo.Instance().m_isEscortOrPlunder = isEscort;
        GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuEscortUI;

    }
    /// <summary>
    /// After a pick, the reward popup is closed and self info is requested again. That result
    /// re-enters SelfEscortInfo and shows the next unpicked reward, if any.
    /// </summary>
    private void PickEscortProgressReward(uint progressId)
    {
        if (ComponentSingleton<RewarUI>.Ins.IsShowAndActive())
        {
            ComponentSingleton<RewarUI>.Ins.Hide();
        }
        RequestSelfEscortInfo();
    }

    private void RequestSelfEscortInfo()
    {
        NetworkProxy.SendGetSelfEscortInfoReq();
    }
    private void RequestSelectEscort(bool isCrystal)
    {
        // For a normal escort, no request is sent while the current escort id still maps to a
        // config, meaning one is already selected.
        if (!isCrystal)
        {
            EscortConfig config = CratedropsForEscortcfgManager.Instance().getEscortcfg(CurrentEscortId);
            if (null != config)
            {
                return;
            }
        }
        NetworkProxy.SendSelectEscortReq(isCrystal);
    }
    private void RequestCancelSelectEscort(uint progressid)
    {
        // The cancel request is only sent if the player confirms in the hint box.
        ComponentSingleton<HintBoxExUI>.Ins.ShowHintBoxEx(GUIHelper.ParseStringTable(1050101, new object[] { }), GUIHelper.ParseStringTable(1050083, new object[] { }), () => { NetworkProxy.SendCancelSelectEscortReq(progressid); }, GUIHelper.ParseStringTable(1050102, new object[] { }));
    }

    private void RequestsetCanBePlunderList()
    {
        NetworkProxy.SendGetCanBePlunderListReq();
    }
    private void RequestsetPlunderEscortInfo(ulong escortOwnerId,string escortOwnerName)
    {
        NetworkProxy.SendGetPlunderEscortInfoReq(escortOwnerId, escortOwnerName);
    }
    /// <summary>
    /// Checks the remaining escort or plunder count, validates the escort id and then sends the
    /// start request.
    /// </summary>
    private void RequestStartEscortOrPlunder(bool isEscort, ulong escortOwnerId,uint escortId,bool crystalEscort)
    {
        // Remaining counts come from the last SelfEscortInfo; a count of 0 or less shows a hint
        // and sends nothing.
        if (isEscort && CurrentEscortCount <= 0)
        {
            ComponentSingleton<HintBoxExUI>.Ins.ShowHintBoxEx(GUIHelper.ParseStringTable(1050103, new object[] { }), GUIHelper.ParseStringTable(1050083, new object[] { }), () => { }, string.Empty);
            return;
        }
        if (!isEscort && CurrentPlunderCount <= 0)
        {
            ComponentSingleton<HintBoxExUI>.Ins.ShowHintBoxEx(GUIHelper.ParseStringTable(1050104, new object[] { }), GUIHelper.ParseStringTable(1050083, new object[] { }), () => { }, string.Empty);
            return;
        }
        // The id is stored in GameInfo before the config check, so it stays set even when the
        // check fails. The id itself is not part of the network request.
        GameInfo.Instance().m_CurrentEscortId = escortId;
        EscortConfig config = CratedropsForEscortcfgManager.Instance().getEscortcfg(GameInfo.Instance().m_CurrentEscortId);
        if (null == config)
        {
            Logger.LogError("RequestStartEscortOrPlunder(); 要进入运镖任务id:" + GameInfo.Instance().m_CurrentEscortId + " 没有对应配置!");
            return;
        }
         NetworkProxy.SendStartEscortOrPlunderReq(isEscort, escortOwnerId, crystalEscort);
    }
    /// <summary>
    /// The result arrives through OnPickEscortProgressRewardRst at PickEscortProgressReward.
    /// </summary>
    private void RequestPickEscortProgressReward(uint progressid)
    {
        NetworkProxy.SendPickEscortProgressRewardReq(progressid);
    }
}
