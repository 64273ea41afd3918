/*
 * Runs the city state's handling of Blood Castle matchmaking and sweeping, Crystal Land line
 * entry, and the Daily Tasks dice board. UI events from GUIGlobalEventHandler turn into
 * NetworkProxy requests. Server replies arrive through GlobalEvent callbacks, which update shared
 * fields and push refreshes out through GUIGlobalEvent. For Blood Castle, a match result that
 * arrives before statematch has run is held in cacheMatchInfo and replayed later, and
 * BloodCastleEnterMap will not leave for the level while m_Wait is set. Each OnExit_ or UnRegist
 * method removes the same handlers its counterpart adds, so a handler is never left attached
 * twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameStateCity : GameStateBase {
    /// <summary>
    /// Removing with a newly built delegate still detaches the handler, because delegate equality
    /// compares target and method. Resetting m_Wait here stops a later BloodCastleEnterMap from
    /// spinning on a flag left over from this visit.
    /// </summary>
    private void OnExit_BloodCastle() {
        GUIGlobalEventHandler.Instance().OnOpenBloodCastle -= new GUIGlobalEventHandler.OpenBloodCastleUIDelegate(OpenBloodCastleUI);
        GUIGlobalEventHandler.Instance().OnStartBloodMatch -= new GUIGlobalEventHandler.StartBloodMatchDelegate(StartTeamMatch);
        GUIGlobalEventHandler.Instance().OnCancelBloodMatch -= new GUIGlobalEventHandler.CancelBloodMatchDelegate(CancelTeamMatch);
        GUIGlobalEventHandler.Instance().OnExitBloodMatchUI -= new GUIGlobalEventHandler.ExitBloodMatchUIDelegate(exitBloodCastle);
        GUIGlobalEventHandler.Instance().OnBloodCastleMatchUIEnd -= new GUIGlobalEventHandler.BloodCastleMatchUIEndDelegate(BloodCastleMatchUIEnd);
        GUIGlobalEventHandler.Instance().OnRequestWipeBloodCastleLevel -= new GUIGlobalEventHandler.RequestWipeBloodCastleLevelDelegate(RequestWipeBloodCastleLevel);
        GlobalEvent.Instance().OnBloodCastleInfoRst -= new GlobalEvent.BloodCastleInfoRstDelegate(BloodCastleInfoRst);
        GlobalEvent.Instance().OnBloodCastleStartMatch -= new GlobalEvent.RefreshBloodCastleStartMatchDelegate(OnStartTeamMatch);
        GlobalEvent.Instance().OnBloodCastleCanceMatch -= new GlobalEvent.RefreshBloodCastleCanceMatchDelegate(OnCanceMatch);
        GlobalEvent.Instance().OnBloodyCastleMatchResult -= new GlobalEvent.RefreshBloodyCastleCancelMatchDelegate(OnBloodyCastleMatchResult);
        GamePlayEvent.Instance().OnPlayerAppear -= new GamePlayEvent.PlayerAppearHandler(HandleOnBloodPlayerAppear);
        GlobalEvent.Instance().OnReconnnectedCallback -= ReconnectedCallback;
        GlobalEvent.Instance().OnBloodyCastleAddTeamByInvite -= new GlobalEvent.BloodyCastleAddTeamByInviteHandler(HandleOnBloodCastleAddTeamByInvite);

        BloodCastleUIisOpen = false;
        m_Wait = false;
    }

    /// <summary>
    /// The sweep costs BLOODCASTLE_WIPE_TICKET units of _raidItemId. If the bag holds fewer, the
    /// shortfall is bought first (need 3, have 1 gives needbuyNum 2), and Wipe itself is passed as
    /// the callback argument. Only when enough tickets are held does the sweep request go out.
    /// </summary>
    private void Wipe() {
        WorldParConfig parconfig = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.BLOODCASTLE_WIPE_TICKET);

        if (!IsBLOODYCASTLERaidItem((int)parconfig.parValue))
        {
            int needbuyNum = (int)parconfig.parValue - BagManager.Instance().getItemTotalNum(_raidItemId);
            AutoBuyManager.Instance().autoBuyOne(1028001, needbuyNum, 12079, Wipe, 0);
            return;
        }

        // Uses the level type cached from the last BloodCastleInfoRst.
        CGMobileCopySweepReq req = new CGMobileCopySweepReq();
        req.levelTypeID = bloodCastleLeveltype;
        req.stoneUsed = 0;
        NetworkProxy.SendMsg(req);
    }

    /// <summary>
    /// Returns true when the bag holds at least times raid items, so equal counts pass: times 2
    /// with 2 items gives true.
    /// </summary>
    private bool IsBLOODYCASTLERaidItem(int times)
    {
        int itemCount = BagManager.Instance().getItemTotalNum(_raidItemId);

        if (times > itemCount)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// A level type of 0 means BloodCastleInfoRst has not yet supplied one, so there is nothing to
    /// sweep.
    /// </summary>
    private void RequestWipeBloodCastleLevel() {
        if (bloodCastleLeveltype == 0) {
            return;
        }

        int needempty = BagManager.Instance().getAllEmptySlot();
        int needbag = (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.BLOOD_CASTLE_NEEDBAGNUM).parValue;

        // With too few empty slots, a clean-bag hint is shown. Its first callback leaves Blood
        // Castle and opens the common system menu. Its second callback sweeps anyway.
        if (needempty < needbag) {
            GUIHelper.CreateCleanBagHint(needbag, () => {
                exitBloodCastle();
                GUIGlobalEventHandler.Instance().OpenCommonSystemMenu();
            }, () => {
                Wipe();
            });
            return;
        }
        Wipe();
    }

    /// <summary>
    /// Remote players are only registered while the Blood Castle UI is visible. Each is added at
    /// scale 1.0 with its pet data, and the pet instance id is stored on the returned PlayerInfo.
    /// </summary>
    private void HandleOnBloodPlayerAppear(RemotePlayerInfo info, PetData petData, uint uiPetInstID) {
        if (!ComponentSingleton<BloodCastleUI>.Ins.IsShowAndActive()) {
            return;
        }

        Logger.Log("Player Appear: " + info.playerID);
        PlayerInfo player = PlayerInfoManager.Instance().AddRemotePlayerInfo(info, 1.0f, petData);
        player.PetInstID = uiPetInstID;
    }

    /// <summary>
    /// After a reconnect, the castle info is requested again, so BloodCastleInfoRst refreshes the
    /// UI with fresh server values.
    /// </summary>
    private void ReconnectedCallback () {
        NetworkProxy.SendGetBloodyCastleInfoReq();
    }

    private void OpenBloodCastleUI() {
        // The flag must be set before the request, because BloodCastleInfoRst only shows the UI
        // when it is true.
        BloodCastleUIisOpen = true;

        NetworkProxy.SendGetBloodyCastleInfoReq();
    }

    private void exitBloodCastle() {
        BloodCastleUIisOpen = false;
        ComponentSingleton<BloodCastleUI>.Ins.Hide(true);
        GUIHelper.OpenAndRefreshMainUI(false);
    }

    /// <summary>
    /// m_matchstate is cleared first, so results that arrive before statematch runs are cached
    /// rather than forwarded. MatchOrInvite true starts a fresh match. False takes the invite path,
    /// which replays a cached result.
    /// </summary>
    private void StartTeamMatch(bool MatchOrInvite) {
        m_matchstate = false;
        m_bMatchOrInvite = MatchOrInvite;
        int needempty = BagManager.Instance().getAllEmptySlot();
        int needbag = (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.BLOOD_CASTLE_NEEDBAGNUM).parValue;
        // This is the same bag-space gate as the sweep. Its second callback continues the match
        // despite the hint.
        if (needempty < needbag) {
            GUIHelper.CreateCleanBagHint(needbag, () => {
                ComponentSingleton<BloodCastleUI>.Ins.Hide(true);
                GUIGlobalEventHandler.Instance().OpenCommonSystemMenu();
            }, () => {
                GUIGlobalEvent.Instance().RefreshBloodCastleStartMatch(new System.Action(statematch));
                m_Wait = true;
            });
            return;
        }
        // m_Wait holds BloodCastleEnterMap back until BloodCastleMatchUIEnd clears it.
        m_Wait = true;
        GUIGlobalEvent.Instance().RefreshBloodCastleStartMatch(new System.Action(statematch));
    }

    /// <summary>
    /// Runs as the callback given to RefreshBloodCastleStartMatch. On the invite path, the cached
    /// result is replayed once and then dropped.
    /// </summary>
    private void statematch() {
        if (m_bMatchOrInvite) {
            NetworkProxy.SendBloodyCastleStartMatchReq();
        } else if (cacheMatchInfo != null) {
            GUIGlobalEvent.Instance().RefreshBloodyCastleMatchResult((int)cacheMatchInfo.matchPlayerNum, cacheMatchInfo.matchPlayers, cacheMatchInfo.isFinal, (int)cacheMatchInfo.beginTimestamp);
            cacheMatchInfo = null;
        }
        // From here on, OnBloodyCastleMatchResult forwards results directly instead of caching
        // them.
        m_matchstate = true;
    }

    private void CancelTeamMatch() {
        NetworkProxy.SendBloodyCastleCancelMatchReq();
    }

    private void BloodCastleInfoRst(GCGetBloodyCastleInfoRst msg) {
        // The UI pops up only after OpenBloodCastleUI has set the flag and only if it is not
        // already showing. A reconnect refresh therefore does not open it, and other menus are
        // closed and cached first.
        if (BloodCastleUIisOpen && !ComponentSingleton<BloodCastleUI>.Ins.IsShow) {
            MenuPlatform.Ins.CloseAndCacheMenus(true);
            ComponentSingleton<BloodCastleUI>.Ins.Show();
        }
        int count = (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.BLOOD_CASTLE_COUNT).parValue;
        uint maxVipNum = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.BLOOD_CASTLE_COUNT).parValue;

        // Sends the left times, the configured BLOOD_CASTLE_COUNT as the maximum, and the best
        // score.
        GUIGlobalEvent.Instance().RefreshCastleInfe((int)msg.leftTimes, (int)maxVipNum, msg.maxScore);
        // Stored for RequestWipeBloodCastleLevel, which treats 0 as no level.
        bloodCastleLeveltype = msg.levelType;
        GUIGlobalEvent.Instance().RefreshHeroInfo((E_JOB_TYPE)MyPlayerInfo.Instance().JobType, MyPlayerInfo.Instance().Name, MyPlayerInfo.Instance().Level);
        GUIGlobalEvent.Instance().RefreshFightForce(MyPlayerInfo.Instance().ServerPower);

        // Fires OnBloodyCastleUIOpen, where DelayOpenBloodCastleEvent may be waiting after an
        // accepted invite.
        GUIGlobalEventHandler.Instance().BloodyCastleUIOpen();
    }

    /// <summary>
    /// Clearing m_Wait releases BloodCastleEnterMap, and m_Sololevel picks its delay.
    /// </summary>
    private void BloodCastleMatchUIEnd(bool isSolo) {
        m_Sololevel = isSolo;
        m_Wait = false;
    }

    private void BloodCastleTeamMatchSucceed(int iLevelID) {
        m_bPVPMatchSuccess = true;
        m_bInMatch = false;
        // The coroutine runs on GameDirector, so it keeps going independent of this state's
        // handlers.
        GameDirector.Instance().StartCoroutine(BloodCastleEnterMap(iLevelID));
    }

    /// <summary>
    /// Polls each frame while m_Wait is set, then waits one frame for a solo level or two seconds
    /// for a team. Only then does it clear the open flag and switch to Loading with the level id.
    /// </summary>
    private IEnumerator BloodCastleEnterMap(int iLevelID) {
        while (m_Wait) {
            yield return null;
        }
        if (m_Sololevel) {
            yield return null;
        } else {
            yield return new WaitForSeconds(2);
        }
        BloodCastleUIisOpen = false;
        GameDirector.Instance().ChangeGameState(EGameState.Loading, iLevelID);
    }

    private void OnStartTeamMatch() {
        ChatData tempData = new ChatData();
        tempData.context = string.Empty;
        tempData.chatAdditionType = EChatAdditionTypeMobile.E_ADDITION_JOIN_BLOODCASTLE;
        tempData.type = E_ChatType.AllServer;
        tempData.cci = new CliChatInfo();
        // Integer division rounds the level down to its tens bracket: level 37 gives 37/10 = 3,
        // and 3*10 = 30.
        tempData.cci.additionInfo1.teamID = (uint)(MyPlayerInfo.Instance().Level/10*10);
        GUIGlobalEventHandler.Instance().SendChatInfo(tempData);
    }

    private void OnCanceMatch(int cancecode) {
        // Only this cancel code asks for confirmation first. Confirming runs the cancel refresh,
        // and the other button does nothing. Every other code refreshes at once.
        if (cancecode == 65002) {
            string context = GUIHelper.ParseStringTable(1050082);
            ComponentSingleton<HintBoxExUI>.Ins.ShowHintBoxEx(context, GUIHelper.ParseStringTable(1050083), () => {
                GUIGlobalEvent.Instance().RefreshBloodCastleCanceMatch();
            }, string.Empty, () => {
            });
        } else {
            GUIGlobalEvent.Instance().RefreshBloodCastleCanceMatch();
        }
    }

    /// <summary>
    /// Before statematch has run, only the latest result is kept, and each new one overwrites the
    /// last. Afterwards, any cached result is dropped and the new one is forwarded.
    /// </summary>
    private void OnBloodyCastleMatchResult(GCBloodyCastleMatchResultRst matchinfo) {
        if (m_matchstate) {
            cacheMatchInfo = null;
            GUIGlobalEvent.Instance().RefreshBloodyCastleMatchResult((int)matchinfo.matchPlayerNum, matchinfo.matchPlayers, matchinfo.isFinal, (int)matchinfo.beginTimestamp);
        } else {
            cacheMatchInfo = matchinfo;
        }
    }

    private void HandleOnBloodCastleAddTeamByInvite(GCBloodyCastleAddFromInviterRst rst) {
        // On this code, chat is closed and a one-shot handler is hooked to the UI-open event
        // before the castle is opened. That way the match starts only once BloodCastleInfoRst has
        // shown the UI. Any other code is shown as an operation message.
        if (rst.errorCode == 64000u) {
            if (ComponentSingleton<ChatUI>.Ins.IsChatOpen) {
                ComponentSingleton<ChatUI>.Ins.CloseChatOnClick();
            }
            GUIGlobalEventHandler.Instance().OnBloodyCastleUIOpen += DelayOpenBloodCastleEvent;
            GUIGlobalEventHandler.Instance().OpenBloodCastle();
        } else {
            Helper.showOpMsg((int)rst.errorCode);
        }
    }

    private void DelayOpenBloodCastleEvent() {
        // Unsubscribes itself first so it runs once per accepted invite. The false argument
        // selects the invite path in StartTeamMatch.
        GUIGlobalEventHandler.Instance().OnBloodyCastleUIOpen -= DelayOpenBloodCastleEvent;
        GUIGlobalEventHandler.Instance().StartBloodMatch(false);
    }

    #region CrystalLand

    /// <summary>
    /// The three lines are rebuilt on every enter, and clearing the list first stops them from
    /// piling up on repeat visits. All three start Empty and are numbered 1 to 3.
    /// </summary>
    private void OnEnter_CrystalLand() {
        GUIGlobalEventHandler.Instance().OnCrystalLandOpenDelegate += GameStateCity_OnCrystalLandOpenDelegate;
        GUIGlobalEventHandler.Instance().OnCrystalLandEnterGameDelegate += GameStateCity_OnCrystalLandEnterGameDelegate;
        GlobalEvent.Instance().OnCopyTeamRst += GameStateCity_OnCopyTeamRst;
        GlobalEvent.Instance().OpenCrystalLandUI += ShowCrystalLandUI;

        m_listLine.Clear();
        m_listLine.Add(new stLine(1, GUIHelper.ParseStringTable(1050084), ELineState.Empty));
        m_listLine.Add(new stLine(2, GUIHelper.ParseStringTable(1050085), ELineState.Empty));
        m_listLine.Add(new stLine(3, GUIHelper.ParseStringTable(1050086), ELineState.Empty));

        // If the last battle was entered from Crystal Land, the UI reopens on return to the city.
        if (GameInfo.Instance().BeforeBattlePage == GUIMenuConfig.E_UINameType.MenuCrystalLand) {
            ShowCrystalLandUI();
        }
    }

    private void GameStateCity_OnCopyTeamRst(ECopyTeamRstType rst, uint uiLevelCfgID, uint uiCopyTeamID, bool bIsInvite, bool bIsAcceptInvite, uint countdownOfCopyStart) {
        LevelConfig config = LevelConfigManager.Instance().GetLevelConfig((int)uiLevelCfgID);
        // Results for levels that are not Crystal Land belong to other features and are ignored
        // here.
        if (null == config || config.Type != ELevelType.CrystalLand) {
            return;
        }

        // Success, queuing and quit-success pass silently. Every other result code is shown as an
        // operation message.
        if (rst != ECopyTeamRstType.ECopyTeamSuccess
            && rst != ECopyTeamRstType.ECopyTeamTeamQueuing
            && rst != ECopyTeamRstType.ECopyTeamTeamQuitSuc) {
            Helper.showOpMsg((int)rst);
        }
    }

    private void ShowCrystalLandUI() {
        MenuPlatform.Ins.CloseAndCacheMenus(true);
        ComponentSingleton<CrystalLandUI>.Ins.Show();
    }

    private void GameStateCity_OnCrystalLandEnterGameDelegate(int iLine) {
        LevelConfig config = LevelConfigManager.Instance().GetLevelConfigByLevelType(ELevelType.CrystalLand);
        if (null != config) {
            // The chosen line is sent as a byte, and the other arguments are fixed.
            NetworkProxy.SendEnterCopyRequest((uint)config.ID, false, false, 0, false, false, false, 0, EMobileCopyDiffcult.ECopyDiffcultNormal, (byte)iLine);
            // Records the origin page so OnEnter_CrystalLand reopens this UI after the battle.
            GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuCrystalLand;
        } else {
            Logger.LogError("Failed to find level config with type:" + ELevelType.CrystalLand);
        }
    }

    private void GameStateCity_OnCrystalLandOpenDelegate() {
        GUIGlobalEvent.Instance().SetCrystalLandLeftTime((int)MyPlayerInfo.Instance().CrystalGatherLeftTimes);
        // The first line is passed as the default selection. This needs m_listLine to be
        // non-empty, which OnEnter_CrystalLand ensures.
        GUIGlobalEvent.Instance().SetCrystalLandInfo(m_listLine, m_listLine[0]);
    }

    private void OnExit_CrystalLand() {
        GUIGlobalEventHandler.Instance().OnCrystalLandOpenDelegate -= GameStateCity_OnCrystalLandOpenDelegate;
        GUIGlobalEventHandler.Instance().OnCrystalLandEnterGameDelegate -= GameStateCity_OnCrystalLandEnterGameDelegate;
        GlobalEvent.Instance().OnCopyTeamRst -= GameStateCity_OnCopyTeamRst;
        GlobalEvent.Instance().OpenCrystalLandUI -= ShowCrystalLandUI;
    }

    #endregion

    #region DailyTasks
    private void OnEnter_DailyTasks() {
        GamePlayEvent.Instance().OnCustomEvent += new GamePlayEvent.CustomEventHandler(HandleOnCustomEvent);
        //打开今日任务场景
        if (CheckDailyTaskCanOpen(true)) {
            DailyTasksManager.Instance().LoadDailyTaskScene();
        }
        // Runs whether or not the scene loaded. It fetches data without opening the UI, gated by
        // CheckDailyTaskCanOpen(false).
        GetDailyTaskDataFromServer();
    }

    /// <summary>
    /// 切场景检测
    /// </summary>
    public void GetDailyTaskDataFromServer() {
        if (CheckDailyTaskCanOpen(false)) {
            GetDailyTaskAllDataNotOpenUI();
        }
    }

    private void OnExit_DailyTasks() {
        // Dicing is re-enabled on exit, so a roll cut short by leaving the city does not block the
        // next visit.
        canDice = true;
        GamePlayEvent.Instance().OnCustomEvent -= new GamePlayEvent.CustomEventHandler(HandleOnCustomEvent);
    }

    /// <summary>
    /// Every += here has a matching -= in UnRegistDailyTasks_ServerEvent. Registering twice without
    /// unregistering would run each handler twice per event.
    /// </summary>
    private void RegistDailyTasks_ServerEvent() {
        GlobalEvent.Instance().OnGetDailyTaskListRes += HandleOnGetDailyTaskListRes;
        GlobalEvent.Instance().OnDiceRes += HandleOnDiceRes;
        GlobalEvent.Instance().OnGetDailyGiftForDailyTaskRes += HandleOnGetDailyGiftForDailyTaskRes;
        GlobalEvent.Instance().OnAbandonTaskRes += HandleOnAbandonTaskRes;
        GlobalEvent.Instance().OnCompleteTaskRNRes += HandleOnCompleteTaskRNRes;
        GlobalEvent.Instance().OnGetRandGridAwardRes += HandleOnGetRandGridAwardRes;
        GlobalEvent.Instance().OnGetValuableBoxInDailyBoxRes += HandleOnGetValuableBoxInDailyBoxRes;
        GlobalEvent.Instance().OnAddDiceCountRes += HandleOnAddDiceCountRes;
        GlobalEvent.Instance().OnReconnnectedCallback += HandleOnReconnnectedCallback;

        GUIGlobalEventHandler.Instance().OnBeginDice += RequstDice;
        GUIGlobalEventHandler.Instance().OnRequestAbandonTask += RequestAbandonTask;
        GUIGlobalEventHandler.Instance().OnRequestCompleteTaskRN += RequestCompleteTaskRN;
        GUIGlobalEventHandler.Instance().OnRequestGetTaskGiftByDailyTask += RequestGetTaskGiftForDailyTask;
        GUIGlobalEventHandler.Instance().OnCloseDailyTasksMenu += HandleOnCloseDailyTasksMenu;
        GUIGlobalEventHandler.Instance().OnEndDiceEndCallBack += HandleOnEndDiceEndCallBack;
        GUIGlobalEventHandler.Instance().OnOpenDailyTasksMenu += HandleOnOpenDailyTasksMenu;
        GUIGlobalEventHandler.Instance().OnGetBoxAwardDailyTask += RequestGetChest;
        GUIGlobalEventHandler.Instance().OnRequestGoToDoDailyTask += HandleGoToCompleteTask;
        GUIGlobalEventHandler.Instance().OnUseAddDiceItem += HandleOnUseAddDiceItem;
    }

    private void HandleOnReconnnectedCallback () {
    }

    private void UnRegistDailyTasks_ServerEvent() {
        GlobalEvent.Instance().OnGetDailyTaskListRes -= HandleOnGetDailyTaskListRes;
        GlobalEvent.Instance().OnDiceRes -= HandleOnDiceRes;
        GlobalEvent.Instance().OnGetDailyGiftForDailyTaskRes -= HandleOnGetDailyGiftForDailyTaskRes;
        GlobalEvent.Instance().OnAbandonTaskRes -= HandleOnAbandonTaskRes;
        GlobalEvent.Instance().OnCompleteTaskRNRes -= HandleOnCompleteTaskRNRes;
        GlobalEvent.Instance().OnGetRandGridAwardRes -= HandleOnGetRandGridAwardRes;
        GlobalEvent.Instance().OnGetValuableBoxInDailyBoxRes -= HandleOnGetValuableBoxInDailyBoxRes;
        GlobalEvent.Instance().OnAddDiceCountRes -= HandleOnAddDiceCountRes;
        GlobalEvent.Instance().OnReconnnectedCallback -= HandleOnReconnnectedCallback;

        GUIGlobalEventHandler.Instance().OnBeginDice -= RequstDice;
        GUIGlobalEventHandler.Instance().OnRequestAbandonTask -= RequestAbandonTask;
        GUIGlobalEventHandler.Instance().OnRequestCompleteTaskRN -= RequestCompleteTaskRN;
        GUIGlobalEventHandler.Instance().OnRequestGetTaskGiftByDailyTask -= RequestGetTaskGiftForDailyTask;
        GUIGlobalEventHandler.Instance().OnCloseDailyTasksMenu -= HandleOnCloseDailyTasksMenu;
        GUIGlobalEventHandler.Instance().OnEndDiceEndCallBack -= HandleOnEndDiceEndCallBack;
        GUIGlobalEventHandler.Instance().OnOpenDailyTasksMenu -= HandleOnOpenDailyTasksMenu;
        GUIGlobalEventHandler.Instance().OnGetBoxAwardDailyTask -= RequestGetChest;
        GUIGlobalEventHandler.Instance().OnRequestGoToDoDailyTask -= HandleGoToCompleteTask;
        GUIGlobalEventHandler.Instance().OnUseAddDiceItem -= HandleOnUseAddDiceItem;
    }

    /// <summary>
    /// Reads the DailyTaskInfo singleton on every access, so all handlers share one data object.
    /// </summary>
    private DailyTaskInfo MyDailyTaskData {
        get {
            return DailyTaskInfo.Instance();
        }
    }


    /// <summary>
    /// With safe false the request is sent directly. With safe true it is handed, along with a
    /// code, to HandleDailyTaskRequest.
    /// </summary>
    private void RequestDailyTaskAllData(bool safe = false) {
        CGGetDailyTaskListReq msg = new CGGetDailyTaskListReq();
        if (!safe) {
            NetworkProxy.SendMsg(msg);
        } else {
            HandleDailyTaskRequest(msg, 0x00000359);
        }
    }

    public void GetDailyTaskAllDataNotOpenUI() {
        // needOpenUI false makes HandleOnGetDailyTaskListRes store the data and return before
        // touching menus.
        needOpenUI = false;
        RequestDailyTaskAllData();
    }

    //刷新数据状态
    private void SetDailyTask_TaskState(TaskStatusForDailyTask state) {
        // Writes into alreadyAcceptTask, which must already hold a task from an earlier list
        // response.
        MyDailyTaskData.alreadyAcceptTask.curTaskStatus = (int)state;
    }

    private void HandleOnCompleteTaskRNRes(GCCompleteTaskRNRes res) {
        // 54800 is the success code in every daily-task handler here, and any other value goes to
        // AnalysisErrorRes.
        if (res.result == 54800) {
            SetDailyTask_TaskState(TaskStatusForDailyTask.AlreadyRevAward_DailyTask);
            DailyTaskStruct currentTaskStruct = MyDailyTaskData.GetCurTask_ServerRef();
            TaskConfigForDailyTaskConfig taskConfig = DailyTasksConfigManager.Instance().GetTaskConfigForDailyTaskConfig((int)currentTaskStruct.taskID);
            if (taskConfig != null) {
                // The challenge count comes from local config onto the server task struct before
                // the reward refresh. If the config is missing, the server value stays.
                currentTaskStruct.challengeNum = (ushort)taskConfig.challengeNum;
            }
            GUIGlobalEvent.Instance().RefreshDailyTask_GetReward(currentTaskStruct, MyDailyTaskData.curGirdID);
        } else {
            AnalysisErrorRes(res.result);
        }
    }

    private void HandleOnAbandonTaskRes(GCAbandonTaskRes res) {
        if (res.result == 54800) {
            Helper.showOpMsg(1019002);
            SetDailyTask_TaskState(TaskStatusForDailyTask.Abandon_DailyTask);
            GUIGlobalEvent.Instance().SetDailyTaskRemainCount(MyDailyTaskData.GetCanUseCount(), MyDailyTaskData.maxUseCount);
        } else {
            AnalysisErrorRes(res.result);
        }
    }

    private void HandleOnGetDailyGiftForDailyTaskRes(GCGetTaskGiftForDailytaskRes res) {
        if (res.result == 54800) {
            SetDailyTask_TaskState(TaskStatusForDailyTask.AlreadyRevAward_DailyTask);
            GUIGlobalEvent.Instance().SetDailyTaskRemainCount(MyDailyTaskData.GetCanUseCount(), MyDailyTaskData.maxUseCount);
        } else {
            AnalysisErrorRes(res.result);
        }
    }

    //骰子结果
    private void HandleOnDiceRes(GCDiceRes res) {
        if (res.result == 54800) {
            // The used count is bumped locally instead of being refetched, and the remaining count
            // is refreshed from it.
            MyDailyTaskData.alreadyUseCount += 1;
            GUIGlobalEvent.Instance().SetDailyTaskRemainCount(MyDailyTaskData.GetCanUseCount(), MyDailyTaskData.maxUseCount);
            // A grid id of 0 means no move was reported, so no dice animation plays.
            if (res.curGridID != 0) {
                int tempPoint = 0;
                SetCurGridID(res.curGridID, out tempPoint);
                cachePoint = tempPoint;
                GUIGlobalEvent.Instance().DiceEnd(tempPoint);
            }
        } else {
            AnalysisErrorRes(res.result);
        }
    }

    /// <summary>
    /// Records the start round and grid before SetNewCurGridID overwrites the current grid. It
    /// returns the steps moved on a 24-grid ring. For example, moving from grid 22 to grid 3 gives
    /// -19, and adding 24 makes 5.
    /// </summary>
    private void SetCurGridID(uint curGridID, out int tempPoint) {
        DailyTasksManager.Instance().SetBeginRound(MyDailyTaskData.round);
        DailyTasksManager.Instance().SetStartGridIndex(MyDailyTaskData.curGirdID);
        tempPoint = (int)(curGridID - MyDailyTaskData.curGirdID);
        if (tempPoint < 0) {
            // On a wrap, reGetData is set before HandleOnOpenDailyTasksMenu runs. The next list
            // response then only stores data and does not rebuild the UI.
            reGetData = true;
            HandleOnOpenDailyTasksMenu();
            tempPoint = (int)(curGridID + 24 - MyDailyTaskData.curGirdID);
        }

        MyDailyTaskData.SetNewCurGridID(curGridID);

    }

    //任务列表数据
    private void HandleOnGetDailyTaskListRes(GCGetDailyTaskListRes res) {
        // Every field is overwritten from the server list, including the max use count and the box
        // states.
        if (res.result == 54800) {
            DailyTaskList dailyTaskList = res.dailyTaskList;
            MyDailyTaskData.levelYesterday = (int)dailyTaskList.levelYesterday;
            MyDailyTaskData.nextResetDailyTaskTime = dailyTaskList.nextResetDailyTaskTime;
            MyDailyTaskData.round = dailyTaskList.round;
            MyDailyTaskData.alreadyUseCount = dailyTaskList.alreadyUseCount;
            MyDailyTaskData.changeUseCountByAward = dailyTaskList.changeUseCountByAward;
            MyDailyTaskData.curGirdID = dailyTaskList.curGirdID;
            MyDailyTaskData.taskList = dailyTaskList.taskList;
            MyDailyTaskData.alreadyAcceptTask = dailyTaskList.alreadyAcceptTask;
            MyDailyTaskData.SetMaxUseCount(dailyTaskList.addUseCountByVIP);
            MyDailyTaskData.SetRewardStates(dailyTaskList.roundValuableBox);

            // reGetData is a one-shot flag from a board wrap. It is consumed here, and this
            // response opens nothing.
            if (reGetData) {
                reGetData = false;
                return;
            }

            //只请求数据不弹界面
            if (!needOpenUI) {
                return;
            }

            // Player input is paused before the daily-task scene is opened.
            if (ActorManager.Instance().LocalPlayer) {
                ActorManager.Instance().LocalPlayer.SetInputPaused(true);
            }

            // The callback fires at most once and is cleared right after.
            if (OnGetCityDailyTasksRst != null) {
                OnGetCityDailyTasksRst();
                OnGetCityDailyTasksRst = null;
            }

            GameInfo.Instance().DailyTaskJumpMark = false;

            MenuPlatform.Ins.CloseAndCacheMenus(true);

            HandleInitScence();
        } else {
            AnalysisErrorRes(res.result);
        }
    }

    public void OpenDailyTaskUI() {
        HandleOpenMenu();
    }

    private void HandleOnAddDiceCountRes(GCAddDiceCountRes res) {
        if (res.result == 54800) {
            WorldParConfig wpc = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.MINGYUNZHUANPAN_ADD_DICE_COUNT);
            // Adds the configured dice bonus, or 0 if the world parameter is missing.
            MyDailyTaskData.changeUseCountByAward += (int)((wpc != null) ? (wpc.parValue) : 0);
            GUIGlobalEvent.Instance().SetDailyTaskRemainCount(MyDailyTaskData.GetCanUseCount(), MyDailyTaskData.maxUseCount);
        } else {
            AnalysisErrorRes(res.result);
        }
    }

    private void HandleOnGetValuableBoxInDailyBoxRes(GCGetValuableBoxInDailyBoxRes res) {
        if (res.result == 54800) {
            // Relies on cacheGetAwardPosition still holding the box index the request was made
            // for. It is used both for the reward lookup and for the state update.
            DailyTasksConfigManager.BoxReward rewardData = DailyTasksConfigManager.Instance().GetBoxReward(cacheGetAwardPosition);
            if (rewardData != null) {
                QTELateUI.ItemData[] itemDatas = new QTELateUI.ItemData[rewardData.boxRewardITems.Count];
                // Builds one display entry per reward item. Each count comes from
                // GUIHelper.GetDailyTask_AwardCount for that index.
                for (int i = 0, max = rewardData.boxRewardITems.Count; i < max; ++i) {
                    QTELateUI.ItemData data = new QTELateUI.ItemData();
                    data.itemId = (int)rewardData.boxRewardITems[i].itemID;
                    data.count = GUIHelper.GetDailyTask_AwardCount(rewardData, i);
                    Logger.Log("HandleOnGetValuableBoxInDailyBoxRes : " + data.itemId + "/*/*/*/* " + data.count);
                    itemDatas[i] = data;
                }
                
                ComponentSingleton<DailyTasksUI>.Ins.PlayOpenAwardAnim(itemDatas);
            }
            // The chest's items are shown by its opening, so the bubbles come back after it.
            ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = false;
            // The box is marked taken locally before the reward states and the treasure-box view
            // are refreshed from it.
            MyDailyTaskData.roundValuableBoxStates[cacheGetAwardPosition] = E_DailyTask_RewardBoxState.HasGet;
            RefreshDailyTask_RewardStates(false);
            DailyTasksManager.Instance().SetTreasureBoxState();
        } else {
            AnalysisErrorRes(res.result);
        }
    }
    #endregion
}
