/*
 * Runs the city state's daily-task board game, plus the Devil Square and dungeon-boss event hooks.
 * Player actions build request packets and send them through HandleDailyTaskRequest, which applies
 * one shared timeout callback. The random-grid award response records the task state, caches a
 * display item and stores a follow-up action that runs only when the award UI calls back. After a
 * dice walk, HandleOnCustomEvent refreshes progress and may offer a round chest; MoveEnd then
 * re-enables dicing and HandleGridEvent either asks for the random-grid result or shows the landed
 * task's reward. The fields canDice, cachePoint, cacheGetItem and radomAwardCount carry state
 * between these steps, while the Devil Square handlers keep left, extra-buy and best-wave counts.
 */
using UnityEngine;
using System;
using ProtoBuf;
using MobileGamePacket;
using GamePacket;
using MobileGameLogicLib;

public partial class GameStateCity : GameStateBase
{
    /// <summary>
    /// Only result 54800 takes the reward path; any other code goes to AnalysisErrorRes. The
    /// follow-up work is chosen by the grid config's resultType and kept in cachedAction, which
    /// runs only when the award UI invokes the callback given to SetDailyTaskRadomAward.
    /// </summary>
    private void HandleOnGetRandGridAwardRes(GCGetRandGridAwardRes res)
    {
        if (res.result == 54800)
        {
            SetDailyTask_TaskState(TaskStatusForDailyTask.CompleteTask_DailyTask);

            // A null config skips all three branches, so cachedAction stays null and the UI
            // callback does nothing. In that case radomAwardCount keeps whatever value it held
            // before.
            RandGridForDailyTaskConfig randGridCfg = DailyTasksConfigManager.Instance().GetRandGridForDailyTaskConfig((int)res.rewardConfigID);

            System.Action cachedAction = null;
            if (randGridCfg != null)
            {
                if (randGridCfg.resultType == 1)
                {
					// Type 1 computes the award with a zero point, and its cached item always
					// shows a count of 1.
					radomAwardCount = GUIHelper.CalcuteRadomGridAward(randGridCfg, 0);

                    SetCacheGetItem(1, E_UI_ITEMS_QUALITY.White, E_ITEM_TYPE.MISC, "MULevelMapRef", randGridCfg.icon);

                    cachedAction = delegate
                    {
                        // Adding resultParameter to changeUseCountByAward comes before the
                        // remaining-count refresh on the next lines, so that refresh reads the
                        // updated data.
                        MyDailyTaskData.changeUseCountByAward += randGridCfg.resultParameter;
                        ComponentSingleton<GetItemUI>.Ins.AddGetItemQueue(cacheGetItem);
                        GUIGlobalEvent.Instance().SetDailyTaskRemainCount(MyDailyTaskData.GetCanUseCount(), MyDailyTaskData.maxUseCount);
                    };
                }
                else if (randGridCfg.resultType == 6)
                {
                    // SetCurGridID takes the server's curGridID and yields a point value through
                    // its out parameter. The value is copied into the cachePoint field because
                    // HandleOnEndDiceEndCallBack reads that field later, when it marks the walking
                    // path.
                    int cachePoint = 0;
                    SetCurGridID(res.curGridID, out cachePoint);
                    this.cachePoint = cachePoint;

                    radomAwardCount = GUIHelper.CalcuteRadomGridAward(randGridCfg, cachePoint);
                    SetCacheGetItem(cachePoint, E_UI_ITEMS_QUALITY.White, E_ITEM_TYPE.MISC, "MULevelMapRef", randGridCfg.icon);

                    cachedAction = delegate
                    {
                        ComponentSingleton<GetItemUI>.Ins.AddGetItemQueue(cacheGetItem);
                        // The walk starts only when the point is positive. At 0 the item is queued
                        // and the board does not move.
                        if (this.cachePoint > 0)
                            HandleOnEndDiceEndCallBack();
                    };
                }
                else
                {
                    uint itemID = 0;
                    // Coin, EXP, RedCystal and Seeing each map to a fixed item ID for the pick-up
                    // animation. Any other type leaves itemID at 0.
                    switch ((E_DailyTasks_ResultType)randGridCfg.resultType)
                    {
                        case E_DailyTasks_ResultType.Coin:
                            itemID = 65535;
                            break;
                        case E_DailyTasks_ResultType.EXP:
                            itemID = 65530;
                            break;
                        case E_DailyTasks_ResultType.RedCystal:
                            itemID = 65529;
                            break;
                        case E_DailyTasks_ResultType.Seeing:
                            itemID = 65533;
                            break;
                    }
                    radomAwardCount = GUIHelper.CalcuteRadomGridAward(randGridCfg, 0);

                    cachedAction = delegate
                    {
                        // The delegate reads the radomAwardCount field when it is invoked, not
                        // when it is created, so it shows the value the field holds at callback
                        // time.
                        Helper.ShowGetAnim(itemID, radomAwardCount, Color.white);
                    };
                    // For these types, unlike type 1, the remaining count is refreshed right away
                    // instead of inside the callback.
                    GUIGlobalEvent.Instance().SetDailyTaskRemainCount(MyDailyTaskData.GetCanUseCount(), MyDailyTaskData.maxUseCount);
                }
            }
            // The fixed coin and exp reward is refreshed from yesterday's level for every result
            // type, even when no grid config was found.
            RewardForDailyTaskRandGrid randGrid = DailyTasksConfigManager.Instance().GetRewardForDailyTaskRandGridCfg(MyDailyTaskData.levelYesterday);
            if (randGrid != null)
                GUIGlobalEvent.Instance().RefreshDailyTasksFixedAward(randGrid.coin, randGrid.exp);

            GUIGlobalEvent.Instance().SetDailyTaskRadomAward(randGridCfg, radomAwardCount, delegate
            {
                if (cachedAction != null) cachedAction();
            });
        }
        else
            AnalysisErrorRes((int)res.result);
    }
    /// <summary>
    /// Builds the item from the given fields with a fresh ItemConfig instead of looking one up.
    /// Each call replaces cacheGetItem, and the pending delegates read that field when they run, so
    /// a later call changes which item they queue.
    /// </summary>
    void SetCacheGetItem(int count, E_UI_ITEMS_QUALITY quality, E_ITEM_TYPE type, string iconAtls, string icon)
    {
        cacheGetItem = new UIItem();
        cacheGetItem.Count = count;
        cacheGetItem.Cfg = new ItemConfig();
        cacheGetItem.Cfg.quality = (uint)quality;
        cacheGetItem.Cfg.type = (uint)type;
        cacheGetItem.Cfg.icon_atlas = iconAtls;
        cacheGetItem.Cfg.icon = icon;
    }
    /// <summary>
    /// Resets IsSkipQueue so later rewards queue normally, even if RequestGetChest set the flag.
    /// Code 54802 gets no feedback message, but the OK delegate is still replaced, so the next
    /// message box confirmed refreshes the remaining dice count.
    /// </summary>
    void AnalysisErrorRes(int ifeedbackID)
    {
        ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = false;

        if (ifeedbackID != 54802)
        {
            Helper.ShowOpFeedback(ifeedbackID);
        }

        ComponentSingleton<MSGBoxUI>.Ins.delegateOnOK = delegate
        {
            GUIGlobalEvent.Instance().SetDailyTaskRemainCount(MyDailyTaskData.GetCanUseCount(), MyDailyTaskData.maxUseCount);
        };
    }
    //////////////////////////////////////////////daily task//////////////////////////////

