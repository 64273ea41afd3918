/*
 * Relays notifications to whatever code has subscribed to this class's events. Each public method
 * is paired with a delegate type and a field-like event; it checks whether the event has any
 * handlers and, if so, invokes them with its arguments unchanged. The methods store nothing,
 * validate nothing and return nothing, so the only shared state is each event's invocation list,
 * built by subscribers with += and -=. Nothing orders the calls among themselves: a handler sees
 * only the notifications raised after it subscribed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GlobalEvent
{
    /// <summary>
    /// With no subscribers the event field is null and the call does nothing; otherwise every
    /// handler runs synchronously on the caller's thread, in the order they subscribed, before this
    /// method returns.
    /// </summary>
    public void BloodyCastleEndTime(uint endtime)
    {
        if (OnBloodyCastleEndTime != null)
        {
            OnBloodyCastleEndTime(endtime);
        }
    }

    /// <summary>
    /// Subscribers must supply a method with exactly this signature, a single uint, to attach to
    /// OnBloodyCastleEndTime.
    /// </summary>
    public delegate void BloodyCastleEndTimeHandler(uint endtime);

    /// <summary>
    /// Being a field-like event, outside code may only add or remove handlers; only GlobalEvent can
    /// invoke it, which is why the public raise method above exists.
    /// </summary>
    public event BloodyCastleEndTimeHandler OnBloodyCastleEndTime;

    /// <summary>
    /// All three values go out as given; status is any int, with no range check here, so handlers
    /// must cope with values they do not recognise.
    /// </summary>
    public void BroadcastWorldBossStatus(uint bossID, int status, ulong time)
    {
        if (OnBroadcastWorldBossStatus != null)
        {
            OnBroadcastWorldBossStatus(bossID, status, time);
        }
    }

    public delegate void BroadcastWorldBossStatusHandler(uint bossID, int status, ulong time);

    public event BroadcastWorldBossStatusHandler OnBroadcastWorldBossStatus;

    /// <summary>
    /// Nothing checks that fLeftTime is at most fTime or that either is non-negative; a call with
    /// 30 and 45 reaches handlers exactly as 30 and 45.
    /// </summary>
    public void CopyFightTimeLimit(float fTime, float fLeftTime)
    {
        if (OnCopyFightTimeLimit != null)
        {
            OnCopyFightTimeLimit(fTime, fLeftTime);
        }
    }

    public delegate void CopyFightTimeLimitHandler(float fTime, float fLeftTime);

    public event CopyFightTimeLimitHandler OnCopyFightTimeLimit;

    /// <summary>
    /// If a handler throws, the exception leaves this method and handlers subscribed after it are
    /// not called for this notification.
    /// </summary>
    public void CrossBattlePlayerKillInfoNoti(ulong roleUID, uint killNum)
    {
        if (OnCrossBattlePlayerKillInfoNoti != null)
        {
            OnCrossBattlePlayerKillInfoNoti(roleUID, killNum);
        }
    }

    public delegate void CrossBattlePlayerKillInfoNotiHandler(ulong roleUID, uint killNum);

    public event CrossBattlePlayerKillInfoNotiHandler OnCrossBattlePlayerKillInfoNoti;

    /// <summary>
    /// The message object is passed by reference, so every handler receives the same instance; a
    /// null msg is forwarded as null.
    /// </summary>
    public void DevilSquareBuyTimesRst(GCMobileDevilSquareBuyTimesRst msg)
    {
        if (OnDevilSquareBuyTimesRst != null)
        {
            OnDevilSquareBuyTimesRst(msg);
        }
    }

    public delegate void DevilSquareBuyTimesRstHandler(GCMobileDevilSquareBuyTimesRst msg);

    public event DevilSquareBuyTimesRstHandler OnDevilSquareBuyTimesRst;

    /// <summary>
    /// Raises OnGCCrossBattleEndPlayerInfoNoti, whose name differs from this method's. Nothing
    /// compares num with players.Length, so handlers must not assume they agree; a byte count also
    /// tops out at 255.
    /// </summary>
    public void CrossBattleEndPlayerInfoNoti(byte num, CrossBattleEndPlayerInfo[] players)
    {
        if (OnGCCrossBattleEndPlayerInfoNoti != null)
        {
            OnGCCrossBattleEndPlayerInfoNoti(num, players);
        }
    }

    public delegate void GCCrossBattleEndPlayerInfoNotiHandler(byte num, CrossBattleEndPlayerInfo[] players);

    public event GCCrossBattleEndPlayerInfoNotiHandler OnGCCrossBattleEndPlayerInfoNoti;

    /// <summary>
    /// Subscribers attach to OnGCPlayerTransInfo; that event, not a member named after this method,
    /// is what fires.
    /// </summary>
    public void SetPlayerTransInfo(PlayerTransInfo info)
    {
        if (OnGCPlayerTransInfo != null)
        {
            OnGCPlayerTransInfo(info);
        }
    }

    public delegate void GCPlayerTransInfoHandler(PlayerTransInfo info);

    public event GCPlayerTransInfoHandler OnGCPlayerTransInfo;

    /// <summary>
    /// The event invoked here is named OnGameInfoUpdateHandler, so subscriptions must use that
    /// exact name even though it ends in Handler.
    /// </summary>
    public void GameInfoUpdate()
    {
        if (OnGameInfoUpdateHandler != null)
        {
            OnGameInfoUpdateHandler();
        }
    }

    public delegate void GameInfoUpdateHandler();

    public event GameInfoUpdateHandler OnGameInfoUpdateHandler;

    /// <summary>
    /// Both arguments are ulong, so the compiler cannot catch a caller that swaps them; handlers
    /// get them in exactly the order passed.
    /// </summary>
    public void GetActionPointUpdateTime(ulong nextAddOnePointTime, ulong nextAddSixtyPointTime)
    {
        if (OnGetActionPointUpdateTime != null)
        {
            OnGetActionPointUpdateTime(nextAddOnePointTime, nextAddSixtyPointTime);
        }
    }

    public delegate void GetActionPointUpdateTimeHandler(ulong nextAddOnePointTime, ulong nextAddSixtyPointTime);

    public event GetActionPointUpdateTimeHandler OnGetActionPointUpdateTime;

    /// <summary>
    /// Raises OnGetOnlineRewardsRst; the method's own name is spelled differently. nErrorCode is
    /// not inspected, so handlers run on failure codes too and must check it themselves.
    /// </summary>
    public void GetOnliineRewardsRst(int nErrorCode, int step, int lefttime)
    {
        if (OnGetOnlineRewardsRst != null)
        {
            OnGetOnlineRewardsRst(nErrorCode, step, lefttime);
        }
    }

    public delegate void GetOnlineRewardsRstHandler(int nErrorCode, int step, int lefttime);

    public event GetOnlineRewardsRstHandler OnGetOnlineRewardsRst;

    /// <summary>
    /// Both arrays go to handlers as the same instances; a handler that alters an element changes
    /// what later handlers see. Their lengths are never compared.
    /// </summary>
    public void GetOtherPlayerInfoInMC(RemotePlayerInfoForMC[] remotePlayerInfoList, int[] relationship)
    {
        if (OnGetOtherPlayerInfoMC != null)
        {
            OnGetOtherPlayerInfoMC(remotePlayerInfoList, relationship);
        }
    }

    public delegate void GetOtherPlayerInfoMCHandler(RemotePlayerInfoForMC[] remotePlayerInfoList, int[] relationship);

    public event GetOtherPlayerInfoMCHandler OnGetOtherPlayerInfoMC;

    /// <summary>
    /// Carries only a flag, leaving any pairing with GetOtherPlayerInfoInMC calls to the
    /// subscribers.
    /// </summary>
    public void GetOtherPlayerInfoInMCEnd(bool end)
    {
        if (OnGetOtherPlayerInfoMCEnd != null)
        {
            OnGetOtherPlayerInfoMCEnd(end);
        }
    }

    public delegate void GetOtherPlayerInfoMCEndHandler(bool end);

    public event GetOtherPlayerInfoMCEndHandler OnGetOtherPlayerInfoMCEnd;

    /// <summary>
    /// Each call fires immediately; isSingleShop and isEnd are only forwarded, so any collecting of
    /// several shops until isEnd is true is up to the handlers.
    /// </summary>
    public void GetShopDetailInfo(uint nShopId, string shopName, ConsignmentShopDetailInfo detailInfo, bool isSingleShop, bool isEnd)
    {
        if (OnGetShopDetailInfo != null)
        {
            OnGetShopDetailInfo(nShopId, shopName, detailInfo, isSingleShop, isEnd);
        }
    }

    public delegate void GetShopDetailInfoHandler(uint nShopId, string shopName, ConsignmentShopDetailInfo detailInfo, bool isSingleShop, bool isEnd);

    public event GetShopDetailInfoHandler OnGetShopDetailInfo;

    /// <summary>
    /// Fires OnLockChatLeftTimeDelegate; a leftTime of zero is forwarded like any other value.
    /// </summary>
    public void SetLockChatLeftTime(uint leftTime)
    {
        if (OnLockChatLeftTimeDelegate != null)
        {
            OnLockChatLeftTimeDelegate(leftTime);
        }
    }

    public delegate void LockChatLeftTimeDelegate(uint leftTime);

    public event LockChatLeftTimeDelegate OnLockChatLeftTimeDelegate;

    /// <summary>
    /// iCountDownInSec is a signed int and may be zero or negative; no clamping happens before
    /// handlers see it.
    /// </summary>
    public void NoticeOpenWorldBoss(uint uiBossID, int iCountDownInSec)
    {
        if (OnNoticeOpenWorldBoss != null)
        {
            OnNoticeOpenWorldBoss(uiBossID, iCountDownInSec);
        }
    }

    public delegate void NoticeOpenWorldBossHandler(uint uiBossID, int iCountDownInSec);

    public event NoticeOpenWorldBossHandler OnNoticeOpenWorldBoss;

    /// <summary>
    /// The Npc reference is handed to every handler as is; a handler that keeps it holds the same
    /// object the caller passed.
    /// </summary>
    public void NpcInited(Npc npc)
    {
        if (OnNpcInited != null)
        {
            OnNpcInited(npc);
        }
    }

    public delegate void NpcInitedHandler(Npc npc);

    public event NpcInitedHandler OnNpcInited;

    /// <summary>
    /// An empty or null array is forwarded without a check, so handlers must test for both.
    /// </summary>
    public void OpenValueableBoxBroadcast(BroadcastInOpenValueableBox[] broadcastList)
    {
        if (OnOpenValueableBoxBroadcast != null)
        {
            OnOpenValueableBoxBroadcast(broadcastList);
        }
    }

    public delegate void OpenValueableBoxBroadcastHandler(BroadcastInOpenValueableBox[] broadcastList);

    public event OpenValueableBoxBroadcastHandler OnOpenValueableBoxBroadcast;

    /// <summary>
    /// Only an id is passed; this method neither finds the NPC nor checks that the id exists.
    /// </summary>
    public void PathFindingToNpc(uint uiNpcCfgID)
    {
        if (OnPathFindingToNpc != null)
        {
            OnPathFindingToNpc(uiNpcCfgID);
        }
    }

    public delegate void PathFindingToNpcHandler(uint uiNpcCfgID);

    public event PathFindingToNpcHandler OnPathFindingToNpc;

    /// <summary>
    /// Like the other message-taking methods, the object is shared, not copied, across all handlers
    /// of this notification.
    /// </summary>
    public void PvpDoublePrizeTimeInfo(GCMobilePvpDoublePrizeTimeInfo msg)
    {
        if (OnPvpDoublePrizeTimeInfo != null)
        {
            OnPvpDoublePrizeTimeInfo(msg);
        }
    }

    public delegate void PvpDoublePrizeTimeInfoHandler(GCMobilePvpDoublePrizeTimeInfo msg);

    public event PvpDoublePrizeTimeInfoHandler OnPvpDoublePrizeTimeInfo;

    /// <summary>
    /// Subscribing or unsubscribing from inside a handler changes only later notifications; the
    /// list being invoked is fixed when invocation starts.
    /// </summary>
    public void ReceiveSystemBroadcast(GC_Mobile_SystemBroadcast systemBroadcast)
    {
        if (OnReceiveSystemBroadcast != null)
        {
            OnReceiveSystemBroadcast(systemBroadcast);
        }
    }

    public delegate void ReceiveSystemBroadcastHandler(GC_Mobile_SystemBroadcast systemBroadcast);

    public event ReceiveSystemBroadcastHandler OnReceiveSystemBroadcast;

    /// <summary>
    /// Takes no arguments; handlers learn only that the notification happened, and the event is
    /// spelled OnReconnnectedCallback with three n's.
    /// </summary>
    public void ReconnnectedCallback()
    {
        if (OnReconnnectedCallback != null)
        {
            OnReconnnectedCallback();
        }
    }

    public delegate void ReconnnectedCallbackHandler();

    public event ReconnnectedCallbackHandler OnReconnnectedCallback;

    /// <summary>
    /// stage and lefttime are passed in that order; both are signed ints with no lower bound
    /// applied.
    /// </summary>
    public void RefreshOnlineTime(int stage, int lefttime)
    {
        if (OnRefreshOnlineTime != null)
        {
            OnRefreshOnlineTime(stage, lefttime);
        }
    }

    public delegate void RefreshOnlineTimeHandler(int stage, int lefttime);

    public event RefreshOnlineTimeHandler OnRefreshOnlineTime;

    /// <summary>
    /// Raises OnRoleTileListStartDelegate, which takes no arguments.
    /// </summary>
    public void SetRoleTileListStart()
    {
        if (OnRoleTileListStartDelegate != null)
        {
            OnRoleTileListStartDelegate();
        }
    }

    public delegate void RoleTileListStartDelegate();

    public event RoleTileListStartDelegate OnRoleTileListStartDelegate;

    /// <summary>
    /// uiStarCount is a byte, so any star total given here lies between 0 and 255.
    /// </summary>
    public void TimeAndStarNotify(uint uiPastTime, byte uiStarCount)
    {
        if (OnTimeAndStarNotify != null)
        {
            OnTimeAndStarNotify(uiPastTime, uiStarCount);
        }
    }

    public delegate void TimeAndStarNotifyHandler(uint uiPastTime, byte uiStarCount);

    public event TimeAndStarNotifyHandler OnTimeAndStarNotify;

    /// <summary>
    /// No subscribers means the message is silently dropped; nothing is kept to replay to a handler
    /// that subscribes later.
    /// </summary>
    public void UnionFightJoinedInfo(GCMobileUnionFightJoinedInfo msg)
    {
        if (OnUnionFightJoinedInfo != null)
        {
            OnUnionFightJoinedInfo(msg);
        }
    }

    public delegate void UnionFightJoinedInfoHandler(GCMobileUnionFightJoinedInfo msg);

    public event UnionFightJoinedInfoHandler OnUnionFightJoinedInfo;

    /// <summary>
    /// Forwards the manor-info message object to OnUnionManorInfo handlers unchanged.
    /// </summary>
    public void UnionManorInfo(GCMobileUnionGetManorInfoRst msg)
    {
        if (OnUnionManorInfo != null)
        {
            OnUnionManorInfo(msg);
        }
    }

    public delegate void UnionManorInfoHandler(GCMobileUnionGetManorInfoRst msg);

    public event UnionManorInfoHandler OnUnionManorInfo;

    /// <summary>
    /// curFightNum is signed, so a negative value reaches handlers without complaint.
    /// </summary>
    public void UpdatePlayerFightNum(int curFightNum)
    {
        if (OnUpdatePlayerFightNum != null)
        {
            OnUpdatePlayerFightNum(curFightNum);
        }
    }

    public delegate void UpdatePlayerFightNumHandler(int curFightNum);

    public event UpdatePlayerFightNumHandler OnUpdatePlayerFightNum;

    /// <summary>
    /// The flag named arg0 and both strings are forwarded to every subscriber exactly as given,
    /// including null or empty strings.
    /// </summary>
    public void AlterAccountRst(bool arg0, string newAccount, string newPasswd)
    {
        if (OnAlterAccountRst != null)
        {
            OnAlterAccountRst(arg0, newAccount, newPasswd);
        }
    }

    public delegate void AlterAccountRstHandler(bool arg0, string newAccount, string newPasswd);
    public event AlterAccountRstHandler OnAlterAccountRst;

    /// <summary>
    /// rst is forwarded as a raw uint; this method gives no meaning to any of its values.
    /// </summary>
    public void BindPlatformAccountNtf(uint rst)
    {
        if (OnBindPlatformAccountNtf != null)
        {
            OnBindPlatformAccountNtf(rst);
        }
    }

    public delegate void BindPlatformAccountNtfHandler(uint rst);
    public event BindPlatformAccountNtfHandler OnBindPlatformAccountNtf;

    /// <summary>
    /// Same null-check-then-invoke pattern; a handler exception propagates to the caller of this
    /// method.
    /// </summary>
    public void BuffInfoOfUnionInPlayerRes(GCBuffInfoOfUnionInPlayerRes msg)
    {
        if (OnBuffInfoOfUnionInPlayerRes != null)
        {
            OnBuffInfoOfUnionInPlayerRes(msg);
        }
    }

    public delegate void BuffInfoOfUnionInPlayerResHandler(GCBuffInfoOfUnionInPlayerRes msg);
    public event BuffInfoOfUnionInPlayerResHandler OnBuffInfoOfUnionInPlayerRes;

    /// <summary>
    /// The four values keep their order, with createRst last; roleDBID is a ulong, while other role
    /// ids here, such as roleID in RoleSelectRst, are uint.
    /// </summary>
    public void CreateRoleRst(int createJob, string createRoleName, ulong roleDBID, int createRst)
    {
        if (OnCreateRoleRst != null)
        {
            OnCreateRoleRst(createJob, createRoleName, roleDBID, createRst);
        }
    }

    public delegate void CreateRoleRstHandler(int createJob, string createRoleName, ulong roleDBID, int createRst);
    public event CreateRoleRstHandler OnCreateRoleRst;

    /// <summary>
    /// The task info object is shared with every handler; one handler that mutates it affects what
    /// later ones see.
    /// </summary>
    public void CurrentTaskInfo(MobilePlayerTaskInfo playerTaskInfo)
    {
        if (OnCurrentTaskInfo != null)
        {
            OnCurrentTaskInfo(playerTaskInfo);
        }
    }

    public delegate void CurrentTaskInfoHandler(MobilePlayerTaskInfo playerTaskInfo);
    public event CurrentTaskInfoHandler OnCurrentTaskInfo;

    /// <summary>
    /// Arguments arrive as result first, then role id, the reverse of CreateRoleRst's order, so
    /// handlers must follow this signature.
    /// </summary>
    public void DelRoleRst(int delRst, ulong roleDBID)
    {
        if (OnDelRoleRst != null)
        {
            OnDelRoleRst(delRst, roleDBID);
        }
    }

    public delegate void DelRoleRstHandler(int delRst, ulong roleDBID);
    public event DelRoleRstHandler OnDelRoleRst;

    /// <summary>
    /// Parameterless; it only signals completion to whoever is subscribed at that moment.
    /// </summary>
    public void EndReadRemoteConfigs()
    {
        if (OnEndReadRemoteConfigs != null)
        {
            OnEndReadRemoteConfigs();
        }
    }

    public delegate void EndReadRemoteConfigsHandler();
    public event EndReadRemoteConfigsHandler OnEndReadRemoteConfigs;

    /// <summary>
    /// Here nextAddSixtyPointTime is a uint, while GetActionPointUpdateTime takes a ulong of the
    /// same name; the two raise separate events, so a subscriber to one does not hear the other.
    /// </summary>
    public void GetActionPointTimePlus(uint nextAddSixtyPointTime)
    {
        if (OnGetActionPointTimePlus != null)
        {
            OnGetActionPointTimePlus(nextAddSixtyPointTime);
        }
    }

    public delegate void GetActionPointTimePlusHandler(uint nextAddSixtyPointTime);
    public event GetActionPointTimePlusHandler OnGetActionPointTimePlus;

    /// <summary>
    /// Forwards the golden-box message to OnGetGoldenBoxTimeRst handlers without reading any of its
    /// contents.
    /// </summary>
    public void GetGoldenBoxTimeRst(GCMobileGetGoldenBoxTimeRst msg)
    {
        if (OnGetGoldenBoxTimeRst != null)
        {
            OnGetGoldenBoxTimeRst(msg);
        }
    }

    public delegate void GetGoldenBoxTimeRstHandler(GCMobileGetGoldenBoxTimeRst msg);
    public event GetGoldenBoxTimeRstHandler OnGetGoldenBoxTimeRst;

    /// <summary>
    /// The guardian array is forwarded alongside a separate uint; nothing here relates
    /// specialGuardians to the array's contents.
    /// </summary>
    public void GetMobileGuardianInfo(GuardianData[] guardianInfo, uint specialGuardians)
    {
        if (OnGetMobileGuardianInfo != null)
        {
            OnGetMobileGuardianInfo(guardianInfo, specialGuardians);
        }
    }

    public delegate void GetMobileGuardianInfoHandler(GuardianData[] guardianInfo, uint specialGuardians);
    public event GetMobileGuardianInfoHandler OnGetMobileGuardianInfo;

    /// <summary>
    /// countDown is unsigned, so it can never be negative when it reaches handlers.
    /// </summary>
    public void GetMobileWingInfo(WingData[] wingInfo, uint countDown)
    {
        if (OnGetMobileWingInfo != null)
        {
            OnGetMobileWingInfo(wingInfo, countDown);
        }
    }

    public delegate void GetMobileWingInfoHandler(WingData[] wingInfo, uint countDown);
    public event GetMobileWingInfoHandler OnGetMobileWingInfo;

    /// <summary>
    /// This and the next method both carry one uint named allActionTask, but they raise different
    /// events, so subscribers must pick the right one.
    /// </summary>
    public void GetOperationActionTaskInfoInConfigRes(uint allActionTask)
    {
        if (OnGetOperationActionTaskInfoInConfigRes != null)
        {
            OnGetOperationActionTaskInfoInConfigRes(allActionTask);
        }
    }

    public delegate void GetOperationActionTaskInfoInConfigResHandler(uint allActionTask);
    public event GetOperationActionTaskInfoInConfigResHandler OnGetOperationActionTaskInfoInConfigRes;

    /// <summary>
    /// Raises OnGetOperationActionTaskInfoInThePlayerRes, separate from the InConfigRes event
    /// above.
    /// </summary>
    public void GetOperationActionTaskInfoInThePlayerRes(uint allActionTask)
    {
        if (OnGetOperationActionTaskInfoInThePlayerRes != null)
        {
            OnGetOperationActionTaskInfoInThePlayerRes(allActionTask);
        }
    }

    public delegate void GetOperationActionTaskInfoInThePlayerResHandler(uint allActionTask);
    public event GetOperationActionTaskInfoInThePlayerResHandler OnGetOperationActionTaskInfoInThePlayerRes;

    /// <summary>
    /// Six arguments pass through in declaration order; the three arrays are shared references and
    /// none is checked for null or length.
    /// </summary>
    public void GetPlayerAllSkillInfo(uint skillPage, uint[] curEquipSkills, SkillForMobile[] initiativeSkills, SkillForMobile[] passiveSkills, uint remainPoint, uint result)
    {
        if (OnGetPlayerAllSkillInfo != null)
        {
            OnGetPlayerAllSkillInfo(skillPage, curEquipSkills, initiativeSkills, passiveSkills, remainPoint, result);
        }
    }

    public delegate void GetPlayerAllSkillInfoHandler(uint skillPage, uint[] curEquipSkills, SkillForMobile[] initiativeSkills, SkillForMobile[] passiveSkills, uint remainPoint, uint result);
    public event GetPlayerAllSkillInfoHandler OnGetPlayerAllSkillInfo;

    /// <summary>
    /// isSkillPage2Open is forwarded independently of curSkillPage; no consistency between them is
    /// enforced.
    /// </summary>
    public void GetPlayerCurSkillPageInfo(uint curSkillPage, bool isSkillPage2Open)
    {
        if (OnGetPlayerCurSkillPageInfo != null)
        {
            OnGetPlayerCurSkillPageInfo(curSkillPage, isSkillPage2Open);
        }
    }

    public delegate void GetPlayerCurSkillPageInfoHandler(uint curSkillPage, bool isSkillPage2Open);
    public event GetPlayerCurSkillPageInfoHandler OnGetPlayerCurSkillPageInfo;

    /// <summary>
    /// Both values are uint and go to handlers in the order energy count, then next update time.
    /// </summary>
    public void GetPlayerEnergy(uint energyNum, uint nextUpdateEnergyTime)
    {
        if (OnGetPlayerEnergy != null)
        {
            OnGetPlayerEnergy(energyNum, nextUpdateEnergyTime);
        }
    }

    public delegate void GetPlayerEnergyHandler(uint energyNum, uint nextUpdateEnergyTime);
    public event GetPlayerEnergyHandler OnGetPlayerEnergy;

    /// <summary>
    /// The first parameter is spelled wroldMapRewardRecord in both the method and delegate;
    /// handlers receive the two uints in that order.
    /// </summary>
    public void GetPlayerLevelRewardRst(uint wroldMapRewardRecord, uint worldMapLevelStarNum)
    {
        if (OnGetPlayerLevelRewardRst != null)
        {
            OnGetPlayerLevelRewardRst(wroldMapRewardRecord, worldMapLevelStarNum);
        }
    }

    public delegate void GetPlayerLevelRewardRstHandler(uint wroldMapRewardRecord, uint worldMapLevelStarNum);
    public event GetPlayerLevelRewardRstHandler OnGetPlayerLevelRewardRst;

    /// <summary>
    /// Forwards a single uint to OnGetRedEnvelopeInfoInPlayerRes handlers without interpreting it.
    /// </summary>
    public void GetRedEnvelopeInfoInPlayerRes(uint redEnvelopeInfo)
    {
        if (OnGetRedEnvelopeInfoInPlayerRes != null)
        {
            OnGetRedEnvelopeInfoInPlayerRes(redEnvelopeInfo);
        }
    }

    public delegate void GetRedEnvelopeInfoInPlayerResHandler(uint redEnvelopeInfo);
    public event GetRedEnvelopeInfoInPlayerResHandler OnGetRedEnvelopeInfoInPlayerRes;

    /// <summary>
    /// The byte array goes to handlers as the same instance the caller passed; its length is not
    /// checked and both version numbers are forwarded as is.
    /// </summary>
    public void InitCommRsa(byte[] commInfo, uint srvVersion, uint protoVersion)
    {
        if (OnInitCommRsa != null)
        {
            OnInitCommRsa(commInfo, srvVersion, protoVersion);
        }
    }

    public delegate void InitCommRsaHandler(byte[] commInfo, uint srvVersion, uint protoVersion);
    public event InitCommRsaHandler OnInitCommRsa;

    /// <summary>
    /// The parameter reserved_data is forwarded untouched.
    /// </summary>
    public void LoginAcquireActiveCode(uint reserved_data)
    {
        if (OnLoginAcquireActiveCode != null)
        {
            OnLoginAcquireActiveCode(reserved_data);
        }
    }

    public delegate void LoginAcquireActiveCodeHandler(uint reserved_data);
    public event LoginAcquireActiveCodeHandler OnLoginAcquireActiveCode;

    /// <summary>
    /// Parameterless; it only signals the notification to current subscribers.
    /// </summary>
    public void LoginQueue()
    {
        if (OnLoginQueue != null)
        {
            OnLoginQueue();
        }
    }

    public delegate void LoginQueueHandler();
    public event LoginQueueHandler OnLoginQueue;

    /// <summary>
    /// Without subscribers nothing happens, so any follow-up a caller expects depends on a handler
    /// already being attached.
    /// </summary>
    public void LoginSucceeded(uint playerID)
    {
        if (OnLoginSucceeded != null)
        {
            OnLoginSucceeded(playerID);
        }
    }

    public delegate void LoginSucceededHandler(uint playerID);
    public event LoginSucceededHandler OnLoginSucceeded;

    /// <summary>
    /// response_code is passed through; deciding what a given code means is left to handlers.
    /// </summary>
    public void LoginVerifyActiveCode(uint response_code)
    {
        if (OnLoginVerifyActiveCode != null)
        {
            OnLoginVerifyActiveCode(response_code);
        }
    }

    public delegate void LoginVerifyActiveCodeHandler(uint response_code);
    public event LoginVerifyActiveCodeHandler OnLoginVerifyActiveCode;

    /// <summary>
    /// Fires OnMobileErrorVersion with no data about the versions involved.
    /// </summary>
    public void MobileErrorVersion()
    {
        if (OnMobileErrorVersion != null)
        {
            OnMobileErrorVersion();
        }
    }

    public delegate void MobileErrorVersionHandler();
    public event MobileErrorVersionHandler OnMobileErrorVersion;

    /// <summary>
    /// newName is forwarded regardless of rst, so handlers must check rst before trusting the name.
    /// </summary>
    public void ModifyRoleNameRst(uint rst, string newName)
    {
        if (OnModifyRoleNameRst != null)
        {
            OnModifyRoleNameRst(rst, newName);
        }
    }

    public delegate void ModifyRoleNameRstHandler(uint rst, string newName);
    public event ModifyRoleNameRstHandler OnModifyRoleNameRst;

    /// <summary>
    /// The parameter name gc_res and the event name differ in suffix (Res versus Rst); subscribe to
    /// OnNoticeCliDailyTaskCompleteRst.
    /// </summary>
    public void NoticeCliDailyTaskCompleteRst(GCNoticeCliDailyTaskCompleteRes gc_res)
    {
        if (OnNoticeCliDailyTaskCompleteRst != null)
        {
            OnNoticeCliDailyTaskCompleteRst(gc_res);
        }
    }

    public delegate void NoticeCliDailyTaskCompleteRstHandler(GCNoticeCliDailyTaskCompleteRes gc_res);
    public event NoticeCliDailyTaskCompleteRstHandler OnNoticeCliDailyTaskCompleteRst;

    /// <summary>
    /// timeZone is a plain int forwarded without range checks; any conversion is up to handlers.
    /// </summary>
    public void OnlineRst(int onlineRst, int timeZone)
    {
        if (OnOnlineRst != null)
        {
            OnOnlineRst(onlineRst, timeZone);
        }
    }

    public delegate void OnlineRstHandler(int onlineRst, int timeZone);
    public event OnlineRstHandler OnOnlineRst;

    /// <summary>
    /// Forwards the pet info object by reference to every OnPetInfo handler.
    /// </summary>
    public void PetInfo(DBPetInfo petInfo)
    {
        if (OnPetInfo != null)
        {
            OnPetInfo(petInfo);
        }
    }

    public delegate void PetInfoHandler(DBPetInfo petInfo);
    public event PetInfoHandler OnPetInfo;

    /// <summary>
    /// Vector3 is a struct, so each handler gets its own copy of aheadPos; changing it inside a
    /// handler does not affect the caller or other handlers.
    /// </summary>
    public void PlayerEnter(uint playerID, int arg1, Vector3 aheadPos, float aheadDir)
    {
        if (OnPlayerEnter != null)
        {
            OnPlayerEnter(playerID, arg1, aheadPos, aheadDir);
        }
    }

    public delegate void PlayerEnterHandler(uint playerID, int arg1, Vector3 aheadPos, float aheadDir);
    public event PlayerEnterHandler OnPlayerEnter;

    /// <summary>
    /// Only the player id is passed; this method keeps no record of who entered or left.
    /// </summary>
    public void PlayerLeave(uint playerID)
    {
        if (OnPlayerLeave != null)
        {
            OnPlayerLeave(playerID);
        }
    }

    public delegate void PlayerLeaveHandler(uint playerID);
    public event PlayerLeaveHandler OnPlayerLeave;

    /// <summary>
    /// Parameterless; handlers receive only the signal.
    /// </summary>
    public void PlayerSceneLoadedAck()
    {
        if (OnPlayerSceneLoadedAck != null)
        {
            OnPlayerSceneLoadedAck();
        }
    }

    public delegate void PlayerSceneLoadedAckHandler();
    public event PlayerSceneLoadedAckHandler OnPlayerSceneLoadedAck;

    /// <summary>
    /// isRankListItem travels with each call, so handlers can tell rank-list entries from other
    /// lookups using only that flag.
    /// </summary>
    public void QualifyingRankListRoleInfoRst(uint rank, RemotePlayerInfo remoteInfo, bool isRankListItem)
    {
        if (OnQualifyingRankListRoleInfoRst != null)
        {
            OnQualifyingRankListRoleInfoRst(rank, remoteInfo, isRankListItem);
        }
    }

    public delegate void QualifyingRankListRoleInfoRstHandler(uint rank, RemotePlayerInfo remoteInfo, bool isRankListItem);
    public event QualifyingRankListRoleInfoRstHandler OnQualifyingRankListRoleInfoRst;

    /// <summary>
    /// The whole register-account message is forwarded; this method reads none of its fields.
    /// </summary>
    public void RegisterAccountRst(GCRegisterAccountRst registerAccountRstMsg)
    {
        if (OnRegisterAccountRst != null)
        {
            OnRegisterAccountRst(registerAccountRstMsg);
        }
    }

    public delegate void RegisterAccountRstHandler(GCRegisterAccountRst registerAccountRstMsg);
    public event RegisterAccountRstHandler OnRegisterAccountRst;

    /// <summary>
    /// roleID and the detail object are not checked against each other before handlers run.
    /// </summary>
    public void RoleDetailInfoRcved(uint roleID, DetailRoleInfo_CSharp detailRoleInfo)
    {
        if (OnRoleDetailInfoRcved != null)
        {
            OnRoleDetailInfoRcved(roleID, detailRoleInfo);
        }
    }

    public delegate void RoleDetailInfoRcvedHandler(uint roleID, DetailRoleInfo_CSharp detailRoleInfo);
    public event RoleDetailInfoRcvedHandler OnRoleDetailInfoRcved;

    /// <summary>
    /// roleNum is forwarded separately from roleList, so, for example, a count of 3 with a
    /// two-element array reaches handlers unchanged.
    /// </summary>
    public void RoleListRst(int roleNum, BasicRoleInfo_CSharp[] roleList)
    {
        if (OnRoleListRst != null)
        {
            OnRoleListRst(roleNum, roleList);
        }
    }

    public delegate void RoleListRstHandler(int roleNum, BasicRoleInfo_CSharp[] roleList);
    public event RoleListRstHandler OnRoleListRst;

    /// <summary>
    /// wingType is a ushort (0 to 65535); the equipment array is shared by reference with every
    /// handler.
    /// </summary>
    public void RoleSelectEquips(ulong roleUID, ItemInMsg_CSharp[] playerEquips, ushort wingType)
    {
        if (OnRoleSelectEquips != null)
        {
            OnRoleSelectEquips(roleUID, playerEquips, wingType);
        }
    }

    public delegate void RoleSelectEquipsHandler(ulong roleUID, ItemInMsg_CSharp[] playerEquips, ushort wingType);
    public event RoleSelectEquipsHandler OnRoleSelectEquips;

    /// <summary>
    /// Arguments come as result, then role id, both uint.
    /// </summary>
    public void RoleSelectRst(uint selectRst, uint roleID)
    {
        if (OnRoleSelectRst != null)
        {
            OnRoleSelectRst(selectRst, roleID);
        }
    }

    public delegate void RoleSelectRstHandler(uint selectRst, uint roleID);
    public event RoleSelectRstHandler OnRoleSelectRst;

    /// <summary>
    /// Four values pass in order; selfUnionInfo and selfMemberInfo are forwarded even when
    /// selfUnionQryRst would suggest they are empty, since nothing here inspects it.
    /// </summary>
    public void SelfUnionInfo(uint selfUnionQryRst, MobileUnionDetailInfo selfUnionInfo, MobileUnionMemberDetailInfo selfMemberInfo, uint bidManorId)
    {
        if (OnSelfUnionInfo != null)
        {
            OnSelfUnionInfo(selfUnionQryRst, selfUnionInfo, selfMemberInfo, bidManorId);
        }
    }

    public delegate void SelfUnionInfoHandler(uint selfUnionQryRst, MobileUnionDetailInfo selfUnionInfo, MobileUnionMemberDetailInfo selfMemberInfo, uint bidManorId);
    public event SelfUnionInfoHandler OnSelfUnionInfo;

    /// <summary>
    /// Raises OnSetCrystalConvertBasicInfo with the message object unchanged.
    /// </summary>
    public void SetCrystalConvertBasicInfo(GCGetBlueBuyRedCrystalInfoRst msg)
    {
        if (OnSetCrystalConvertBasicInfo != null)
        {
            OnSetCrystalConvertBasicInfo(msg);
        }
    }

    public delegate void SetCrystalConvertBasicInfoHandler(GCGetBlueBuyRedCrystalInfoRst msg);
    public event SetCrystalConvertBasicInfoHandler OnSetCrystalConvertBasicInfo;

    /// <summary>
    /// Only the self rank is passed; the target side arrives separately through
    /// SetFightingTargetInfo.
    /// </summary>
    public void SetFightingSelfInfo(uint selfRank)
    {
        if (OnSetFightingSelfInfo != null)
        {
            OnSetFightingSelfInfo(selfRank);
        }
    }

    public delegate void SetFightingSelfInfoHandler(uint selfRank);
    public event SetFightingSelfInfoHandler OnSetFightingSelfInfo;

    /// <summary>
    /// The ForceRankManager.EType value is forwarded as given along with the rank, player info and
    /// signet list.
    /// </summary>
    public void SetFightingTargetInfo(uint roleRank, RemotePlayerInfo remoteInfo, RemotePlayerArtifactSignetList signetList, ForceRankManager.EType force)
    {
        if (OnSetFightingTargetInfo != null)
        {
            OnSetFightingTargetInfo(roleRank, remoteInfo, signetList, force);
        }
    }

    public delegate void SetFightingTargetInfoHandler(uint roleRank, RemotePlayerInfo remoteInfo, RemotePlayerArtifactSignetList signetList, ForceRankManager.EType force);
    public event SetFightingTargetInfoHandler OnSetFightingTargetInfo;

    /// <summary>
    /// Raises OnSetGCGetLoginSevenGiftStatusRes with a raw uint result.
    /// </summary>
    public void SetGCGetLoginSevenGiftStatusRes(uint result)
    {
        if (OnSetGCGetLoginSevenGiftStatusRes != null)
        {
            OnSetGCGetLoginSevenGiftStatusRes(result);
        }
    }

    public delegate void SetGCGetLoginSevenGiftStatusResHandler(uint result);
    public event SetGCGetLoginSevenGiftStatusResHandler OnSetGCGetLoginSevenGiftStatusRes;

    /// <summary>
    /// recvInfo is forwarded without being decoded here.
    /// </summary>
    public void SetGetFriendRecvAPInfo(uint recvInfo)
    {
        if (OnSetGetFriendRecvAPInfo != null)
        {
            OnSetGetFriendRecvAPInfo(recvInfo);
        }
    }

    public delegate void SetGetFriendRecvAPInfoHandler(uint recvInfo);
    public event SetGetFriendRecvAPInfoHandler OnSetGetFriendRecvAPInfo;

    /// <summary>
    /// Although named for left times, it forwards the whole box base-info message; handlers read
    /// what they need from it.
    /// </summary>
    public void SetGoldHallLeftTimes(GCMobileGoldenHallBoxBaseInfoRst message)
    {
        if (OnSetGoldHallLeftTimes != null)
        {
            OnSetGoldHallLeftTimes(message);
        }
    }

    public delegate void SetGoldHallLeftTimesHandler(GCMobileGoldenHallBoxBaseInfoRst message);
    public event SetGoldHallLeftTimesHandler OnSetGoldHallLeftTimes;

    /// <summary>
    /// Forwards the gold tree message object to OnSetGoldTreeBasicInfo subscribers.
    /// </summary>
    public void SetGoldTreeBasicInfo(GCMobileGetGoldTreeInfoRst msg)
    {
        if (OnSetGoldTreeBasicInfo != null)
        {
            OnSetGoldTreeBasicInfo(msg);
        }
    }

    public delegate void SetGoldTreeBasicInfoHandler(GCMobileGetGoldTreeInfoRst msg);
    public event SetGoldTreeBasicInfoHandler OnSetGoldTreeBasicInfo;

    /// <summary>
    /// Nothing ensures usedTimes is at most totalTimes; for example 5 and 3 reach handlers as 5 and
    /// 3.
    /// </summary>
    public void SetRcvHeartTimes(uint usedTimes, uint totalTimes)
    {
        if (OnSetRcvHeartTimes != null)
        {
            OnSetRcvHeartTimes(usedTimes, totalTimes);
        }
    }

    public delegate void SetRcvHeartTimesHandler(uint usedTimes, uint totalTimes);
    public event SetRcvHeartTimesHandler OnSetRcvHeartTimes;

    /// <summary>
    /// The ELoginSevenDaysRst value is passed through without checks.
    /// </summary>
    public void SetRequestTotalLoginGiftRst(ELoginSevenDaysRst rst)
    {
        if (OnSetRequestTotalLoginGiftRst != null)
        {
            OnSetRequestTotalLoginGiftRst(rst);
        }
    }

    public delegate void SetRequestTotalLoginGiftRstHandler(ELoginSevenDaysRst rst);
    public event SetRequestTotalLoginGiftRstHandler OnSetRequestTotalLoginGiftRst;

    /// <summary>
    /// The array may be null or empty; both cases are forwarded without a check.
    /// </summary>
    public void SetRewardToReachLevelInfo(RewardToReachLevel[] info)
    {
        if (OnSetRewardToReachLevelInfo != null)
        {
            OnSetRewardToReachLevelInfo(info);
        }
    }

    public delegate void SetRewardToReachLevelInfoHandler(RewardToReachLevel[] info);
    public event SetRewardToReachLevelInfoHandler OnSetRewardToReachLevelInfo;

    /// <summary>
    /// pickFlags is forwarded as a whole uint.
    /// </summary>
    public void SetStrengthRewardBasicInfo(uint pickFlags)
    {
        if (OnSetStrengthRewardBasicInfo != null)
        {
            OnSetStrengthRewardBasicInfo(pickFlags);
        }
    }

    public delegate void SetStrengthRewardBasicInfoHandler(uint pickFlags);
    public event SetStrengthRewardBasicInfoHandler OnSetStrengthRewardBasicInfo;

    /// <summary>
    /// Parameterless; handlers get only the signal that this step ended.
    /// </summary>
    public void TssClientReportEndRst()
    {
        if (OnTssClientReportEndRst != null)
        {
            OnTssClientReportEndRst();
        }
    }

    public delegate void TssClientReportEndRstHandler();
    public event TssClientReportEndRstHandler OnTssClientReportEndRst;

    /// <summary>
    /// len is not compared with data.Length, so handlers that trust len must guard against it
    /// exceeding the array.
    /// </summary>
    public void TssClientReportRst(byte[] data, uint len)
    {
        if (OnTssClientReportRst != null)
        {
            OnTssClientReportRst(data, len);
        }
    }

    public delegate void TssClientReportRstHandler(byte[] data, uint len);
    public event TssClientReportRstHandler OnTssClientReportRst;

    /// <summary>
    /// The extended member-list message goes by reference to every handler.
    /// </summary>
    public void UnionMemberListExtraInfo(GCMobileUnionMemberListExtInfo memberListExtInfo)
    {
        if (OnUnionMemberListExtraInfo != null)
        {
            OnUnionMemberListExtraInfo(memberListExtInfo);
        }
    }

    public delegate void UnionMemberListExtraInfoHandler(GCMobileUnionMemberListExtInfo memberListExtInfo);
    public event UnionMemberListExtraInfoHandler OnUnionMemberListExtraInfo;

    /// <summary>
    /// All three values reach handlers in order; shopQryRst is not examined, so unionShopInfo is
    /// forwarded whatever the result code.
    /// </summary>
    public void UnionShopInfo(uint shopQryRst, uint unionID, MobileUnionShopInfo unionShopInfo)
    {
        if (OnUnionShopInfo != null)
        {
            OnUnionShopInfo(shopQryRst, unionID, unionShopInfo);
        }
    }

    public delegate void UnionShopInfoHandler(uint shopQryRst, uint unionID, MobileUnionShopInfo unionShopInfo);
    public event UnionShopInfoHandler OnUnionShopInfo;
}
