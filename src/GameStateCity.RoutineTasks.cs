/*
 * Drives several features of the city game state: PVP arena matching, routine (daily) task
 * tracking, the SacredRuins team match tied to level config 6017, and PVE team matching and
 * invites. Each feature has OnEnter_/OnExit_ methods that add or remove handlers on the
 * GlobalEvent, GUIGlobalEventHandler and GamePlayEvent singletons. Server replies arrive through
 * GlobalEvent callbacks, update cached state such as m_TasksInfo, m_bInMatch, m_iLevelID and
 * m_dictTeamate, and are passed on to the UI through GUIGlobalEvent. Player requests come from GUI
 * events and go out through NetworkProxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using ProtoBuf;

public partial class GameStateCity : GameStateBase
{
    /// <summary>
    /// Handles copy-team result codes for the PVP arena. OnCopyTeamRst also feeds the SacredRuins
    /// and PVE handlers when they are subscribed, so this handler first checks that the arena UI is
    /// visible. It then picks a branch by result code.
    /// </summary>
    private void HandleOnPVPCopyTeamRst(ECopyTeamRstType rst, uint uiLevelCfgID, uint uiCopyTeamID, bool bIsInvite, bool bIsAcceptInvite, uint countdownOfCopyStart)
    {
        // While the arena UI is hidden the result is dropped, and m_bInMatch keeps its current
        // value.
        if (!ComponentSingleton<ArenaUI>.Ins.IsShowAndActive())
        {
            return;
        }

        if (rst == ECopyTeamRstType.ECopyTeamTeamQueuing)
        {
            // do nothing
        }
        else if (rst == ECopyTeamRstType.ECopyTeamTeamCreated)
        {
            // A created team ends the matching phase, so clearing m_bInMatch also stops the
            // 30-second timeout in Update_PVP.
            m_bInMatch = false;
        }
        else if (rst == ECopyTeamRstType.ECopyTeamTeamQuitSuc)
        {
            // m_bCancelMatch decides how a successful quit is shown. It is reported as a cancel
            // when the flag is set, and otherwise as a failed match end.
            if (m_bCancelMatch)
            {
                GUIGlobalEvent.Instance().RefreshPVPCancelMatch();
            }
            else
            {
                GUIGlobalEvent.Instance().RefreshPVPMatchEnd(false, null);
            }
            
            m_bInMatch = false;
        }
        else if (rst == ECopyTeamRstType.ECopyTeamCancelTeamFailedAlreadyCreated
             || rst == ECopyTeamRstType.ECopyTeamCancelTeamFailedTeamTypeDismatch
             || rst == ECopyTeamRstType.ECopyTeamQuitTeamCopyTypeDismatch)
        {
            // The message is looked up by the result code's integer value in the OperationFeedback
            // category. When there is no entry, no hint box appears.
            string content = StringTable.GetString(EStrCategory.OperationFeedback, (int)rst);
            if (null != content)
            {
                ComponentSingleton<HintBoxUI>.Ins.CreateHintBox(content, true);
            }
        }
        // Solo use team copt to achieve this
        else if (rst == ECopyTeamRstType.ECopyTeamPvpSoloFightSt)
        {
            // A solo fight has no real opponent team. The code builds a CopyTeamInfoChg from the
            // stored opponent's PlayerInfo and passes it into HandleOnPVPCopyTeamInfoChg as if the
            // server had sent a team change.
            Helper.FightMirror();

            // The opponent comes from GameInfo.PVPOpponentID. If no PlayerInfo is found, the fight
            // is logged as failed and the match ends without a result.
            PlayerInfo info = PlayerInfoManager.Instance().GetPlayerInfo(GameInfo.Instance().PVPOpponentID);
            if (null == info)
            {    
                Logger.LogError("Failed to Solo Fight.");
                GUIGlobalEvent.Instance().RefreshPVPMatchEnd(false, null);
            }
            else
            {
                CopyTeamInfoChg infoChg = new CopyTeamInfoChg();
                infoChg.infoType = 0;
                infoChg.roleJob = (uint)info.JobType;
                infoChg.roleLevel = (ushort)info.Level;
                infoChg.roleName = info.Name;
                // The score is taken from world parameter 93. The fight number is 90% of the local
                // player's Power, truncated by the cast; for example, Power 10000 gives 9000.
                infoChg.scoreMatchInfoOfRole.curScore = (ushort)TSingleton<WorldParamConfig>.Instance().GetParam(93);
                infoChg.scoreMatchInfoOfRole.fightNum = (uint)(MyPlayerInfo.Instance().Power * 0.9f);

                // The synthetic change is tagged with the MIRROR_PVP_LEVEL level id and team id 0.
                HandleOnPVPCopyTeamInfoChg((uint)GamePlayConfig.MIRROR_PVP_LEVEL, 0, infoChg);
            }
        }
        else if(!m_bPVPMatchSuccess)
        {
            GUIGlobalEvent.Instance().RefreshPVPMatchEnd(false, null);
            m_bInMatch = false;
            Helper.showOpMsg((int)rst);
        }
    }

    // pvp logic
    private void Update_PVP()
    {
        // Runs every frame but does nothing while the arena UI is hidden, so the countdowns below
        // freeze until it is shown again.
        if (!ComponentSingleton<ArenaUI>.Ins.IsShowAndActive())
        {
            return;
        }

        // Both countdowns use unscaled time, so Time.timeScale does not slow them. Each can end
        // slightly below zero and then stops changing.
        if (m_fPVPForbiddenTimeLeft > 0.0f)
        {
            m_fPVPForbiddenTimeLeft -= Time.unscaledDeltaTime;
        }

        if (m_fPVPDoublePrizeTimeLeft > 0.0f)
        {
            m_fPVPDoublePrizeTimeLeft -= Time.unscaledDeltaTime;
        }

        if (m_bInMatch)
        {
            // The match timer uses scaled Time.deltaTime, unlike the two countdowns above.
            m_fPVPMatchElapsed += Time.deltaTime;

            // match too long, 超过30秒退出匹配
            if (m_fPVPMatchElapsed > 30.0f)
            {
                // After 30 seconds the match ends as failed, and the timer is reset to 0 so the
                // next match starts counting from zero.
                GUIGlobalEvent.Instance().RefreshPVPMatchEnd(false, null);
                m_bInMatch = false;
                m_fPVPMatchElapsed = 0.0f;
            }
        }
    }

    /// <summary>
    /// Removes the PVP handlers. C# delegate removal matches by target and method, so a new
    /// delegate instance removes the one added earlier, and removing a handler that was never added
    /// does nothing.
    /// </summary>
    private void OnExit_PVP()
    {
        GUIGlobalEventHandler.Instance().OnOpenPVPArenaMenu -= new GUIGlobalEventHandler.OpenPVPArenaMenuDelegate(GameStateCity_OnOpenPVPArenaMenu);
        GUIGlobalEventHandler.Instance().OnStartPVPRivalMatch -= new GUIGlobalEventHandler.StartPVPRivalMatchDelegate(GameStateCity_OnStartPVPRivalMatch);
        GUIGlobalEventHandler.Instance().OnCancelPVPRivalMatch -= new GUIGlobalEventHandler.CancelPVPRivalMatchDelegate(GameStateCity_OnCancelPVPRivalMatch);
        GUIGlobalEventHandler.Instance().OnOpenPVPOldRanklistMenu -= new GUIGlobalEventHandler.OpenPVPOldRanklistMenuDelegate(GameStateCity_OnOpenPVPOldRanklistMenu);
        GUIGlobalEventHandler.Instance().OnStartPVPEnterFray -= new GUIGlobalEventHandler.StartPVPEnterFrayDelegate(GameStateCity_OnStartPVPEnterFray);
        GUIGlobalEventHandler.Instance().OnExitPVPArenaMenu -= new GUIGlobalEventHandler.ExitPVPArenaMenuDelegate(GameStateCity_OnExitPVPArenaMenu);
        GUIGlobalEventHandler.Instance().OnOpenPVPMedalShop -= new GUIGlobalEventHandler.OpenPVPMedalShopDelegate(GameStateCity_OnOpenPVPMedalShop);
        GUIGlobalEventHandler.Instance().OnGetArenaRankWithGroupid -= new GUIGlobalEventHandler.GetArenaRankWithGroupidDelegate(GameStateCity_OnGetArenaRankWithGroupid);
        GUIGlobalEventHandler.Instance().OnGetPVPPrizes -= new GUIGlobalEventHandler.GetPVPPrizesDelegate(GameStateCity_OnGetPVPPrizes);
        GUIGlobalEventHandler.Instance().OnPVPBuyChallengesNumber -= new GUIGlobalEventHandler.PVPBuyChallengesNumberDelegate(GameStateCity_OnPVPBuyChallengesNumber);
        GUIGlobalEventHandler.Instance().OnAutoPVPRivalMatch -= new GUIGlobalEventHandler.AutoPVPRivalMatchDelegate(AutoPvpRivalMatch);
        GlobalEvent.Instance().OnPvpInfoRst -= new GlobalEvent.PvpInfoRstHandler(HandleOnPvpInfoRst);
        GlobalEvent.Instance().OnPvpRankListRst -= new GlobalEvent.PvpRankListRstHandler(HandleOnPvpRankListRst);
        GlobalEvent.Instance().OnPvpGetPrizeRst -= new GlobalEvent.PvpGetPrizeRstHandler(HandleOnPvpGetPrizeRst);
        GlobalEvent.Instance().OnPvpDoublePrizeTimeInfo -= new GlobalEvent.PvpDoublePrizeTimeInfoHandler(HandleOnPvpDoublePrizeTimeInfo);
        GlobalEvent.Instance().OnPvpAddChallengeNum -= new GlobalEvent.PvpAddChallengeNumHandler(GameStateCity_OnPvpAddChallengeNum);
        GamePlayEvent.Instance().OnPlayerAppear -= new GamePlayEvent.PlayerAppearHandler(HandleOnPVPPlayerAppear);
        GamePlayEvent.Instance().OnPlayerDisappear -= new GamePlayEvent.PlayerDisappearHandler(HandleOnPVPPlayerDisappear);
        GlobalEvent.Instance().OnCopyTeamInfoChg -= new GlobalEvent.CopyTeamInfoChgHandler(HandleOnPVPCopyTeamInfoChg);
        GlobalEvent.Instance().OnCopyTeamRst -= new GlobalEvent.CopyTeamRstHandler(HandleOnPVPCopyTeamRst);
    }

    // 日常任务
    public int m_AllTasksNum
    {
        // Returns the task count that ExamineRedTip last computed.
        get
        {
            return _AllTasksNum;
        }
    }
    public int m_LoftoverTasksNum
    {
        // Returns the number of configured tasks whose reward bit was not yet set when
        // ExamineRedTip last ran.
        get
        {
            return _LoftoverTasksNum;
        }
    }
    /// <summary>
    /// Subscribes the routine task handlers first and then asks for task data, so the reply reaches
    /// OnGetBranchTaskRst.
    /// </summary>
    private void OnEnter_RoutineTasks()
    {
        GlobalEvent.Instance().OnGetBranchTaskRst += new GlobalEvent.GetBranchTaskDelegate(OnGetBranchTaskRst);
        GlobalEvent.Instance().OnPickBranchTaskRewardRst += new GlobalEvent.PickBranchTaskRewardRstDelegate(OnPickBranchTaskRewardRst);
        GlobalEvent.Instance().OnBranhTaskChangeNtf += new GlobalEvent.BranhTaskChangeNtfDelegate(OnBranhTaskChangeNtf);
        GlobalEvent.Instance().OnGameInfoUpdateHandler += new GlobalEvent.GameInfoUpdateHandler(ResetGameDateUpdate);//离线任务服务器数据变化推送
        GUIGlobalEventHandler.Instance().OngetPickTaskReward += new GUIGlobalEventHandler.getPickTaskRewardDelegate(getPickReward);
        GUIGlobalEventHandler.Instance().OnQuickLinksTask += new GUIGlobalEventHandler.QuickLinksTaskDelegate(OnQuickLinksTask);
        GUIGlobalEventHandler.Instance().OnopenRoutineTasksUI += new GUIGlobalEventHandler.openRoutineTasksUIDelegate(openRoutineTasksUI);
        GUIGlobalEventHandler.Instance().OnExamineRoutineTaskRedTip += new GUIGlobalEventHandler.ExamineRoutineTaskRedTipDelegate(ExamineRedTip);
        getTasksinfo();
    }

    /// <summary>
    /// Removes the same handlers that OnEnter_RoutineTasks added.
    /// </summary>
    private void OnExit_RoutineTasks()
    {
        GlobalEvent.Instance().OnGetBranchTaskRst -= new GlobalEvent.GetBranchTaskDelegate(OnGetBranchTaskRst);
        GlobalEvent.Instance().OnPickBranchTaskRewardRst -= new GlobalEvent.PickBranchTaskRewardRstDelegate(OnPickBranchTaskRewardRst);
        GlobalEvent.Instance().OnBranhTaskChangeNtf -= new GlobalEvent.BranhTaskChangeNtfDelegate(OnBranhTaskChangeNtf);
        GlobalEvent.Instance().OnGameInfoUpdateHandler -= new GlobalEvent.GameInfoUpdateHandler(ResetGameDateUpdate);
        GUIGlobalEventHandler.Instance().OngetPickTaskReward -= new GUIGlobalEventHandler.getPickTaskRewardDelegate(getPickReward);
        GUIGlobalEventHandler.Instance().OnQuickLinksTask -= new GUIGlobalEventHandler.QuickLinksTaskDelegate(OnQuickLinksTask);
        GUIGlobalEventHandler.Instance().OnopenRoutineTasksUI -= new GUIGlobalEventHandler.openRoutineTasksUIDelegate(openRoutineTasksUI);
        GUIGlobalEventHandler.Instance().OnExamineRoutineTaskRedTip -= new GUIGlobalEventHandler.ExamineRoutineTaskRedTipDelegate(ExamineRedTip);
    }

    /// <summary>
    /// A game info update hides the task UI and asks for fresh task data. The request is still
    /// subject to the level gate in getTasksinfo. It also has BuyLimitManager resend its message.
    /// </summary>
    private void ResetGameDateUpdate()//离线任务服务器数据变化推送
    {
        hideRoutineTasksUI();
        getTasksinfo();
        BuyLimitManager.Instance().SendMsg();
    }

    /// <summary>
    /// Stores new progress for one task. type is 1-based, so its progress sits at index type - 1.
    /// The handler does nothing when no config exists for the type.
    /// </summary>
    private void OnBranhTaskChangeNtf(int type, ushort newvalue)
    {
        RoutineTasksConfig routineTasksConfig = RoutineTasksConfigManager.Instance().getTasksConfig(type);
        if (routineTasksConfig != null)
        {
            m_TasksInfo.performDatas[type - 1] = newvalue;
            // This path raises the red tip only when progress exactly equals the challenge count;
            // for example, count 3 triggers at 3 but not at 4. ExamineRedTip uses <= instead. The
            // open task UI is refreshed with the whole cached info.
            if (routineTasksConfig.m_ChallengeNum == newvalue)
            {
                GUIGlobalEvent.Instance().RoutineMissionTip(true);

                if (ComponentSingleton<RoutineTasksUI>.Ins.IsShow)
                {
                    GUIGlobalEvent.Instance().GetBranchTaskRst(m_TasksInfo);
                }
            }
        }
    }
    /// <summary>
    /// Hides the task UI, sets OpenRoutineTasksUIMark, and then opens the feature for task type 1
    /// to 29. For any other type, only the hide and the mark happen.
    /// </summary>
    private void OnQuickLinksTask(int type)
    {
        hideRoutineTasksUI();
        GameInfo.Instance().OpenRoutineTasksUIMark = true;
        switch (type)
        {
            case 1://儿时往事
                HandleOnOpenMapLevelMenu();
                break;
            case 2://千重塔
                HandleOnOpenTowerMenu();
                break;
            case 3://资格赛
                HandleOnOpenQualifyingMenu();
                break;
            case 4://深渊遗迹
                HandleOnOpenAbyssMenu();
                break;
            case 5://祭灵魂之域
                // The pet menu is opened before the Soul tab click is sent.
                Helper.QuickOpenMenu(E_COMMON_UI.PET);
                GUIGlobalEvent.Instance().ClickPetUIBtn(PetUI.EButtonType.Soul);
                break;
            case 6://公会冲库(公会)
                Helper.QuickOpenMenu(E_COMMON_UI.UNION);
                // Cases 6 and 7 open the same union menu and differ only in the menu index passed,
                // 1 or 2.
                GUIGlobalEvent.Instance().ClickUnionMenu(1);
                break;
            case 7://公会副本(公会)
                Helper.QuickOpenMenu(E_COMMON_UI.UNION);
                GUIGlobalEvent.Instance().ClickUnionMenu(2);
                break;
            case 8://世界BOSS
                GUIGlobalEventHandler.Instance().OpenWorldBossMenu();
                break;
            case 9://野外金手
                GoldenHandManager.Instance.OnEnter();
                break;
            case 10://竞技场
                GUIGlobalEventHandler.Instance().OpenPVPArenaMenu();
                break;
            case 11://血色城堡
                GUIGlobalEventHandler.Instance().OpenBloodCastle();
                break;
            case 12://恶魔广场
                GUIGlobalEventHandler.Instance().SetDevilSquareOpen();
                break;
            case 13://英雄挑战赛
                TencentFriendManager.Instance().OnEnter();
                break;
            case 14://组队匹配
                WorldMapManager.Instance().OpenCopyTeamMatchMenu(true, null);
                break;
            case 15://钻石补给
                GUIHelper.OpenAndRefreshMainUI(false);
                ItemMallManager.Instance().SetStoreType(E_ItemMallType.RedCrystal, E_StoreSubType.All, 0);
                break;
            case 16://合成宝石
                Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
                ComponentSingleton<StrengthenUI>.Ins.OpenGemSynthesis();
                break;
            case 17://强化/进阶
                // LevelFailureQuickMark is set before the bag menu opens, so the value is already
                // in place when the menu appears.
                MenuPlatform.Ins.LevelFailureQuickMark = 2;
                Helper.QuickOpenMenu(E_COMMON_UI.BAG);
                break;
            case 18://购买体力
                HandleOnAddActionPoint();
                break;
            case 19://充值
                GamePayManager.Instance().ShowPayUI();
                break;
            case 20://宠物
                Helper.QuickOpenMenu(E_COMMON_UI.PET);
                break;
            case 21://重铸
                Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
                ComponentSingleton<StrengthenUI>.Ins.RevertLastReforgItem();
                break;
            case 22://星图
                Helper.QuickOpenMenu(E_COMMON_UI.ASTROLOGY);
                break;
            case 23://每日任务
                // The current big map id and isRoutineTaskMark are set on WorldMapManager before
                // HandleOnOpenMapLevelMenu runs, so they are in place when the menu opens.
                WorldMapManager.Instance().dailyTaskBigID = WorldMapManager.Instance().CurBigid;
                WorldMapManager.Instance().isRoutineTaskMark = true;;
                HandleOnOpenMapLevelMenu();

                break;
            case 24://装备
                Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
                break;
            case 25://水晶之域
                // OpenCrystalLandUI is a delegate that may have no subscriber. The null check
                // avoids a NullReferenceException on invoke.
                if (GlobalEvent.Instance().OpenCrystalLandUI != null)
                {
                    GlobalEvent.Instance().OpenCrystalLandUI();
                }
                break;
            case 26://勋章补给
                GUIHelper.OpenAndRefreshMainUI(false);
                ItemMallManager.Instance().SetStoreType(E_ItemMallType.Medal, E_StoreSubType.All, 0);
                break;
            case 27: //魔灵城堡
                GUIGlobalEventHandler.Instance().intoCastleUI(1);
                break;
            case 28: // 运镖
                GlobalEvent.Instance().OpenEscortDartCarUI(true);
                break;
            case 29: // 劫镖
                // Cases 28 and 29 make the same call with the same argument.
                GlobalEvent.Instance().OpenEscortDartCarUI(true);
                break;
        }
    }


    /// <summary>
    /// 日常任务是否开启
    /// </summary>
    private void getTasksinfo()
    {
        // Sends the task request only when world parameter 178 exists and the player's level is at
        // least its value. For example, with a value of 20, a level 19 player sends nothing, and
        // m_TasksInfo stays unchanged.
        int level = MyPlayerInfo.Instance().Level;
        WorldParConfig par = WorldParConfigManager.Instance().getParConfig(178u);
        if (par != null && level >= par.parValue)
        {
            NetworkProxy.sendGetBranchTaskReq();
        }
    }

    /// <summary>
    /// Only sends the request. The local reward bit is set later, in OnPickBranchTaskRewardRst,
    /// when the server replies.
    /// </summary>
    private void getPickReward(int tasktype)
    {
        NetworkProxy.sendOnPickBranchTaskRewardReq(tasktype);
    }

    /// <summary>
    /// Replaces the whole cached info and recomputes the counts and the red tip before forwarding
    /// the info to the UI. ExamineRedTip reads m_TasksInfo, so this order matters.
    /// </summary>
    private void OnGetBranchTaskRst(BranchTaskInfo info)
    {
        m_TasksInfo = info;
        ExamineRedTip();
        GUIGlobalEvent.Instance().GetBranchTaskRst(info);
    }

    /// <summary>
    /// Recomputes the total, leftover counts and red tip from m_TasksInfo. It returns early with no
    /// changes before any data arrives. The task list is chosen by lastRefreshLevel, while the
    /// open-level check uses the current level.
    /// </summary>
    private void ExamineRedTip()
    {
        if (m_TasksInfo == null)
        {
            return;
        }
        RoutineTasksConfig[] tasksConfigdata = RoutineTasksConfigManager.Instance().getTasksConfigdata(m_TasksInfo.lastRefreshLevel);
        _AllTasksNum = tasksConfigdata.Length;
        _LoftoverTasksNum = 0;
        bool redtip = false;
        int level = MyPlayerInfo.Instance().Level;
        for (int i = 0; i < tasksConfigdata.Length; i++)
        {
            // pickRewards holds one bit per task type, with bit type - 1. For example, pickRewards
            // 5 (binary 101) marks types 1 and 3 as picked, so type 2 is still counted below.
            if (((m_TasksInfo.pickRewards >> (tasksConfigdata[i].m_TaskType - 1)) & 1) == 1)
            {
                continue;
            }
            _LoftoverTasksNum += 1;
            // A task above the player's level still counts as left over, but it cannot raise the
            // red tip.
            if (level < tasksConfigdata[i].m_OpenLevel)
            {
                continue;
            }
            // Progress at or above the challenge count means the reward can be claimed. One such
            // task is enough to set the tip.
            if (tasksConfigdata[i].m_ChallengeNum <= m_TasksInfo.performDatas[tasksConfigdata[i].m_TaskType - 1])
            {
                redtip = true;
            }
        }
        // The result is always sent, so false clears a tip shown earlier.
        GUIGlobalEvent.Instance().RoutineMissionTip(redtip);
    }

    private void OnPickBranchTaskRewardRst(int type)
    {
        if (m_TasksInfo != null)
        {
            // Marks the picked type locally by setting bit type - 1; for example, type 4 sets 1 <<
            // 3 = 8. When no info is cached, the bit is skipped, but the sound and UI event still
            // run.
            m_TasksInfo.pickRewards = m_TasksInfo.pickRewards | (uint)(1 << (type - 1));
        }
        GUISFXHelper.PlaySFX(E_SfxType.qianchongta_lingjiang);
        GUIGlobalEvent.Instance().PickBranchTaskRewardRst(type);
        // Runs after the bit is set, so the picked task drops out of the leftover count and out of
        // the red tip check.
        ExamineRedTip();
    }

    public void hideRoutineTasksUI()
    {
        ComponentSingleton<RoutineTasksUI>.Ins.Hide(true);
    }

    /// <summary>
    /// Shows the UI, then fills it from the cache if data exists. Otherwise it sends a request,
    /// which the level gate in getTasksinfo can skip, leaving the UI without data.
    /// </summary>
    public void openRoutineTasksUI()
    {
        ComponentSingleton<RoutineTasksUI>.Ins.Show();
        if (m_TasksInfo != null)
        {
            GUIGlobalEvent.Instance().GetBranchTaskRst(m_TasksInfo);
        }
        else
        {
            getTasksinfo();
        }
    }

	/// <summary>
	/// These handlers share OnCopyTeamRst and OnCopyTeamInfoChg with the PVP and PVE handlers. They
	/// also add cross-battle status and system broadcast listeners.
	/// </summary>
	private void OnEnter_SacredRuins()
	{
		GlobalEvent.Instance().OnCopyTeamInfoChg += new GlobalEvent.CopyTeamInfoChgHandler(HandleOnSacredRuinsTeamInfoChg);
		GlobalEvent.Instance().OnCopyTeamRst += new GlobalEvent.CopyTeamRstHandler(HandleOnSacredRuinsCopyTeamRst);
		GlobalEvent.Instance().OnReceiveSystemBroadcast += new GlobalEvent.ReceiveSystemBroadcastHandler(ScaredRuinsSystemBroadcast);
		GlobalEvent.Instance().OnCrossBattleStatusNoti += new GlobalEvent.GCCrossBattleStatusNotiDelegate(HandleOnCrossBattleStatusNoti);
		GUIGlobalEventHandler.Instance().OnRequestSacredRuinsMecth += new GUIGlobalEventHandler.SacredRuinsMecthDelegate(HandleOnRequestSacredRuinsMecth);
		GUIGlobalEventHandler.Instance().OnRequestSacredRuinsCancelMecth += new GUIGlobalEventHandler.SacredRuinsCancelMecthDelegate(HandleOnRequestSacredRuinsCancelMecth);
		GUIGlobalEventHandler.Instance().OnRequestSacredRuinsGetOpenStatus += new GUIGlobalEventHandler.SacredRuinsGetOpenStatusDelegate(HandleOnRequestSacredRuinsGetOpenStatus);
	}

	private void HandleOnCrossBattleStatusNoti(ECrossBattleStatusType type, uint seconds)
	{
		// Passes the status and seconds to the UI unchanged.
		GUIGlobalEvent.Instance().HandleOnSacredRuinsOpenStatus(type, seconds);
	}

	private void HandleOnSacredRuinsCopyTeamRst(ECopyTeamRstType rst, uint uiLevelCfgID, uint uiCopyTeamID, bool bIsInvite, bool bIsAcceptInvite, uint countdownOfCopyStart)
	{
		// Only results for level config 6017 are handled. That is the same id the match and cancel
		// requests below send.
		if (uiLevelCfgID != 6017u)
		{
			return;
		}

		// Both created and queuing count as a started match. The local player is shown as the
		// first team entry, built from MyPlayerInfo, and VIP info is requested for that role id.
		if (rst == ECopyTeamRstType.ECopyTeamTeamCreated || rst == ECopyTeamRstType.ECopyTeamTeamQueuing)
		{
			GUIGlobalEvent.Instance().HandleOnSacredRuinsMatchResult(true);
			CopyTeamInfoChg infoChg = new CopyTeamInfoChg();
			MyPlayerInfo playerInfo = MyPlayerInfo.Instance();
			infoChg.roleUID = playerInfo.RoleID;
			infoChg.roleOpenID = playerInfo.roleOpenID;
			infoChg.roleName = playerInfo.Name;
			infoChg.roleLevel = (ushort)playerInfo.Level;
			infoChg.roleJob = (uint)playerInfo.JobType;
			infoChg.scoreMatchInfoOfRole = new PvpScoreInfoOfRole();
			infoChg.scoreMatchInfoOfRole.fightNum = (uint)playerInfo.ServerPower;
			GUIGlobalEvent.Instance().HandleSacredRuinsMatchPlayerEnd(infoChg);
			List<ulong> roleIds = new List<ulong>();
			roleIds.Add(infoChg.roleUID);
			VipManager.Instance().RequestPlayerVipInfo(roleIds.ToArray());
		}
		else if (rst == ECopyTeamRstType.ECopyTeamTeamQuitSuc)
		{
			GUIGlobalEvent.Instance().HandleOnSacredRuinsMatchResult(false);
		}
		else if (rst == ECopyTeamRstType.ECopyTeamCancelTeamFailedAlreadyCreated
			 || rst == ECopyTeamRstType.ECopyTeamCancelTeamFailedTeamTypeDismatch
			 || rst == ECopyTeamRstType.ECopyTeamQuitTeamCopyTypeDismatch)
		{
			string content = StringTable.GetString(EStrCategory.OperationFeedback, (int)rst);
			if (null != content)
			{
				ComponentSingleton<HintBoxUI>.Ins.CreateHintBox(content, true);
			}
		}
		else if (rst == ECopyTeamRstType.ECopyTeamAskForTeamTooFrequently)
		{
			// do nothing
		}
		else if (rst == ECopyTeamRstType.ECopyTeamQuitTeamFailedNotInTeam
			|| rst == ECopyTeamRstType.ECopyTeamCancelTeamFailedNotInLatentTeam
			|| rst == ECopyTeamRstType.ECopyTeamCancelTeamRejected)
		{
			// Results not listed in any branch fall through with no effect.
			Helper.showOpMsg((int)rst);
		}
	}

	/// <summary>
	/// No level id filter is applied here. Every team info change that arrives while subscribed is
	/// passed to the SacredRuins UI, together with a VIP info request for that role.
	/// </summary>
	private void HandleOnSacredRuinsTeamInfoChg(uint copyTypeID, uint copyTeamID, CopyTeamInfoChg infoChg)
	{
		GUIGlobalEvent.Instance().HandleSacredRuinsMatchPlayerEnd(infoChg);

		List<ulong> roleIds = new List<ulong>();
		roleIds.Add(infoChg.roleUID);
		VipManager.Instance().RequestPlayerVipInfo(roleIds.ToArray());
	}

	private void HandleOnRequestSacredRuinsMecth()
	{
		NetworkProxy.SendEnterCopyRequest(6017u, false, false, 0, false, false, false, 0, EMobileCopyDiffcult.ECopyDiffcultNormal, 1);
	}

	private void HandleOnRequestSacredRuinsCancelMecth()
	{
		// Cancels the team for level config 6017, passing false as the second argument.
		NetworkProxy.SendCancelTeamRequest(6017u, false);
	}

	private void HandleOnRequestSacredRuinsGetOpenStatus()
	{
		NetworkProxy.SendGetSacredRunisOpenReq();
	}
	
	/// <summary>
	/// Only broadcasts with reason I121 are used. arg0 must be a decimal unsigned integer, because
	/// uint.Parse throws otherwise. The parsed value is reported as the seconds of an opening
	/// status.
	/// </summary>
	private void ScaredRuinsSystemBroadcast(GC_Mobile_SystemBroadcast systemBroadcast)
	{
		if (systemBroadcast.reasonType == (uint)E_BROARDCAST_REASON.E_BROARDCAST_REASON_I121)
		{
			GUIGlobalEvent.Instance().HandleOnSacredRuinsOpenStatus(ECrossBattleStatusType.ECBST_OPENING, uint.Parse(systemBroadcast.arg0));
		}
	}

	/// <summary>
	/// Removes the same seven handlers that OnEnter_SacredRuins added.
	/// </summary>
	private void OnExit_SacredRuins()
	{
		GlobalEvent.Instance().OnCopyTeamInfoChg -= new GlobalEvent.CopyTeamInfoChgHandler(HandleOnSacredRuinsTeamInfoChg);
		GlobalEvent.Instance().OnCopyTeamRst -= new GlobalEvent.CopyTeamRstHandler(HandleOnSacredRuinsCopyTeamRst);
		GlobalEvent.Instance().OnCrossBattleStatusNoti -= new GlobalEvent.GCCrossBattleStatusNotiDelegate(HandleOnCrossBattleStatusNoti);
		GlobalEvent.Instance().OnReceiveSystemBroadcast -= new GlobalEvent.ReceiveSystemBroadcastHandler(ScaredRuinsSystemBroadcast);
		GUIGlobalEventHandler.Instance().OnRequestSacredRuinsMecth -= new GUIGlobalEventHandler.SacredRuinsMecthDelegate(HandleOnRequestSacredRuinsMecth);
		GUIGlobalEventHandler.Instance().OnRequestSacredRuinsCancelMecth -= new GUIGlobalEventHandler.SacredRuinsCancelMecthDelegate(HandleOnRequestSacredRuinsCancelMecth);
		GUIGlobalEventHandler.Instance().OnRequestSacredRuinsGetOpenStatus -= new GUIGlobalEventHandler.SacredRuinsGetOpenStatusDelegate(HandleOnRequestSacredRuinsGetOpenStatus);
	}

    // team match logic
    private void OnEnter_TeamMatch()
    {
        GUIGlobalEventHandler.Instance().OnBeginRandomMatchTeam += new GUIGlobalEventHandler.BeginRandomMatchTeamDelegate(HandleOnBeginRandomMatchTeam);
		GamePlayEvent.Instance().OnPlayerAppear += new GamePlayEvent.PlayerAppearHandler(HandleOnPVEPlayerAppear);
		GamePlayEvent.Instance().OnPlayerDisappear += new GamePlayEvent.PlayerDisappearHandler(HandleOnPVEPlayerDisappear);
        GlobalEvent.Instance().OnCopyTeamInfoChg += new GlobalEvent.CopyTeamInfoChgHandler(HandleOnPVECopyTeamInfoChg);
        GlobalEvent.Instance().OnCopyTeamRst += new GlobalEvent.CopyTeamRstHandler(HandleOnPVECopyTeamRst);
        GUIGlobalEventHandler.Instance().OnJionTeam += new GUIGlobalEventHandler.JionTeamDelegate(HandleOnJionTeam);
        GUIGlobalEventHandler.Instance().OnSendInvitePlayer += new GUIGlobalEventHandler.SendInvitePlayerDelegate(HandleOnSendInvitePlayer);
        GUIGlobalEventHandler.Instance().OnCancelMatchOrInvite += new GUIGlobalEventHandler.CancelMatchOrInviteDelegate(HandleOnCancelMatchOrInvite);
        GUIGlobalEventHandler.Instance().OnInviteNPCPlayer += new GUIGlobalEventHandler.InviteNPCPlayerDelegate(HandleInviteNPCPlayer);
		m_iPlayeyIdx = 0;
    }

    /// <summary>
    /// The invite cost comes from the VIP plus config for the current VIP level. If the player has
    /// fewer blue crystals than the cost, the charge flow opens and no dialog appears.
    /// </summary>
    private void HandleInviteNPCPlayer(int levelID)
    {
        int money = VipPlusConfigManager.Instance().GetIntData(VipPlusConfig.Type.EquipLevelInviteMaster, (int)VipManager.Instance().VipLevel);
        if (money > MyPlayerInfo.Instance().MyAssetProperty.blue_crystal)
        {
            AutoBuyManager.Instance().gotoCharge();
            return;
        }
        string content = StringTable.GetString(EStrCategory.OperationFeedback, 1007003);
        // The cost is inserted into the feedback string's format placeholder; for example, money
        // 50 gives the text with 50 in place.
        content = string.Format(content, money);

        ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.OK_AND_CANCEL, content);
        ComponentSingleton<MSGBoxUI>.Ins.delegateOnOK = new Action(_InviteNPCCallback);
        ComponentSingleton<MSGBoxUI>.Ins.SetCostText(GUIHelper.ParseCrystalFaceStr((uint)money, 0, (uint)money), true);
        // The level id is kept in a field because _InviteNPCCallback runs later, only when OK is
        // pressed.
        m_iTmpLevelID = levelID;
    }

    /// <summary>
    /// Runs on OK. It reads the cost again for the VIP level at that moment, sets m_bInviteNPC,
    /// sends the enter request for the stored level id and clears PlayerInfoManager.
    /// </summary>
    private void _InviteNPCCallback()
    {
        m_bInviteNPC = true;
        uint useCost = (uint)VipPlusConfigManager.Instance().GetIntData(VipPlusConfig.Type.EquipLevelInviteMaster, (int)VipManager.Instance().VipLevel);
        NetworkProxy.SendEnterCopyRequest((uint)m_iTmpLevelID, true, true, useCost, false, false, false, 0, EMobileCopyDiffcult.ECopyDiffcultNormal, 1);
        PlayerInfoManager.Instance().Clear();
    }

    private void HandleOnCancelMatchOrInvite(bool match)
    {
        // Cancelling is ignored unless the team match UI is active and no match has succeeded yet.
        if (!ComponentSingleton<TeamMatchUI>.Ins.IsShowAndActive())
        {
            return;
        }

        if (m_bMatchSucceed)
        {
            return;
        }

        // send cancel request
        if (!match)
        {
            WorldMapConfig[] worldMaps = WorldMapConfigManager.Instance().FindWorldMapCfgByLevelID(m_iLevelID);
            if (worldMaps != null)
            {
                GUIGlobalEvent.Instance().HideInveiteChat(worldMaps[0].BigWorldID, (int)m_uiInviteTeamID);
            }
        }

        // The second argument is the negation of m_bMatchOrInvite. Local teammates are cleared
        // whether or not the server accepts the cancel.
        NetworkProxy.SendCancelTeamRequest((uint)m_iLevelID, !m_bMatchOrInvite);
        
        m_dictTeamate.Clear();
		m_iPlayeyIdx = 0;
    }

    /// <summary>
    /// Starts an invite team for a level. It stores the ids and resets the teammate state, sends
    /// the enter request, clears PlayerInfoManager and opens the invite menu. The map name is empty
    /// when no config is found.
    /// </summary>
    private void HandleOnSendInvitePlayer(int bigID, int levelID, int inviteType)
    {
        m_iBigMapID = bigID;
        m_iLevelID = levelID;
        m_iInviteType = inviteType;
        m_dictTeamate.Clear();
		m_iPlayeyIdx = 0;
        m_bInviteNPC = false;

        Logger.Log("HandleOnSendInvitePlayer bigID " + bigID + " levelID " + levelID + " inviteType " + inviteType);
        NetworkProxy.SendEnterCopyRequest((uint)levelID, false, false, 0, false, true, false, 0, EMobileCopyDiffcult.ECopyDiffcultNormal, 1);
		PlayerInfoManager.Instance().Clear();
        WorldMapConfig worldMapCfg = WorldMapConfigManager.Instance().GetWorldMapConfig(bigID);

        GUIGlobalEvent.Instance().EnterInviteTeamMenu(worldMapCfg == null ? string.Empty : worldMapCfg.Name);

        // initialize match
        m_bMatchOrInvite = false;
        m_bMatchSucceed = false;
        m_bInMatch = true;
        m_fTeamMatchElapsed = 0.0f;
        m_matchWaitTime = (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.TEAM_MATCH_TIME).parValue;
    }

    /// <summary>
    /// Joins an existing team. The player must pass both the copy-level open level and the map's
    /// own Level_Lv. Failing the second check also hides that team's invite chat.
    /// </summary>
    private void HandleOnJionTeam(uint ID, int inviteType, uint teamID)//加入队员
    {
        WorldParConfig needLevel = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.CopyLevelOpenLevel);
        if (needLevel != null && MyPlayerInfo.Instance().Level < needLevel.parValue)
        {
            Helper.ShowOpHint(1012018, needLevel.parValue);
            return;
        }

        cache_worldMapCfg = WorldMapConfigManager.Instance().GetWorldMapConfig((int)ID);
        if (null == cache_worldMapCfg)
        {
            Logger.Log("Failed to find world map config: " + ID);
            return;
        }

        if (MyPlayerInfo.Instance().Level < cache_worldMapCfg.Level_Lv)
        {
            Helper.ShowOpHint(1012017, cache_worldMapCfg.Level_Lv);
            GUIGlobalEvent.Instance().HideInveiteChat(cache_worldMapCfg.BigWorldID, (int)teamID);
            return;
        }

        // The config and team id are kept in fields because the lambda below reads them when it
        // runs, not when it is created. A later join before the callback would therefore change
        // what it sends.
        cache_teamID = teamID;
        m_dictTeamate.Clear();
        m_iPlayeyIdx = 0;
        m_iLevelID = cache_worldMapCfg.LevelID;
        WorldMapManager.Instance().CurBigid = cache_worldMapCfg.ID;

        // When the team match UI is not shown, chat is closed and the match menu is opened, and
        // the join request is sent from its callback. Otherwise the request is sent right away.
        if (!ComponentSingleton<TeamMatchUI>.Ins.IsShow) //监听地图界面中，跳过该判断
        {
            if (ComponentSingleton<ChatUI>.Ins.IsChatOpen)
            {
                ComponentSingleton<ChatUI>.Ins.CloseChatOnClick();
            }

            string copyName = cache_worldMapCfg == null ? string.Empty : cache_worldMapCfg.Name;
            WorldMapManager.Instance().OpenCopyTeamMatchMenu(true, () => 
            {
                // The join request carries the stored team id.
                NetworkProxy.SendEnterCopyRequest((uint)m_iLevelID, false, false, 0, false, true, true, cache_teamID, EMobileCopyDiffcult.ECopyDiffcultNormal, 1);

                // Invite menu setup only happens if the team match UI is active after the request.
                if (ComponentSingleton<TeamMatchUI>.Ins.IsShowAndActive())
                {
                    HandleEnterInviteTeamMenu(cache_worldMapCfg.Name);
                }
            });
        }
        else
        {
            NetworkProxy.SendEnterCopyRequest((uint)m_iLevelID, false, false, 0, false, true, true, cache_teamID, EMobileCopyDiffcult.ECopyDiffcultNormal, 1);

            if (ComponentSingleton<TeamMatchUI>.Ins.IsShowAndActive())
            {
                HandleEnterInviteTeamMenu(cache_worldMapCfg.Name);
            }
        }
    }

    /// <summary>
    /// Opens the invite menu and applies the same match setup as the end of
    /// HandleOnSendInvitePlayer. Both must be changed together to stay in step.
    /// </summary>
    private void HandleEnterInviteTeamMenu(string copyName_big)
    {
        GUIGlobalEvent.Instance().EnterInviteTeamMenu(copyName_big);

        // initialize match
        m_bMatchOrInvite = false;
        m_bInMatch = true;
        m_bMatchSucceed = false;
        m_fTeamMatchElapsed = 0.0f;
        m_matchWaitTime = (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.TEAM_MATCH_TIME).parValue;
    }
}