    void HandleDailyTaskRequest(MsgBase mb, uint uiRstMsg)
    {
        // Every daily-task request uses a 6-second timeout and the same timeout callback. The
        // caller's message and reply ID are passed through unchanged.
        NetworkProxy.SafeSendMsg(mb, true, uiRstMsg, 6f, Dailytask_RequestOverTimeCallBack);
    }
    void RequstDice()
    {
        // canDice blocks repeat rolls: it is cleared before the request is sent and set again in
        // MoveEnd or when the menu opens. A second tap while a roll is pending therefore does
        // nothing.
        if (!canDice) return;

        // With no uses left, message 1019004 is shown and canDice stays true, so the player can
        // try again later.
        if (MyDailyTaskData.GetCanUseCount() <= 0)
        {
            Helper.showOpMsg(1019004);
            return;
        }
        canDice = false;
        Logger.Log("*******/*/RequstDice/*/*/*************");
        CGDiceReq req = new CGDiceReq();
        HandleDailyTaskRequest(req, (uint)MSG.MSG_CG_DICE_REQ);
    }
    void RequestGetTaskGiftForDailyTask()
    {
        // Clears the skip flag so the gift's items go through the normal get-item queue.
        ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = false;

        CGGetTaskGiftForDailytaskReq req = new CGGetTaskGiftForDailytaskReq();
        HandleDailyTaskRequest(req, (uint)MSG.MSG_CG_GET_TASK_GIFT_FOR_DAILYTASK_REQ);
    }
    void RequestAbandonTask()
    {
        // The abandon request is sent only if the player confirms the 1019005 dialog.
        Helper.ShowOpMsgWithOkAndCancel(1019005,
        delegate
        {
            CGAbandonTaskReq req = new CGAbandonTaskReq();
            HandleDailyTaskRequest(req, (uint)MSG.MSG_CG_ABANDON_TASK_REQ);
        });
    }
    void RequestCompleteTaskRN()
    {
        // The price depends on the VIP level. If total crystals are below it, the player is sent
        // straight to charging and no dialog appears. Otherwise the confirm dialog opens and the
        // charge-cost tip is set immediately afterwards, before the player answers.
        int vipPlusCompleteTaskPrice = VipPlusConfigManager.Instance().GetIntData(VipPlusConfig.Type.DailyCompleteTaskPrice,(int)VipManager.Instance().VipLevel);
        if (vipPlusCompleteTaskPrice > MyPlayerInfo.Instance().MyAssetProperty.totalCrystal)
        {
            AutoBuyManager.Instance().gotoCharge();
            return;
        }
        Helper.ShowOpMsgWithOkAndCancel(1019006,
        delegate
        {
            CGCompleteTaskRNReq req = new CGCompleteTaskRNReq();
            HandleDailyTaskRequest(req, (uint)MSG.MSG_CG_COMPLETE_TASK_RN_REQ);
        });
        AutoBuyManager.Instance().ChargeCostTipByTotalCrystal((uint)vipPlusCompleteTaskPrice,false);
    }
    void RequestRondamEventResult()
    {
        CGGetRandGridAwardReq req = new CGGetRandGridAwardReq();
        HandleDailyTaskRequest(req, (uint)MSG.MSG_CG_GET_RAND_GRID_AWARD_REQ);
    }
    /// <summary>
    /// Negative positions are ignored. The position is sent as the round and kept in
    /// cacheGetAwardPosition. Reward items skip the queue until the chest's answer clears the flag.
    /// </summary>
    public void RequestGetChest(int position)
    {
        if (position < 0)
            return;
        ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = true;
        cacheGetAwardPosition = position;
        CGGetValuableBoxInDailyBoxReq req = new CGGetValuableBoxInDailyBoxReq();
        req.round = (uint)cacheGetAwardPosition;
        HandleDailyTaskRequest(req, (uint)MSG.MSG_CG_GET_VALUABLEBOX_IN_DAILYBOX_REQ);
        Logger.Log("RequestGetChest + " + position);
    }
    void RequestAddDiceCount()
    {
        CGAddDiceCountReq req = new CGAddDiceCountReq();
        HandleDailyTaskRequest(req, (uint)MSG.MSG_CG_ADDDICECOUNT_REQ);
    }
    /// <summary>
    /// Only the city daily-task info reply ID is handled; timeouts for other IDs are ignored. When
    /// a daily-task jump is marked, the pending OnGetCityDailyTasksRst handler is dropped;
    /// otherwise the menu platform's animation block is turned off.
    /// </summary>
    void Dailytask_RequestOverTimeCallBack(uint uiMsgID)
    {
        if (uiMsgID == (uint)GCMobileGetCityDailyTasksInfoRstMsgRst.MOBILE_DAILYTASK_MSG_GET_CITY_DAILYTASKS_INFO_RST)
        {   //回城成功请求城内日常任务信息

            if (GameInfo.Instance().DailyTaskJumpMark)
            {

                OnGetCityDailyTasksRst = null;
            }
            else
            {
                MenuPlatform.Ins.ActiveAnimationBlock(false);
            }
        }
    }

