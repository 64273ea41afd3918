/*
 * Relays daily-task, achievement, VIP, sign-in, chat, dialog, settings and main-menu requests from
 * UI code to subscribers. Each goes through a public raise method paired with a nested delegate
 * type and an event. The raise method checks that at least one handler is attached and then
 * invokes the list in subscription order with its arguments untouched; with none attached the call
 * does nothing and the caller cannot tell. Nothing is cached, so a SetMusic call made before any
 * listener attaches is lost rather than replayed. A handler that throws stops the handlers after
 * it and passes the exception back to the raiser.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEventHandler
{
    /// <summary>
    /// Achievementid is passed as an int with no lookup or range check, so an unknown id reaches
    /// every subscriber unchanged.
    /// </summary>
    public void AchievementPrizes(int Achievementid)
    {
        if (OnAchievementPrizes != null)
        {
            OnAchievementPrizes(Achievementid);
        }
    }

    public delegate void AchievementPrizesHandler(int Achievementid);

    public event AchievementPrizesHandler OnAchievementPrizes;

    /// <summary>
    /// The event this raises is named OnActionPointCancelDelegate, not OnActionPointCancel, and the
    /// confirm event below follows the same pattern, so subscribers must use those exact names.
    /// </summary>
    public void ActionPointCancel()
    {
        if (OnActionPointCancelDelegate != null)
        {
            OnActionPointCancelDelegate();
        }
    }

    public delegate void ActionPointCancelDelegate();

    public event ActionPointCancelDelegate OnActionPointCancelDelegate;

    public void ActionPointConfirm()
    {
        if (OnActionPointConfirmDelegate != null)
        {
            OnActionPointConfirmDelegate();
        }
    }

    public delegate void ActionPointConfirmDelegate();

    public event ActionPointConfirmDelegate OnActionPointConfirmDelegate;

    public void AddActionPoint()
    {
        if (OnAddActionPoint != null)
        {
            OnAddActionPoint();
        }
    }

    public delegate void AddActionPointHandler();

    public event AddActionPointHandler OnAddActionPoint;

    public void AutoBattleClick()
    {
        if (OnAutoBattleClick != null)
        {
            OnAutoBattleClick();
        }
    }

    public delegate void AutoBattleClickHandler();

    public event AutoBattleClickHandler OnAutoBattleClick;

    /// <summary>
    /// No queue is held here; the method forwards one E_ChatType value, and the subscriber decides
    /// what checking that chat type means.
    /// </summary>
    public void CheckChatQueue(E_ChatType type)
    {
        if (OnCheckChatQueue != null)
        {
            OnCheckChatQueue(type);
        }
    }

    public delegate void CheckChatQueueHandler(E_ChatType type);

    public event CheckChatQueueHandler OnCheckChatQueue;

    public void ClickDialogSkip()
    {
        if (OnClickDialogSkip != null)
        {
            OnClickDialogSkip();
        }
    }

    public delegate void ClickDialogSkipHandler();

    public event ClickDialogSkipHandler OnClickDialogSkip;

    public void CloseDailyTasksMenu()
    {
        if (OnCloseDailyTasksMenu != null)
        {
            OnCloseDailyTasksMenu();
        }
    }

    public delegate void CloseDailyTasksMenuHandler();

    public event CloseDailyTasksMenuHandler OnCloseDailyTasksMenu;

    public void CloseVipUI()
    {
        if (OnCloseVipUIDelegate != null)
        {
            OnCloseVipUIDelegate();
        }
    }

    public delegate void CloseVipUIDelegate();

    public event CloseVipUIDelegate OnCloseVipUIDelegate;

    /// <summary>
    /// visible and count travel together unchanged, so a hide call still carries a count and a show
    /// call with a zero count is passed on as is. DailyMissionStrengthRewardTip below has the same
    /// shape but a separate event, so raising one never reaches the other's listeners.
    /// </summary>
    public void DailyMissionApTip(bool visible, int count)
    {
        if (OnDailyMissionApTipDelegate != null)
        {
            OnDailyMissionApTipDelegate(visible, count);
        }
    }

    public delegate void DailyMissionApTipDelegate(bool visible, int count);

    public event DailyMissionApTipDelegate OnDailyMissionApTipDelegate;

    public void DailyMissionStrengthRewardTip(bool visible, int count)
    {
        if (OnDailyMissionStrengthRewardTip != null)
        {
            OnDailyMissionStrengthRewardTip(visible, count);
        }
    }

    public delegate void DailyMissionStrengthRewardTipHandler(bool visible, int count);

    public event DailyMissionStrengthRewardTipHandler OnDailyMissionStrengthRewardTip;

    public void ExamineRoutineTaskRedTip()
    {
        if (OnExamineRoutineTaskRedTip != null)
        {
            OnExamineRoutineTaskRedTip();
        }
    }

    public delegate void ExamineRoutineTaskRedTipDelegate();

    public event ExamineRoutineTaskRedTipDelegate OnExamineRoutineTaskRedTip;

    /// <summary>
    /// The name starts with Set, but the method only raises OnExchangeInMainUISendRequesetDelegate
    /// and sets no value here.
    /// </summary>
    public void SetExchangeInMainUISendRequeset()
    {
        if (OnExchangeInMainUISendRequesetDelegate != null)
        {
            OnExchangeInMainUISendRequesetDelegate();
        }
    }

    public delegate void ExchangeInMainUISendRequesetDelegate();

    public event ExchangeInMainUISendRequesetDelegate OnExchangeInMainUISendRequesetDelegate;

    public void GetBoxAwardDailyTask(int position)
    {
        if (OnGetBoxAwardDailyTask != null)
        {
            OnGetBoxAwardDailyTask(position);
        }
    }

    public delegate void GetBoxAwardDailyTaskHandler(int position);

    public event GetBoxAwardDailyTaskHandler OnGetBoxAwardDailyTask;

    /// <summary>
    /// activityId is a ushort, so a caller holding a wider id must narrow it to 0 to 65535 before
    /// calling.
    /// </summary>
    public void GetExchangeInMainReward(ushort activityId)
    {
        if (OnGetExchangeInMainRewardDelegate != null)
        {
            OnGetExchangeInMainRewardDelegate(activityId);
        }
    }

    public delegate void GetExchangeInMainRewardDelegate(ushort activityId);

    public event GetExchangeInMainRewardDelegate OnGetExchangeInMainRewardDelegate;

    public void GetSignSysGift()
    {
        if (OnGetSignSysGiftDelegate != null)
        {
            OnGetSignSysGiftDelegate();
        }
    }

    public delegate void GetSignSysGiftDelegate();

    public event GetSignSysGiftDelegate OnGetSignSysGiftDelegate;

    public void GetVipReward()
    {
        if (OnGetVipRewardDelegate != null)
        {
            OnGetVipRewardDelegate();
        }
    }

    public delegate void GetVipRewardDelegate();

    public event GetVipRewardDelegate OnGetVipRewardDelegate;

    /// <summary>
    /// NextVipShow and PreviousVipShow keep no page index here. Each raise is a bare step signal,
    /// and the subscriber holds the position and any bounds.
    /// </summary>
    public void NextVipShow()
    {
        if (OnNextVipShowDelegate != null)
        {
            OnNextVipShowDelegate();
        }
    }

    public delegate void NextVipShowDelegate();

    public event NextVipShowDelegate OnNextVipShowDelegate;

    /// <summary>
    /// Despite the On prefix, this is a raise method like the others. Its event is named
    /// OnOnOpenMainUIBC, so subscribers attach to that name, not to this method.
    /// </summary>
    public void OnOpenMainUIBC()
    {
        if (OnOnOpenMainUIBC != null)
        {
            OnOnOpenMainUIBC();
        }
    }

    public delegate void OnOpenMainUIBCHandler();

    public event OnOpenMainUIBCHandler OnOnOpenMainUIBC;

    public void OpenAchievementMenu()
    {
        if (OnOpenAchievementMenu != null)
        {
            OnOpenAchievementMenu();
        }
    }

    public delegate void OpenAchievementMenuHandler();

    public event OpenAchievementMenuHandler OnOpenAchievementMenu;

    public void OpenAllianceMenu()
    {
        if (OnOpenAllianceMenu != null)
        {
            OnOpenAllianceMenu();
        }
    }

    public delegate void OpenAllianceMenuHandler();

    public event OpenAllianceMenuHandler OnOpenAllianceMenu;

    public void OpenChatMenu()
    {
        if (OnOpenChatMenu != null)
        {
            OnOpenChatMenu();
        }
    }

    public delegate void OpenChatMenuHandler();

    public event OpenChatMenuHandler OnOpenChatMenu;

    /// <summary>
    /// The daily-task board's callers ask for it by this name; the town listens as OnOpenDailyTasksMenu.
    /// </summary>
    public void OpenDailyTaskMenu()
    {
        if (OnOpenDailyTasksMenu != null)
        {
            OnOpenDailyTasksMenu();
        }
    }

    public delegate void OpenDailyTasksMenuHandler();

    public event OpenDailyTasksMenuHandler OnOpenDailyTasksMenu;

    public void OpenDradonMenu()
    {
        if (OnOpenDradonMenu != null)
        {
            OnOpenDradonMenu();
        }
    }

    public delegate void OpenDradonMenuHandler();

    public event OpenDradonMenuHandler OnOpenDradonMenu;

    public void OpenMailMenu()
    {
        if (OnOpenMailMenu != null)
        {
            OnOpenMailMenu();
        }
    }

    public delegate void OpenMailMenuHandler();

    public event OpenMailMenuHandler OnOpenMailMenu;

    public void OpenMainMenu()
    {
        if (OnOpenMainMenu != null)
        {
            OnOpenMainMenu();
        }
    }

    public delegate void OpenMainMenuHandler();

    public event OpenMainMenuHandler OnOpenMainMenu;

    public void OpenMayaTrainMenu()
    {
        if (OnOpenMayaTrainMenu != null)
        {
            OnOpenMayaTrainMenu();
        }
    }

    public delegate void OpenMayaTrainMenuHandler();

    public event OpenMayaTrainMenuHandler OnOpenMayaTrainMenu;

    public void OpenPopupMenu()
    {
        if (OnOpenPopupMenu != null)
        {
            OnOpenPopupMenu();
        }
    }

    public delegate void OpenPopupMenuHandler();

    public event OpenPopupMenuHandler OnOpenPopupMenu;

    public void OpenSetting()
    {
        if (OnOpenSetting != null)
        {
            OnOpenSetting();
        }
    }

    public delegate void OpenSettingHandler();

    public event OpenSettingHandler OnOpenSetting;

    /// <summary>
    /// isDaily is forwarded without change, and this method does not open anything itself.
    /// </summary>
    public void OpenVipSencondView(bool isDaily)
    {
        if (OnOpenVipSencondViewDelegate != null)
        {
            OnOpenVipSencondViewDelegate(isDaily);
        }
    }

    public delegate void OpenVipSencondViewDelegate(bool isDaily);

    public event OpenVipSencondViewDelegate OnOpenVipSencondViewDelegate;

    public void PreviousVipShow()
    {
        if (OnPreviousVipShowDelegate != null)
        {
            OnPreviousVipShowDelegate();
        }
    }

    public delegate void PreviousVipShowDelegate();

    public event PreviousVipShowDelegate OnPreviousVipShowDelegate;

    /// <summary>
    /// type is a plain int with no enum or range check, so any value the caller passes reaches
    /// OnQuickLinksTask.
    /// </summary>
    public void QuickLinksTask(int type)
    {
        if (OnQuickLinksTask != null)
        {
            OnQuickLinksTask(type);
        }
    }

    public delegate void QuickLinksTaskDelegate(int type);

    public event QuickLinksTaskDelegate OnQuickLinksTask;

    public void RechargeVip()
    {
        if (OnRechargeVipDelegate != null)
        {
            OnRechargeVipDelegate();
        }
    }

    public delegate void RechargeVipDelegate();

    public event RechargeVipDelegate OnRechargeVipDelegate;

    public void RequestAbandonTask()
    {
        if (OnRequestAbandonTask != null)
        {
            OnRequestAbandonTask();
        }
    }

    public delegate void RequestAbandonTaskHandler();

    public event RequestAbandonTaskHandler OnRequestAbandonTask;

    public void RequestAwardDialog()
    {
        if (OnRequestAwardDialog != null)
        {
            OnRequestAwardDialog();
        }
    }

    public delegate void RequestAwardDialogHandler();

    public event RequestAwardDialogHandler OnRequestAwardDialog;

    public void RequestCompleteTaskRN()
    {
        if (OnRequestCompleteTaskRN != null)
        {
            OnRequestCompleteTaskRN();
        }
    }

    public delegate void RequestCompleteTaskRNHandler();

    public event RequestCompleteTaskRNHandler OnRequestCompleteTaskRN;

    public void RequestExitDialog()
    {
        if (OnRequestExitDialog != null)
        {
            OnRequestExitDialog();
        }
    }

    public delegate void RequestExitDialogHandler();

    public event RequestExitDialogHandler OnRequestExitDialog;

    public void RequestGetTaskGiftByDailyTask()
    {
        if (OnRequestGetTaskGiftByDailyTask != null)
        {
            OnRequestGetTaskGiftByDailyTask();
        }
    }

    public delegate void RequestGetTaskGiftByDailyTaskHandler();

    public event RequestGetTaskGiftByDailyTaskHandler OnRequestGetTaskGiftByDailyTask;

    public void RequestGoToDoDailyTask()
    {
        if (OnRequestGoToDoDailyTask != null)
        {
            OnRequestGoToDoDailyTask();
        }
    }

    public delegate void RequestGoToDoDailyTaskHandler();

    public event RequestGoToDoDailyTaskHandler OnRequestGoToDoDailyTask;

    public void RequestNextDialog()
    {
        if (OnRequestNextDialog != null)
        {
            OnRequestNextDialog();
        }
    }

    public delegate void RequestNextDialogHandler();

    public event RequestNextDialogHandler OnRequestNextDialog;

    /// <summary>
    /// Passes true or false straight through. Repeated calls with the same value raise the event
    /// each time, because no previous state is compared.
    /// </summary>
    public void RequestSetUIAnimationState(bool state)
    {
        if (OnRequestSetUIAnimationStateDelegate != null)
        {
            OnRequestSetUIAnimationStateDelegate(state);
        }
    }

    public delegate void RequestSetUIAnimationStateDelegate(bool state);

    public event RequestSetUIAnimationStateDelegate OnRequestSetUIAnimationStateDelegate;

    /// <summary>
    /// The suggestion text is forwarded as given, including null or empty strings, with no trimming
    /// or length limit here.
    /// </summary>
    public void RequestSubmitSuggestion(string context)
    {
        if (OnRequestSubmitSuggestion != null)
        {
            OnRequestSubmitSuggestion(context);
        }
    }

    public delegate void RequestSubmitSuggestionHandler(string context);

    public event RequestSubmitSuggestionHandler OnRequestSubmitSuggestion;

    public void RequestupDateOnlieneState()
    {
        if (OnRequestupDateOnlieneState != null)
        {
            OnRequestupDateOnlieneState();
        }
    }

    public delegate void RequestupDateOnlieneStateHandler();

    public event RequestupDateOnlieneStateHandler OnRequestupDateOnlieneState;

    /// <summary>
    /// Forwards a GUIMenuConfig.E_UINameType value. Any integer cast to that enum type also passes
    /// through, since enum arguments are not range-checked.
    /// </summary>
    public void RevieceOpenMenuEnum(GUIMenuConfig.E_UINameType menuType)
    {
        if (OnRevieceOpenMenuEnum != null)
        {
            OnRevieceOpenMenuEnum(menuType);
        }
    }

    public delegate void RevieceOpenMenuEnumHandler(GUIMenuConfig.E_UINameType menuType);

    public event RevieceOpenMenuEnumHandler OnRevieceOpenMenuEnum;

    public void SignSysCloseUI()
    {
        if (OnSignSysCloseUIDelegate != null)
        {
            OnSignSysCloseUIDelegate();
        }
    }

    public delegate void SignSysCloseUIDelegate();

    public event SignSysCloseUIDelegate OnSignSysCloseUIDelegate;

    public void SignSysHelp()
    {
        if (OnSignSysHelpDelegate != null)
        {
            OnSignSysHelpDelegate();
        }
    }

    public delegate void SignSysHelpDelegate();

    public event SignSysHelpDelegate OnSignSysHelpDelegate;

    public void UseOneBomb()
    {
        if (OnUseOneBomb != null)
        {
            OnUseOneBomb();
        }
    }

    public delegate void UseOneBombHandler();

    public event UseOneBombHandler OnUseOneBomb;

    /// <summary>
    /// All four arguments reach OnbuyOpenValueableBoxReq unchanged. The event and its delegate type
    /// have a lower-case letter after On, unlike the method name, so subscribers must match that
    /// spelling.
    /// </summary>
    public void BuyOpenValueableBoxReq(int paper, bool OneTime, bool isFree, int needtype)
    {
        if (OnbuyOpenValueableBoxReq != null)
        {
            OnbuyOpenValueableBoxReq(paper, OneTime, isFree, needtype);
        }
    }

    public delegate void buyOpenValueableBoxReqHandler(int paper, bool OneTime, bool isFree, int needtype);

    public event buyOpenValueableBoxReqHandler OnbuyOpenValueableBoxReq;

    /// <summary>
    /// The method and event are spelt with a lower-case open, so subscribers attach to
    /// OnopenRoutineTasksUI.
    /// </summary>
    public void openRoutineTasksUI()
    {
        if (OnopenRoutineTasksUI != null)
        {
            OnopenRoutineTasksUI();
        }
    }

    public delegate void openRoutineTasksUIDelegate();

    public event openRoutineTasksUIDelegate OnopenRoutineTasksUI;

    /// <summary>
    /// The four settings setters raise events named RequestSetMusic, RequestSetQuality,
    /// RequestSetSound and RequestSetVoice, without the On prefix used elsewhere. Each forwards its
    /// bool and stores nothing, so the current setting must be kept by a subscriber.
    /// </summary>
    public void SetMusic(bool on)
    {
        if (RequestSetMusic != null)
        {
            RequestSetMusic(on);
        }
    }

    public delegate void RequestSetMusicHandler(bool on);

    public event RequestSetMusicHandler RequestSetMusic;

    public void SetQuality(bool on)
    {
        if (RequestSetQuality != null)
        {
            RequestSetQuality(on);
        }
    }

    public delegate void RequestSetQualityHandler(bool on);

    public event RequestSetQualityHandler RequestSetQuality;

    public void SetSound(bool on)
    {
        if (RequestSetSound != null)
        {
            RequestSetSound(on);
        }
    }

    public delegate void RequestSetSoundHandler(bool on);

    public event RequestSetSoundHandler RequestSetSound;

    public void SetVoice(bool on)
    {
        if (RequestSetVoice != null)
        {
            RequestSetVoice(on);
        }
    }

    public delegate void RequestSetVoiceHandler(bool on);

    public event RequestSetVoiceHandler RequestSetVoice;

    public void ClickHPButton()
    {
        if (OnClickHPButton != null)
        {
            OnClickHPButton();
        }
    }

    public delegate void ClickHPButtonHandler();
    public event ClickHPButtonHandler OnClickHPButton;

    public void ExcuteOpenDailyMissionUI()
    {
        if (OnExcuteOpenDailyMissionUI != null)
        {
            OnExcuteOpenDailyMissionUI();
        }
    }

    public delegate void ExcuteOpenDailyMissionUIHandler();
    public event ExcuteOpenDailyMissionUIHandler OnExcuteOpenDailyMissionUI;

    /// <summary>
    /// GetActionPoint, GetReward and GetStrengthReward each take a uint mission id but raise
    /// separate events, so a listener for one never sees calls to the others.
    /// </summary>
    public void GetActionPoint(uint missionId)
    {
        if (OnGetActionPoint != null)
        {
            OnGetActionPoint(missionId);
        }
    }

    public delegate void GetActionPointHandler(uint missionId);
    public event GetActionPointHandler OnGetActionPoint;

    public void GetReward(uint missionId)
    {
        if (OnGetReward != null)
        {
            OnGetReward(missionId);
        }
    }

    public delegate void GetRewardHandler(uint missionId);
    public event GetRewardHandler OnGetReward;

    public void GetStrengthReward(uint missionId)
    {
        if (OnGetStrengthReward != null)
        {
            OnGetStrengthReward(missionId);
        }
    }

    public delegate void GetStrengthRewardHandler(uint missionId);
    public event GetStrengthRewardHandler OnGetStrengthReward;

    public void OpenDungeonUIDirect()
    {
        if (OnOpenDungeonUIDirect != null)
        {
            OnOpenDungeonUIDirect();
        }
    }

    public delegate void OpenDungeonUIDirectHandler();
    public event OpenDungeonUIDirectHandler OnOpenDungeonUIDirect;

    public void RequestMarkEliteMembers()
    {
        if (OnRequestMarkEliteMembers != null)
        {
            OnRequestMarkEliteMembers();
        }
    }

    public delegate void RequestMarkEliteMembersHandler();
    public event RequestMarkEliteMembersHandler OnRequestMarkEliteMembers;

    public void RequestRefreshDonateMenu()
    {
        if (OnRequestRefreshDonateMenu != null)
        {
            OnRequestRefreshDonateMenu();
        }
    }

    public delegate void RequestRefreshDonateMenuHandler();
    public event RequestRefreshDonateMenuHandler OnRequestRefreshDonateMenu;

    public void SetCloseDailyMissionUI()
    {
        if (OnSetCloseDailyMissionUI != null)
        {
            OnSetCloseDailyMissionUI();
        }
    }

    public delegate void SetCloseDailyMissionUIHandler();
    public event SetCloseDailyMissionUIHandler OnSetCloseDailyMissionUI;

    /// <summary>
    /// Forwards the EDailyMsToggle value as given, with no check that it differs from the toggle
    /// already shown.
    /// </summary>
    public void SetDailyMissionUIToggle(EDailyMsToggle currentType)
    {
        if (OnSetDailyMissionUIToggle != null)
        {
            OnSetDailyMissionUIToggle(currentType);
        }
    }

    public delegate void SetDailyMissionUIToggleHandler(EDailyMsToggle currentType);
    public event SetDailyMissionUIToggleHandler OnSetDailyMissionUIToggle;

    public void SetGoldTreeClickEvent()
    {
        if (OnSetGoldTreeClickEvent != null)
        {
            OnSetGoldTreeClickEvent();
        }
    }

    public delegate void SetGoldTreeClickEventHandler();
    public event SetGoldTreeClickEventHandler OnSetGoldTreeClickEvent;

    /// <summary>
    /// mark is passed straight through. This class does not touch rendering, so the scene only
    /// changes if a subscriber acts on the value.
    /// </summary>
    public void SetSceneRenderEnabled(bool mark)
    {
        if (OnSetSceneRenderEnabled != null)
        {
            OnSetSceneRenderEnabled(mark);
        }
    }

    public delegate void SetSceneRenderEnabledHandler(bool mark);
    public event SetSceneRenderEnabledHandler OnSetSceneRenderEnabled;
}
