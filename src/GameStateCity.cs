/*
 * The town game state, a partial class: OnEnter switches global settings to town mode (solo, no
 * server control, normal difficulty), publishes this object through the static Instance(), hooks
 * its handlers to the GlobalEvent, GamePlayEvent and GUIGlobalEventHandler singletons, and builds
 * a policy from the LevelConfig passed in. It then runs each feature's OnEnter_ step, reopens the
 * screen recorded in BeforeBattlePage, and pushes the player's assets, experience and action
 * points to the HUD. HandleOnGetActionPointUpdateTime records a start time and duration that
 * OnEnter reuses on later entries to show the remaining action point countdown. The regions below
 * hold per-feature state, seeded by the constructor.
 */
using System.Collections.Generic;
using System;

public partial class GameStateCity : GameStateBase
{
    /// <summary>
    /// Set from OnEnter's parameter; OnEnter reads its ID for the minimap and its FootstepSFX for
    /// the footstep sound.
    /// </summary>
    private LevelConfig m_LevelConfig;
    /// <summary>
    /// Built from m_LevelConfig by _CreateGamePolicy; its OnEnter runs only when a policy was
    /// returned.
    /// </summary>
    private GamePolicyBase m_GamePolicy;

    /// <summary>
    /// Becomes true in OnEnter right after the remote player list has been requested.
    /// </summary>
    private bool m_remotePlayerInited;
    /// <summary>
    /// The asset object MyPlayerInfo holds at the moment OnEnter runs.
    /// </summary>
    private AssetProperty m_myAsset = null;
    private bool m_spawnedLocal;
    /// <summary>
    /// True when OnEnter found a daily task jump mark or the routine tasks mark; in the jump case
    /// the main UI is not shown.
    /// </summary>
    bool markReturenDailyTaks = false;
    private int m_OnlineRewardStage;
    /// <summary>
    /// Guards the action point timer: the first OnEnter applies the stored times and subscribes
    /// HandleOnGetActionPointUpdateTime, and later entries only recompute the countdown from
    /// m_startTime and m_nextTimeDur.
    /// </summary>
    private bool m_regAPUpdate;
    private bool m_unionNameFetched;
    private bool m_remoteSpawned;
    /// <summary>
    /// Reset to zero on every OnEnter.
    /// </summary>
    private int m_unionIdReqCount;


    /// <summary>
    /// Seconds for one action point: 5 * 60 = 300.
    /// </summary>
    const int ADD_ONE_AP_SPAN = 5 * 60;
    /// <summary>
    /// Static, so the cached value stays with the class and not with any one instance.
    /// </summary>
    public static GCMobileUnionFightEndNtf ms_UnionFightEndNtfBackup;//公会聚义堂info缓存

    protected UnityEngine.AsyncOperation m_Async;

	/// <summary>
	/// Creates the collections the feature regions use and sets their starting values; the index
	/// and ID fields start at -1 and the mine cap at 10. Event subscription waits until OnEnter.
	/// </summary>
	public GameStateCity()
	{
        m_Wait = true;
        m_Sololevel = true;
        m_listLine = new List<stLine>();
        canDice = true;
        BOMB_ITEMID = 12073;
        m_inBagRewar = new Dictionary<int, int>();
        m_MaxMineNum = 10;
        itemlist = new Dictionary<int, int>();
        OnFlooritemlist = new Dictionary<int, int>();
        allitemlist = new Dictionary<int, int>();
        allOnFlooritemlist = new Dictionary<int, int>(); 
        m_listPVPAwards = new List<stPVPAward>();
        m_iCurrPVPAwardIdx = -1;
        m_iToEnterLevelID = -1;
        m_bMatchOrInvite = true;
        m_iTmpLevelID = -1;
        m_dictTeamate = new Dictionary<string, int>();
        m_listUnionManor = new List<MobileUnionSingleManorInfo>();
        m_iMyFightID = -1;
        m_dictUnionID2Name = new Dictionary<uint, string>();
        m_bFirstUnionManorFightReq = true;
        // m_EndTime and m_endtime are two separate fields, both starting at the current game time.
        m_EndTime = GameInfo.Instance().CurrentTime;
        progressRewardPickedInfos = true;
        canbeplunderlist = new Dictionary<ulong, CanBePlunderEscort>();

        m_endtime = GameInfo.Instance().CurrentTime;
    }
	
    private static GameStateCity ms_Instance = null;
    /// <summary>
    /// Returns null until some instance has run OnEnter; after that, the instance that entered most
    /// recently.
    /// </summary>
    public static GameStateCity Instance()
    {
        return ms_Instance;
    }

    public override EGameState GetGameState()
    {
        return EGameState.City;
    }