    void HandleOnCloseDailyTasksMenu()
    {
        // CheckCanExit can refuse the close, in which case the main UI is not reopened either.
        if (!DailyTasksManager.Instance().CheckCanExit()) return;
        CloseDailyTasksMenu();
        GUIHelper.OpenAndRefreshMainUI(false);
        FightEvaluationManager.Instance().ResetMainUIPercent();
    }
    public void RefreshDailyTasksTips()
    {
        // The tip turns on when dice uses remain together with the accepted-task condition, or
        // when the box state is Open. Both branches also pass the current and maximum use counts.
        bool hasDiceCount = MyDailyTaskData.CheckHasDiceCountAndComplete(MyDailyTaskData.GetCanUseCount(), MyDailyTaskData.alreadyAcceptTask);
        bool hasAwardByOpenBox = MyDailyTaskData.CheckBoxModleState() == DailyTaskInfo.E_BoxModleState.Open;
        NotificationManager.Instance().NotificateDailyTasksTip(hasDiceCount || hasAwardByOpenBox,
            MyDailyTaskData.GetCanUseCount(), MyDailyTaskData.maxUseCount);
    }
    void CloseDailyTasksMenu(bool bTeleport = true)
    {
        // bTeleport is passed on as given. Callers that close the menu from another menu's
        // callback pass false.
        DailyTasksManager.Instance().UnRefPlayerAndResume(bTeleport);
        ComponentSingleton<DailyTasksUI>.Ins.Hide();
    }
    void HandleOnEndDiceEndCallBack()
    {
        // Switches the camera from god look to follow look, then marks a path for cachePoint. When
        // that finishes, it hands off the current grid and DAILYTASKS_EVENTID, the same event ID
        // that HandleOnCustomEvent filters for.
        DailyTasksManager.Instance().OutFromGodLook();
        DailyTasksManager.Instance().EnterToFollowLook();

        DailyTasksManager.Instance().MarkWalkingPath(cachePoint, delegate
        {
            DailyTasksManager.Instance().HandleWalkingAfterRoll(MyDailyTaskData.curGirdID, DAILYTASKS_EVENTID);
        });
    }
    void HandleOnOpenDailyTasksMenu()
    {
        if (CheckDailyTaskCanOpen())
        {
            // Sets canDice so a roll left pending earlier cannot block the board, and sets
            // needOpenUI before requesting all daily-task data.
            canDice = true;
            needOpenUI = true;

            RequestDailyTaskAllData(true);
        }
        else
        {
            // The refusal message takes world parameter 39's value as its argument.
            Helper.showOpMsg(1019001, WorldParConfigManager.Instance().getParConfig(39).parValue);
        }
    }

