/*
 * Handles the city state's player and Abyss events: it dispatches level switches by level type,
 * fills the remote-player cache, resolves union names, spawns and replaces the local player, and
 * drives per-frame updates. Remote player data arrives in batches through
 * HandleOnGetOtherPlayerInfoMC, and each batch with union ids raises m_unionIdReqCount.
 * HandleOnFindUnionNameByUnionIDRes lowers that count and refreshes billboards once it reaches
 * zero. The Abyss region runs a request/response loop: UI events send network requests, and server
 * replies update AbyssLevelManager and push built AbyssLevelData to the UI. OnExit removes the
 * handlers, resets per-entry flags and clears the actor managers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GameStateCity : GameStateBase
{
    private void HandleOnAddKnowledge(uint uiActorID, int iAdd, uint uiCurr)
    {
		// The cached knowledge is overwritten with the server's running total uiCurr, not summed
		// with iAdd, so a lost event cannot leave the cache drifting.
		MyPlayerInfo.Instance ().MyAssetProperty.knowledge = uiCurr;
		GUIGlobalEvent.Instance ().RefreshKnowledge (uiCurr);
	}

    private void HandleOnSwitchLevel(int iLevelID)
    {
        // A missing config only logs and returns, so no state change happens and the player stays
        // in the city.
        LevelConfig levelConfig = LevelConfigManager.Instance().GetLevelConfig(iLevelID);
        if (null == levelConfig)
        {
            Logger.LogError("Failed to find level config:" + iLevelID);
            return;
        }

        // The union buff cache is marked dirty before any branch, so it is refetched whichever way
        // the level is entered.
        GameDataCacheUpdateManager.Instance().SetDirty(GameDataCacheUpdateManager.E_CacheDataType.BuffInfoOfUnion, true);

        // PVP and AutoPVP share one path, and PVE goes through team matching only when the level
        // asks for more than one player. Single-player PVE and every unlisted type fall through to
        // a direct switch into the Loading state.
        if (levelConfig.Type == ELevelType.PVP || levelConfig.Type == ELevelType.AutoPVP)
        {
            this.PVPTeamMatchSucceed(iLevelID);
        }
        else if (levelConfig.Type == ELevelType.LocalPvp)
        {
            this.LocalPvpTeamMatchSucceed(iLevelID);
        }
        else if (levelConfig.Type == ELevelType.PVE && levelConfig.RequestPlayerNum > 1)
        {
            this.TeamMatchSucceed(iLevelID);
        }
        else if (levelConfig.Type == ELevelType.BloodCastle)
        {
            this.BloodCastleTeamMatchSucceed(iLevelID);
        }
		else
		{
			GameDirector.Instance().ChangeGameState(EGameState.Loading, iLevelID);
		}
    }

    private void HandleOnGetOtherPlayerInfoMC(RemotePlayerInfoForMC[] remotePlayerInfoList, int[] relationship)
    {
        Logger.Log("!!!remotePlayerInfoList len:" + remotePlayerInfoList.Length);
        // Each accepted entry is registered with relationship[i] at the same index, so
        // relationship is read in step with remotePlayerInfoList.
        int length = remotePlayerInfoList.Length;
        RemotePlayerInfoForMC remotePlayerInfoForMC = null;
        // Union ids of accepted players are collected here for one name lookup after the loop. The
        // same id may appear more than once.
        List<uint> list = new List<uint>();
        int num = 0;
        for (int i = 0; i < length; i++)
        {
            remotePlayerInfoForMC = remotePlayerInfoList[i];
            // The filters below skip entries with a zero id, the local role's own id or name, any
            // id or name MyPlayerInfo already holds, an empty name, or a level above 100. For
            // example, a level-101 entry is never cached.
            if (remotePlayerInfoForMC.playerID == 0)
            {
                continue;
            }
            if (MyPlayerInfo.Instance().RoleID == remotePlayerInfoForMC.playerID)
            {
                continue;
            }
            if (MyPlayerInfo.Instance().Name == remotePlayerInfoForMC.playerRoleName)
            {
                continue;
            }
            if (MyPlayerInfo.Instance().hasRoleID(remotePlayerInfoForMC.playerID))
            {
                continue;
            }
            if (MyPlayerInfo.Instance().hasRoleName(remotePlayerInfoForMC.playerRoleName))
            {
                continue;
            }
            if (string.IsNullOrEmpty(remotePlayerInfoForMC.playerRoleName))
            {
                continue;
            }
            if (remotePlayerInfoForMC.playerRoleLevel > 100)
            {
                continue;
            }

            CityRemotePlayerInfoManager.Instance().AddRemotePlayerInfo(remotePlayerInfoForMC, relationship[i]);

            // num counts only the entries that passed the filters, for the log line after the
            // loop.
            num++;

            if (remotePlayerInfoForMC.unionID != 0)
            {
                list.Add(remotePlayerInfoForMC.unionID);
            }
        }

        Logger.Log("!!!remotePlayerInfoList count:" + num);

        if (list.Count > 0)
        {
            CGFindUnionNameByUnionIDReq cGFindUnionNameByUnionIDReq = new CGFindUnionNameByUnionIDReq();
            // The request's array has a fixed length. The first arrayLength collected ids are
            // copied in, and any slots left over are set to zero.
            int arrayLength = cGFindUnionNameByUnionIDReq.unionIDList.Length;
            for (int i = 0; i < arrayLength; i++)
            {
                if (i < list.Count)
                {
                    cGFindUnionNameByUnionIDReq.unionIDList[i] = list[i];
                }
                else
                {
                    cGFindUnionNameByUnionIDReq.unionIDList[i] = 0;
                }
            }
            // Each batch that sends a request raises the pending counter, and
            // HandleOnFindUnionNameByUnionIDRes lowers it. Names count as fetched only when every
            // sent request has been answered.
            ++m_unionIdReqCount;
            NetworkProxy.SendMsg(cGFindUnionNameByUnionIDReq, true, false);
        }
        else
        {
            // With no unions in this batch, nothing is pending from it, so the names are marked
            // fetched at once.
            m_unionNameFetched = true;
        }
    }

    private void HandleOnGetOtherPlayerInfoMCEnd(bool end)
    {
        // Remote players are spawned only when the server signals the end of the info batches,
        // after all AddRemotePlayerInfo calls.
        m_GamePolicy.SpawnRemotePlayers();
    }

    private void HandleOnFindUnionNameByUnionIDRes(FindUnionNameByUnionIDResStruct[] res)
    {
        FindUnionNameByUnionIDResStruct fununres = null;
        int len = res.Length;
        // Every cached remote player is checked against every result, and a match on TeamID
        // against unionID sets the name. Null result entries are skipped.
        foreach (var cityRemotePlayerInfo in CityRemotePlayerInfoManager.Instance().Dict.Values)
        {
            for (var i = 0; i < len; ++i)
            {
                fununres = res[i];
                if (fununres != null && fununres.unionID == cityRemotePlayerInfo.TeamID)
                {
                    cityRemotePlayerInfo.unionName = fununres.unionName;
                }
            }
        }
        --m_unionIdReqCount;

        // The check uses <= 0 rather than == 0, so a surplus response still sets the flag and
        // refreshes the billboards.
        if (m_unionIdReqCount <= 0)
        {
            m_unionNameFetched = true;

            CityRemoteActorManager.Instance().updateCityRemotePlayerBillboard();
        }
    }

    private void HandleOnEquipReady()
    {
        // m_spawnedLocal keeps repeated equip-ready events from spawning a second local player.
        // OnExit resets it for the next entry.
        if (m_spawnedLocal)
        {
            return;
        }
        m_GamePolicy.SpawnLoalPlayer();
        m_spawnedLocal = true;
    }

    private void HandleOnUpdatePlayerFightNum(int curFightNum)
    {
        GUIGlobalEvent.Instance().RefreshFightForce(curFightNum);
    }

    private void HandleOnChangedEquip()
    {
        // The player is recreated with the new equipment at its current pose. With no local player
        // yet, it uses the level's first entry point and a default rotation.
        LocalPlayer localPlayer = ActorManager.Instance().LocalPlayer;
        Vector3 position;
        Quaternion rotation;
        if (localPlayer != null)
        {
            position = localPlayer.Position;
            rotation = localPlayer.Rotation;
        }
        else
        {
            position = m_LevelConfig.Entry[0];
            rotation = default(Quaternion);
        }
        {
            ActorHelper.CreateLocalPlayer(MyPlayerInfo.Instance().ID, position, rotation, "LocalPlayer");
        }
    }

    private void HandleOnPlayerCreated(Actor actor, bool bLocal)
    {
        // LocalUI actors are ignored here and in HandleOnPlayerInited.
        if (actor.PlayerType == EPlayerType.LocalUI)
        {
            return;
        }

        if (bLocal)
        {
            // Any existing local player's pets are removed and its GameObject destroyed
            // immediately before the new actor is handed to the policy. Only one local player
            // exists afterwards.
            LocalPlayer localPlayer = ActorManager.Instance().LocalPlayer;
            if (localPlayer != null)
            {
                ActorManager.Instance().RemovePetByMaster(localPlayer);

                UnityEngine.Object.DestroyImmediate(localPlayer.gameObject);
            }
            m_GamePolicy.OnLocalPlayerCreated(actor, -1);
        }
        else
        {
            m_GamePolicy.OnRemotePlayerCreated(actor, -1);
        }
    }

    private void HandleOnPlayerInited(Actor actor)
    {
        if (actor.PlayerType == EPlayerType.LocalUI)
        {
            return;
        }

        // This setup runs only for the local player, and only after it has finished initialising.
        if (actor.PlayerType == EPlayerType.Local)
        {
            MenuPlatform.Ins.CheckCameraMark();

            GUIGlobalEvent.Instance().RapidEquipSetButtonActive(true);
            // ActivityNoticed and BuyLimitNoticed live in GameInfo, not in this state, so these
            // notices appear once for the whole GameInfo lifetime rather than on every city entry.
            if (!GameInfo.Instance().ActivityNoticed)
            {
                NoticeManager.Instance().parseActivity();
                GameInfo.Instance().ActivityNoticed = true;
            }

            CGClientPlayerInitComplete cGClientPlayerInitComplete = new CGClientPlayerInitComplete();
            NetworkProxy.SendMsg(cGClientPlayerInitComplete, false, false);

            // The titles won away from the town are announced on coming back.
            RoleTitleManager.Instance().CheckNotice();

            if (!GameInfo.Instance().BuyLimitNoticed)
            {
                BuyLimitManager.Instance().OnEnter();
                GameInfo.Instance().BuyLimitNoticed = true;
            }

            // Both the GameInfo mark and markReturenDailyTaks must be set. The daily-task menu
            // takes priority over the routine tasks UI, and the routine branch clears only the
            // local mark.
            if (GameInfo.Instance().DailyTaskJumpMark && markReturenDailyTaks)
            {
                GUIGlobalEventHandler.Instance().OpenDailyTaskMenu();
                GameInfo.Instance().DailyTaskJumpMark = false;
                markReturenDailyTaks = false;
            }
            else if (GameInfo.Instance().OpenRoutineTasksUIMark && markReturenDailyTaks)
            {
                markReturenDailyTaks = false;
                GUIGlobalEventHandler.Instance().openRoutineTasksUI();
            }
        }
    }

    /// <summary>
    /// Runs each frame: tasks, guides, the game policy, then team match, PVP and union fight
    /// polling, then notifications.
    /// </summary>
    public override void Update()
    {
        TSingleton<TaskHandler>.Instance().Update();
		TSingleton<GuideHandler>.Instance ().Updata();
        if (m_GamePolicy != null)
        {
            m_GamePolicy.Update();
        }

        Update_TeamMatch();
        Update_PVP();
		Update_UnionFight();
        NotificationManager.Instance().Update();

        // m_bLevelStarted makes the client settings and RunReactor run once, on the first frame
        // after _Level reports IsStartCall.
        if (!m_bLevelStarted && _Level.Instance() != null && _Level.Instance().IsStartCall)
        {
            m_bLevelStarted = true;

            TSingleton<ClientSpaceInfo>.Instance().ApplyAllSetting();

            _Level.Instance().RunReactor();
        }
    }

    private void _AddNpcs()
    {
    }

    private void _AddRemotePlayers()
    {
        RemotePlayerInfo remotePlayerInfo = new RemotePlayerInfo();
        remotePlayerInfo.playerID = 1u;
        remotePlayerInfo.playerRoleJob = 1u;
        remotePlayerInfo.playerRoleLevel = 1;
        remotePlayerInfo.playerRoleName = "abc";
    }

    private bool _CheckEnergy()
    {
        return true;
    }

    private GamePolicyBase _CreateGamePolicy(LevelConfig levelCfg)
    {
        return new GamePolicyCity(levelCfg);
    }

    public override void OnExit()
    {
        // The static instance is cleared before anything else. Removing a handler that was never
        // added is a no-op for C# delegates, so each -= line is harmless if the matching += did
        // not run.
        GameStateCity.ms_Instance = null;

        GlobalEvent.Instance().OnSwitchLevel -= HandleOnSwitchLevel;
        GlobalEvent.Instance().OnGetOtherPlayerInfoMC -= HandleOnGetOtherPlayerInfoMC;
        GlobalEvent.Instance().OnGetOtherPlayerInfoMCEnd -= HandleOnGetOtherPlayerInfoMCEnd;
        GlobalEvent.Instance().OnEquipReady -= HandleOnEquipReady;
        GlobalEvent.Instance().OnUpdatePlayerFightNum -= HandleOnUpdatePlayerFightNum;
        GlobalEvent.Instance().OnFindUnionNameByUnionIDRes -= HandleOnFindUnionNameByUnionIDRes;
        GUIGlobalEvent.Instance().OnRefreshQualifyHonor -= refeshqualifyhonor;
        GUIGlobalEvent.Instance().OnRefreshPVPMedal -= PvprefreshPVPMedal;
        GlobalEvent.Instance().OnBuyMallGoodsRst -= HandleOnBuyMallGoodsRst;
		GlobalEvent.Instance ().OnAddActionPointByCrystal -= HandleOnAddActionPointByCrystal;
        GlobalEvent.Instance().OnGetAddActionPointStatusRes -= HandleOnGetAddActionPointStatusRes;
        UnRegistDailyTasks_ServerEvent();

        GamePlayEvent.Instance().OnChangedEquip -= HandleOnChangedEquip;
        GamePlayEvent.Instance().OnPlayerCreated -= HandleOnPlayerCreated;
        GamePlayEvent.Instance().OnPickItem -= HandleOnPickItem;
        GamePlayEvent.Instance().OnAddExp -= HandleOnAddExp;
        GamePlayEvent.Instance().OnLevelUp -= HandleOnLevelUp;
        GamePlayEvent.Instance().OnAddMoney -= HandleOnAddMoney;
        GamePlayEvent.Instance().OnAddKnowledge -= HandleOnAddKnowledge;
        GamePlayEvent.Instance().OnPlayerInited -= HandleOnPlayerInited;
        GUIGlobalEventHandler.Instance().OnOpenCommonSystemMenu -= HandleOnOpenCommonAndBagMenu;
        GUIGlobalEventHandler.Instance().OnOpenMapLevelMenu -= HandleOnOpenMapLevelMenu;
        GUIGlobalEventHandler.Instance().OnOpenMailMenu -= HandleOnOpenMailMenu;
        GUIGlobalEventHandler.Instance().OnOpenQualifyingMenu -= HandleOnOpenQualifyingMenu;
        GUIGlobalEventHandler.Instance().OnOnOpenMainUIBC -= HandleOnOpenMainMenu;
        GUIGlobalEventHandler.Instance().OnOpenStoreMenu -= HandleOnOpenStoreMenu;
        GUIGlobalEventHandler.Instance().OnAddActionPoint -= HandleOnAddActionPoint;
        GUIGlobalEventHandler.Instance().OnActionPointConfirmDelegate -= OnActionPointConfirm;
        GUIGlobalEventHandler.Instance().OnActionPointCancelDelegate -= OnActionPointCancel;
        GUIGlobalEventHandler.Instance().OnOpenChatMenu -= GameStateCity_OnOpenChatMenu;
        GlobalEvent.Instance().OnUnionBossInfoRst -= HandleOnUnionBossInfoMainUI;
        GlobalEvent.Instance().OnUnionFightQuickEntryRst -= HandleOnUnionFightQuickEntryRst;
        GUIGlobalEventHandler.Instance().OnQuickEnterUnionFight -= HandleOnUnionBossFight;
        GUIGlobalEventHandler.Instance().OnQuickEnterUnionBoss -= HandleOnQuickEnterUnionBoss;
        GlobalEvent.Instance().OnMobileGetSupplication -= MobileSupplicationInfo;
        GlobalEvent.Instance().OnRefreshOnlineTime -= RefreshOnlineTime;
        GlobalEvent.Instance().OnGetOnlineRewardsRst -= GetOnliineRewardsRst;
        GUIGlobalEventHandler.Instance().OnRequestupDateOnlieneState -= upDateOnlieneState;

        // Each feature's OnExit_ helper drops its own subscriptions and UI. They run before the
        // policy and actor managers are torn down below.
        OnExit_Tower();
        OnExit_TeamMatch();
        OnExit_Abyss();
        OnExit_UnionBoss();
        OnExit_DungeonBoss();
        OnExit_WorldBoss();
        OnExit_DailyTasks();
        OnExit_PVP();
        OnExit_LocalPvp();
        OnExit_DevilSquare();
        OnExit_Mine();
        OnExit_BloodCastle();
        OnExit_UnionFight();
        OnExit_GoldenCastle();
        OnExit_RoutineTasks();
        OnExit_LotteryBox();
        OnExit_Escort();
        OnExit_CrystalLand();
        OnExit_SacredRuins();

        TSingleton<PlayGuideManager>.Instance().OnExit();
        TSingleton<TaskHandler>.Instance().OnExit();
        GameDataCacheUpdateManager.Instance().OnExit();

        // The policy gets its own OnExit before the reference is dropped. The null check covers an
        // exit where no policy was created.
        if (m_GamePolicy != null)
        {
            m_GamePolicy.OnExit();
            m_GamePolicy = null;
        }

        CommonUIManager.Instance().ClearCurManager();
        // The flag is reset here so HandleOnEquipReady will spawn the local player again on the
        // next entry into the city.
        m_spawnedLocal = false;
        WorldMapManager.Instance().OnExit();

        NotificationManager.Instance().Destroy();

        ComponentSingleton<NPCBillboardUI>.Ins.ClearNPCCache();

        CityRemoteActorManager.Instance().Clear();
        // The actor managers are cleared last, after the policy and the per-feature exits.
        ActorManager.Instance().Clear();
    }

    void MobileSupplicationInfo(SupplicationInfo info)
    {
        PlayerProperty property = MyPlayerInfo.Instance().Property;
        // Each index i of attrDatas is treated as a property type on the SUPPLICATION scale and
        // converted to a client property type with PropertyTypeSToC.
        int arraylen = info.attrDatas.Length;
        for (int i = 0; i < arraylen; i++)
        {
            // Only positive entries are applied, so a zero value never overwrites the property.
            if (info.attrDatas[i] > 0)
            {
                // The same raw value is stored twice: once through scaleProperty as the
                // SCALE_SUPPLICATION item, and once through tuneProperty as the SUPPLICATION item.
                uint ptypec = PropertyScaleConfigManager.Instance().PropertyTypeSToC(E_PropertyScaleType.SUPPLICATION, (uint)i);

                float scale_value = PropertyForShow.scaleProperty(info.attrDatas[i], E_PropertyScaleType.SUPPLICATION, ptypec, 0, 0);
                property.setScalePropery(E_PROPERTY_ITEM_TYPE.SCALE_SUPPLICATION, (E_PROPERTY)ptypec, scale_value);

                float tune_value = PropertyForShow.tuneProperty(info.attrDatas[i], E_PropertyScaleType.SUPPLICATION, ptypec, 0, 0);
                property.setProperty(E_PROPERTY_ITEM_TYPE.SUPPLICATION, (E_PROPERTY)ptypec, tune_value, true);
            }
        }
    }

    private void HandleOnUnionBossInfoMainUI(MobileUnionMemberBossFightInfo memberBossFightInfo, MobileUnionBossInfo unionBossInfo)
    {
        // A current boss index of 0 means there is no fight to show, so the quick-enter UI is not
        // refreshed.
        if (unionBossInfo.currentFightingBossIndex == 0)
        {
            return;
        }

        UnionBossConfig cfg = UnionBossConfigManager.Instance().GetUnionBossCfg((int)unionBossInfo.currentFightingBossIndex);
        if (cfg == null)
        {
            return;
        }

        // The left time is cast to int and then integer-divided by 1000, so 65500 becomes 65.
        // cfg.IsUnionBoss chooses between the union boss and dungeon boss quick-enter types.
        GUIGlobalEvent.Instance().RefreshUnionBossQuickEnter((int)unionBossInfo.currentBossFightingLeftTime / 1000, cfg.IsUnionBoss ? MainUI.E_QUICK_ENTER_TYPE.QET_UNION_BOSS : MainUI.E_QUICK_ENTER_TYPE.QET_DUNGEON_BOSS);
    }
    private void HandleOnUnionFightQuickEntryRst(bool canEnter, int leftTime)
    {
        if (canEnter)
        {
            GUIGlobalEvent.Instance().RefreshUnionFightQuickEnter(leftTime);
        }
    }

    public void ShowGoldenCastleCity()
    {
        // Switching to the golden palace needs both scene objects and sets m_bIsGoldenCastleCity,
        // so later calls do not toggle them again. Switching back needs only "Commen", and the
        // flag is cleared either way.
        if (GameInfo.Instance().IsGoldenGuarder && !m_bIsGoldenCastleCity)
        {
            GameObject CommonObj = LevelObjectManager.Find("Commen");
            GameObject SpecialObj = LevelObjectManager.Find("Golden palace");
            if (CommonObj && SpecialObj)
            {
                CommonObj.SetActive(false);
                SpecialObj.SetActive(true);
                m_bIsGoldenCastleCity = true;
            }
        }
        else if (!GameInfo.Instance().IsGoldenGuarder)
        {
            GameObject CommonObj = LevelObjectManager.Find("Commen");
            GameObject SpecialObj = LevelObjectManager.Find("Golden palace");
            if (CommonObj)
            {
                CommonObj.SetActive(true);
                if (SpecialObj)
                {
                    SpecialObj.SetActive(false);
                }
            }
            m_bIsGoldenCastleCity = false;
        }
    }
    
    public void upDateOnlieneState()
    {
        // This is the whole seconds from now until m_endtime, floored at 0. With m_endtime 89.7 s
        // ahead, the cast gives 89 and the UI timer is refreshed. Once the end time has passed,
        // the online-reward cache is marked dirty so it is fetched again.
        int time = Mathf.Max(0, (int)(m_endtime - GameInfo.Instance().CurrentTime).TotalSeconds);
        if (time > 0)
        {
            GUIGlobalEvent.Instance().RefreshOnlineTime(m_OnlineRewardStage, time);
        }
        else
        {
            GameDataCacheUpdateManager.Instance().SetDirty(GameDataCacheUpdateManager.E_CacheDataType.OnlineReward, true);
        }
    }

    public void RefreshOnlineTime(int stage,int lefttime)
    {
        // The stage and an absolute end time are stored, so upDateOnlieneState can later work out
        // the remaining seconds without another server message.
        m_OnlineRewardStage = stage;
        m_endtime = GameInfo.Instance().CurrentTime.AddSeconds(lefttime);
        GUIGlobalEvent.Instance().RefreshOnlineTime(stage,lefttime);
    }
	public void GetOnliineRewardsRst(int nErrorCode,int step,int lefttime)
	{
		// A reward result carries the next stage and its wait, so it follows the same path as a
		// timer refresh.
		RefreshOnlineTime (step, lefttime);
	}

    #region Abyss
    private void OnEnter_Abyss()
    {
        GlobalEvent.Instance().OnAbyssLevelRes += HandleOnAbyssLevelRes;
        GlobalEvent.Instance().OnRefreshAbyssLevelRes += HandleOnRefreshAbyssLevelRes;
        GlobalEvent.Instance().OnEnterAbyssLevelRes += HandleOnEnterAbyssLevelRes;
        GUIGlobalEventHandler.Instance().OnOpenAbyssMenu += HandleOnOpenAbyssMenu;
        GUIGlobalEventHandler.Instance().OnRequestAbyssCloseUI += HandleOnRequestAbyssCloseUI;
        GUIGlobalEventHandler.Instance().OnRequestAbyssEnterLevel += HandleOnRequestAbyssEnterLevel;
        GUIGlobalEventHandler.Instance().OnRequestAbyssRefresh += HandleOnRequestAbyssRefresh;
        GUIGlobalEventHandler.Instance().OnRequestAbyssWipeOutLevel += HandleOnRequestAbyssWipeOutLevel;
        GUIGlobalEventHandler.Instance().OnRequestAbyssGetReward += HandleOnRequestAbyssGetReward;
        
        // When the last battle was entered from the Abyss menu, the data is requested again. The
        // reply in HandleOnAbyssLevelRes reopens the Abyss UI.
        if (GameInfo.Instance().BeforeBattlePage == GUIMenuConfig.E_UINameType.MenuAbyss)
        {
            HandleOnOpenAbyssMenu();
        }
    }

    private void HandleOnRequestAbyssGetReward(int iLevelIndex)
    {
        // iLevelIndex indexes AbyssLevels directly, and the reward request is sent only when that
        // level reports canGetAward.
        AbyssLevel abylevel = AbyssLevelManager.Instance().AbyssLevels[iLevelIndex];
        if (abylevel.canGetAward)
        {
            NetworkProxy.SendGetAbyssLevelRewardReq((uint)iLevelIndex);
        }
        else
        {
            Logger.LogError("Wrong AbyssLevel Index in HandleOnRequestAbyssGetReward");
            return;
        }
    }

    private void HandleOnRequestAbyssWipeOutLevel()
    {
        if (AbyssLevelManager.Instance().IsAllLevelCleared)
        {
            return;
        }

        // After the pass request for the current level, the level data is requested again so the
        // reply in HandleOnAbyssLevelRes refreshes the UI.
        NetworkProxy.SendPassAbyssLevelReq((uint)AbyssLevelManager.Instance().CurrentLevelIndex, true, (uint)MyPlayerInfo.Instance().ServerPower, true);
        NetworkProxy.SendGetAbyssLevelReq();
    }

    private void HandleOnRequestAbyssRefresh()
    {
        if (AbyssLevelManager.Instance().IsAllLevelCleared)
        {
            return;
        }

        // The local level data is refreshed first, so the id array sent with the flag false is the
        // new one.
        AbyssLevelManager.Instance().RefreshLevelData();
        NetworkProxy.SendRefreshAbyssLevelReq(false, AbyssLevelManager.Instance().AbyssLevelIDArray);
    }

    private void HandleOnRequestAbyssEnterLevel(int iLevelIndex, bool bAddBuff)
    {
        // Only the current level may be entered, and a mismatched index just logs.
        if (AbyssLevelManager.Instance().CurrentLevelIndex != iLevelIndex)
        {
            Logger.LogError("Wrong Level Index.");
            return;
        }
        AbyssLevel abylevel = AbyssLevelManager.Instance().CurrentAbyssLevel;

        if (null == abylevel)
        {
            Logger.LogError("Wrong Level Index.");
            return ;
        }

        NetworkProxy.SendEnterAbyssLevelReq(iLevelIndex, bAddBuff);
    }

    private void HandleOnEnterAbyssLevelRes(uint uiBuffCfgID)
    {
        AbyssLevel abylevel = AbyssLevelManager.Instance().CurrentAbyssLevel;
        if (null == abylevel)
        {
            Logger.LogError("Wrong Level Index.");
            return;
        }

        AbyssLevelConfig cfg = AbyssLevelConfigManager.Instance().GetAbyssLevelConfig((int)abylevel.abyssLevelID);

        // The enemy power factor for the copy is the current level's factor times the config
        // factor, for example 1.2 × 1.5 = 1.8.
        GameInfo.Instance().AdaptPowerFactor = AbyssLevelManager.Instance().CurrentLevelPowerFactor * cfg.PowerFactor;
        
        GameInfo.Instance().AbyssLevelCfg = cfg;
        NetworkProxy.SendEnterCopyRequest((uint)cfg.LevelID, false, false, 0, false, false, false, 0, EMobileCopyDiffcult.ECopyDiffcultNormal, 1);

        // BeforeBattlePage makes OnEnter_Abyss reopen the Abyss menu when the player returns to
        // the city.
        GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuAbyss;
    }

    public void HandleOnOpenAbyssMenu()
    {
        NetworkProxy.SendGetAbyssLevelReq();
    }

    void HandleOnRequestAbyssCloseUI()
    {
        // The Abyss UI is hidden through the helper's callback, after its daily-task check, and
        // not directly.
        GUIHelper.CheckDailyTaskBeforeOpenMainUI(() =>
        {
            ComponentSingleton<AbyssUI>.Ins.Hide(true);
        }, false);
    }

    private void HandleOnAbyssLevelRes(AbyssSys abyssLevel)
    {
        // The one-shot callback is run and then cleared, so it fires for only one Abyss reply.
        if (OnHandleOnAbyssLevelRes != null)
        {
            OnHandleOnAbyssLevelRes();
            OnHandleOnAbyssLevelRes = null;
        }
        ComponentSingleton<MainUI>.Ins.Hide(true);
        ComponentSingleton<ActivityUI>.Ins.Hide(true);
        ComponentSingleton<AbyssUI>.Ins.Show();
        // The server's levels replace the cached array. m_isTeachFinish is true unless the server
        // marks this as the first visit.
        AbyssLevelManager.Instance().AbyssLevels = abyssLevel.abyssLevel;
        AbyssLevelManager.Instance().m_isTeachFinish = !abyssLevel.isFirst;
        // On the first reply of a day, the levels are regenerated and sent with the flag true.
        // Otherwise the cached levels are only pushed to the UI.
        if (!AbyssLevelManager.Instance().IsInitedToday)
        {
            Helper.SetAbyssDontFightInLevelOnce(AbyssLevelManager.Instance().DontFightInLevel);
            AbyssLevelManager.Instance().RefreshLevelData();

            NetworkProxy.SendRefreshAbyssLevelReq(true, AbyssLevelManager.Instance().AbyssLevelIDArray);
        }
        else
        {
            _SyncAbyssLevelToUI();
        }

        GUIGlobalEvent.Instance().InitAbyssRefreshCount(abyssLevel.refreshLevelNum);
    }

    private void _SyncAbyssLevelToUI()
    {
        AbyssLevel[] levels = AbyssLevelManager.Instance().AbyssLevels;
        // The loop starts at 1, so slot 0 of levelDatas stays null. Level i also reads index
        // config i.
        AbyssLevelData[] levelDatas = new AbyssLevelData[levels.Length];
        for (int i = 1; i < levels.Length; i++)
        {
            AbyssLevel level = levels[i];
            AbyssLevelData leveldata = new AbyssLevelData();

            AbyssLevelConfig cfg = AbyssLevelConfigManager.Instance().GetAbyssLevelConfig((int)level.abyssLevelID);
            AbyssLevelIndexConfig indexcfg = AbyssLevelConfigManager.Instance().GetAbyssLevelIndexConfig(i);
            leveldata.ID = cfg.ID;
            leveldata.Name = cfg.Name;

            leveldata.Desc = cfg.Desc;
            leveldata.Desc2 = cfg.Desc2;
            leveldata.Desc3 = cfg.Desc3;
            leveldata.BossDesc = cfg.BossDesc;
            leveldata.LevelType = cfg.LevelType;
            // The level's factor is the config factor times the index factor. BossForce is
            // yesterday's highest fight power times that product, for example 10000 × 1.8 = 18000.
            leveldata.PowerFactor = cfg.PowerFactor * indexcfg.PowerFactor;
            leveldata.IsPassed = !level.isLock;
            leveldata.LevelID = cfg.LevelID;
            leveldata.IconAtlas = cfg.IconAtlas;
            leveldata.Category = cfg.Category;
            leveldata.LockIconName = cfg.LockIconName;
            leveldata.BossForce = (int)(AbyssLevelManager.Instance().HighFightYesterday * leveldata.PowerFactor);
            // The chest shows as open when the level is unlocked and no reward is still claimable.
            leveldata.IsChestOpen = !level.isLock && !level.canGetAward;
            leveldata.BossPic = cfg.BossPic;
            leveldata.RevengeID = cfg.RevengeID;
            leveldata.RevengeNum = cfg.RevengeNum;
            leveldata.FightAgainBuff2 = cfg.FightAgainBuff2;

            AbyssAwards awards = new AbyssAwards();
            AbyssLevelIndexConfig abyssIndexCfg = AbyssLevelConfigManager.Instance().GetAbyssLevelIndexConfig(i);
            // Gold and Seeing scale by (0.5 + level/100). A level-50 player gets 1.0, so 10000
            // power × 0.2 GoldFactor gives 2000 gold. The cast to int truncates.
            awards.Gold = (int)(AbyssLevelManager.Instance().HighFightYesterday * abyssIndexCfg.GoldFactor * (0.5f + MyPlayerInfo.Instance().Level / 100.0f));
            Logger.Log(string.Format("### power:{0} * goldFactor:{1} * levelFactor{2} = {3}", AbyssLevelManager.Instance().HighFightYesterday, abyssIndexCfg.GoldFactor, (0.5f + MyPlayerInfo.Instance().Level / 100.0f), awards.Gold));
            awards.Seeing = (int)(AbyssLevelManager.Instance().HighFightYesterday * abyssIndexCfg.SeeingFactor * (0.5f + MyPlayerInfo.Instance().Level / 100.0f));
            awards.ItemID = (uint)abyssIndexCfg.IncentivesProps;
            awards.ItemCount = abyssIndexCfg.amount;
            // The gem is picked by the boss force from the chest power bands.
            awards.GemID = this.GetAwardGemIDByBossForce(leveldata.BossForce);
            awards.GemCount = abyssIndexCfg.GemPackage;
            awards.Item1ID = (uint)abyssIndexCfg.Item1;
            awards.Item1Num = abyssIndexCfg.Item1Num;
            leveldata.Awards = awards;

            levelDatas[i] = leveldata;
        }

        GUIGlobalEvent.Instance().InitAbyssLevelData(levelDatas);
    }

    private void HandleOnRefreshAbyssLevelRes()
    {
    }

    int GetAwardGemIDByBossForce(int bossForce)
    {
        // Returns the GemID of the first band, in the dictionary's enumeration order, where
        // MinimumPower < bossForce and either MaximumPower is -1 or bossForce < MaximumPower. Both
        // bounds are exclusive: with a 1000–2000 band, 1500 matches but 2000 does not. It returns
        // 0 when no band matches.
        foreach (KeyValuePair<int,AbyssLevelChestConfig> pair in AbyssLevelConfigManager.Instance().GetAbyssLevelChestConfig())
        {
            if (pair.Value.MinimumPower < bossForce)
            {
                if (pair.Value.MaximumPower != -1)
                {
                    if (bossForce < pair.Value.MaximumPower)
                    {
                        return pair.Value.GemID;
                    }
                }
                else
                {
                    return pair.Value.GemID;
                }
            }
        }
        return 0;
    }

    private void OnExit_Abyss()
    {
        GlobalEvent.Instance().OnAbyssLevelRes -= HandleOnAbyssLevelRes;
        GlobalEvent.Instance().OnRefreshAbyssLevelRes -= HandleOnRefreshAbyssLevelRes;
        GlobalEvent.Instance().OnEnterAbyssLevelRes -= HandleOnEnterAbyssLevelRes;
        GUIGlobalEventHandler.Instance().OnOpenAbyssMenu -= HandleOnOpenAbyssMenu;
        GUIGlobalEventHandler.Instance().OnRequestAbyssCloseUI -= HandleOnRequestAbyssCloseUI;
        GUIGlobalEventHandler.Instance().OnRequestAbyssEnterLevel -= HandleOnRequestAbyssEnterLevel;
        GUIGlobalEventHandler.Instance().OnRequestAbyssRefresh -= HandleOnRequestAbyssRefresh;
        GUIGlobalEventHandler.Instance().OnRequestAbyssWipeOutLevel -= HandleOnRequestAbyssWipeOutLevel;
        GUIGlobalEventHandler.Instance().OnRequestAbyssGetReward -= HandleOnRequestAbyssGetReward;

        // Leaving the city also hides the Abyss UI, after its handlers have been removed.
        ComponentSingleton<AbyssUI>.Ins.Hide(true);
    }
    #endregion

    public int bloodCastleMaxCount
    {
        // The world parameter's value is truncated to int.
        get { return (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.BLOOD_CASTLE_COUNT).parValue; }
    }
    #region BloodCastle
    /// <summary>
    /// The Blood Castle match start and cancel UI events go to the shared StartTeamMatch and
    /// CancelTeamMatch handlers. The server's match events and player appearances are handled by
    /// the Blood Castle handlers.
    /// </summary>
    private void OnEnter_BloodCastle()
    {
        GUIGlobalEventHandler.Instance().OnOpenBloodCastle += OpenBloodCastleUI;
        GUIGlobalEventHandler.Instance().OnStartBloodMatch += StartTeamMatch;
        GUIGlobalEventHandler.Instance().OnCancelBloodMatch += CancelTeamMatch;
        GUIGlobalEventHandler.Instance().OnExitBloodMatchUI += exitBloodCastle;
        GUIGlobalEventHandler.Instance().OnBloodCastleMatchUIEnd += BloodCastleMatchUIEnd;
        GUIGlobalEventHandler.Instance().OnRequestWipeBloodCastleLevel += RequestWipeBloodCastleLevel;
        GlobalEvent.Instance().OnBloodCastleInfoRst += BloodCastleInfoRst;
        GlobalEvent.Instance().OnBloodCastleStartMatch += OnStartTeamMatch;
        GlobalEvent.Instance().OnBloodCastleCanceMatch += OnCanceMatch;
        GlobalEvent.Instance().OnBloodyCastleMatchResult += OnBloodyCastleMatchResult;
        GamePlayEvent.Instance().OnPlayerAppear += HandleOnBloodPlayerAppear;
        GlobalEvent.Instance().OnReconnnectedCallback += ReconnectedCallback;
        GlobalEvent.Instance().OnBloodyCastleAddTeamByInvite += HandleOnBloodCastleAddTeamByInvite;

    }
    #endregion
}