    public override void OnEnter(object param = null)
    {
        Logger.Log("#2 Enter GameStateCity");
        GameDataCacheUpdateManager.Instance().OnEnter();
        
        // Published before the handlers and feature steps below run, so code they call can already
        // reach this state through Instance().
        ms_Instance = this;
        GameInfo.Instance().IsSolo = true;

        //城镇需要把serverCtrl开关关掉
        GameInfo.Instance().IsServerControl = false;
        // The town always uses a power factor of 1.
        GameInfo.Instance().AdaptPowerFactor = 1f;

        GameInfo.Instance().m_eLevelDiffcult = EMobileCopyDiffcult.ECopyDiffcultNormal;
        TaskHandler.HaveTaskDialog = false;

        MyPlayerInfo.Instance().IsInCity = true;
        m_myAsset = MyPlayerInfo.Instance().MyAssetProperty;

        GlobalEvent.Instance().OnSwitchLevel += HandleOnSwitchLevel;                     // 切换地图
        GlobalEvent.Instance().OnGetOtherPlayerInfoMC += HandleOnGetOtherPlayerInfoMC;   // 远程玩家信息
        GlobalEvent.Instance().OnGetOtherPlayerInfoMCEnd += HandleOnGetOtherPlayerInfoMCEnd;// 远程玩家信息附加数据
        GlobalEvent.Instance().OnEquipReady += HandleOnEquipReady;
        GlobalEvent.Instance().OnUpdatePlayerFightNum += HandleOnUpdatePlayerFightNum;
        GlobalEvent.Instance().OnFindUnionNameByUnionIDRes += HandleOnFindUnionNameByUnionIDRes;

        GUIGlobalEvent.Instance().OnRefreshQualifyHonor += refeshqualifyhonor;
        GUIGlobalEvent.Instance().OnRefreshPVPMedal += PvprefreshPVPMedal;
        GlobalEvent.Instance().OnBuyMallGoodsRst += HandleOnBuyMallGoodsRst;
        GlobalEvent.Instance().OnAddActionPointByCrystal += HandleOnAddActionPointByCrystal;
        GlobalEvent.Instance().OnGetAddActionPointStatusRes += HandleOnGetAddActionPointStatusRes;
        #region 每日任务
        
        RegistDailyTasks_ServerEvent();

        #endregion
        GamePlayEvent.Instance().OnChangedEquip += HandleOnChangedEquip;
        GamePlayEvent.Instance().OnPlayerCreated += HandleOnPlayerCreated;
        GamePlayEvent.Instance().OnPickItem += HandleOnPickItem;
        GamePlayEvent.Instance().OnAddExp += HandleOnAddExp;
        GamePlayEvent.Instance().OnLevelUp += HandleOnLevelUp;
        GamePlayEvent.Instance().OnAddMoney += HandleOnAddMoney;
        GamePlayEvent.Instance().OnAddKnowledge += HandleOnAddKnowledge;
        GamePlayEvent.Instance().OnPlayerInited += HandleOnPlayerInited;

        GUIGlobalEventHandler.Instance().OnOpenCommonSystemMenu += HandleOnOpenCommonAndBagMenu;
        GUIGlobalEventHandler.Instance().OnOpenMapLevelMenu += HandleOnOpenMapLevelMenu;
        GUIGlobalEventHandler.Instance().OnOpenMailMenu += HandleOnOpenMailMenu;
        GUIGlobalEventHandler.Instance().OnOpenQualifyingMenu += HandleOnOpenQualifyingMenu;
        GUIGlobalEventHandler.Instance().OnOnOpenMainUIBC += HandleOnOpenMainMenu;
        GUIGlobalEventHandler.Instance().OnOpenStoreMenu += HandleOnOpenStoreMenu;
        GUIGlobalEventHandler.Instance().OnAddActionPoint += HandleOnAddActionPoint;

        GUIGlobalEventHandler.Instance().OnActionPointConfirmDelegate += OnActionPointConfirm;
        GUIGlobalEventHandler.Instance().OnActionPointCancelDelegate += OnActionPointCancel;

      
        GUIGlobalEventHandler.Instance().OnOpenChatMenu += GameStateCity_OnOpenChatMenu;


        //聚义堂基本信息 和 聚义堂野外战
        GlobalEvent.Instance().OnUnionBossInfoRst += HandleOnUnionBossInfoMainUI;
        GlobalEvent.Instance().OnUnionFightQuickEntryRst += HandleOnUnionFightQuickEntryRst;//聚义堂野外战

        //快速加入
        GUIGlobalEventHandler.Instance().OnQuickEnterUnionBoss += HandleOnQuickEnterUnionBoss;
        GUIGlobalEventHandler.Instance().OnQuickEnterUnionFight += HandleOnUnionBossFight;

        //供奉系统
        GlobalEvent.Instance().OnMobileGetSupplication += MobileSupplicationInfo;

        //在线奖励
        GlobalEvent.Instance().OnRefreshOnlineTime += RefreshOnlineTime; 
        GlobalEvent.Instance().OnGetOnlineRewardsRst += GetOnliineRewardsRst;
        GUIGlobalEventHandler.Instance().OnRequestupDateOnlieneState+=upDateOnlieneState;//新人活动锁

        NotificationManager.Instance().Init();

        // The 'as' cast gives null when the parameter is not a LevelConfig.
        m_LevelConfig = param as LevelConfig; // 恢复关卡标记

        // Clears the arranged positions of town remote players before new ones are spawned.
        AICityRemotePlayer.clearArragedPos();

        m_unionIdReqCount = 0;

        m_GamePolicy = _CreateGamePolicy(m_LevelConfig);
        if (null != m_GamePolicy)
        {
            m_GamePolicy.OnEnter();
        }

        // The main UI opens only when CommonUI is hidden and no battle return page is recorded; a
        // daily task jump skips it and leaves markReturenDailyTaks set instead.
        if (!ComponentSingleton<CommonUI>.Ins.IsShow && GameInfo.Instance().BeforeBattlePage == GUIMenuConfig.E_UINameType.Unknow)
        {
			if(!GameInfo.Instance().DailyTaskJumpMark)
			{
				markReturenDailyTaks = false;
            	ComponentSingleton<MainUI>.Ins.Show();					
				FightEvaluationManager.Instance().CalculateTotalMaxPower();
			}
			else
			{
				markReturenDailyTaks = true;
			}

            if (GameInfo.Instance().OpenRoutineTasksUIMark)
            {
                markReturenDailyTaks = true;
            }
        }
        // After a failed level with a recorded return page, the quick menu named by
        // LevelFailureQuickMark opens; skipped when the mark is 0 or 9. Both the mark and
        // BeforeBattlePage are reset so this happens once.
        if (GameInfo.Instance().BeforeBattlePage != GUIMenuConfig.E_UINameType.Unknow && MenuPlatform.Ins.LevelFailureQuickMark != 0 && MenuPlatform.Ins.LevelFailureQuickMark != 9)
        {
            Helper.OpenQuickMenu(MenuPlatform.Ins.LevelFailureQuickMark);
            MenuPlatform.Ins.LevelFailureQuickMark = 0;
            GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.Unknow;
        }
        // The player info cache is cleared first, then each feature's enter step runs in the order
        // written.
        PlayerInfoManager.Instance().Clear();
        OnEnter_Tower();
        OnEnter_TeamMatch();
        OnEnter_Abyss();
        OnEnter_UnionBoss();
        OnEnter_DungeonBoss();
        OnEnter_WorldBoss();
        OnEnter_DailyTasks();
        OnEnter_PVP();
        OnEnter_LocalPvp();
        OnEnter_DevilSquare();
        OnEnter_Mine();
        OnEnter_BloodCastle();
        OnEnter_UnionFight();
        OnEnter_GoldenCastle();
        OnEnter_RoutineTasks();
        OnEnter_LotteryBox();
        OnEnter_Escort();
        OnEnter_CrystalLand();
        OnEnter_SacredRuins();
        TSingleton<PlayGuideManager>.Instance().OnEnter();
        // The jump system takes the guide's jumps (GlobalEvent.JumpSystem) from the town on.
        JumpSystemManager.Ins.enabled = true;
        // The achievements follow the player from the town on (their list is asked for once).
        AchievementManager.Instance();

        // Back from a pet battle, Helper.m_sPetFightType decides whether the revenge tab or the
        // soul tab opens.
        if (GameInfo.Instance().BeforeBattlePage == GUIMenuConfig.E_UINameType.MenuPet)
        {
            //宠物回城来检查从战斗从哪进入的宠物
            if(Helper.m_sPetFightType == Helper.E_PET_FIGHT_TYPE.REVENGE)
            {
                EnterPetRevenge();
            }
            else
            {
                EnterPetSoulUI();
            }
        }
        // Back from a qualifying challenge, the arena opens again.
        if (GameInfo.Instance().BeforeBattlePage == GUIMenuConfig.E_UINameType.MenuQualifying)
        {
            HandleOnOpenQualifyingMenu();
        }
        // Reset so the next return from a pet battle opens the soul tab unless the type is set
        // again.
        Helper.m_sPetFightType = Helper.E_PET_FIGHT_TYPE.NORMAL;

        TSingleton<TaskHandler>.Instance().OnEnter();

        WorldMapManager.Instance().RequestLevelInfosFromServer();

        // Equipment that was already ready before this entry gets the same handling the
        // OnEquipReady event would give.
        if (BagManager.Instance().equipReady)
        {
            HandleOnEquipReady();
        }

        GUIGlobalEvent.Instance().SetMiniMap(m_LevelConfig.ID, null);
        MyPlayerInfo playerInfo = MyPlayerInfo.Instance();

        // Without asset data, an AssetProperty built from an empty DetailRoleInfo_CSharp is
        // installed, so the HUD refreshes below always have an object to read.
        if (playerInfo.MyAssetProperty == null)
        {
            DetailRoleInfo_CSharp msgInfo = new DetailRoleInfo_CSharp();
            playerInfo.MyAssetProperty = new AssetProperty(msgInfo);
        }
        GUIGlobalEvent.Instance().RefreshHeroInfo((E_JOB_TYPE)MyPlayerInfo.Instance().JobType, playerInfo.Name, playerInfo.Level);
        GUIGlobalEvent.Instance().RefreshCoin(playerInfo.MyAssetProperty.gold);
        GUIGlobalEvent.Instance().RefreshBlueCrystal(playerInfo.MyAssetProperty.blue_crystal);
        GUIGlobalEvent.Instance().RefreshRedCrystal(playerInfo.MyAssetProperty.red_crystal);
        GUIGlobalEvent.Instance().RefreshActionPoint((int)playerInfo.MyAssetProperty.ap, AssetProperty.MAX_AP, 0);
        GUIGlobalEvent.Instance().RefreshVIPInfo(VipManager.Instance().VipLevel);

        // The experience bar's maximum comes from the player's current level.
        int maxExp = ActorHelper.CalcLevelExp(playerInfo.Level);
        GUIGlobalEvent.Instance().RefreshExp(playerInfo.Exp, maxExp);

        // Old remote player data is dropped before a fresh list is requested.
        CityRemotePlayerInfoManager.Instance().Clear();
        requestRemotePlayers();
        m_remotePlayerInited = true;
		
		// The qualify button is active from level 17 on.
		GUIGlobalEvent.Instance().AcitveQualifyBtn(MyPlayerInfo.Instance().Level >= 17);

        GameInfo.Instance().FootstepSFX = m_LevelConfig.FootstepSFX;

        HandleOnUpdatePlayerFightNum(MyPlayerInfo.Instance().ServerPower);

        // On re-entry the countdown is the stored duration minus the seconds since it was stored,
        // clamped at zero: m_nextTimeDur 200 with 50 seconds gone shows 150; 250 seconds gone
        // shows 0.
        if (!m_regAPUpdate)
        {
            HandleOnGetActionPointUpdateTime(playerInfo.MyAssetProperty.ap_ref.nextAddOnePointTime, playerInfo.MyAssetProperty.ap_ref.nextAddSixtyPointTime);
            GlobalEvent.Instance().OnGetActionPointUpdateTime += HandleOnGetActionPointUpdateTime;
            m_regAPUpdate = true;
        }
        else
        {
            //重新进入，直接显示
            int dur = m_nextTimeDur - (int)(System.DateTime.Now - m_startTime).TotalSeconds;
            if (dur < 0)
            {
                dur = 0;
            }
            GUIGlobalEvent.Instance().NoticeActionPointTime((uint)dur);
        }
        PetManager.Instance().resetActiveIndex();

        //重置回城选项，以免自动回城
        if (GameInfo.Instance().BeforeBattlePage != GUIMenuConfig.E_UINameType.Unknow)
        {
            GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.Unknow;
        }

        // Outside daytime the night lightmaps, light probes and fog color replace the level's
        // lighting.
        if (!Helper.IsDay())
        {
            Helper.ChangeLightMap(LevelObjectManager.GetNightLightMaps(), LevelObjectManager.GetNightLightProbes(), LevelObjectManager.GetNightFogColor());
        }

        GameDirector.Instance().GameInfoUpdate();

        // The first town entry of a login counts the login (NoticeManager pops its notices at once
        // from the second one on).
        if (!GameInfo.Instance().GameInited)
        {
            UnityEngine.PlayerPrefs.SetInt(Helper.LoginCountStr, UnityEngine.PlayerPrefs.GetInt(Helper.LoginCountStr) + 1);
        }
        GameInfo.Instance().GameInited = true;
        

        // Clears the time of the last enter copy send.
        NetworkProxy.ms_fLastSendEnterCopy = 0;

        // Reset on every entry to the town.
        m_bLevelStarted = false;
        
        ShowGoldenCastleCity();
        MComm.CommIns.UseSimServer = false;
    }
	