    /// <summary>
    /// Gates the feature on the player's level against world parameter 39. With checkPreloadSceen
    /// the threshold is one level lower: for a value of 20, level 19 passes with preload but needs
    /// 20 without it. A missing config always returns false.
    /// </summary>
    bool CheckDailyTaskCanOpen(bool checkPreloadSceen = false)
    {
        WorldParConfig conf = WorldParConfigManager.Instance().getParConfig(39);
        if (checkPreloadSceen)
        {
            if (conf != null && MyPlayerInfo.Instance().Level >= conf.parValue-1)
            {
                return true;
            }
        }
        else
        {
            if (conf != null && MyPlayerInfo.Instance().Level >= conf.parValue)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sends the player to the menu that fits the current task type. A null task config does
    /// nothing. After routing, DailyTaskJumpMark is set for every type except BuyAddActionPoint and
    /// DefilSquare, and the timeout callback reads that mark.
    /// </summary>
    void HandleGoToCompleteTask()
    {

        TaskConfigForDailyTaskConfig taskCfg = MyDailyTaskData.GetCurTaskCfg();
        if (taskCfg != null)
        {
            TaskTypeForDailyTask taskType = (TaskTypeForDailyTask)taskCfg.taskType;
            // The eight excluded types close the daily-task menu in their own branch instead: the
            // level and abyss types through delegates with bTeleport false, ChallengeAnyCopy
            // through a delegate with the default, and the union types only after the union check.
            // DefilSquare does not close it here.
            if (taskType != TaskTypeForDailyTask.UnionBoss_DailyTask && taskType != TaskTypeForDailyTask.UnionDonate_DailyTask && taskType != TaskTypeForDailyTask.DefilSquare_DailyTask && taskType != TaskTypeForDailyTask.PassChapterLevel_DailyTask && taskType != TaskTypeForDailyTask.PassLevel_DailyTask && taskType != TaskTypeForDailyTask.KillMonster_DailyTask && taskType != TaskTypeForDailyTask.ChallengeAnyCopy_DailyTask && taskType != TaskTypeForDailyTask.ChallengeAbyss_DailyTask)
            {
                CloseDailyTasksMenu();
            }
            switch (taskType)
            {
                case TaskTypeForDailyTask.ChallengeRanklist_DailyTask:
                    HandleOnOpenQualifyingMenu();
                    break;
                case TaskTypeForDailyTask.Astrology_DailyTask:
                    Helper.QuickOpenMenu(E_COMMON_UI.ASTROLOGY);
                    break;
                case TaskTypeForDailyTask.ChallengeAbyss_DailyTask:
                    // The menu closes without teleport once the abyss level response handler
                    // fires.
                    Instance().OnHandleOnAbyssLevelRes = delegate { CloseDailyTasksMenu(false); };
                    HandleOnOpenAbyssMenu();
                    break;
                case TaskTypeForDailyTask.BuyAddActionPoint_DailyTask:
                    GUIHelper.OpenAndRefreshMainUI(false);
                    HandleOnAddActionPoint();
                    break;
                case TaskTypeForDailyTask.ChallengeTower_DailyTask:
                    HandleOnOpenTowerMenu();
                    break;
                case TaskTypeForDailyTask.EquipmentBaptize_DailyTask:
                    Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
                    GUIGlobalEvent.Instance().FightEvaluationOpenSystem(E_FIGHTEVALUATION_TYPE.REFINED);
                    break;
                case TaskTypeForDailyTask.GlodHand_DailyTask:
                    GUIHelper.OpenAndRefreshMainUI(false);
                    GoldenHandManager.Instance.OnEnter();
                    GameInfo.Instance().DailyTaskJumpGoldenHander = true;
                    break;
                case TaskTypeForDailyTask.Mall_DailyTask:
                     GUIHelper.OpenAndRefreshMainUI(false);
                    ItemMallManager.Instance().SetStoreType(E_ItemMallType.RedCrystal, E_StoreSubType.All);                      
                    GameInfo.Instance().DailyTaskJumpStore = true;
                    break;
                case TaskTypeForDailyTask.HonourMall_DailyTask:
                    GUIHelper.OpenAndRefreshMainUI(false);
                    ItemMallManager.Instance().SetStoreType(E_ItemMallType.Honor, E_StoreSubType.All);
                    GameInfo.Instance().DailyTaskJumpStore = true;
                    break;
                case TaskTypeForDailyTask.MedalMall_DailyTask:
                    GUIHelper.OpenAndRefreshMainUI(false);
                    ItemMallManager.Instance().SetStoreType(E_ItemMallType.Medal, E_StoreSubType.All);
                    GameInfo.Instance().DailyTaskJumpStore = true;
                    break;
                case TaskTypeForDailyTask.IncreasePetSkill_DailyTask:
                    Helper.QuickOpenMenu(E_COMMON_UI.PET);
                    GUIGlobalEvent.Instance().ClickPetUIBtn(PetUI.EButtonType.Main);
                    break;
                //打开关卡界面                查看mapUI
                case TaskTypeForDailyTask.PassLevel_DailyTask:
                case TaskTypeForDailyTask.PassChapterLevel_DailyTask:
                    // The task's chapter is stored in dailyTaskBigID, and the daily-task menu
                    // closes without teleport just before the map UI shows.
                    WorldMapManager.Instance().dailyTaskBigID = taskCfg.LevelChapter;
                    WorldMapManager.Instance().OnBeforeShowUIAction = delegate { CloseDailyTasksMenu(false); };
                    HandleOnOpenMapLevelMenu();
                    break;
                //打开关卡界面                查看mapUI
                case TaskTypeForDailyTask.KillMonster_DailyTask:
                    WorldMapManager.Instance().dailyTaskBigID = taskCfg.LevelChapter;
                    WorldMapManager.Instance().OnBeforeShowUIAction = delegate { CloseDailyTasksMenu(false); };
                    HandleOnOpenMapLevelMenu();
                    // The map menu is opened either way. An open task level is offered for a quick
                    // sweep; a message tells when it is not open.
                    if (WorldMapManager.Instance().CheckLevelIsOpen(taskCfg.levelID))
                    {
                        ComponentSingleton<SpeedySweepUI>.Ins.Show();
                        // The sweep panel uses the first world-map config found for the task's
                        // level ID.
                        GUIGlobalEvent.Instance().SpeedySweepRefreshData(WorldMapManager.Instance().GetLevelMap(WorldMapConfigManager.Instance().FindWorldMapCfgByLevelID(taskCfg.levelID)[0].ID));
                    }
                    else
                    {
                        Helper.showOpMsg(1019007);
                    }

                    break;
                case TaskTypeForDailyTask.PetGrow_DailyTask:
                    Helper.QuickOpenMenu(E_COMMON_UI.PET);
                    GUIGlobalEvent.Instance().ClickPetUIBtn(PetUI.EButtonType.Main);
                    break;
                case TaskTypeForDailyTask.UnionDonate_DailyTask:
                case TaskTypeForDailyTask.UnionBoss_DailyTask:
                    // When the player has a union, the menu closes and the union menu opens on tab
                    // 2 for boss tasks or tab 1 for donate tasks. Without one, CheckHasUnion shows
                    // a dialog whose confirm delegate opens the union menu without choosing a tab.
                    if (CheckHasUnion(delegate
                    {
                        CloseDailyTasksMenu();
                        Helper.QuickOpenMenu(E_COMMON_UI.UNION);
                    }))
                    {
                        CloseDailyTasksMenu();
                        Helper.QuickOpenMenu(E_COMMON_UI.UNION);
                        if (taskType == TaskTypeForDailyTask.UnionBoss_DailyTask)
                            GUIGlobalEvent.Instance().ClickUnionMenu(2);
                        else
                            GUIGlobalEvent.Instance().ClickUnionMenu(1);
                    }

                    break; 
                case TaskTypeForDailyTask.UpgradeWing_DailyTask:
                    // The bag command mark is set before the bag opens.
                    MenuPlatform.Ins.LevelFailureQuickMark = (int)E_DAILYTASK_OPENMENUCOMMANDLIST.OPENBAG;
                    Helper.QuickOpenMenu(E_COMMON_UI.BAG);
                    break;
                case TaskTypeForDailyTask.ChallengePVP_DailyTask:
                    GUIGlobalEventHandler.Instance().OpenPVPArenaMenu();
                    break; 
                case TaskTypeForDailyTask.ChallengeAnyCopy_DailyTask:
                    WorldMapManager.Instance().OnBeforeShowUIAction = delegate
                    {
                        CloseDailyTasksMenu();
                    };
                        WorldMapManager.Instance().OpenCopyTeamMatchMenu(true);
                    break;
                case TaskTypeForDailyTask.StoneComposite_DailyTask:                
                    Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
                    ComponentSingleton<StrengthenUI>.Ins.OpenGemSynthesis();
                    break;
                case TaskTypeForDailyTask.SetEquipLevel_DailyTask:
                    Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
                    break;
                case TaskTypeForDailyTask.RefreshMayaAtt_DailyTask:
                    Helper.QuickOpenMenu(E_COMMON_UI.MAYA);
                    break; 
                case TaskTypeForDailyTask.ScoopMine_DailyTask:
                    GUIGlobalEventHandler.Instance().OpenMineMenu();
                    break;
                case TaskTypeForDailyTask.DefilSquare_DailyTask:
                    GUIGlobalEventHandler.Instance().SetDevilSquareOpen();
                    break;
                default:
                    GUIHelper.OpenAndRefreshMainUI(false);
                    break;
            }
            if (taskType != TaskTypeForDailyTask.BuyAddActionPoint_DailyTask && taskType != TaskTypeForDailyTask.DefilSquare_DailyTask)
            {
                GameInfo.Instance().DailyTaskJumpMark = true;
            }

        }
    }
    /// <summary>
    /// 使用翻牌道具
    /// </summary>
    void HandleOnUseAddDiceItem()
    {
        // Uses one held item through HandleOnUsePros. With none held, message 1019020 is shown
        // instead.
        int ItemCount = BagManager.Instance().getItemAllNum(12071);
        if (ItemCount > 0)
        {
            BagManager.Instance().HandleOnUsePros(BagManager.Instance().getItem(12071), false);
        }
        else
        {
            Helper.showOpMsg(1019020);
        }
    }
    /// <summary>
    /// Returns true when the union ID is nonzero. For zero, it shows a dialog with custom OK and
    /// cancel text and returns false at once; the action runs later, and only if the player
    /// confirms.
    /// </summary>
    bool CheckHasUnion(System.Action action)
    {
        uint unionid = UnionManager.Instance().GetUnionID();
        if (unionid == 0)
        {
            Helper.ShowOpMsgWithOkAndCancel(1019008,
            delegate
            {
                if (action != null)
                    action();
            });
            ComponentSingleton<MSGBoxUI>.Ins.SetOkText(StringTable.GetString(EStrCategory.OperationFeedback, 1019009));
            ComponentSingleton<MSGBoxUI>.Ins.SetCancelText(StringTable.GetString(EStrCategory.OperationFeedback, 1019010));
            return false;
        }
        return true;
    }
    public void HandleOnCustomEvent(Actor actor, int iEventID)
    {
        // Events with other IDs are ignored. The remaining steps run in order: step text, scroll
        // revert, animated reward states, an optional chest offer, camera to the next grid, path
        // resume, then handling of the landed grid.
        if (iEventID != DAILYTASKS_EVENTID) return;
        GUIGlobalEvent.Instance().RefreshDailyTasksStep(string.Empty);
        DailyTasksManager.Instance().RevertMissionScroll();
        RefreshDailyTask_RewardStates(true);

        //自动打开宝箱
        if (DailyTaskInfo.Instance().CheckBoxModleState() == DailyTaskInfo.E_BoxModleState.Open && DailyTasksManager.Instance().markGetRoundAwardTip)
        {
            // Clearing the mark makes the chest offer appear once until it is set again. The box
            // index passed on is round - 1; for example, round 3 claims index 2.
            DailyTasksManager.Instance().markGetRoundAwardTip = false;
            int round = DailyTaskInfo.Instance().round;
            Helper.ShowOpMsgWithOkAndCancel(1019019,
            delegate
            {
                GUIGlobalEventHandler.Instance().GetBoxAwardDailyTask(round - 1);
            }, null, round);
        }

        DailyTasksManager.Instance().LookAtNextGrid();

        DailyTasksManager.Instance().ResumeMarkWalkingPath();

        // A missing grid config ends handling here, and MoveEnd is not reached on this path.
        GridConfigForDailyTaskConfig grid = DailyTasksConfigManager.Instance().GetGridConfigForDailyTaskConfig(MyDailyTaskData.curGirdID);
        if (grid == null) return;
        // Random grids and quality-0 grids end the move at once, and quality 0 plays the chest
        // opening first. Any other grid flies the mission scroll, and MoveEnd runs as that
        // animation's completion callback.
        if (grid.isRandGird)
        {
            MoveEnd();
        }
        else
        {
            if (grid.quality == 0)
            {
                DailyTasksManager.Instance().PlayTreasureBoxOpen();
                MoveEnd();
            }
            else
            {
                FlyMissioScroll();
            }
        }

    }
    private void FlyMissioScroll()
    {
        DailyTasksManager.Instance().FlyMissionScroll(MyDailyTaskData.curGirdID, MoveEnd);
    }
    /// <summary>
    /// Finishes a move. It re-enables dicing and the begin button, handles the landed grid, and
    /// returns the camera to god look.
    /// </summary>
    void MoveEnd()
    {
        canDice = true;
        GUIGlobalEvent.Instance().ActiveDailyTask_BeginBtn(true);
        HandleGridEvent(false);
        DailyTasksManager.Instance().EnterToGodLook();
    }
    /// <summary>
    /// firstInit is true when called from HandleOpenMenu. After a move, alreadyAcceptTask is
    /// replaced with the task that taskList holds at the current grid ID. A random grid whose gift
    /// was not yet rewarded requests its result. Otherwise the reward panel appears only for a
    /// nonzero task ID, a nonzero reward count and a NoTask or Complete status.
    /// </summary>
    void HandleGridEvent(bool firstInit)
    {
        Logger.Log("curGirdID : " + MyDailyTaskData.curGirdID);
        GridConfigForDailyTaskConfig gridCfg = DailyTasksConfigManager.Instance().GetGridConfigForDailyTaskConfig(MyDailyTaskData.curGirdID);
        if (!firstInit)
            MyDailyTaskData.alreadyAcceptTask = new DailyTaskStruct() { taskID = MyDailyTaskData.taskList[MyDailyTaskData.curGirdID] };
        DailyTaskStruct dailyTaskRef = MyDailyTaskData.GetCurTask_ServerRef();
        if (gridCfg.isRandGird && dailyTaskRef.curTaskStatus != (uint)TaskStatusForDailyTask.RewardTaskGift_DailyTask)
        {
            RequestRondamEventResult();
        }
        else
        {
            if (dailyTaskRef.taskID != 0 && MyDailyTaskData.GetCurRewardCount() != 0
                && (dailyTaskRef.curTaskStatus == (uint)TaskStatusForDailyTask.NoTask_DailyTask || dailyTaskRef.curTaskStatus == (uint)TaskStatusForDailyTask.CompleteTask_DailyTask))
            {
                Logger.Log("TaskID : " + dailyTaskRef.taskID);
                GUIGlobalEvent.Instance().RefreshDailyTask_GetReward(dailyTaskRef, MyDailyTaskData.curGirdID);
            }
            else
                GUIGlobalEvent.Instance().SetDailyTaskRemainCount(MyDailyTaskData.GetCanUseCount(), MyDailyTaskData.maxUseCount);
        }

    }
    void HandleOpenMenu()
    {
        // The menu opens only after taskList has been loaded; until then nothing is shown.
        if (MyDailyTaskData.taskList != null)
        {
            ComponentSingleton<DailyTasksUI>.Ins.Show();
            MyPlayerInfo info = MyPlayerInfo.Instance();
            int level_exp = ActorHelper.CalcLevelExp(info.Level);
            GUIGlobalEvent.Instance().RefreshExp(info.Exp, level_exp, false);
            HandleGridEvent(true);
            RefreshDailyTask_RewardStates(false);
        }
    }
    /// <summary>
    /// With animation, RefreshAwardState runs as the progress bar's callback. Without it, the
    /// progress and box states are set immediately.
    /// </summary>
    void RefreshDailyTask_RewardStates(bool playAnim)
    {
        if (playAnim)
        {
            GUIGlobalEvent.Instance().SetDailyTaskProgress(MyDailyTaskData.GetCurRewardCount(), MyDailyTaskData.maxRewardGridCount, RefreshAwardState);
        }
        else
        {
            GUIGlobalEvent.Instance().SetDailyTaskProgress(MyDailyTaskData.GetCurRewardCount(), MyDailyTaskData.maxRewardGridCount, null);
            RefreshAwardState();
        }
    }
    public void RefreshAwardState()
    {
        // Sets one box state per entry of roundValuableBoxStates, with the index as the box slot.
        // An empty array sets none.
        for (int i = 0, imax = MyDailyTaskData.roundValuableBoxStates.Length; i < imax; i++)
        {
            GUIGlobalEvent.Instance().SetRewardBoxState(i, MyDailyTaskData.roundValuableBoxStates[i]);
        }
    }
    void HandleInitScence()
    {
        DailyTasksManager.Instance().InitGrid();
    }

    #region DevilSquareState

    public int AllDevelSquareLeftTimes
    {
        get { return m_iDevilSquareLeftTimes; }
    }

    /// <summary>
    /// Read from the DEVIL_SQUARE_TIMES parameter. It is 0 when that config is missing.
    /// </summary>
    public int AllDevelSquareMaxTimes
    {
        get
        {
            int result = 0;
            WorldParConfig conf = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.DEVIL_SQUARE_TIMES);
            if (conf != null)
            {
                result = result + (int)conf.parValue;
            }
            return result;
        }
    }

    /// <summary>
    /// OnExit_DevilSquare removes exactly these handlers. Each enter must be paired with an exit,
    /// or the handlers would be attached twice.
    /// </summary>
    private void OnEnter_DevilSquare()
    {
        GlobalEvent.Instance().OnDevilSquareInfoRst += GameStateCity_OnDevilSquareInfoRst;
        GlobalEvent.Instance().OnDevilSquareBuyTimesRst += GameStateCity_OnDevilSquareBuyTimesRst;
        GlobalEvent.Instance().OnDevilSquareFightRst += GameStateCity_OnDevilSquareFightRst;

        GUIGlobalEventHandler.Instance().OnDevilSquareOpenDelegate += GameStateCity_OnDevilSquareOpenDelegate;
        GUIGlobalEventHandler.Instance().OnDevilSquareCloseDelegate += GameStateCity_OnDevilSquareCloseDelegate;
        GUIGlobalEventHandler.Instance().OnDevilSquareStartBattleDelegate += GameStateCity_OnDevilSquareStartBattleDelegate;
        GUIGlobalEventHandler.Instance().OnDevilSquareAddTimesDelegate += GameStateCity_OnDevilSquareAddTimesDelegate;

        GUIGlobalEventHandler.Instance().OnDevilSquareWipeoutDelegate += WipeOut;
        Init();
    }

    private void OnExit_DevilSquare()
    {
        GlobalEvent.Instance().OnDevilSquareInfoRst -= GameStateCity_OnDevilSquareInfoRst;
        GlobalEvent.Instance().OnDevilSquareBuyTimesRst -= GameStateCity_OnDevilSquareBuyTimesRst;
        GlobalEvent.Instance().OnDevilSquareFightRst -= GameStateCity_OnDevilSquareFightRst;

        GUIGlobalEventHandler.Instance().OnDevilSquareOpenDelegate -= GameStateCity_OnDevilSquareOpenDelegate;
        GUIGlobalEventHandler.Instance().OnDevilSquareCloseDelegate -= GameStateCity_OnDevilSquareCloseDelegate;
        GUIGlobalEventHandler.Instance().OnDevilSquareStartBattleDelegate -= GameStateCity_OnDevilSquareStartBattleDelegate;
        GUIGlobalEventHandler.Instance().OnDevilSquareAddTimesDelegate -= GameStateCity_OnDevilSquareAddTimesDelegate;

        GUIGlobalEventHandler.Instance().OnDevilSquareWipeoutDelegate -= WipeOut;
    }

    private void Init()
    {
    }

    /// <summary>
    /// Requests fresh info before the entrance opens. Other menus are closed and cached so that the
    /// close handler can restore them with OpenAllCacheMenus.
    /// </summary>
    public void GameStateCity_OnDevilSquareOpenDelegate()
    {
        NetworkProxy.SendDevilSquareInfoReq();

        ComponentSingleton<ActivityUI>.Ins.Hide(true);
        MenuPlatform.Ins.CloseAndCacheMenus(true);
        ComponentSingleton<DevilSquareEntranceUI>.Ins.Show();
    }

    /// <summary>
    /// Works in three stages. With no extra buys left, a hint box offers payment and closes the
    /// entrance first. Lacking the pass item, auto-buy of item 12045 runs and calls this method
    /// again as its callback. Otherwise a confirm dialog shows the VIP level, remaining buys and
    /// crystal price before the buy request is sent.
    /// </summary>
    private void GameStateCity_OnDevilSquareAddTimesDelegate()
    {
        if (m_iDevilSquareExtraBuyTimes <= 0)
        {
            string hintText = GUIHelper.ParseStringTable(1050087);
            ComponentSingleton<HintBoxExUI>.Ins.ShowHintBoxEx(hintText, GUIHelper.ParseStringTable(1050088),
                () =>
                {
                    GameStateCity_OnDevilSquareCloseDelegate();
                    GamePayManager.Instance().ShowPayUI();
            },
 GUIHelper.ParseStringTable(1050089), null
            );
            return;
        }

        bool bEnough = IsEnoughItem(1, AddTimePassport);
        if (!bEnough)
        {
            AutoBuyManager.Instance().autoBuyOne(1028002, 1, 12045, GameStateCity_OnDevilSquareAddTimesDelegate);
            return;
        }

        uint vipLevel = VipManager.Instance().VipLevel;
        int chargeCrystal = VipPlusConfigManager.Instance().GetIntData(VipPlusConfig.Type.DevilSquareBuyTimes, (int)vipLevel);
        Helper.ShowOpMsgWithOkAndCancel(1028003,
           () =>
           {
               NetworkProxy.SendDevilSquareBuyTimesReq();
           },
           null,
          VipManager.Instance().VipLevel,
          m_iDevilSquareExtraBuyTimes,
           chargeCrystal);
    }

    /// <summary>
    /// Returns true when the bag holds at least times units of the item.
    /// </summary>
    private bool IsEnoughItem(int times, uint itemId)
    {
        int raidItemCount = BagManager.Instance().getItemTotalNum(itemId);
        if (times > raidItemCount)
        {
            return false;
        }
        return true;
    }

    private void GameStateCity_OnDevilSquareStartBattleDelegate()
    {
        // With no attempts left, the player sees message 1040025 and no fight request is sent.
        if (m_iDevilSquareLeftTimes <= 0)
        {
            Helper.showOpMsgWithOK(1040025, null);
            return;
        }
        NetworkProxy.SendDevilSquareFightReq();
    }

    private void GameStateCity_OnDevilSquareInfoRst(GCMobileGetDevilSquareInfoRst msg)
    {
            // Caches the counts that the start, add-times and wipe-out checks read. The UI
            // receives the left times, the maximum from DEVIL_SQUARE_TIMES and the best wave.
            m_iDevilSquareLeftTimes = (int)msg.leftTimes;
            m_iDevilSquareExtraBuyTimes = (int)msg.leftExtraBuyTimes;
            m_iDefeatWave = (int)msg.maxWave;
            GUIGlobalEvent.Instance().SetDevilSquareChallengeTimes((int)msg.leftTimes, (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.DEVIL_SQUARE_TIMES).parValue, m_iDefeatWave);
    }

    private void GameStateCity_OnDevilSquareCloseDelegate()
    {
        ComponentSingleton<DevilSquareEntranceUI>.Ins.Hide(true);
        MenuPlatform.Ins.OpenAllCacheMenus();

    }

    private void GameStateCity_OnDevilSquareBuyTimesRst(GCMobileDevilSquareBuyTimesRst msg)
    {
        // 61000 is the only code that re-requests info, so the counts refresh through the info
        // response. Every other code is shown as a message.
        if (msg.errorCode != 61000)
        {
            Helper.showOpMsg((int)msg.errorCode);
        }
        else
        {
            NetworkProxy.SendDevilSquareInfoReq();
        }
    }

    private void GameStateCity_OnDevilSquareFightRst(GCMobileDevilSquareFightRst msg)
    {
        // Any code other than 60000 is shown as an operation message.
        if (msg.errCode != 60000)
        {
            Helper.showOpMsg((int)msg.errCode);
        }
    }

    /// <summary>
    /// Checks run in order: left attempts, a VIP level of at least the DEVILSQUARE_WIPE_VIPLEVEL
    /// value (no limit when that config is missing, silent return when too low), a positive best
    /// wave, then tickets. A ticket shortfall is auto-bought with WipeOut as the callback; for
    /// example, needing 3 while holding 1 buys 2.
    /// </summary>
    private void WipeOut()
    {
        if (m_iDevilSquareLeftTimes <= 0)
        {
            Helper.showOpMsgWithOK(1040025, null);
            return;
        }
        WorldParConfig conf = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.DEVILSQUARE_WIPE_VIPLEVEL);
        if (conf != null)
        {
            uint vipLevel = VipManager.Instance().VipLevel;
            if (vipLevel < conf.parValue)
            {
                return;
            }
        }

        if (m_iDefeatWave <= 0)
        {   
            return;
        }
        conf = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.DEVILSQUARE_WIPE_TICKET);

