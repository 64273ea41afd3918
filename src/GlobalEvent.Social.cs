/*
 * Relays task, achievement, mail, reward, exchange, recharge and similar results from callers to
 * subscribers, adding more members to the same partial GlobalEvent class. Every result uses one
 * raiser method, one delegate type and one event. The raiser tests the event for subscribers and
 * invokes it with its arguments unchanged, and does nothing when none are attached. Several
 * raisers are named differently from the event they fire, for example SetMobileVipInfo firing
 * OnMobileVipInfoDelegate, so trace a subscriber back to its source by the event name. No state is
 * kept apart from each event's subscriber list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GlobalEvent
{
    /// <summary>
    /// Forwards res as received. A null res is not caught here and reaches every handler.
    /// </summary>
    public void AbandonTaskRes(GCAbandonTaskRes res)
    {
        // Without this test, raising the event while nothing has subscribed would throw
        // NullReferenceException.
        if (OnAbandonTaskRes != null)
        {
            OnAbandonTaskRes(res);
        }
    }

    /// <summary>
    /// Any change to this signature must be made in the raiser and in every subscribed method at
    /// the same time.
    /// </summary>
    public delegate void AbandonTaskResHandler(GCAbandonTaskRes res);

    /// <summary>
    /// Outside GlobalEvent this can only be subscribed to or unsubscribed from. A handler that
    /// never unsubscribes stays referenced, and keeps being called, for as long as this object
    /// lives.
    /// </summary>
    public event AbandonTaskResHandler OnAbandonTaskRes;

    /// <summary>
    /// isEstablished and isRewarded are ints, not bools. Whatever the caller passes, including
    /// values other than 0 and 1, reaches handlers unchanged.
    /// </summary>
    public void AchievementChangeRst(int id, int isEstablished, int isRewarded)
    {
        if (OnAchievementChangeRst != null)
        {
            OnAchievementChangeRst(id, isEstablished, isRewarded);
        }
    }

    public delegate void AchievementChangeRstHandler(int id, int isEstablished, int isRewarded);

    public event AchievementChangeRstHandler OnAchievementChangeRst;

    /// <summary>
    /// Four ints go out in the order reward, rewardNum, id, result. Because all four share a type,
    /// swapping two at a call site compiles without warning and silently misroutes values.
    /// </summary>
    public void AchievementGetRewardRst(int reward, int rewardNum, int id, int result)
    {
        if (OnAchievementGetRewardRst != null)
        {
            OnAchievementGetRewardRst(reward, rewardNum, id, result);
        }
    }

    public delegate void AchievementGetRewardRstHandler(int reward, int rewardNum, int id, int result);

    public event AchievementGetRewardRstHandler OnAchievementGetRewardRst;

    /// <summary>
    /// The begin, data and end raisers for the achievement list are independent and none records
    /// that another ran. The begin-data-end order is whatever the caller produces, and handlers
    /// that gather pages depend on that order.
    /// </summary>
    public void AchievementListPageBeginRst()
    {
        if (OnAchievementListPageBeginRst != null)
        {
            OnAchievementListPageBeginRst();
        }
    }

    /// <summary>
    /// Parameterless, so handlers learn only that the event happened.
    /// </summary>
    public delegate void AchievementListPageBeginRstHandler();

    public event AchievementListPageBeginRstHandler OnAchievementListPageBeginRst;

    /// <summary>
    /// Each call delivers one page object. Nothing in the call tells handlers how many pages to
    /// expect; they wait for the end event.
    /// </summary>
    public void AchievementListPageDataRst(AchievementListPage page)
    {
        if (OnAchievementListPageDataRst != null)
        {
            OnAchievementListPageDataRst(page);
        }
    }

    public delegate void AchievementListPageDataRstHandler(AchievementListPage page);

    public event AchievementListPageDataRstHandler OnAchievementListPageDataRst;

    /// <summary>
    /// Signals the end of the page sequence but carries no count or page list. Handlers must
    /// already hold whatever they collected.
    /// </summary>
    public void AchievementListPageEndRst()
    {
        if (OnAchievementListPageEndRst != null)
        {
            OnAchievementListPageEndRst();
        }
    }

    public delegate void AchievementListPageEndRstHandler();

    public event AchievementListPageEndRstHandler OnAchievementListPageEndRst;

    /// <summary>
    /// condition and param are plain ints forwarded unchanged. This class does not check one
    /// against the other.
    /// </summary>
    public void AchievementParamChangeRst(int condition, int param)
    {
        if (OnAchievementParamChangeRst != null)
        {
            OnAchievementParamChangeRst(condition, param);
        }
    }

    public delegate void AchievementParamChangeRstHandler(int condition, int param);

    public event AchievementParamChangeRstHandler OnAchievementParamChangeRst;

    /// <summary>
    /// Same begin/data/end trio as the achievement list, but for parameter pages. The two trios use
    /// separate events, so a handler for one never sees the other.
    /// </summary>
    public void AchievementParamListPageBeginRst()
    {
        if (OnAchievementParamListPageBeginRst != null)
        {
            OnAchievementParamListPageBeginRst();
        }
    }

    public delegate void AchievementParamListPageBeginRstHandler();

    public event AchievementParamListPageBeginRstHandler OnAchievementParamListPageBeginRst;

    /// <summary>
    /// A page delivered here never fires OnAchievementListPageDataRst, and the reverse is also
    /// true.
    /// </summary>
    public void AchievementParamListPageDataRst(AchievementParamListPage page)
    {
        if (OnAchievementParamListPageDataRst != null)
        {
            OnAchievementParamListPageDataRst(page);
        }
    }

    public delegate void AchievementParamListPageDataRstHandler(AchievementParamListPage page);

    public event AchievementParamListPageDataRstHandler OnAchievementParamListPageDataRst;

    public void AchievementParamListPageEndRst()
    {
        if (OnAchievementParamListPageEndRst != null)
        {
            OnAchievementParamListPageEndRst();
        }
    }

    public delegate void AchievementParamListPageEndRstHandler();

    public event AchievementParamListPageEndRstHandler OnAchievementParamListPageEndRst;

    /// <summary>
    /// newvalue is a ushort, so only values from 0 to 65535 can arrive. type is an int forwarded
    /// alongside it.
    /// </summary>
    public void BranhTaskChangeNtf(int type, ushort newvalue)
    {
        if (OnBranhTaskChangeNtf != null)
        {
            OnBranhTaskChangeNtf(type, newvalue);
        }
    }

    public delegate void BranhTaskChangeNtfDelegate(int type, ushort newvalue);

    public event BranhTaskChangeNtfDelegate OnBranhTaskChangeNtf;

    /// <summary>
    /// This raiser fires OnCGOpenValueableBoxInfoRes, whose name carries a prefix the method lacks.
    /// Both arrays go through as the same instances. Nothing here compares their lengths, so
    /// handlers must not assume an index valid in one is valid in the other.
    /// </summary>
    public void OpenValueableBoxInfoRes(uint[] nextClickTime, ushort[] todayOpenTimes)
    {
        if (OnCGOpenValueableBoxInfoRes != null)
        {
            OnCGOpenValueableBoxInfoRes(nextClickTime, todayOpenTimes);
        }
    }

    public delegate void CGOpenValueableBoxInfoResHandler(uint[] nextClickTime, ushort[] todayOpenTimes);

    public event CGOpenValueableBoxInfoResHandler OnCGOpenValueableBoxInfoRes;

    /// <summary>
    /// Only the floor number is carried. Handlers must look up anything else about that floor
    /// themselves.
    /// </summary>
    public void CompleteFloorRes(uint uiFloor)
    {
        if (OnCompleteFloorRes != null)
        {
            OnCompleteFloorRes(uiFloor);
        }
    }

    public delegate void CompleteFloorResHandler(uint uiFloor);

    public event CompleteFloorResHandler OnCompleteFloorRes;

    public void CompleteTaskRNRes(GCCompleteTaskRNRes res)
    {
        if (OnCompleteTaskRNRes != null)
        {
            OnCompleteTaskRNRes(res);
        }
    }

    public delegate void CompleteTaskRNResHandler(GCCompleteTaskRNRes res);

    public event CompleteTaskRNResHandler OnCompleteTaskRNRes;

    /// <summary>
    /// Fires OnExchangeFromLocalDelegate. InMainUI is forwarded untouched, so each handler decides
    /// for itself how the flag changes its reaction.
    /// </summary>
    public void SetExchangeFromLocal(GCMobileExchangeItemRes data, bool InMainUI)
    {
        if (OnExchangeFromLocalDelegate != null)
        {
            OnExchangeFromLocalDelegate(data, InMainUI);
        }
    }

    public delegate void ExchangeFromLocalDelegate(GCMobileExchangeItemRes data, bool InMainUI);

    public event ExchangeFromLocalDelegate OnExchangeFromLocalDelegate;

    public void SetExchangeProgressData(GCMobileExchangeInfoInPlayerRes data)
    {
        if (OnExchangeProgressDataDelegate != null)
        {
            OnExchangeProgressDataDelegate(data);
        }
    }

    public delegate void ExchangeProgressDataDelegate(GCMobileExchangeInfoInPlayerRes data);

    public event ExchangeProgressDataDelegate OnExchangeProgressDataDelegate;

    /// <summary>
    /// The raiser, delegate and event each use a different stem here (GetBranchTaskRst,
    /// GetBranchTaskDelegate, OnGetBranchTaskRst), so subscribe by the event name.
    /// </summary>
    public void GetBranchTaskRst(BranchTaskInfo info)
    {
        if (OnGetBranchTaskRst != null)
        {
            OnGetBranchTaskRst(info);
        }
    }

    public delegate void GetBranchTaskDelegate(BranchTaskInfo info);

    public event GetBranchTaskDelegate OnGetBranchTaskRst;

    public void GetDailyGiftForDailyTaskRes(GCGetTaskGiftForDailytaskRes res)
    {
        if (OnGetDailyGiftForDailyTaskRes != null)
        {
            OnGetDailyGiftForDailyTaskRes(res);
        }
    }

    public delegate void GetDailyGiftForDailyTaskResHandler(GCGetTaskGiftForDailytaskRes res);

    public event GetDailyGiftForDailyTaskResHandler OnGetDailyGiftForDailyTaskRes;

    /// <summary>
    /// This raiser fires OnGetDailyTaskListRes even though the method name has no Res suffix.
    /// </summary>
    public void GetDailyTaskList(GCGetDailyTaskListRes res)
    {
        if (OnGetDailyTaskListRes != null)
        {
            OnGetDailyTaskListRes(res);
        }
    }

    public delegate void GetDailyTaskListResHandler(GCGetDailyTaskListRes res);

    public event GetDailyTaskListResHandler OnGetDailyTaskListRes;

    /// <summary>
    /// The event fires whether end is true or false, so handlers see every call and must test end
    /// themselves. depositFundType is passed along with it.
    /// </summary>
    public void GetOperationActionTaskInfoEndRes(bool end, int depositFundType)
    {
        if (OnGetOperationActionTaskInfoEndRes != null)
        {
            OnGetOperationActionTaskInfoEndRes(end, depositFundType);
        }
    }

    public delegate void GetOperationActionTaskInfoEndResHandler(bool end, int depositFundType);

    public event GetOperationActionTaskInfoEndResHandler OnGetOperationActionTaskInfoEndRes;

    public void GetRandGridAwardRes(GCGetRandGridAwardRes res)
    {
        if (OnGetRandGridAwardRes != null)
        {
            OnGetRandGridAwardRes(res);
        }
    }

    public delegate void GetRandGridAwardResHandler(GCGetRandGridAwardRes res);

    public event GetRandGridAwardResHandler OnGetRandGridAwardRes;

    /// <summary>
    /// SetSignGiftRes fires OnGetSignGiftResDelegate. The two flags and the int result keep their
    /// order, and handlers get the flags even when result reports a failure.
    /// </summary>
    public void SetSignGiftRes(bool alreadyReceiveBaseGift, bool alreadyReceiveVipGift, int result)
    {
        if (OnGetSignGiftResDelegate != null)
        {
            OnGetSignGiftResDelegate(alreadyReceiveBaseGift, alreadyReceiveVipGift, result);
        }
    }

    public delegate void GetSignGiftResDelegate(bool alreadyReceiveBaseGift, bool alreadyReceiveVipGift, int result);

    public event GetSignGiftResDelegate OnGetSignGiftResDelegate;

    public void GetValuableBoxInDailyBoxRes(GCGetValuableBoxInDailyBoxRes res)
    {
        if (OnGetValuableBoxInDailyBoxRes != null)
        {
            OnGetValuableBoxInDailyBoxRes(res);
        }
    }

    public delegate void GetValuableBoxInDailyBoxResHandler(GCGetValuableBoxInDailyBoxRes res);

    public event GetValuableBoxInDailyBoxResHandler OnGetValuableBoxInDailyBoxRes;

    /// <summary>
    /// The reward array is passed as the same instance to every handler, so a handler that edits it
    /// alters what later handlers receive.
    /// </summary>
    public void GetValueableBoxRes(ItemInOpenValueableBoxReward[] reward)
    {
        if (OnGetValueableBoxRes != null)
        {
            OnGetValueableBoxRes(reward);
        }
    }

    public delegate void GetValueableBoxResHandler(ItemInOpenValueableBoxReward[] reward);

    public event GetValueableBoxResHandler OnGetValueableBoxRes;

    public void MobileGetSupplication(SupplicationInfo info)
    {
        if (OnMobileGetSupplication != null)
        {
            OnMobileGetSupplication(info);
        }
    }

    public delegate void MobileGetSupplicationHandler(SupplicationInfo info);

    public event MobileGetSupplicationHandler OnMobileGetSupplication;

    /// <summary>
    /// SetMobileVipInfo fires OnMobileVipInfoDelegate. data is not copied or checked on the way.
    /// </summary>
    public void SetMobileVipInfo(VipData data)
    {
        if (OnMobileVipInfoDelegate != null)
        {
            OnMobileVipInfoDelegate(data);
        }
    }

    public delegate void MobileVipInfoDelegate(VipData data);

    public event MobileVipInfoDelegate OnMobileVipInfoDelegate;

    /// <summary>
    /// Opens nothing itself; it only notifies subscribers. With none attached the request is
    /// silently lost.
    /// </summary>
    public void OpenLotteryBoxUI()
    {
        if (OnOpenLotteryBoxUI != null)
        {
            OnOpenLotteryBoxUI();
        }
    }

    public delegate void OpenLotteryBoxUIHandler();

    public event OpenLotteryBoxUIHandler OnOpenLotteryBoxUI;

    /// <summary>
    /// The open flag is forwarded as is, so one event serves both directions and handlers branch on
    /// it.
    /// </summary>
    public void OpenSupplicationUI(bool open)
    {
        if (OnOpenSupplicationUI != null)
        {
            OnOpenSupplicationUI(open);
        }
    }

    public delegate void OpenSupplicationUIHandler(bool open);

    public event OpenSupplicationUIHandler OnOpenSupplicationUI;

    /// <summary>
    /// Each chat message is raised once. This class keeps no history, so a handler that subscribes
    /// late misses earlier messages.
    /// </summary>
    public void ReceiveChatData(GCChat chat)
    {
        if (OnReceiveChatData != null)
        {
            OnReceiveChatData(chat);
        }
    }

    public delegate void ReceiveChatDataHandler(GCChat chat);

    public event ReceiveChatDataHandler OnReceiveChatData;

    /// <summary>
    /// Despite its On prefix this method is the raiser, and the event it fires is
    /// OnRequestRoleVipInfoDelegate. The data array reaches handlers as the same instance.
    /// </summary>
    public void OnRequestRoleVipInfo(RoleVipLvData[] data)
    {
        if (OnRequestRoleVipInfoDelegate != null)
        {
            OnRequestRoleVipInfoDelegate(data);
        }
    }

    public delegate void RequestRoleVipInfoDelegate(RoleVipLvData[] data);

    public event RequestRoleVipInfoDelegate OnRequestRoleVipInfoDelegate;

    /// <summary>
    /// SetSignDailySysInfoRes fires OnSignDailySysInfoDelegate, passing obj unchanged.
    /// </summary>
    public void SetSignDailySysInfoRes(SignDailySys obj)
    {
        if (OnSignDailySysInfoDelegate != null)
        {
            OnSignDailySysInfoDelegate(obj);
        }
    }

    public delegate void SignDailySysInfoDelegate(SignDailySys obj);

    public event SignDailySysInfoDelegate OnSignDailySysInfoDelegate;

    /// <summary>
    /// Fires OnupdateWorldbossEntry; subscribers must match that exact casing. No data travels with
    /// it.
    /// </summary>
    public void UpdateWorldbossEntry()
    {
        if (OnupdateWorldbossEntry != null)
        {
            OnupdateWorldbossEntry();
        }
    }

    public delegate void updateWorldbossEntryHandler();

    public event updateWorldbossEntryHandler OnupdateWorldbossEntry;

    /// <summary>
    /// Forwards the role task info message; the separate task list message goes through
    /// CarnivalGetTaskListRst below.
    /// </summary>
    public void CarnivalGetTaskListInfoRst(GCCarnivalGetRoleTaskInfoRst temp)
    {
        if (OnCarnivalGetTaskListInfoRst != null)
        {
            OnCarnivalGetTaskListInfoRst(temp);
        }
    }

    public delegate void CarnivalGetTaskListInfoRstHandler(GCCarnivalGetRoleTaskInfoRst temp);
    public event CarnivalGetTaskListInfoRstHandler OnCarnivalGetTaskListInfoRst;

    public void CarnivalGetTaskListRst(GCCarnivalGetTaskListRst temp)
    {
        if (OnCarnivalGetTaskListRst != null)
        {
            OnCarnivalGetTaskListRst(temp);
        }
    }

    public delegate void CarnivalGetTaskListRstHandler(GCCarnivalGetTaskListRst temp);
    public event CarnivalGetTaskListRstHandler OnCarnivalGetTaskListRst;

    public void CarnivalRewardRst(GCCarnivalRewardRst temp)
    {
        if (OnCarnivalRewardRst != null)
        {
            OnCarnivalRewardRst(temp);
        }
    }

    public delegate void CarnivalRewardRstHandler(GCCarnivalRewardRst temp);
    public event CarnivalRewardRstHandler OnCarnivalRewardRst;

    /// <summary>
    /// Same shape as ChangeHonorPoint in the PvP half, but a separate event, so a handler on one
    /// never sees changes to the other. chgVal is signed so that decreases can be negative.
    /// </summary>
    public void ChangeActionPoint(uint playerID, int chgVal, uint arg2)
    {
        if (OnChangeActionPoint != null)
        {
            OnChangeActionPoint(playerID, chgVal, arg2);
        }
    }

    public delegate void ChangeActionPointHandler(uint playerID, int chgVal, uint arg2);
    public event ChangeActionPointHandler OnChangeActionPoint;

    /// <summary>
    /// mailId and deleteRst arrive together, so a handler can tell which mail a failed deletion
    /// refers to.
    /// </summary>
    public void DeleteMailRst(uint mailId, uint deleteRst)
    {
        if (OnDeleteMailRst != null)
        {
            OnDeleteMailRst(mailId, deleteRst);
        }
    }

    public delegate void DeleteMailRstHandler(uint mailId, uint deleteRst);
    public event DeleteMailRstHandler OnDeleteMailRst;

    public void DepositFundRes(uint resCode)
    {
        if (OnDepositFundRes != null)
        {
            OnDepositFundRes(resCode);
        }
    }

    public delegate void DepositFundResHandler(uint resCode);
    public event DepositFundResHandler OnDepositFundRes;

    public void GCMobileDressChangeNtfrst(GCMobileDressChangeNtf msg)
    {
        if (OnGCMobileDressChangeNtfrst != null)
        {
            OnGCMobileDressChangeNtfrst(msg);
        }
    }

    public delegate void GCMobileDressChangeNtfrstHandler(GCMobileDressChangeNtf msg);
    public event GCMobileDressChangeNtfrstHandler OnGCMobileDressChangeNtfrst;

    /// <summary>
    /// A plain success flag. On failure no reason is passed.
    /// </summary>
    public void GetActionPointRst(bool isSuccess)
    {
        if (OnGetActionPointRst != null)
        {
            OnGetActionPointRst(isSuccess);
        }
    }

    public delegate void GetActionPointRstHandler(bool isSuccess);
    public event GetActionPointRstHandler OnGetActionPointRst;

    /// <summary>
    /// alreadyUseNum is a count handed over unchanged. Any remaining count must be derived by the
    /// handler.
    /// </summary>
    public void GetAddActionPointStatusRes(uint alreadyUseNum)
    {
        if (OnGetAddActionPointStatusRes != null)
        {
            OnGetAddActionPointStatusRes(alreadyUseNum);
        }
    }

    public delegate void GetAddActionPointStatusResHandler(uint alreadyUseNum);
    public event GetAddActionPointStatusResHandler OnGetAddActionPointStatusRes;

    /// <summary>
    /// Two arrays and two uints go out together. The arrays are the caller's instances and are
    /// handed over even when result reports a failure.
    /// </summary>
    public void GetMayaDataRes(LimbGroupInMayaSys[] limbGroup, HoleInMayaSys[] holeList, uint result, uint alreadyUse_freeUpdateQualityNum)
    {
        if (OnGetMayaDataRes != null)
        {
            OnGetMayaDataRes(limbGroup, holeList, result, alreadyUse_freeUpdateQualityNum);
        }
    }

    public delegate void GetMayaDataResHandler(LimbGroupInMayaSys[] limbGroup, HoleInMayaSys[] holeList, uint result, uint alreadyUse_freeUpdateQualityNum);
    public event GetMayaDataResHandler OnGetMayaDataRes;

    public void GetNormalRedEnvelopeRes(uint baseInfo)
    {
        if (OnGetNormalRedEnvelopeRes != null)
        {
            OnGetNormalRedEnvelopeRes(baseInfo);
        }
    }

    public delegate void GetNormalRedEnvelopeResHandler(uint baseInfo);
    public event GetNormalRedEnvelopeResHandler OnGetNormalRedEnvelopeRes;

    public void GetOperationActionTaskAwardRes(uint resCode)
    {
        if (OnGetOperationActionTaskAwardRes != null)
        {
            OnGetOperationActionTaskAwardRes(resCode);
        }
    }

    public delegate void GetOperationActionTaskAwardResHandler(uint resCode);
    public event GetOperationActionTaskAwardResHandler OnGetOperationActionTaskAwardRes;

    /// <summary>
    /// allActionTask is a single uint forwarded unchanged; it is not unpacked here.
    /// </summary>
    public void GetOperationActionTaskInfoRes(uint allActionTask)
    {
        if (OnGetOperationActionTaskInfoRes != null)
        {
            OnGetOperationActionTaskInfoRes(allActionTask);
        }
    }

    public delegate void GetOperationActionTaskInfoResHandler(uint allActionTask);
    public event GetOperationActionTaskInfoResHandler OnGetOperationActionTaskInfoRes;

    /// <summary>
    /// Shares its parameter list with SaveRedEnvelopeRes below but has its own delegate type. One
    /// method can subscribe to both events, yet each fires independently.
    /// </summary>
    public void GetRedEnvelopeRewardRes(uint tagID, uint redEnvelopeStatusType, uint result)
    {
        if (OnGetRedEnvelopeRewardRes != null)
        {
            OnGetRedEnvelopeRewardRes(tagID, redEnvelopeStatusType, result);
        }
    }

    public delegate void GetRedEnvelopeRewardResHandler(uint tagID, uint redEnvelopeStatusType, uint result);
    public event GetRedEnvelopeRewardResHandler OnGetRedEnvelopeRewardRes;

    /// <summary>
    /// Carries only a type and an id, and this class interprets neither. Every subscriber receives
    /// every notification and must filter on eventType.
    /// </summary>
    public void GlobalEventNtf(uint eventType, uint globalEventId)
    {
        if (OnGlobalEventNtf != null)
        {
            OnGlobalEventNtf(eventType, globalEventId);
        }
    }

    public delegate void GlobalEventNtfHandler(uint eventType, uint globalEventId);
    public event GlobalEventNtfHandler OnGlobalEventNtf;

    /// <summary>
    /// exitPlayGuide is given to every handler as the same delegate. This raiser never calls it, so
    /// it runs once for each handler that invokes it, and a null Action arrives as null.
    /// </summary>
    public void JumpSystem(int jumpSystemId, Action exitPlayGuide)
    {
        if (OnJumpSystem != null)
        {
            OnJumpSystem(jumpSystemId, exitPlayGuide);
        }
    }

    public delegate void JumpSystemHandler(int jumpSystemId, Action exitPlayGuide);
    public event JumpSystemHandler OnJumpSystem;

    public void MobileSupplicateResult(GCMobileSupplicateRst msg)
    {
        if (OnMobileSupplicateResult != null)
        {
            OnMobileSupplicateResult(msg);
        }
    }

    public delegate void MobileSupplicateResultHandler(GCMobileSupplicateRst msg);
    public event MobileSupplicateResultHandler OnMobileSupplicateResult;

    /// <summary>
    /// One flag for all achievements; no id says which one has the reward.
    /// </summary>
    public void NotifyHasAchievementReward(bool hasReward)
    {
        if (OnNotifyHasAchievementReward != null)
        {
            OnNotifyHasAchievementReward(hasReward);
        }
    }

    public delegate void NotifyHasAchievementRewardHandler(bool hasReward);
    public event NotifyHasAchievementRewardHandler OnNotifyHasAchievementReward;

    /// <summary>
    /// Another raiser with an On prefix. It fires OnOnRechargeListUpdate, whose name carries On
    /// twice.
    /// </summary>
    public void OnRechargeListUpdate()
    {
        if (OnOnRechargeListUpdate != null)
        {
            OnOnRechargeListUpdate();
        }
    }

    public delegate void OnRechargeListUpdateHandler();
    public event OnRechargeListUpdateHandler OnOnRechargeListUpdate;

    /// <summary>
    /// Fires OnOnRechargeSysInfoRst and carries no data, so handlers must fetch the recharge info
    /// from elsewhere.
    /// </summary>
    public void OnRechargeSysInfoRst()
    {
        if (OnOnRechargeSysInfoRst != null)
        {
            OnOnRechargeSysInfoRst();
        }
    }

    public delegate void OnRechargeSysInfoRstHandler();
    public event OnRechargeSysInfoRstHandler OnOnRechargeSysInfoRst;

    /// <summary>
    /// mailId is forwarded with mail and rst, so a handler still knows which mail was asked for
    /// when rst reports that the read failed.
    /// </summary>
    public void ReadMail(uint mailId, MuxMail_CSharp mail, uint rst)
    {
        if (OnReadMail != null)
        {
            OnReadMail(mailId, mail, rst);
        }
    }

    public delegate void ReadMailHandler(uint mailId, MuxMail_CSharp mail, uint rst);
    public event ReadMailHandler OnReadMail;

    public void ReceiveNewMail(MuxMailBriefInfo newMail)
    {
        if (OnReceiveNewMail != null)
        {
            OnReceiveNewMail(newMail);
        }
    }

    public delegate void ReceiveNewMailHandler(MuxMailBriefInfo newMail);
    public event ReceiveNewMailHandler OnReceiveNewMail;

    /// <summary>
    /// isLastPage accompanies each batch. Handlers that merge batches use it to know when the list
    /// is complete.
    /// </summary>
    public void RefreshMailDatas(MuxMailBriefInfo[] mails, bool isLastPage)
    {
        if (OnRefreshMailDatas != null)
        {
            OnRefreshMailDatas(mails, isLastPage);
        }
    }

    public delegate void RefreshMailDatasHandler(MuxMailBriefInfo[] mails, bool isLastPage);
    public event RefreshMailDatasHandler OnRefreshMailDatas;

    public void RefreshWipOutData(GCMobileCopySweepRst packlet)
    {
        if (OnRefreshWipOutData != null)
        {
            OnRefreshWipOutData(packlet);
        }
    }

    public delegate void RefreshWipOutDataHandler(GCMobileCopySweepRst packlet);
    public event RefreshWipOutDataHandler OnRefreshWipOutData;

    /// <summary>
    /// The sweep-reset message is forwarded whole; the sweep result event above is separate.
    /// </summary>
    public void ResetRaidCount(GCResetSweepNumRes packlet)
    {
        if (OnResetRaidCount != null)
        {
            OnResetRaidCount(packlet);
        }
    }

    public delegate void ResetRaidCountHandler(GCResetSweepNumRes packlet);
    public event ResetRaidCountHandler OnResetRaidCount;

    /// <summary>
    /// Four uints in the order limbGroup, holeIdx, attribute, result; swapping any two at a call
    /// site still compiles.
    /// </summary>
    public void SaveMayaAddAttRes(uint limbGroup, uint holeIdx, uint attribute, uint result)
    {
        if (OnSaveMayaAddAttRes != null)
        {
            OnSaveMayaAddAttRes(limbGroup, holeIdx, attribute, result);
        }
    }

    public delegate void SaveMayaAddAttResHandler(uint limbGroup, uint holeIdx, uint attribute, uint result);
    public event SaveMayaAddAttResHandler OnSaveMayaAddAttRes;

    public void SaveRedEnvelopeRes(uint tagID, uint redEnvelopeStatusType, uint result)
    {
        if (OnSaveRedEnvelopeRes != null)
        {
            OnSaveRedEnvelopeRes(tagID, redEnvelopeStatusType, result);
        }
    }

    public delegate void SaveRedEnvelopeResHandler(uint tagID, uint redEnvelopeStatusType, uint result);
    public event SaveRedEnvelopeResHandler OnSaveRedEnvelopeRes;

    /// <summary>
    /// arg1 is a bool forwarded as received, and no meaning is given to it here.
    /// </summary>
    public void SetExchangeFromGM(GCMobileExchangeItemGMRes msg, bool arg1)
    {
        if (OnSetExchangeFromGM != null)
        {
            OnSetExchangeFromGM(msg, arg1);
        }
    }

    public delegate void SetExchangeFromGMHandler(GCMobileExchangeItemGMRes msg, bool arg1);
    public event SetExchangeFromGMHandler OnSetExchangeFromGM;

    public void SetGCRechargeOrderRst(GCRechargeOrderRst msg)
    {
        if (OnSetGCRechargeOrderRst != null)
        {
            OnSetGCRechargeOrderRst(msg);
        }
    }

    public delegate void SetGCRechargeOrderRstHandler(GCRechargeOrderRst msg);
    public event SetGCRechargeOrderRstHandler OnSetGCRechargeOrderRst;

    /// <summary>
    /// The enum result is the only payload, passed without checking.
    /// </summary>
    public void SetGetOperateOtherActionGiftRes(EOperateActionRst arg0)
    {
        if (OnSetGetOperateOtherActionGiftRes != null)
        {
            OnSetGetOperateOtherActionGiftRes(arg0);
        }
    }

    public delegate void SetGetOperateOtherActionGiftResHandler(EOperateActionRst arg0);
    public event SetGetOperateOtherActionGiftResHandler OnSetGetOperateOtherActionGiftRes;

    /// <summary>
    /// Activity info and player info travel together, so a handler can update both views from one
    /// call.
    /// </summary>
    public void SetGetRechargePointExchangeInfoRst(RechargePointActivityInfo activityInfo, RechargePointPlayerInfo playerInfo)
    {
        if (OnSetGetRechargePointExchangeInfoRst != null)
        {
            OnSetGetRechargePointExchangeInfoRst(activityInfo, playerInfo);
        }
    }

    public delegate void SetGetRechargePointExchangeInfoRstHandler(RechargePointActivityInfo activityInfo, RechargePointPlayerInfo playerInfo);
    public event SetGetRechargePointExchangeInfoRstHandler OnSetGetRechargePointExchangeInfoRst;

    /// <summary>
    /// The single uint is passed through as is; nothing here splits it into a list.
    /// </summary>
    public void SetOperateOtherActionRes(uint operateOtherActionList)
    {
        if (OnSetOperateOtherActionRes != null)
        {
            OnSetOperateOtherActionRes(operateOtherActionList);
        }
    }

    public delegate void SetOperateOtherActionResHandler(uint operateOtherActionList);
    public event SetOperateOtherActionResHandler OnSetOperateOtherActionRes;

    /// <summary>
    /// rewardId and pickRst are paired, so a handler can tell which reward a result concerns.
    /// </summary>
    public void SetStrengthRewardRst(uint rewardId, uint pickRst)
    {
        if (OnSetStrengthRewardRst != null)
        {
            OnSetStrengthRewardRst(rewardId, pickRst);
        }
    }

    public delegate void SetStrengthRewardRstHandler(uint rewardId, uint pickRst);
    public event SetStrengthRewardRstHandler OnSetStrengthRewardRst;

    public void SetTencentRcvApRst(GCRankCenterRecvHeartRst message)
    {
        if (OnSetTencentRcvApRst != null)
        {
            OnSetTencentRcvApRst(message);
        }
    }

    public delegate void SetTencentRcvApRstHandler(GCRankCenterRecvHeartRst message);
    public event SetTencentRcvApRstHandler OnSetTencentRcvApRst;

    public void SetTencentSendApRst(uint errorCode, uint openID, ulong playerUID)
    {
        if (OnSetTencentSendApRst != null)
        {
            OnSetTencentSendApRst(errorCode, openID, playerUID);
        }
    }

    public delegate void SetTencentSendApRstHandler(uint errorCode, uint openID, ulong playerUID);
    public event SetTencentSendApRstHandler OnSetTencentSendApRst;

    /// <summary>
    /// data is unsigned and forwarded untouched. Any comparison with a previous total is left to
    /// handlers.
    /// </summary>
    public void SetVipTotalChargeChange(uint data)
    {
        if (OnSetVipTotalChargeChange != null)
        {
            OnSetVipTotalChargeChange(data);
        }
    }

    public delegate void SetVipTotalChargeChangeHandler(uint data);
    public event SetVipTotalChargeChangeHandler OnSetVipTotalChargeChange;

    /// <summary>
    /// taskID and the result enum arrive together; handlers usually filter on taskID.
    /// </summary>
    public void TaskStatusRefreshed(uint taskID, EMobileTaskRstType arg1)
    {
        if (OnTaskStatusRefreshed != null)
        {
            OnTaskStatusRefreshed(taskID, arg1);
        }
    }

    public delegate void TaskStatusRefreshedHandler(uint taskID, EMobileTaskRstType arg1);
    public event TaskStatusRefreshedHandler OnTaskStatusRefreshed;

    /// <summary>
    /// The cached attribute object is handed to handlers even when result reports a failure.
    /// </summary>
    public void UpdateMayaAttRes(CacheAddMayaAtt cacheAddMayaAtt, uint result)
    {
        if (OnUpdateMayaAttRes != null)
        {
            OnUpdateMayaAttRes(cacheAddMayaAtt, result);
        }
    }

    public delegate void UpdateMayaAttResHandler(CacheAddMayaAtt cacheAddMayaAtt, uint result);
    public event UpdateMayaAttResHandler OnUpdateMayaAttRes;

    /// <summary>
    /// Same order as SaveMayaAddAttRes, with quality in the third slot instead of attribute.
    /// </summary>
    public void UpdateQualityRes(uint limbGroup, uint holeIdx, uint quality, uint result)
    {
        if (OnUpdateQualityRes != null)
        {
            OnUpdateQualityRes(limbGroup, holeIdx, quality, result);
        }
    }

    public delegate void UpdateQualityResHandler(uint limbGroup, uint holeIdx, uint quality, uint result);
    public event UpdateQualityResHandler OnUpdateQualityRes;

    /// <summary>
    /// Like every raiser here it returns nothing, so the caller cannot tell whether any handler
    /// ran.
    /// </summary>
    public void UserPropsRes(uint useResult)
    {
        if (OnUserPropsRes != null)
        {
            OnUserPropsRes(useResult);
        }
    }

    public delegate void UserPropsResHandler(uint useResult);
    public event UserPropsResHandler OnUserPropsRes;
}
