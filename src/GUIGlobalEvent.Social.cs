/*
 * Passes daily-task, popup, settings, chat, loading and battle display updates from callers to
 * attached handlers. Every public method has the same shape: read its event, do nothing if no
 * handler is attached, otherwise invoke all handlers synchronously with the arguments as received.
 * RefreshCoin differs by turning its number into text before raising, and GetDialogBtnIsShow is
 * the only method that returns a value, taken from its handlers. Several methods raise an event
 * whose name does not follow the method name, so a search for subscribers has to use the event
 * name. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEvent
{
    public void ActiveDailyTask_BeginBtn(bool active)
    {
        // With no handler attached, the requested active state is dropped; the method keeps no
        // copy to replay to a handler that attaches later.
        if (OnActiveDailyTask_BeginBtn != null)
        {
            OnActiveDailyTask_BeginBtn(active);
        }
    }

    public delegate void ActiveDailyTask_BeginBtnHandler(bool active);

    public event ActiveDailyTask_BeginBtnHandler OnActiveDailyTask_BeginBtn;

    public void DailyTaskBoxModlePressEvent(Vector2 screenPressPos, int position)
    {
        if (OnDailyTaskBoxModlePressEvent != null)
        {
            // Vector2 is a struct, so each handler receives its own copy of screenPressPos;
            // changing it inside a handler affects neither the caller nor other handlers.
            OnDailyTaskBoxModlePressEvent(screenPressPos, position);
        }
    }

    public delegate void DailyTaskBoxModlePressEventHandler(Vector2 screenPressPos, int position);

    public event DailyTaskBoxModlePressEventHandler OnDailyTaskBoxModlePressEvent;

    public void DailyTaskGridHintPressEvent(bool press)
    {
        if (OnDailyTaskGridHintPressEvent != null)
        {
            // press is the only value sent, so a handler sees each press and release as separate
            // calls and must keep any pressed state itself.
            OnDailyTaskGridHintPressEvent(press);
        }
    }

    public delegate void DailyTaskGridHintPressEventHandler(bool press);

    public event DailyTaskGridHintPressEventHandler OnDailyTaskGridHintPressEvent;

    public void FlyMissionScroll(Transform missionScroll, EventDelegate.Callback callback)
    {
        if (OnFlyMissionScroll != null)
        {
            // callback is passed through without being called. Anything that should happen after
            // the scroll depends on a handler invoking it, and with no handler attached it never
            // runs.
            OnFlyMissionScroll(missionScroll, callback);
        }
    }

    public delegate void FlyMissionScrollHandler(Transform missionScroll, EventDelegate.Callback callback);

    public event FlyMissionScrollHandler OnFlyMissionScroll;

    public void GoldTreeBasicInfoToUIDeleagate(GCMobileGetGoldTreeInfoRst basicInfo)
    {
        if (OnGoldTreeBasicInfoToUIDeleagate != null)
        {
            // basicInfo is forwarded as received with no null check, so a handler must deal with a
            // null result itself.
            OnGoldTreeBasicInfoToUIDeleagate(basicInfo);
        }
    }

    public delegate void GoldTreeBasicInfoToUIDeleagateHandler(GCMobileGetGoldTreeInfoRst basicInfo);

    public event GoldTreeBasicInfoToUIDeleagateHandler OnGoldTreeBasicInfoToUIDeleagate;

    public void GoldTreeSuccessAnimation()
    {
        // The event checked here is OnGoldTreeSuccessAnimationDelegate, whose delegate type is
        // named GoldTreeSuccessAnimationDelegate; subscribers attach to that event, not to
        // anything named after this method.
        if (OnGoldTreeSuccessAnimationDelegate != null)
        {
            OnGoldTreeSuccessAnimationDelegate();
        }
    }

    public delegate void GoldTreeSuccessAnimationDelegate();

    public event GoldTreeSuccessAnimationDelegate OnGoldTreeSuccessAnimationDelegate;

    public void MarkEliteMemberCallBack(ulong uid, UnionMemberData.Union_Job ujob)
    {
        if (OnMarkEliteMemberCallBack != null)
        {
            // uid and ujob go out together, so a handler updates one member's entry with both
            // values in a single call.
            OnMarkEliteMemberCallBack(uid, ujob);
        }
    }

    public delegate void MarkEliteMemberCallBackHandler(ulong uid, UnionMemberData.Union_Job ujob);

    public event MarkEliteMemberCallBackHandler OnMarkEliteMemberCallBack;

    public void PopupDataToUI(PopupData[] datas, PopupDataTexture[] texts, bool isServer)
    {
        if (OnPopupDataToUI != null)
        {
            // datas and texts are separate arrays passed side by side. Their lengths are not
            // compared here, so any pairing by index is left to the handler, which must check
            // bounds.
            OnPopupDataToUI(datas, texts, isServer);
        }
    }

    public delegate void PopupDataToUIHandler(PopupData[] datas, PopupDataTexture[] texts, bool isServer);

    public event PopupDataToUIHandler OnPopupDataToUI;

    public void PopupUICloseCallback()
    {
        if (OnPopupUICloseCallback != null)
        {
            // No arguments are sent, so handlers cannot tell from this call alone which popup
            // closed.
            OnPopupUICloseCallback();
        }
    }

    public delegate void PopupUICloseCallbackHandler();

    public event PopupUICloseCallbackHandler OnPopupUICloseCallback;

    public void RefreshActionPoint(int curPoint, int maxPoint, int count)
    {
        if (OnRefreshActionPoint != null)
        {
            // No ordering such as curPoint not exceeding maxPoint is enforced. For example, 12 and
            // 10 are forwarded unchanged, along with count.
            OnRefreshActionPoint(curPoint, maxPoint, count);
        }
    }

    public delegate void RefreshActionPointHandler(int curPoint, int maxPoint, int count);

    public event RefreshActionPointHandler OnRefreshActionPoint;

    /// <summary>
    /// The screens show the amount as text.
    /// </summary>
    public void RefreshCoin(long coin)
    {
        // The conversion happens only inside this branch, so with no handler attached ToString is
        // never run.
        if (OnRefreshCoin != null)
        {
            // long.ToString() with no format gives plain digits without group separators, so
            // 1234567 becomes "1234567". A negative value such as -50 becomes "-50", with the
            // minus sign taken from the current culture.
            OnRefreshCoin(coin.ToString());
        }
    }

    /// <summary>
    /// The handler type takes a string while RefreshCoin takes a long, so handlers never see the
    /// numeric value and cannot do arithmetic on it without parsing.
    /// </summary>
    public delegate void RefreshCoinHandler(string coin);

    public event RefreshCoinHandler OnRefreshCoin;

    public void RefreshDailyTask_GetReward(DailyTaskStruct task, int gridID)
    {
        if (OnRefreshDailyTask_GetReward != null)
        {
            // gridID is not checked against any range here and task is forwarded as received, so
            // both reach handlers unchanged.
            OnRefreshDailyTask_GetReward(task, gridID);
        }
    }

    public delegate void RefreshDailyTask_GetRewardHandler(DailyTaskStruct task, int gridID);

    public event RefreshDailyTask_GetRewardHandler OnRefreshDailyTask_GetReward;

    public void RefreshDailyTasksFixedAward(int coin, int exp)
    {
        if (OnRefreshDailyTasksFixedAward != null)
        {
            OnRefreshDailyTasksFixedAward(coin, exp);
        }
    }

    public delegate void RefreshDailyTasksFixedAwardHandler(int coin, int exp);

    public event RefreshDailyTasksFixedAwardHandler OnRefreshDailyTasksFixedAward;

    public void RefreshDailyTasksStep(string stepInfo)
    {
        // This raises OnRefreshDailyTasksStepNum, whose name carries a Num suffix that the method
        // name lacks.
        if (OnRefreshDailyTasksStepNum != null)
        {
            OnRefreshDailyTasksStepNum(stepInfo);
        }
    }

    public delegate void RefreshDailyTasksStepNumHandler(string stepInfo);

    public event RefreshDailyTasksStepNumHandler OnRefreshDailyTasksStepNum;

    public void RefreshDailytaskGridHint(DailyTaskGridSpawn dtgs, Vector2 screenPressPos)
    {
        if (OnRefreshDailytaskGridHint != null)
        {
            // The grid object and the press position arrive in one call, and the Vector2 is copied
            // for each handler.
            OnRefreshDailytaskGridHint(dtgs, screenPressPos);
        }
    }

    public delegate void RefreshDailytaskGridHintHandler(DailyTaskGridSpawn dtgs, Vector2 screenPressPos);

    public event RefreshDailytaskGridHintHandler OnRefreshDailytaskGridHint;

    public void RefreshRobAndLotteryCount(int curRob, int allRob, int[] curLottery, int[] allLottery)
    {
        if (OnRefreshRobAndLotteryCount != null)
        {
            // curLottery and allLottery are separate arrays. Nothing here requires equal lengths,
            // so a handler pairing them by index must check both bounds.
            OnRefreshRobAndLotteryCount(curRob, allRob, curLottery, allLottery);
        }
    }

    public delegate void RefreshRobAndLotteryCountHandler(int curRob, int allRob, int[] curLottery, int[] allLottery);

    public event RefreshRobAndLotteryCountHandler OnRefreshRobAndLotteryCount;

    public void RefreshWipeOutDatas(List<GCMobileCopySweepRst> sweepRst, LevelMap info)
    {
        if (OnRefreshWipeOutDatas != null)
        {
            // sweepRst and info are passed by reference, so handlers share the caller's instances
            // and any change one makes is seen by the rest.
            OnRefreshWipeOutDatas(sweepRst, info);
        }
    }

    public delegate void RefreshWipeOutDatasHandler(List<GCMobileCopySweepRst> sweepRst, LevelMap info);

    public event RefreshWipeOutDatasHandler OnRefreshWipeOutDatas;

    public void RefreshWorshipButtonsState(ulong[] rolelist)
    {
        if (OnRefreshWorshipButtonsState != null)
        {
            OnRefreshWorshipButtonsState(rolelist);
        }
    }

    public delegate void RefreshWorshipButtonsStateHandler(ulong[] rolelist);

    public event RefreshWorshipButtonsStateHandler OnRefreshWorshipButtonsState;

    public void SetRoleVipInfoRst(List<RoleVipLvData> obj)
    {
        // This raises OnRoleVipInfoRstDelegate, not an event named after SetRoleVipInfoRst, so
        // subscribers attach under that name.
        if (OnRoleVipInfoRstDelegate != null)
        {
            OnRoleVipInfoRstDelegate(obj);
        }
    }

    public delegate void RoleVipInfoRstDelegate(List<RoleVipLvData> obj);

    public event RoleVipInfoRstDelegate OnRoleVipInfoRstDelegate;

    public void Set1v1Win(int medal, int intergral, bool win)
    {
        if (OnSet1v1Win != null)
        {
            // medal, intergral and win arrive in one call, so a handler receives the win flag
            // together with both figures.
            OnSet1v1Win(medal, intergral, win);
        }
    }

    public delegate void Set1v1WinHandler(int medal, int intergral, bool win);

    public event Set1v1WinHandler OnSet1v1Win;

    public void SetDailyMissionActionPoint(List<DailyMissionActionPoint> data)
    {
        // This raises OnSetDailyMissionActionPointDelegate, and the list passed in is the caller's
        // own instance.
        if (OnSetDailyMissionActionPointDelegate != null)
        {
            OnSetDailyMissionActionPointDelegate(data);
        }
    }

    public delegate void SetDailyMissionActionPointDelegate(List<DailyMissionActionPoint> data);

    public event SetDailyMissionActionPointDelegate OnSetDailyMissionActionPointDelegate;

    public void SetDailyMission(uint missionId, QualifyingGlobalRewardConfig data, EDailyMissionState state)
    {
        // This raises OnSetDailyMissionDelegate. missionId, data and state are forwarded
        // unchanged, and data is not checked for null here.
        if (OnSetDailyMissionDelegate != null)
        {
            OnSetDailyMissionDelegate(missionId, data, state);
        }
    }

    public delegate void SetDailyMissionDelegate(uint missionId, QualifyingGlobalRewardConfig data, EDailyMissionState state);

    public event SetDailyMissionDelegate OnSetDailyMissionDelegate;

    public void SetDailyMissionInnerTips(EDailyMsToggle type, int num)
    {
        // This raises OnSetDailyMissionInnerTipsDelegate, and num is forwarded without a range
        // check.
        if (OnSetDailyMissionInnerTipsDelegate != null)
        {
            OnSetDailyMissionInnerTipsDelegate(type, num);
        }
    }

    public delegate void SetDailyMissionInnerTipsDelegate(EDailyMsToggle type, int num);

    public event SetDailyMissionInnerTipsDelegate OnSetDailyMissionInnerTipsDelegate;

    public void SetDailyTaskProgress(int curCount, int maxCount, EventDelegate.Callback action)
    {
        if (OnSetDailyTaskProgress != null)
        {
            // action is handed on without being called; only a handler can run it, and with
            // several handlers attached it may run once per handler.
            OnSetDailyTaskProgress(curCount, maxCount, action);
        }
    }

    public delegate void SetDailyTaskProgressHandler(int curCount, int maxCount, EventDelegate.Callback action);

    public event SetDailyTaskProgressHandler OnSetDailyTaskProgress;

    public void SetDailyTaskRadomAward(RandGridForDailyTaskConfig rewardCfg, int count, Action callback)
    {
        if (OnSetDailyTaskRadomAward != null)
        {
            // As with action above, callback runs only if a handler invokes it; with no handler
            // attached it is never called and count is discarded.
            OnSetDailyTaskRadomAward(rewardCfg, count, callback);
        }
    }

    public delegate void SetDailyTaskRadomAwardHandler(RandGridForDailyTaskConfig rewardCfg, int count, Action callback);

    public event SetDailyTaskRadomAwardHandler OnSetDailyTaskRadomAward;

    public void SetDailyTaskRemainCount(int curCount, int maxCount)
    {
        if (OnSetDailyTaskRemainCount != null)
        {
            OnSetDailyTaskRemainCount(curCount, maxCount);
        }
    }

    public delegate void SetDailyTaskRemainCountHandler(int curCount, int maxCount);

    public event SetDailyTaskRemainCountHandler OnSetDailyTaskRemainCount;

    public void SetRewardBoxState(int position, E_DailyTask_RewardBoxState state)
    {
        // The method is named SetRewardBoxState but raises OnSetDailyTaskRewardBoxState, so
        // subscribers must look for the event name.
        if (OnSetDailyTaskRewardBoxState != null)
        {
            OnSetDailyTaskRewardBoxState(position, state);
        }
    }

    public delegate void SetDailyTaskRewardBoxStateHandler(int position, E_DailyTask_RewardBoxState state);

    public event SetDailyTaskRewardBoxStateHandler OnSetDailyTaskRewardBoxState;

    public void SetStrengthReward(List<ForgingEquipConfig> data, int iStrengthLv)
    {
        // This raises OnSetStrengthRewardDelegate, passing the caller's list instance together
        // with iStrengthLv.
        if (OnSetStrengthRewardDelegate != null)
        {
            OnSetStrengthRewardDelegate(data, iStrengthLv);
        }
    }

    public delegate void SetStrengthRewardDelegate(List<ForgingEquipConfig> data, int iStrengthLv);

    public event SetStrengthRewardDelegate OnSetStrengthRewardDelegate;

    public void SpeedySweepRefreshData(LevelMap levelMap)
    {
        if (OnSpeedySweepRefreshData != null)
        {
            OnSpeedySweepRefreshData(levelMap);
        }
    }

    public delegate void SpeedySweepRefreshDataHandler(LevelMap levelMap);

    public event SpeedySweepRefreshDataHandler OnSpeedySweepRefreshData;

    public void UILoadingHideCallback()
    {
        // No arguments are sent, so handlers only learn that the event happened, with nothing
        // about which loading view it concerns.
        if (OnUILoadingHideCallback != null)
        {
            OnUILoadingHideCallback();
        }
    }

    public delegate void UILoadingHideCallbackHandler();

    public event UILoadingHideCallbackHandler OnUILoadingHideCallback;

    public void ActiveEXButton(bool active)
    {
        if (OnActiveEXButton != null)
        {
            OnActiveEXButton(active);
        }
    }

    public delegate void ActiveEXButtonHandler(bool active);
    public event ActiveEXButtonHandler OnActiveEXButton;

    public void AddBattleHUD(Camera gameCamera, Transform headTransform, uint id, BattleHUDUI.E_HUDColor_Type colorType, BattleHUDUI.E_HUDFrame_Type frameType, string name)
    {
        if (OnAddBattleHUD != null)
        {
            // DeleteBattleHUD takes the same uint id and a head Transform, and
            // RefreshBattleHPslider and PlayEXFVXAnimation also take a head Transform. Nothing
            // here links these calls, so any matching of a later call to this one by id or
            // Transform is done by handlers.
            OnAddBattleHUD(gameCamera, headTransform, id, colorType, frameType, name);
        }
    }

    public delegate void AddBattleHUDHandler(Camera gameCamera, Transform headTransform, uint id, BattleHUDUI.E_HUDColor_Type colorType, BattleHUDUI.E_HUDFrame_Type frameType, string name);
    public event AddBattleHUDHandler OnAddBattleHUD;

    public void AddComobo(float comboLimit)
    {
        if (OnAddComobo != null)
        {
            // comboLimit is a float forwarded as is. ResetComobo below carries no value, so the
            // two events only pair up if handlers treat them that way.
            OnAddComobo(comboLimit);
        }
    }

    public delegate void AddComoboHandler(float comboLimit);
    public event AddComoboHandler OnAddComobo;

    public void DeleteBattleHUD(uint id, Transform headTransform)
    {
        if (OnDeleteBattleHUD != null)
        {
            // Both id and headTransform are sent, so a handler can match the entry by either
            // value.
            OnDeleteBattleHUD(id, headTransform);
        }
    }

    public delegate void DeleteBattleHUDHandler(uint id, Transform headTransform);
    public event DeleteBattleHUDHandler OnDeleteBattleHUD;

    public void DisactiveCancelTMBtn()
    {
        if (OnDisactiveCancelTMBtn != null)
        {
            OnDisactiveCancelTMBtn();
        }
    }

    public delegate void DisactiveCancelTMBtnHandler();
    public event DisactiveCancelTMBtnHandler OnDisactiveCancelTMBtn;

    public void EscorPolicyshowResult(EscortResultType result, uint currentEscortId, string remotePlayerName, E_JOB_TYPE remotePlayerJob, bool isLooting)
    {
        if (OnEscorPolicyshowResult != null)
        {
            // All five values arrive together; remotePlayerName is not checked for null, and
            // isLooting travels alongside result.
            OnEscorPolicyshowResult(result, currentEscortId, remotePlayerName, remotePlayerJob, isLooting);
        }
    }

    public delegate void EscorPolicyshowResultHandler(EscortResultType result, uint currentEscortId, string remotePlayerName, E_JOB_TYPE remotePlayerJob, bool isLooting);
    public event EscorPolicyshowResultHandler OnEscorPolicyshowResult;

    public void GetBranchTaskRst(BranchTaskInfo tasksInfo)
    {
        if (OnGetBranchTaskRst != null)
        {
            OnGetBranchTaskRst(tasksInfo);
        }
    }

    public delegate void GetBranchTaskRstHandler(BranchTaskInfo tasksInfo);
    public event GetBranchTaskRstHandler OnGetBranchTaskRst;

    public bool GetDialogBtnIsShow()
    {
        // The && short-circuits, so with no handler attached the result is false and nothing is
        // called. With several handlers, all of them run in order but only the last one's return
        // value is returned; handlers returning true then false give false.
        return OnGetDialogBtnIsShow != null && OnGetDialogBtnIsShow();
    }

    /// <summary>
    /// The only handler type in this class with a return value, which is why GetDialogBtnIsShow can
    /// return a result.
    /// </summary>
    public delegate bool GetDialogBtnIsShowHandler();
    public event GetDialogBtnIsShowHandler OnGetDialogBtnIsShow;

    public void GetValueableBoxRes(ItemInOpenValueableBoxReward[] reward)
    {
        if (OnGetValueableBoxRes != null)
        {
            OnGetValueableBoxRes(reward);
        }
    }

    public delegate void GetValueableBoxResHandler(ItemInOpenValueableBoxReward[] reward);
    public event GetValueableBoxResHandler OnGetValueableBoxRes;

    public void HideInveiteChat(int bigWorldID, int teamID)
    {
        if (OnHideInveiteChat != null)
        {
            // bigWorldID and teamID are both forwarded, so a handler can identify the invitation
            // by the pair rather than by one id.
            OnHideInveiteChat(bigWorldID, teamID);
        }
    }

    public delegate void HideInveiteChatHandler(int bigWorldID, int teamID);
    public event HideInveiteChatHandler OnHideInveiteChat;

    public void HpWarnning(bool bShow, BattleHUDUI.E_HPWarningSpeed speed)
    {
        if (OnHpWarnning != null)
        {
            // bShow and speed go together; speed is still sent when bShow is false.
            OnHpWarnning(bShow, speed);
        }
    }

    public delegate void HpWarnningHandler(bool bShow, BattleHUDUI.E_HPWarningSpeed speed);
    public event HpWarnningHandler OnHpWarnning;

    public void OpenDungeonUI(bool isUnionOwner, int selfUnionID, int ownerUnionID, string ownerUnionName, bool isKindomBossOpening, List<DungeonBossData> dungeonBossList, bool isUnionBoss, int selfUnionMoney)
    {
        if (OnOpenDungeonUI != null)
        {
            // Eight arguments pass through in one call. dungeonBossList is the caller's List
            // instance, shared with every handler, and ownerUnionName is not checked for null.
            OnOpenDungeonUI(isUnionOwner, selfUnionID, ownerUnionID, ownerUnionName, isKindomBossOpening, dungeonBossList, isUnionBoss, selfUnionMoney);
        }
    }

    public delegate void OpenDungeonUIHandler(bool isUnionOwner, int selfUnionID, int ownerUnionID, string ownerUnionName, bool isKindomBossOpening, List<DungeonBossData> dungeonBossList, bool isUnionBoss, int selfUnionMoney);
    public event OpenDungeonUIHandler OnOpenDungeonUI;

    public void OpenValueableBoxInfoRes(uint[] nextClickTime, ushort[] todayOpenTimes)
    {
        if (OnOpenValueableBoxInfoRes != null)
        {
            // nextClickTime holds uint entries and todayOpenTimes ushort entries, so each open
            // count is capped at 65535. The two array lengths are not compared here.
            OnOpenValueableBoxInfoRes(nextClickTime, todayOpenTimes);
        }
    }

    public delegate void OpenValueableBoxInfoResHandler(uint[] nextClickTime, ushort[] todayOpenTimes);
    public event OpenValueableBoxInfoResHandler OnOpenValueableBoxInfoRes;

    public void PlayEXFVXAnimation(Transform headTransform)
    {
        if (OnPlayEXFVXAnimation != null)
        {
            OnPlayEXFVXAnimation(headTransform);
        }
    }

    public delegate void PlayEXFVXAnimationHandler(Transform headTransform);
    public event PlayEXFVXAnimationHandler OnPlayEXFVXAnimation;

    public void PopupRedTip(bool arg0)
    {
        if (OnPopupRedTip != null)
        {
            // arg0 is the only value sent; nothing here records it for handlers that attach later.
            OnPopupRedTip(arg0);
        }
    }

    public delegate void PopupRedTipHandler(bool arg0);
    public event PopupRedTipHandler OnPopupRedTip;

    public void RefreshAchievementList(AchievementItem[] uiItemArr)
    {
        if (OnRefreshAchievementList != null)
        {
            // The array is shared by reference with every handler, and RefreshAchievementitem
            // below sends a single element with an index instead.
            OnRefreshAchievementList(uiItemArr);
        }
    }

    public delegate void RefreshAchievementListHandler(AchievementItem[] uiItemArr);
    public event RefreshAchievementListHandler OnRefreshAchievementList;

    public void RefreshAchievementitem(AchievementItem itm, int index)
    {
        if (OnRefreshAchievementitem != null)
        {
            // index is not checked against any list length here, so a handler indexing into its
            // own collection must check the bounds.
            OnRefreshAchievementitem(itm, index);
        }
    }

    public delegate void RefreshAchievementitemHandler(AchievementItem itm, int index);
    public event RefreshAchievementitemHandler OnRefreshAchievementitem;

    public void RefreshBattleHPslider(Transform headTransform, int iHP, int iMaxHP)
    {
        if (OnRefreshBattleHPslider != null)
        {
            // No clamping is done, so an iHP above iMaxHP or below zero reaches the handler
            // unchanged. Any fill ratio, such as 30 of 120 giving 0.25, is worked out by the
            // handler, which must also guard against a zero iMaxHP.
            OnRefreshBattleHPslider(headTransform, iHP, iMaxHP);
        }
    }

    public delegate void RefreshBattleHPsliderHandler(Transform headTransform, int iHP, int iMaxHP);
    public event RefreshBattleHPsliderHandler OnRefreshBattleHPslider;

    public void RefreshEXFillAmount(int rage, int maxRage)
    {
        if (OnRefreshEXFillAmount != null)
        {
            // rage and maxRage arrive unclamped, so the handler must cope with rage above maxRage
            // and with a zero maxRage.
            OnRefreshEXFillAmount(rage, maxRage);
        }
    }

    public delegate void RefreshEXFillAmountHandler(int rage, int maxRage);
    public event RefreshEXFillAmountHandler OnRefreshEXFillAmount;

    public void RefreshKnowledge(uint arg0)
    {
        if (OnRefreshKnowledge != null)
        {
            OnRefreshKnowledge(arg0);
        }
    }

    public delegate void RefreshKnowledgeHandler(uint arg0);
    public event RefreshKnowledgeHandler OnRefreshKnowledge;

    public void RefreshLoadingSlider(float percent)
    {
        if (OnRefreshLoadingSlider != null)
        {
            // percent is forwarded without clamping, and whether it is a fraction or out of 100 is
            // not fixed by this method.
            OnRefreshLoadingSlider(percent);
        }
    }

    public delegate void RefreshLoadingSliderHandler(float percent);
    public event RefreshLoadingSliderHandler OnRefreshLoadingSlider;

    public void RefreshMiddleHp(uint id, int iLastHP, int iCurHP, int maxHP, string name, int level, EMonsterType monsterType)
    {
        if (OnRefreshMiddleHp != null)
        {
            // Both iLastHP and iCurHP are sent, so a handler can work out the change itself: 80
            // then 50 is a drop of 30.
            OnRefreshMiddleHp(id, iLastHP, iCurHP, maxHP, name, level, monsterType);
        }
    }

    public delegate void RefreshMiddleHpHandler(uint id, int iLastHP, int iCurHP, int maxHP, string name, int level, EMonsterType monsterType);
    public event RefreshMiddleHpHandler OnRefreshMiddleHp;

    public void ResetComobo()
    {
        if (OnResetComobo != null)
        {
            // No value is sent; this is the reset counterpart to AddComobo.
            OnResetComobo();
        }
    }

    public delegate void ResetComoboHandler();
    public event ResetComoboHandler OnResetComobo;

    public void RoutineMissionTip(bool show)
    {
        if (OnRoutineMissionTip != null)
        {
            // show is the only value sent, and nothing is stored, so a handler attaching later
            // does not learn the current state.
            OnRoutineMissionTip(show);
        }
    }

    public delegate void RoutineMissionTipHandler(bool show);
    public event RoutineMissionTipHandler OnRoutineMissionTip;

    public void SetActionPointUIInit(int addApTimes, string content, long cost_crystal, int add_ap)
    {
        if (OnSetActionPointUIInit != null)
        {
            // cost_crystal is a long while addApTimes and add_ap are ints; each keeps its width,
            // and content may be null.
            OnSetActionPointUIInit(addApTimes, content, cost_crystal, add_ap);
        }
    }

    public delegate void SetActionPointUIInitHandler(int addApTimes, string content, long cost_crystal, int add_ap);
    public event SetActionPointUIInitHandler OnSetActionPointUIInit;

    public void SetActionPointUIRecover(int nextAddOneApTime, int fullTime)
    {
        if (OnSetActionPointUIRecover != null)
        {
            // nextAddOneApTime and fullTime are ints forwarded as is, and their unit is not fixed
            // by this method.
            OnSetActionPointUIRecover(nextAddOneApTime, fullTime);
        }
    }

    public delegate void SetActionPointUIRecoverHandler(int nextAddOneApTime, int fullTime);
    public event SetActionPointUIRecoverHandler OnSetActionPointUIRecover;

    public void SetArtQualityToggle(bool bArt)
    {
        // This and the other toggle methods each forward one bool and store nothing, so the
        // current setting has to be kept by the caller or a handler; calling twice with the same
        // value raises twice.
        if (OnSetArtQualityToggle != null)
        {
            OnSetArtQualityToggle(bArt);
        }
    }

    public delegate void SetArtQualityToggleHandler(bool bArt);
    public event SetArtQualityToggleHandler OnSetArtQualityToggle;

    public void SetAutoBtnState(bool show, E_AutoBattle_Type autoFightType)
    {
        if (OnSetAutoBtnState != null)
        {
            // autoFightType is sent even when show is false, so handlers receive both values on
            // every call.
            OnSetAutoBtnState(show, autoFightType);
        }
    }

    public delegate void SetAutoBtnStateHandler(bool show, E_AutoBattle_Type autoFightType);
    public event SetAutoBtnStateHandler OnSetAutoBtnState;

    public void SetBattleHit(string strTipTemp)
    {
        if (OnSetBattleHit != null)
        {
            // strTipTemp is forwarded without a null or empty check.
            OnSetBattleHit(strTipTemp);
        }
    }

    public delegate void SetBattleHitHandler(string strTipTemp);
    public event SetBattleHitHandler OnSetBattleHit;

    public void SetMusicToggle(bool bMusic)
    {
        if (OnSetMusicToggle != null)
        {
            OnSetMusicToggle(bMusic);
        }
    }

    public delegate void SetMusicToggleHandler(bool bMusic);
    public event SetMusicToggleHandler OnSetMusicToggle;

    public void SetRedPointTip(bool arg0, CommonUI.EButtonType variant)
    {
        if (OnSetRedPointTip != null)
        {
            // One event serves every CommonUI.EButtonType, so each handler receives calls for all
            // variants and must filter on variant itself.
            OnSetRedPointTip(arg0, variant);
        }
    }

    public delegate void SetRedPointTipHandler(bool arg0, CommonUI.EButtonType variant);
    public event SetRedPointTipHandler OnSetRedPointTip;

    public void SetRefreshDetailVip(int targetLevel, uint getRewards, uint getDailyRewards, int dailyStartVip)
    {
        if (OnSetRefreshDetailVip != null)
        {
            // getRewards and getDailyRewards are uint while targetLevel and dailyStartVip are int,
            // and each is forwarded with its own type.
            OnSetRefreshDetailVip(targetLevel, getRewards, getDailyRewards, dailyStartVip);
        }
    }

    public delegate void SetRefreshDetailVipHandler(int targetLevel, uint getRewards, uint getDailyRewards, int dailyStartVip);
    public event SetRefreshDetailVipHandler OnSetRefreshDetailVip;

    public void SetSoundToggle(bool bSFX)
    {
        if (OnSetSoundToggle != null)
        {
            OnSetSoundToggle(bSFX);
        }
    }

    public delegate void SetSoundToggleHandler(bool bSFX);
    public event SetSoundToggleHandler OnSetSoundToggle;

    public void SetUIAnimationToggle(bool uiAnimationIsOpen)
    {
        if (OnSetUIAnimationToggle != null)
        {
            OnSetUIAnimationToggle(uiAnimationIsOpen);
        }
    }

    public delegate void SetUIAnimationToggleHandler(bool uiAnimationIsOpen);
    public event SetUIAnimationToggleHandler OnSetUIAnimationToggle;

    public void SetVoiceToggle(bool bVoice)
    {
        if (OnSetVoiceToggle != null)
        {
            OnSetVoiceToggle(bVoice);
        }
    }

    public delegate void SetVoiceToggleHandler(bool bVoice);
    public event SetVoiceToggleHandler OnSetVoiceToggle;

    public void ShowChatData(ChatData data)
    {
        if (OnShowChatData != null)
        {
            // data is passed through as received and is not checked for null.
            OnShowChatData(data);
        }
    }

    public delegate void ShowChatDataHandler(ChatData data);
    public event ShowChatDataHandler OnShowChatData;

    public void ShowMissionHUD(UIMissionData data, Action guideCallBack)
    {
        if (OnShowMissionHUD != null)
        {
            // guideCallBack is handed on without being called; only a handler can run it, and with
            // no handler attached it never runs.
            OnShowMissionHUD(data, guideCallBack);
        }
    }

    public delegate void ShowMissionHUDHandler(UIMissionData data, Action guideCallBack);
    public event ShowMissionHUDHandler OnShowMissionHUD;

    public void ShowNPCButtonBtn(bool show)
    {
        if (OnShowNPCButtonBtn != null)
        {
            // show is forwarded as is; nothing here tracks whether the button is already shown.
            OnShowNPCButtonBtn(show);
        }
    }

    public delegate void ShowNPCButtonBtnHandler(bool show);
    public event ShowNPCButtonBtnHandler OnShowNPCButtonBtn;

    public void ShowTidyPackTip(bool arg0)
    {
        if (OnShowTidyPackTip != null)
        {
            // arg0 is the only value sent, and with no handler attached the call leaves no trace.
            OnShowTidyPackTip(arg0);
        }
    }

    public delegate void ShowTidyPackTipHandler(bool arg0);
    public event ShowTidyPackTipHandler OnShowTidyPackTip;
}