        bool bEnough = IsDevilEnoughRaidItem((int)conf.parValue);
        if (!bEnough)
        {           
            int count = (int)conf.parValue - BagManager.Instance().getItemTotalNum(12080);   
            AutoBuyManager.Instance().autoBuyOne(1028001, count, 12080, WipeOut);
            return;
        }
        WorldMapManager.Instance().HandleWipeOutLevel(devilSquareLevelId, 1, WorldMapManager.ELevelType.DevilSquareLevel, EMobileCopyDiffcult.ECopyDiffcultNormal);
    }

    /// <summary>
    /// Same comparison as IsEnoughItem, but always for item 12080.
    /// </summary>
    private bool IsDevilEnoughRaidItem(int times)
    {
        int raidItemCount = BagManager.Instance().getItemTotalNum(12080);
        if (times > raidItemCount)
        {
            return false;
        }
        return true;
    }

    #endregion DevilSquareState

    #region DungeonBoss

    private void OnEnter_DungeonBoss()
    {
        // Attaches the dungeon-boss UI requests and the boss info response. OnExit_DungeonBoss
        // removes the same three handlers.
        GUIGlobalEventHandler.Instance().OnRequestDungeonBossInfo += HandlerRequestDungeonBossInfo;
        GUIGlobalEventHandler.Instance().OnRequestEnterDungeonBossFight +=
            HandlerRequestEnterDungeonBossFight;

        GlobalEvent.Instance().OnKindomBossInfoRst += HandlerKindomBossInfoRst;
    }

    private void OnExit_DungeonBoss()
    {
        GUIGlobalEventHandler.Instance().OnRequestDungeonBossInfo -= HandlerRequestDungeonBossInfo;
        GUIGlobalEventHandler.Instance().OnRequestEnterDungeonBossFight -=
            HandlerRequestEnterDungeonBossFight;
        GlobalEvent.Instance().OnKindomBossInfoRst -= HandlerKindomBossInfoRst;
    }

    #endregion
}