    /// <summary>
    /// UNION opens the union menu and clicks its tab 2; every other type opens the castle UI at 1
    /// and then the dungeon UI.
    /// </summary>
    void HandleOnQuickEnterUnionBoss(MainUI.E_QUICK_ENTER_TYPE type)
    {
        if (type == MainUI.E_QUICK_ENTER_TYPE.UNION)
        {
            Helper.QuickOpenMenu(E_COMMON_UI.UNION);
            GUIGlobalEvent.Instance().ClickUnionMenu(2);
        }
        else
        {
            //日常副本切换至英雄副本界面
            GUIGlobalEventHandler.Instance().intoCastleUI(1);
            GUIGlobalEventHandler.Instance().OpenDungeonUIDirect();
        }
    }

    /// <summary>
    /// Opens the union menu and clicks its tab 3.
    /// </summary>
    void HandleOnUnionBossFight()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.UNION);
        GUIGlobalEvent.Instance().ClickUnionMenu(3);
    }

    void EnterPetSoulUI()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.PET);
        GUIGlobalEvent.Instance().ClickPetUIBtn(PetUI.EButtonType.Soul);
    }

    void EnterPetRevenge()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.PET);
        GUIGlobalEvent.Instance().ClickPetUIBtn(PetUI.EButtonType.Revenge);
    }
	
	void refeshqualifyhonor(int honor)
	{
		 // The int honor is stored as uint in the player's assets.
		 MyPlayerInfo.Instance().MyAssetProperty.honor = (uint)honor;
	}
	
	void PvprefreshPVPMedal(uint value)
	{
		// Stores the new medal count in the player's assets.
		MyPlayerInfo.Instance().MyAssetProperty.pvpMedalNum = value;
	}

    void HandleOnOpenStoreMenu()
    {
        // The store opens on the blue crystal type, all subtypes, with 0 as the last argument.
        ItemMallManager.Instance().SetStoreType(E_ItemMallType.BlueCrystal, E_StoreSubType.All, 0);
    }

    /// <summary>
    /// The dialog opens only if it is not already showing; it is filled from the known purchase
    /// count first, then the status request refreshes that count through
    /// HandleOnGetAddActionPointStatusRes.
    /// </summary>
    private void HandleOnAddActionPoint()
    {
        if (ComponentSingleton<ActionPointUI>.Ins.IsShow)
        {
            return;
        }
        MyPlayerInfo player = MyPlayerInfo.Instance();
        if (player == null)
        {
            return;
        }
        ComponentSingleton<ActionPointUI>.Ins.Show();
        InitActionPointUI(player);
        int addTimes = VipPlusConfigManager.Instance().GetIntData(VipPlusConfig.Type.ActionPointTimes,(int)VipManager.Instance().VipLevel);
        CGGetAddActionPointStatusReq req = new CGGetAddActionPointStatusReq();
        NetworkProxy.SendMsg(req, true, false);
    }

    /// <summary>
    /// Fills the dialog with the price of the next purchase.
    /// </summary>
    void InitActionPointUI(MyPlayerInfo player)
    {
        string content = string.Empty;
        // The next purchase is number addApTimes + 1; after 2 purchases the config for 3 sets the
        // price. With no config the dialog gets no text and zero cost and amount.
        AddAPConfig config = AddAPConfigManager.Instance().GetAPConfigFromCSV(player.addApTimes + 1);
        if (null != config)
        {
            // The crystal cost is split into two amounts, cost[0] and cost[1], shown together as
            // red and blue gem text.
            uint[] cost = AutoBuyManager.Instance().RedBlueCostUseGeneralCrystal(config.cost_crystal);
            content = string.Format(GUIHelper.ParseStringTable(1050081), GUIHelper.GetRedBlueGemText(cost[0], cost[1]), config.add_ap);
            GUIGlobalEvent.Instance().SetActionPointUIInit(player.addApTimes, content, config.cost_crystal, config.add_ap);
        }
        else
        {
            GUIGlobalEvent.Instance().SetActionPointUIInit(player.addApTimes, null, 0, 0);
        }
    }

    /// <summary>
    /// The purchases made today: the next one is priced from them, and an open dialog shows it.
    /// </summary>
    void HandleOnGetAddActionPointStatusRes(uint alreadyUseNum)
    {
        // The server count replaces the local one, so the next InitActionPointUI or
        // OnActionPointConfirm prices purchase count + 1.
        MyPlayerInfo.Instance().addApTimes = (int)alreadyUseNum;
        if (ComponentSingleton<ActionPointUI>.Ins.IsShow)
        {
            InitActionPointUI(MyPlayerInfo.Instance());
        }
    }

    /// <summary>
    /// The dialog closes first; then the next purchase's config decides: enough total crystals
    /// sends the purchase and a status request, too few leads to charging, and no config shows
    /// message 1000008.
    /// </summary>
    void OnActionPointConfirm()
    {
        ComponentSingleton<ActionPointUI>.Ins.Hide();
        MyPlayerInfo player = MyPlayerInfo.Instance();
        AddAPConfig config = AddAPConfigManager.Instance().GetAPConfigFromCSV(player.addApTimes+1);
        if (null != config)
        {
            if (player.MyAssetProperty.totalCrystal >= config.cost_crystal)
            {
                // The status request follows the purchase so addApTimes catches up and the next
                // dialog shows the next price.
                CGAddActionPointByCrystal req = new CGAddActionPointByCrystal();
                NetworkProxy.SendMsg(req, true, false);

                CGGetAddActionPointStatusReq getReq = new CGGetAddActionPointStatusReq();
                NetworkProxy.SendMsg(getReq, true, false);
            }
            else
            {
                AutoBuyManager.Instance().gotoCharge();
            }
        }
        else
        {
            Helper.showOpMsg(1000008);
        }
    }

    void OnActionPointCancel()
    {
        ComponentSingleton<ActionPointUI>.Ins.Hide();
    }

    void HandleOnBuyMallGoodsRst(bool auto,int result, uint goodId, uint goodCount)
    {
        // Only automatic purchases report failures here; any code other than E_BMGRC_SUCCESS shows
        // a hint.
        if (auto)
        {
            EBuyMallGoodsResponseCode e_ret = (EBuyMallGoodsResponseCode)result;
            if (e_ret != EBuyMallGoodsResponseCode.E_BMGRC_SUCCESS)
            {
                Helper.ShowOpHint(result);
            }
        }
    }

    void HandleOnAddActionPointByCrystal(int res)
    {
    }

    /// <summary>
    /// 加体力时间计算
    /// </summary>
    int m_nextTimeDur;
    System.DateTime m_startTime;
    /// <summary>
    /// Computes the wait for the next action point as ADD_ONE_AP_SPAN minus the server value,
    /// stores it with the current time for later entries, and sets the absolute next-point times on
    /// the player's assets before refreshing the HUD.
    /// </summary>
    void HandleOnGetActionPointUpdateTime(ulong nextAddOnePointTime,ulong nextAddSixtyPointTime)
    {
        System.DateTime now = System.DateTime.Now;
        m_startTime = now;

        // With a server value of 120 the wait is 300 - 120 = 180 seconds. m_nextTimeDur keeps the
        // value before clamping, which may be negative; OnEnter clamps it again.
        int dur = (ADD_ONE_AP_SPAN - (int)nextAddOnePointTime);
        m_nextTimeDur = dur;
        if (dur < 0)
        {
            dur = 0;
        }
        // The sixty-point time is taken as remaining seconds as it is, clamped at zero.
        int dur2 = (int)(nextAddSixtyPointTime);
        if (dur2 < 0)
        {
            dur2 = 0;
        }

        // Seconds since GameInfo.TIME_START; adding the waits gives the absolute times stored on
        // the asset.
        int cur_second = (int)(now - GameInfo.TIME_START).TotalSeconds;
        Logger.Log("~~~~~~~~~~~~~updateTime: next:" + nextAddOnePointTime + " dur:" + dur);
        //update type1
        AssetProperty prop = MyPlayerInfo.Instance().MyAssetProperty;
        prop.nextAddOneApTime = cur_second + dur;
        prop.nextAddSixtyApTime = cur_second + dur2;

        GUIGlobalEvent.Instance().NoticeActionPointTime((uint)dur);
        //update type2:恢复时间
        int fullTime = (AssetProperty.MAX_AP - (int)prop.ap - 1) * ADD_ONE_AP_SPAN;
        if (fullTime < 0)
        {
            fullTime = 0;
        }
        int recoverFullTimeTmp = fullTime + prop.nextAddOneApTime;
        // nextAddFullApTime holds a duration in seconds, while nextAddOneApTime and
        // nextAddSixtyApTime hold absolute seconds since TIME_START.
        prop.nextAddFullApTime = fullTime;
        GUIGlobalEvent.Instance().SetActionPointUIRecover(prop.nextAddOneApTime, fullTime);
        GUIGlobalEvent.Instance().RefreshActionPoint((int)prop.ap, AssetProperty.MAX_AP, fullTime);
    }
	
	private void GameStateCity_OnOpenChatMenu()
	{
		MUChatManager.Instance();
		ComponentSingleton<ChatUI>.Ins.Show();
	}

    /// <summary>
    /// Opening the main menu refreshes the task UI, then the assets and qualify button.
    /// </summary>
    private void HandleOnOpenMainMenu()
    {
        TSingleton<TaskHandler>.Instance().RefreshTaskUI();
        RefreshMainUI();
    }

    /// <summary>
    /// The main screen shows the player as he is now: his assets and hero bar, and the qualify
    /// button from level 17.
    /// </summary>
    private void RefreshMainUI()
    {
        CommonUIManager.Instance().refreshAssets();
        GUIGlobalEvent.Instance().AcitveQualifyBtn(MyPlayerInfo.Instance().Level >= 17);
    }

    private void requestRemotePlayers()
    {
        // The request carries the player's level.
        NetworkProxy.SendMsg(new CGGetOtherPlayerInfoInMC() { playerLevel = (uint)MyPlayerInfo.Instance().Level }, true, false);
    }

    private void HandleOnOpenMailMenu()
    {
        MailManager.Instance().OnEnter();
    }

    private void HandleOnOpenQualifyingMenu()
    {
        ChallengeManager.Instance().OnEnter();
    }

    private void HandleOnOpenCommonAndBagMenu()
    {
        CommonUIManager.Instance().OnEnter(E_COMMON_UI.BAG);
    }
    public void HandleOnOpenMapLevelMenu()
    {
        WorldMapManager.Instance().OnEnter();
    }

    protected void HandleOnPickItem(bool bSuccess, int iRegionSrc, int iRegionDest, BagType eBagType, int iSlot, ItemInMsg_CSharp itemSrc, ItemInMsg_CSharp itemDest)
    {
        if (bSuccess)
        {
            // Only a successful move from region 3 to region 2 puts itemDest into the bag at
            // iSlot; other moves are ignored here.
            if (iRegionSrc == 3 && iRegionDest == 2)
            {
                BagManager.Instance().addItemToBag(eBagType, (uint)iSlot, itemDest);
            }
        }
    }

    /// <summary>
    /// On a level-up, marks cached data dirty by level thresholds read from WorldParConfig,
    /// refreshes equipment checks, tasks and the main UI, and ends with UpdateCacheDatas so every
    /// mark set above is processed in one pass.
    /// </summary>
    protected void HandleOnLevelUp(uint uiActorID, uint uiLevel)
    {
        int levelbag = (int)WorldParConfigManager.Instance().getParConfig(55).parValue;        
        if (uiLevel >= levelbag)
        {
            GameDataCacheUpdateManager.Instance().SetDirty(GameDataCacheUpdateManager.E_CacheDataType.OnlineReward);
        }
        
        //compare item
        RapidEquipManager.Instance().InitCheckEquip();
        // The level-up animation plays only off the main UI and while the newbie UI is not showing
        // and active.
        if(!MenuPlatform.Ins.IsCurMainUI && !ComponentSingleton<NewbieUI>.Ins.IsShowAndActive())
        {
            ComponentSingleton<LevelUpHintUI>.Ins.PlayLevelUp(LevelUpHintUI.E_LevelUpType.PlayerLevel);
        }

        TSingleton<TaskHandler>.Instance().RefreshTaskUI();
        getTasksinfo();
        RefreshMainUI();

        TSingleton<GuideHandler>.Instance().JudgeUIButtonOpenClose();

        WorldParConfig worldpar = WorldParConfigManager.Instance().getParConfig(207);//平息动乱道具获取
        // From the level in world parameter 207 on, each level-up requests the player's own escort
        // info.
        if (MyPlayerInfo.Instance().Level >= worldpar.parValue)
        {

            NetworkProxy.SendGetSelfEscortInfoReq();        
        }

        GameDataCacheUpdateManager.Instance().SetDirty(GameDataCacheUpdateManager.E_CacheDataType.BuyLimit);
        WorldParConfig levelpar = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.EXCHANGE_IN_MAINUI_OPENLEVEL);
        // A three-level window: with parValue 20, levels 20, 21 and 22 mark the operation action
        // task info dirty.
        if (MyPlayerInfo.Instance().Level >= levelpar.parValue && MyPlayerInfo.Instance().Level <= levelpar.parValue + 2)
        {
            GameDataCacheUpdateManager.Instance().SetDirty(GameDataCacheUpdateManager.E_CacheDataType.OperationActionTaskInfo);
        }

        GameDataCacheUpdateManager.Instance().UpdateCacheDatas();

    }

    protected void HandleOnAddExp(uint uiActorID, int iAddExp, uint uiCurrExp)
    {
        // The actor, if found, gets the added amount; MyPlayerInfo always takes the server's
        // current total.
        Actor actor = ActorManager.Instance().FindActor(uiActorID);
        if (actor != null)
        {
            actor.AddExp((uint)iAddExp, uiCurrExp);
        }
        MyPlayerInfo info = MyPlayerInfo.Instance();
        int maxExp = ActorHelper.CalcLevelExp(info.Level);
        info.Exp = (int)uiCurrExp;
        GUIGlobalEvent.Instance().RefreshExp(info.Exp, maxExp, true);
    }

    protected void HandleOnAddMoney(uint uiActorID, int iAddMoney, uint uiCurrMoney)
    {
        // The gold is set to the server's total, not increased by iAddMoney.
        MyPlayerInfo.Instance().MyAssetProperty.gold = uiCurrMoney;
        GUIGlobalEvent.Instance().RefreshCoin(MyPlayerInfo.Instance().MyAssetProperty.gold);
    }


    
    #region 禁闭矿山

    public System.Action OnHandleOnAbyssLevelRes;

    /// <summary>
    /// Starts at 0.
    /// </summary>
    uint bloodCastleLeveltype = 0;
    /// <summary>
    /// Starts at 0.
    /// </summary>
    public int bloodCastleRemainCount = 0;//死亡沙场场次剩余
    bool BloodCastleUIisOpen = false;
    bool m_matchstate;
    bool m_Wait;
    bool m_Sololevel;
    GCBloodyCastleMatchResultRst cacheMatchInfo;
    List<stLine> m_listLine;
    #endregion




    #region 每日任务

    /// <summary>
    /// Fixed value 10086.
    /// </summary>
    public const int DAILYTASKS_EVENTID = 10086;

    public System.Action OnGetCityDailyTasksRst;

    
    private int cacheGetAwardPosition = 0;
    private bool reGetData = false;
    private bool canDice = true;
    private int cachePoint = 0;
    private UIItem cacheGetItem;
    private int radomAwardCount = 0;
    private bool needOpenUI = false;
    #endregion




    #region 恶魔广场

    int m_iDevilSquareLeftTimes = 0;
    int m_iDevilSquareExtraBuyTimes = 0;

    int m_iDefeatWave = 0;

    bool m_bIsGoldenCastleCity;
    /// <summary>
    /// Fixed level ID 6006.
    /// </summary>
    const int devilSquareLevelId = 6006;
    #endregion




    #region 攻城掠地

    public bool isIntoGoldenCastleWar = false;

    /// <summary>
    /// A field, not a constant; the constructor sets it to 12073.
    /// </summary>
    uint BOMB_ITEMID;
    uint m_canUseThunderTimes;

    #region 聚义堂有关的

    const uint _raidItemId = 12079;
	
	
	const uint AddTimePassport = 12045;
	
    #endregion

    #endregion

    #region 跨服竞技场

    const int LOCAL_PVP_ID = 6016;
    #endregion




    #region 血色城堡

    Dictionary<int, int> m_inBagRewar;

    /// <summary>
    /// Fixed values 500 and 8.
    /// </summary>
    const int ROLE_ID_MASK = 500;
    const int EQUIPMENT_LEN = 8;

    int m_curGoldCount;
    int m_curExpCount;
    #endregion



    #region 矿山系统
    /// <summary>
    /// Starts at 0; the constructor sets m_MaxMineNum to 10.
    /// </summary>
    int m_creMineNum = 0; //创建矿石个数
    int m_MaxMineNum;//矿石最大数量
    int m_bagNums;
    bool m_isExcess;
    /// <summary>
    /// Fixed level IDs 6001 and 6017.
    /// </summary>
    const int PVP_LEVEL_ID = 6001;
    const int SACRED_RUINS_LEVEL_ID = 6017;
    #endregion



    #region 暴风祭坛

    /// <summary>
    /// 暴风祭坛有关的信息
    /// </summary>
    bool ScoopMineUIisOpen = false;
    /// <summary>
    /// Public, so other code can read and set it directly.
    /// </summary>
    public CurMineStatus m_CurMineStatus;
    Dictionary<int, int> itemlist;
    Dictionary<int, int> OnFlooritemlist;
    Dictionary<int, int> allitemlist;
    Dictionary<int, int> allOnFlooritemlist;
    #endregion



    #region PVP

    bool m_bInPVPMatch;
    bool m_bPVPMatchSuccess;
    bool m_bCancelMatch;
    /// <summary>
    /// Created empty by the constructor, with m_iCurrPVPAwardIdx starting at -1.
    /// </summary>
    List<stPVPAward> m_listPVPAwards;
    int m_iCurrPVPAwardIdx;
    GCMobilePvpInfoRst m_PvpInfo;
    PvpRankInfoEle[] pvprankeinfolist;
    float m_fPVPMatchElapsed;
    float m_fPVPForbiddenTimeLeft;
    float m_fPVPDoublePrizeTimeLeft;
    bool isAutoShowMatchUI = false;
    #endregion



    #region TASK 任务相关

    BranchTaskInfo m_TasksInfo;
    int _AllTasksNum = 0;
    int _LoftoverTasksNum = 0;
    #endregion

    #region 组队匹配
    /// <summary>
    /// Static, so it belongs to the class and not to any one instance.
    /// </summary>
    private static System.Action ms_TeamMatchCallback;
    /// <summary>
    /// Starts at -1, as does m_iTmpLevelID.
    /// </summary>
    int m_iToEnterLevelID;
    float m_fTeamMatchCounterDown = 0.0f;
    int m_iPlayeyIdx;
    bool m_bTeamReqSucceed;
    bool m_bInMatch = false;
    bool m_bMatchSucceed;
    float m_fTeamMatchElapsed;
    bool m_bMatchOrInvite = true;//trun  对应匹配  false 对应邀请
    int m_iBigMapID;
    int m_iLevelID;
    int m_iInviteType;
    uint m_uiInviteTeamID;
    int m_matchWaitTime;
    bool m_bInviteNPC;//是否是NPC邀请
    int m_iTmpLevelID = -1;
    WorldMapConfig cache_worldMapCfg;
    uint cache_teamID;
    /// <summary>
    /// Created empty by the constructor, keyed by string.
    /// </summary>
    Dictionary<string, int> m_dictTeamate;
    #endregion

    #region 聚义堂

    private MobileUnionBossInfo m_UnionBossInfo;
    private MobileUnionMemberBossFightInfo m_MyBossFightInfo;
    private UnionBossConfig m_UnionBossCfg;
    private UnionBossBuff m_UnionBossBuff1;
    private UnionBossBuff m_UnionBossBuff2;
    private uint m_uiUnionBossBuff1;
    private uint m_uiUnionBossBuff2;
    private uint m_uiUnionBossBuffCost;
    #endregion
    #region 聚义堂野外战

    /// <summary>
    /// Static, like the other sixteen union fight callbacks below.
    /// </summary>
    static private System.Action ms_UnionFightCallback1;
    static private System.Action ms_UnionFightCallback2;
    static private System.Action ms_UnionFightCallback3;
    static private System.Action ms_UnionFightCallback4;
    static private System.Action ms_UnionFightCallback5;
    static private System.Action ms_UnionFightCallback6;
    static private System.Action ms_UnionFightCallback7;
    static private System.Action ms_UnionFightCallback8;
    static private System.Action ms_UnionFightCallback9;
    static private System.Action ms_UnionFightCallback10;
    static private System.Action ms_UnionFightCallback11;
    static private System.Action ms_UnionFightCallback12;
    static private System.Action ms_UnionFightCallback13;
    static private System.Action ms_UnionFightCallback14;

    static private System.Action ms_UnionFightCallback15;
    static private System.Action ms_UnionFightCallback16;
    static private System.Action ms_UnionFightCallback17;
    /// <summary>
    /// Created empty by the constructor.
    /// </summary>
    List<MobileUnionSingleManorInfo> m_listUnionManor;
    MobileUnionSingleManorInfo m_MyUnionManorInfo;
    bool m_bHaveReward = false;
    int m_iMyFightID = -1;
    /// <summary>
    /// Maps union IDs to names; created empty by the constructor.
    /// </summary>
    Dictionary<uint, string> m_dictUnionID2Name;
    float m_fUnionFightSendFightInfoReqElapsed;
    GCMobileUnionGetFightInfoRst m_UnionFightInfo;
    float m_fUnionFightSecondCount = 0;
    /// <summary>
    /// True until set otherwise.
    /// </summary>
    bool m_bFirstUnionManorFightReq = true;

    

    #endregion

    bool m_openUI = false;
    #region bosslist世界掉落
    /// <summary>
    /// Null until a boss list is stored.
    /// </summary>
    private uint [] m_worldBossIDList = null;
    private uint m_CurrOpenBossid = 0;
    public int m_CurrWorldBossState = 0;
    private ulong m_CurrCdtime = 0;
    /// <summary>
    /// Starts at the current game time, set in the constructor.
    /// </summary>
    private System.DateTime m_EndTime;

    #endregion

    #region 押镖

    private int CurrentProgress;
    private uint CurrentEscortId;
    private int CurrentEscortCount;
    private int AllEscortCount;
    private int CurrentCrystalCount;
    private int AllCrystalCount;
    private int CurrentPlunderCount;
    private int AllPlunderCount;
    /// <summary>
    /// True until set otherwise.
    /// </summary>
    private bool progressRewardPickedInfos = true;
    private uint progressRewardID;
    /// <summary>
    /// Keyed by ulong; created empty by the constructor.
    /// </summary>
    private Dictionary<ulong, CanBePlunderEscort> canbeplunderlist;
    #endregion



    #region 圣地遗迹

    /// <summary>
    /// Starts at the current game time, set in the constructor.
    /// </summary>
    System.DateTime m_endtime;
    /// <summary>
    /// Set back to false on every OnEnter.
    /// </summary>
    bool m_bLevelStarted = false;
    #endregion
}
