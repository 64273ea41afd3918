/*
 * Extends the partial GlobalEvent class with result and notice events for dungeons, the blood
 * castle, devil square, dice, towers, mines, escorts, cross-server battles, world bosses, skills
 * and items. Nearly every member follows one scheme: a public method checks whether its event has
 * subscribers and forwards its arguments unchanged, synchronously and in subscription order.
 * LocalTowerInfoRes and MobileCopyScore pass their argument by ref, so handlers can change the
 * caller's variable. OpenCrystalLandUI is a bare public delegate field with no raise method. All
 * members compile into the one GlobalEvent class, so every name must be unique across it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GlobalEvent
{
    /// <summary>
    /// When nothing is subscribed this method does nothing. If it is called before a listener
    /// attaches, that listener never sees the value.
    /// </summary>
    public void AbyssLevelRes(AbyssSys abyssLevel)
    {
        if (OnAbyssLevelRes != null)
        {
            OnAbyssLevelRes(abyssLevel);
        }
    }

    public delegate void AbyssLevelResHandler(AbyssSys abyssLevel);

    public event AbyssLevelResHandler OnAbyssLevelRes;

    /// <summary>
    /// res is a signed int here, whereas many result codes in this class are uint. Handlers must
    /// declare an int parameter to match the delegate.
    /// </summary>
    public void AddActionPointByCrystal(int res)
    {
        if (OnAddActionPointByCrystal != null)
        {
            OnAddActionPointByCrystal(res);
        }
    }

    public delegate void AddActionPointByCrystalHandler(int res);

    public event AddActionPointByCrystalHandler OnAddActionPointByCrystal;

    /// <summary>
    /// The message object is forwarded as-is. Every handler reads the same argument, and a null
    /// argument arrives as null.
    /// </summary>
    public void AddDiceCountRes(GCAddDiceCountRes res)
    {
        if (OnAddDiceCountRes != null)
        {
            OnAddDiceCountRes(res);
        }
    }

    public delegate void AddDiceCountResHandler(GCAddDiceCountRes res);

    public event AddDiceCountResHandler OnAddDiceCountRes;

    /// <summary>
    /// Carries no data: subscribers learn only that the event happened and must fetch any details
    /// themselves.
    /// </summary>
    public void AddFullTowerEnergyRes()
    {
        if (OnAddFullTowerEnergyRes != null)
        {
            OnAddFullTowerEnergyRes();
        }
    }

    public delegate void AddFullTowerEnergyResHandler();

    public event AddFullTowerEnergyResHandler OnAddFullTowerEnergyRes;

    /// <summary>
    /// Members in this castle group are spelled BloodCasstle, BloodCastle and BloodyCastle. Search
    /// all three spellings when locating raisers or subscribers.
    /// </summary>
    public void BloodCasstleAcquaredExpRst(GCBloodyCastleAcquaredExpRst msg)
    {
        if (OnBloodCasstleAcquaredExpRst != null)
        {
            OnBloodCasstleAcquaredExpRst(msg);
        }
    }

    public delegate void BloodCasstleAcquaredExpRstHandler(GCBloodyCastleAcquaredExpRst msg);

    public event BloodCasstleAcquaredExpRstHandler OnBloodCasstleAcquaredExpRst;

    public void BloodCasstleCoffinRewardRst(GCBloodyCastleCoffinRewardRst rewardinfo)
    {
        if (OnBloodCasstleCoffinRewardRst != null)
        {
            OnBloodCasstleCoffinRewardRst(rewardinfo);
        }
    }

    public delegate void BloodCasstleCoffinRewardRstHandler(GCBloodyCastleCoffinRewardRst rewardinfo);

    public event BloodCasstleCoffinRewardRstHandler OnBloodCasstleCoffinRewardRst;

    /// <summary>
    /// cancecode is passed through uninterpreted. Subscribers decide what each value means.
    /// </summary>
    public void BloodCastleCanceMatch(int cancecode)
    {
        if (OnBloodCastleCanceMatch != null)
        {
            OnBloodCastleCanceMatch(cancecode);
        }
    }

    /// <summary>
    /// The delegate type only defines the signature. Subscribers attach to OnBloodCastleCanceMatch
    /// with any method that takes one int.
    /// </summary>
    public delegate void RefreshBloodCastleCanceMatchDelegate(int cancecode);

    public event RefreshBloodCastleCanceMatchDelegate OnBloodCastleCanceMatch;

    public void BloodCastleInfoRst(GCGetBloodyCastleInfoRst msg)
    {
        if (OnBloodCastleInfoRst != null)
        {
            OnBloodCastleInfoRst(msg);
        }
    }

    public delegate void BloodCastleInfoRstDelegate(GCGetBloodyCastleInfoRst msg);

    public event BloodCastleInfoRstDelegate OnBloodCastleInfoRst;

    /// <summary>
    /// Has no parameters, like AddFullTowerEnergyRes, so handlers are plain parameterless methods.
    /// </summary>
    public void BloodCastleStartMatch()
    {
        if (OnBloodCastleStartMatch != null)
        {
            OnBloodCastleStartMatch();
        }
    }

    public delegate void RefreshBloodCastleStartMatchDelegate();

    public event RefreshBloodCastleStartMatchDelegate OnBloodCastleStartMatch;

    public void BloodyCastleAddTeamByInvite(GCBloodyCastleAddFromInviterRst rst)
    {
        if (OnBloodyCastleAddTeamByInvite != null)
        {
            OnBloodyCastleAddTeamByInvite(rst);
        }
    }

    public delegate void BloodyCastleAddTeamByInviteHandler(GCBloodyCastleAddFromInviterRst rst);

    public event BloodyCastleAddTeamByInviteHandler OnBloodyCastleAddTeamByInvite;

    public void BloodyCastleCoffinHurtInfoRst(GCBloodyCastleCoffinHurtInfoRst msg)
    {
        if (OnBloodyCastleCoffinHurtInfoRst != null)
        {
            OnBloodyCastleCoffinHurtInfoRst(msg);
        }
    }

    public delegate void BloodyCastleCoffinHurtInfoRstHandler(GCBloodyCastleCoffinHurtInfoRst msg);

    public event BloodyCastleCoffinHurtInfoRstHandler OnBloodyCastleCoffinHurtInfoRst;

    /// <summary>
    /// The event's delegate type is RefreshBloodyCastleCancelMatchDelegate, yet it carries the
    /// GCBloodyCastleMatchResultRst passed here. Handlers are written against that message type.
    /// </summary>
    public void BloodyCastleMatchResult(GCBloodyCastleMatchResultRst matchinfo)
    {
        if (OnBloodyCastleMatchResult != null)
        {
            OnBloodyCastleMatchResult(matchinfo);
        }
    }

    public delegate void RefreshBloodyCastleCancelMatchDelegate(GCBloodyCastleMatchResultRst matchinfo);

    public event RefreshBloodyCastleCancelMatchDelegate OnBloodyCastleMatchResult;

    public void BloodyCastleRewardRst(GCBloodyCastleRewardRst reward)
    {
        if (OnBloodyCastleRewardRst != null)
        {
            OnBloodyCastleRewardRst(reward);
        }
    }

    public delegate void BloodyCastleRewardRstHandler(GCBloodyCastleRewardRst reward);

    public event BloodyCastleRewardRstHandler OnBloodyCastleRewardRst;

    public void BuyLimitUseBlueCrystalRst(int rst)
    {
        if (OnBuyLimitUseBlueCrystalRst != null)
        {
            OnBuyLimitUseBlueCrystalRst(rst);
        }
    }

    public delegate void BuyLimitUseBlueCrystalRstHandler(int rst);

    public event BuyLimitUseBlueCrystalRstHandler OnBuyLimitUseBlueCrystalRst;

    /// <summary>
    /// escortid is forwarded unchanged. A handler cannot tell whether the raise came from a real
    /// result, because the raise method is public and any code may call it.
    /// </summary>
    public void CancelSelectEscortRst(uint escortid)
    {
        if (OnCancelSelectEscortRst != null)
        {
            OnCancelSelectEscortRst(escortid);
        }
    }

    public delegate void CancelSelectEscortRstHandler(uint escortid);

    public event CancelSelectEscortRstHandler OnCancelSelectEscortRst;

    /// <summary>
    /// The parameter type has the same name as this method. In a type position C# looks only for
    /// types, so it refers to the CopyTeamInfoChg type, not to the method.
    /// </summary>
    public void CopyTeamInfoChg(uint copyTypeID, uint copyTeamID, CopyTeamInfoChg infoChg)
    {
        if (OnCopyTeamInfoChg != null)
        {
            OnCopyTeamInfoChg(copyTypeID, copyTeamID, infoChg);
        }
    }

    public delegate void CopyTeamInfoChgHandler(uint copyTypeID, uint copyTeamID, CopyTeamInfoChg infoChg);

    public event CopyTeamInfoChgHandler OnCopyTeamInfoChg;

    /// <summary>
    /// bIsInvite and bIsAcceptInvite are adjacent bools, and three uints surround them. Arguments
    /// swapped within either group compile cleanly, so call sites must follow this order exactly.
    /// </summary>
    public void CopyTeamRst(ECopyTeamRstType rst, uint uiLevelCfgID, uint uiCopyTeamID, bool bIsInvite, bool bIsAcceptInvite, uint countdownOfCopyStart)
    {
        if (OnCopyTeamRst != null)
        {
            OnCopyTeamRst(rst, uiLevelCfgID, uiCopyTeamID, bIsInvite, bIsAcceptInvite, countdownOfCopyStart);
        }
    }

    public delegate void CopyTeamRstHandler(ECopyTeamRstType rst, uint uiLevelCfgID, uint uiCopyTeamID, bool bIsInvite, bool bIsAcceptInvite, uint countdownOfCopyStart);

    public event CopyTeamRstHandler OnCopyTeamRst;

    /// <summary>
    /// chgInfoList is the caller's array, shared by every handler without a copy. An empty or null
    /// array is delivered as is.
    /// </summary>
    public void CrossBattleGroupInfoNoti(CrossBattleGroupChgInfo[] chgInfoList)
    {
        if (OnCrossBattleGroupInfoNoti != null)
        {
            OnCrossBattleGroupInfoNoti(chgInfoList);
        }
    }

    public delegate void CrossBattleGroupInfoNotiHandler(CrossBattleGroupChgInfo[] chgInfoList);

    public event CrossBattleGroupInfoNotiHandler OnCrossBattleGroupInfoNoti;

    /// <summary>
    /// seconds arrives with the status type in a single call, so handlers get the value that
    /// belongs to that status.
    /// </summary>
    public void CrossBattleStatusNoti(ECrossBattleStatusType type, uint seconds)
    {
        if (OnCrossBattleStatusNoti != null)
        {
            OnCrossBattleStatusNoti(type, seconds);
        }
    }

    public delegate void GCCrossBattleStatusNotiDelegate(ECrossBattleStatusType type, uint seconds);

    public event GCCrossBattleStatusNotiDelegate OnCrossBattleStatusNoti;

    /// <summary>
    /// The three devil square events that follow each forward one message object and keep nothing
    /// between calls.
    /// </summary>
    public void DevilSquareFightRewardRst(GCMobileDevilSquareFightRewardRst msg)
    {
        if (OnDevilSquareFightRewardRst != null)
        {
            OnDevilSquareFightRewardRst(msg);
        }
    }

    public delegate void DevilSquareFightRewardRstHandler(GCMobileDevilSquareFightRewardRst msg);

    public event DevilSquareFightRewardRstHandler OnDevilSquareFightRewardRst;

    public void DevilSquareFightRst(GCMobileDevilSquareFightRst msg)
    {
        if (OnDevilSquareFightRst != null)
        {
            OnDevilSquareFightRst(msg);
        }
    }

    public delegate void DevilSquareFightRstHandler(GCMobileDevilSquareFightRst msg);

    public event DevilSquareFightRstHandler OnDevilSquareFightRst;

    public void DevilSquareInfoRst(GCMobileGetDevilSquareInfoRst msg)
    {
        if (OnDevilSquareInfoRst != null)
        {
            OnDevilSquareInfoRst(msg);
        }
    }

    public delegate void DevilSquareInfoRstHandler(GCMobileGetDevilSquareInfoRst msg);

    public event DevilSquareInfoRstHandler OnDevilSquareInfoRst;

    /// <summary>
    /// res goes to every subscriber. A handler that replaces its own parameter variable does not
    /// affect the others, because it is not passed by ref.
    /// </summary>
    public void DiceRes(GCDiceRes res)
    {
        if (OnDiceRes != null)
        {
            OnDiceRes(res);
        }
    }

    public delegate void DiceResHandler(GCDiceRes res);

    public event DiceResHandler OnDiceRes;

    /// <summary>
    /// uiBuffCfgID is forwarded without any lookup or range check.
    /// </summary>
    public void EnterAbyssLevelRes(uint uiBuffCfgID)
    {
        if (OnEnterAbyssLevelRes != null)
        {
            OnEnterAbyssLevelRes(uiBuffCfgID);
        }
    }

    public delegate void EnterAbyssLevelResHandler(uint uiBuffCfgID);

    public event EnterAbyssLevelResHandler OnEnterAbyssLevelRes;

    /// <summary>
    /// All four parameters are uint and are positional, so a handler must read serTick,
    /// DurationTime, goblingsTotalHurt and carrierTotalHurt in this order.
    /// </summary>
    public void EscortObjChangeNtf(uint serTick, uint DurationTime, uint goblingsTotalHurt, uint carrierTotalHurt)
    {
        if (OnEscortObjChangeNtf != null)
        {
            OnEscortObjChangeNtf(serTick, DurationTime, goblingsTotalHurt, carrierTotalHurt);
        }
    }

    public delegate void EscortObjChangeNtfHandler(uint serTick, uint DurationTime, uint goblingsTotalHurt, uint carrierTotalHurt);

    public event EscortObjChangeNtfHandler OnEscortObjChangeNtf;

    /// <summary>
    /// result is signed and exp and gold are unsigned. Handlers must mirror exactly these types to
    /// match the delegate.
    /// </summary>
    public void EscortResultNtf(int result, uint exp, uint gold)
    {
        if (OnEscortResultNtf != null)
        {
            OnEscortResultNtf(result, exp, gold);
        }
    }

    public delegate void EscortResultNtfHandler(int result, uint exp, uint gold);

    public event EscortResultNtfHandler OnEscortResultNtf;

    /// <summary>
    /// The event adds a GC prefix that the method name lacks: raising goes through
    /// CrossBattleEndNoti, subscribing through OnGCCrossBattleEndNoti.
    /// </summary>
    public void CrossBattleEndNoti(int selfGroupResult, CrossBattleEndRewardItem[] winRewards, CrossBattleEndRewardItem[] loseRewards)
    {
        if (OnGCCrossBattleEndNoti != null)
        {
            OnGCCrossBattleEndNoti(selfGroupResult, winRewards, loseRewards);
        }
    }

    public delegate void GCCrossBattleEndNotiHandler(int selfGroupResult, CrossBattleEndRewardItem[] winRewards, CrossBattleEndRewardItem[] loseRewards);

    public event GCCrossBattleEndNotiHandler OnGCCrossBattleEndNoti;

    /// <summary>
    /// Both names are strings passed without null checks, so handlers must cope with null or empty
    /// names. infoID is a byte, so it holds 0 to 255.
    /// </summary>
    public void CrossBattleKillInfoNoti(string roleName, byte infoID, string roleName2)
    {
        if (OnGCCrossBattleKillInfoNoti != null)
        {
            OnGCCrossBattleKillInfoNoti(roleName, infoID, roleName2);
        }
    }

    public delegate void GCCrossBattleKillInfoNotiHandler(string roleName, byte infoID, string roleName2);

    public event GCCrossBattleKillInfoNotiHandler OnGCCrossBattleKillInfoNoti;

    /// <summary>
    /// The array is delivered by reference, so the list seen by handlers is the caller's own.
    /// Changes made by a handler are visible after this method returns.
    /// </summary>
    public void GetCanBePlunderListRst(CanBePlunderEscort[] canBePlunderList)
    {
        if (OnGetCanBePlunderListRst != null)
        {
            OnGetCanBePlunderListRst(canBePlunderList);
        }
    }

    public delegate void GetCanBePlunderListRstHandler(CanBePlunderEscort[] canBePlunderList);

    public event GetCanBePlunderListRstHandler OnGetCanBePlunderListRst;

    public void GetMineRewardRes(CurMineStatus state)
    {
        if (OnGetMineRewardRes != null)
        {
            OnGetMineRewardRes(state);
        }
    }

    public delegate void GetMineRewardResHandler(CurMineStatus state);

    public event GetMineRewardResHandler OnGetMineRewardRes;

    public void GetPlunderEscortInfoRst(GCGetPlunderEscortInfoRst data)
    {
        if (OnGetPlunderEscortInfoRst != null)
        {
            OnGetPlunderEscortInfoRst(data);
        }
    }

    public delegate void GetPlunderEscortInfoRstHandler(GCGetPlunderEscortInfoRst data);

    public event GetPlunderEscortInfoRstHandler OnGetPlunderEscortInfoRst;

    public void GetSelfEscortInfoRst(EscortData info)
    {
        if (OnGetSelfEscortInfoRst != null)
        {
            OnGetSelfEscortInfoRst(info);
        }
    }

    public delegate void GetSelfEscortInfoRstHandler(EscortData info);

    public event GetSelfEscortInfoRstHandler OnGetSelfEscortInfoRst;

    /// <summary>
    /// canUseThunderTimes and the length of thunderDmgInfo are separate values. Nothing here checks
    /// that they agree.
    /// </summary>
    public void GoldenHallThunderInfoRst(uint canUseThunderTimes, GoldenHallThunderDmgInfo[] thunderDmgInfo)
    {
        if (OnGoldenHallThunderInfoRst != null)
        {
            OnGoldenHallThunderInfoRst(canUseThunderTimes, thunderDmgInfo);
        }
    }

    public delegate void GoldenHallThunderInfoRstHandler(uint canUseThunderTimes, GoldenHallThunderDmgInfo[] thunderDmgInfo);

    public event GoldenHallThunderInfoRstHandler OnGoldenHallThunderInfoRst;

    /// <summary>
    /// eRst is an enum and may hold any value of its underlying type, not only named members, so
    /// handlers switching on it need a default case.
    /// </summary>
    public void JoinWorldBossFightRst(EJoinWorldBossFightResponseCode eRst, uint uiBossID)
    {
        if (OnJoinWorldBossFightRst != null)
        {
            OnJoinWorldBossFightRst(eRst, uiBossID);
        }
    }

    public delegate void JoinWorldBossFightRstHandler(EJoinWorldBossFightResponseCode eRst, uint uiBossID);

    public event JoinWorldBossFightRstHandler OnJoinWorldBossFightRst;

    public void KindomBossInfoRst(GCMobileKindomBossInfoRst bossInfo)
    {
        if (OnKindomBossInfoRst != null)
        {
            OnKindomBossInfoRst(bossInfo);
        }
    }

    public delegate void KindomBossInfoRstHandler(GCMobileKindomBossInfoRst bossInfo);

    public event KindomBossInfoRstHandler OnKindomBossInfoRst;

    /// <summary>
    /// Passing by ref lets each handler read and reassign localTowerInfo. Whatever the last handler
    /// leaves is in the caller's variable after this returns, and with several handlers each sees
    /// the value left by the one before. Callers must pass an assignable variable, not a property
    /// or other temporary value.
    /// </summary>
    public void LocalTowerInfoRes(ref LocalTowerInfo localTowerInfo)
    {
        if (OnLocalTowerInfoRes != null)
        {
            OnLocalTowerInfoRes(ref localTowerInfo);
        }
    }

    /// <summary>
    /// Because the parameter is ref, handler methods must declare it as ref LocalTowerInfo too, and
    /// lambdas need an explicit ref parameter.
    /// </summary>
    public delegate void LocalTowerInfoResHandler(ref LocalTowerInfo localTowerInfo);

    public event LocalTowerInfoResHandler OnLocalTowerInfoRes;

    public void MineinfoUpdate(GCScoopMineSysRes msg)
    {
        if (OnMineinfoUpdate != null)
        {
            OnMineinfoUpdate(msg);
        }
    }

    public delegate void MineinfoUpdateHandler(GCScoopMineSysRes msg);

    public event MineinfoUpdateHandler OnMineinfoUpdate;

    /// <summary>
    /// The ref argument works as in LocalTowerInfoRes: changes made by handlers flow back to the
    /// caller. The GlobalEvent. qualifier is redundant inside this class but matches how outside
    /// code must name the nested type.
    /// </summary>
    public void MobileCopyScore(ref GlobalEvent.stLevelPrizeParam param)
    {
        if (OnMobileCopyScore != null)
        {
            OnMobileCopyScore(ref param);
        }
    }

    /// <summary>
    /// Subscribers must take ref GlobalEvent.stLevelPrizeParam. A method taking the value without
    /// ref will not convert to this delegate.
    /// </summary>
    public delegate void MobileCopyScoreHandler(ref GlobalEvent.stLevelPrizeParam param);

    public event MobileCopyScoreHandler OnMobileCopyScore;

    /// <summary>
    /// vipLevel is a byte, so level values are limited to 0 to 255 by type. rst is signed.
    /// </summary>
    public void SetMobileVipPickRewardRst(byte vipLevel, int rst, bool isDaily)
    {
        if (OnMobileVipPickRewardRstDelegate != null)
        {
            OnMobileVipPickRewardRstDelegate(vipLevel, rst, isDaily);
        }
    }

    public delegate void MobileVipPickRewardRstDelegate(byte vipLevel, int rst, bool isDaily);

    public event MobileVipPickRewardRstDelegate OnMobileVipPickRewardRstDelegate;

    /// <summary>
    /// Has no payload, so handlers must read the refreshed information from wherever it is stored.
    /// </summary>
    public void MonsterInfoRefreshed()
    {
        if (OnMonsterInfoRefreshed != null)
        {
            OnMonsterInfoRefreshed();
        }
    }

    public delegate void MonsterInfoRefreshedHandler();

    public event MonsterInfoRefreshedHandler OnMonsterInfoRefreshed;

    /// <summary>
    /// The same event carries both open and close, told apart only by the bool, so one handler
    /// serves both directions.
    /// </summary>
    public void OpenEscortDartCarUI(bool open)
    {
        if (OnOpenEscortDartCarUI != null)
        {
            OnOpenEscortDartCarUI(open);
        }
    }

    public delegate void OpenEscortDartCarUIHandler(bool open);

    public event OpenEscortDartCarUIHandler OnOpenEscortDartCarUI;

    public void PickBranchTaskRewardRst(int type)
    {
        if (OnPickBranchTaskRewardRst != null)
        {
            OnPickBranchTaskRewardRst(type);
        }
    }

    public delegate void PickBranchTaskRewardRstDelegate(int type);

    public event PickBranchTaskRewardRstDelegate OnPickBranchTaskRewardRst;

    public void PickEscortProgressRewardRst(uint progressId)
    {
        if (OnPickEscortProgressRewardRst != null)
        {
            OnPickEscortProgressRewardRst(progressId);
        }
    }

    public delegate void PickEscortProgressRewardRstHandler(uint progressId);

    public event PickEscortProgressRewardRstHandler OnPickEscortProgressRewardRst;

    /// <summary>
    /// bCoin is delivered next to uiActorID. The class does not check that the actor exists.
    /// </summary>
    public void RebirthResult(uint uiActorID, bool bCoin)
    {
        if (OnRebirthResult != null)
        {
            OnRebirthResult(uiActorID, bCoin);
        }
    }

    public delegate void RebirthResultHandler(uint uiActorID, bool bCoin);

    public event RebirthResultHandler OnRebirthResult;

    public void RefreshAbyssLevelRes()
    {
        if (OnRefreshAbyssLevelRes != null)
        {
            OnRefreshAbyssLevelRes();
        }
    }

    public delegate void RefreshAbyssLevelResHandler();

    public event RefreshAbyssLevelResHandler OnRefreshAbyssLevelRes;

    /// <summary>
    /// isCrystal comes first and escortid second, the reverse of many signatures here that put the
    /// id first.
    /// </summary>
    public void SelectEscortRst(bool isCrystal, uint escortid)
    {
        if (OnSelectEscortRst != null)
        {
            OnSelectEscortRst(isCrystal, escortid);
        }
    }

    public delegate void SelectEscortRstHandler(bool isCrystal, uint escortid);

    public event SelectEscortRstHandler OnSelectEscortRst;

    public void StartEscortOrPlunderRst(bool isEscort)
    {
        if (OnStartEscortOrPlunderRst != null)
        {
            OnStartEscortOrPlunderRst(isEscort);
        }
    }

    public delegate void StartEscortOrPlunderRstHandler(bool isEscort);

    public event StartEscortOrPlunderRstHandler OnStartEscortOrPlunderRst;

    /// <summary>
    /// Has no parameters, like the other bare signals in this class.
    /// </summary>
    public void StartScoopMine()
    {
        if (OnStartScoopMine != null)
        {
            OnStartScoopMine();
        }
    }

    public delegate void StartScoopMineHandler();

    public event StartScoopMineHandler OnStartScoopMine;

    /// <summary>
    /// iLevelID is a signed int, while most ids in this class are uint. Handlers must accept int.
    /// </summary>
    public void SwitchLevel(int iLevelID)
    {
        if (OnSwitchLevel != null)
        {
            OnSwitchLevel(iLevelID);
        }
    }

    public delegate void SwitchLevelHandler(int iLevelID);

    public event SwitchLevelHandler OnSwitchLevel;

    /// <summary>
    /// result follows the array rather than preceding it. A handler gets both even when it uses
    /// only one.
    /// </summary>
    public void TowerInfoRes(OccupantInfoInTower[] arrOccupantInfo, int result)
    {
        if (OnTowerInfoRes != null)
        {
            OnTowerInfoRes(arrOccupantInfo, result);
        }
    }

    public delegate void TowerInfoResHandler(OccupantInfoInTower[] arrOccupantInfo, int result);

    public event TowerInfoResHandler OnTowerInfoRes;

    /// <summary>
    /// The parameter is named obj, but it is a uint forwarded unchanged to
    /// OnVipLevelChangeDelegate.
    /// </summary>
    public void SetVipLevelChange(uint obj)
    {
        if (OnVipLevelChangeDelegate != null)
        {
            OnVipLevelChangeDelegate(obj);
        }
    }

    public delegate void VipLevelChangeDelegate(uint obj);

    public event VipLevelChangeDelegate OnVipLevelChangeDelegate;

    /// <summary>
    /// iEnterCountDown is signed, so a negative value can reach handlers. arrWorldBoss is the
    /// caller's array, shared without copying.
    /// </summary>
    public void WorldBossListRst(uint uiToFightBossID, EWorldBossActiveState state, int iEnterCountDown, uint[] arrWorldBoss)
    {
        if (OnWorldBossListRst != null)
        {
            OnWorldBossListRst(uiToFightBossID, state, iEnterCountDown, arrWorldBoss);
        }
    }

    public delegate void WorldBossListRstHandler(uint uiToFightBossID, EWorldBossActiveState state, int iEnterCountDown, uint[] arrWorldBoss);

    public event WorldBossListRstHandler OnWorldBossListRst;

    /// <summary>
    /// This delegate type backs a field rather than an event.
    /// </summary>
    public delegate void OpenCrystalLandUIHandler();

    /// <summary>
    /// Unlike the events, this is a public field. Any code can overwrite it with =, dropping every
    /// earlier handler, or invoke it directly. No raise method tests it for null, so callers must
    /// check it before invoking, or a NullReferenceException is thrown.
    /// </summary>
    public OpenCrystalLandUIHandler OpenCrystalLandUI;

    /// <summary>
    /// isSuccess is the only data, so handlers cannot learn the cause of a failure from this event.
    /// </summary>
    public void AddCopyLevelRes(bool isSuccess)
    {
        if (OnAddCopyLevelRes != null)
        {
            OnAddCopyLevelRes(isSuccess);
        }
    }

    public delegate void AddCopyLevelResHandler(bool isSuccess);
    public event AddCopyLevelResHandler OnAddCopyLevelRes;

    /// <summary>
    /// skillPage arrives alongside result and remainPoint. Handlers that track several pages use it
    /// to tell which page changed.
    /// </summary>
    public void ClearSkillPoint(uint result, uint remainPoint, uint skillPage)
    {
        if (OnClearSkillPoint != null)
        {
            OnClearSkillPoint(result, remainPoint, skillPage);
        }
    }

    public delegate void ClearSkillPointHandler(uint result, uint remainPoint, uint skillPage);
    public event ClearSkillPointHandler OnClearSkillPoint;

    /// <summary>
    /// pos is forwarded with mapID in one call, and nothing here checks the pair for consistency.
    /// </summary>
    public void EnterMap(uint mapID, PosInMsg_CSharp pos)
    {
        if (OnEnterMap != null)
        {
            OnEnterMap(mapID, pos);
        }
    }

    public delegate void EnterMapHandler(uint mapID, PosInMsg_CSharp pos);
    public event EnterMapHandler OnEnterMap;

    /// <summary>
    /// rst, level and setIndex are all uint and positional. Reordering them at a call site is not
    /// caught at compile time.
    /// </summary>
    public void EquipGatherPickRewardRst(uint rst, uint level, uint setIndex)
    {
        if (OnEquipGatherPickRewardRst != null)
        {
            OnEquipGatherPickRewardRst(rst, level, setIndex);
        }
    }

    public delegate void EquipGatherPickRewardRstHandler(uint rst, uint level, uint setIndex);
    public event EquipGatherPickRewardRstHandler OnEquipGatherPickRewardRst;

    public void EquipGatherSelectSkillRst(uint rst, uint setIndex, uint skillId)
    {
        if (OnEquipGatherSelectSkillRst != null)
        {
            OnEquipGatherSelectSkillRst(rst, setIndex, skillId);
        }
    }

    public delegate void EquipGatherSelectSkillRstHandler(uint rst, uint setIndex, uint skillId);
    public event EquipGatherSelectSkillRstHandler OnEquipGatherSelectSkillRst;

    /// <summary>
    /// Four uints again. equipSkillPos and equipSkillID sit next to each other and are easy to swap
    /// without any error.
    /// </summary>
    public void EquipSkill(uint result, uint equipSkillPos, uint equipSkillID, uint skillPage)
    {
        if (OnEquipSkill != null)
        {
            OnEquipSkill(result, equipSkillPos, equipSkillID, skillPage);
        }
    }

    public delegate void EquipSkillHandler(uint result, uint equipSkillPos, uint equipSkillID, uint skillPage);
    public event EquipSkillHandler OnEquipSkill;

    /// <summary>
    /// A bare signal with no result value, so success or failure cannot be read from this event.
    /// </summary>
    public void EscortUseInvincibleRst()
    {
        if (OnEscortUseInvincibleRst != null)
        {
            OnEscortUseInvincibleRst();
        }
    }

    public delegate void EscortUseInvincibleRstHandler();
    public event EscortUseInvincibleRstHandler OnEscortUseInvincibleRst;

    /// <summary>
    /// result comes last here, after worldMapId and awardLevel, unlike most signatures that put the
    /// result first.
    /// </summary>
    public void GetWorldMapAward(uint worldMapId, uint awardLevel, uint result)
    {
        if (OnGetWorldMapAward != null)
        {
            OnGetWorldMapAward(worldMapId, awardLevel, result);
        }
    }

    public delegate void GetWorldMapAwardHandler(uint worldMapId, uint awardLevel, uint result);
    public event GetWorldMapAwardHandler OnGetWorldMapAward;

    public void GoldenHallFightEnd(GCGoldenHallFightEnd gcFightEnd)
    {
        if (OnGoldenHallFightEnd != null)
        {
            OnGoldenHallFightEnd(gcFightEnd);
        }
    }

    public delegate void GoldenHallFightEndHandler(GCGoldenHallFightEnd gcFightEnd);
    public event GoldenHallFightEndHandler OnGoldenHallFightEnd;

    /// <summary>
    /// packNo travels with each array. This class does not combine packs, so a listener that needs
    /// all of them must gather them itself.
    /// </summary>
    public void InitLevelInfs(PlayerLevelStruct[] playerLevelState, uint packNo)
    {
        if (OnInitLevelInfs != null)
        {
            OnInitLevelInfs(playerLevelState, packNo);
        }
    }

    public delegate void InitLevelInfsHandler(PlayerLevelStruct[] playerLevelState, uint packNo);
    public event InitLevelInfsHandler OnInitLevelInfs;

    public void MobileArtifactSignetAddExpRst(ArtifactSignetStruct curSingetInfo)
    {
        if (OnMobileArtifactSignetAddExpRst != null)
        {
            OnMobileArtifactSignetAddExpRst(curSingetInfo);
        }
    }

    public delegate void MobileArtifactSignetAddExpRstHandler(ArtifactSignetStruct curSingetInfo);
    public event MobileArtifactSignetAddExpRstHandler OnMobileArtifactSignetAddExpRst;

    /// <summary>
    /// Eight positional arguments: two message items and three pairs of signed region and slot
    /// values, source before target. Each pair has matching types, so source and target swapped by
    /// mistake still compile.
    /// </summary>
    public void MoveItemRes(uint response, uint bagType, ItemInMsg_CSharp itemSrc, ItemInMsg_CSharp itemTgt, int rgnSrc, int rgnTgt, int slotSrc, int slotTgt)
    {
        if (OnMoveItemRes != null)
        {
            OnMoveItemRes(response, bagType, itemSrc, itemTgt, rgnSrc, rgnTgt, slotSrc, slotTgt);
        }
    }

    public delegate void MoveItemResHandler(uint response, uint bagType, ItemInMsg_CSharp itemSrc, ItemInMsg_CSharp itemTgt, int rgnSrc, int rgnTgt, int slotSrc, int slotTgt);
    public event MoveItemResHandler OnMoveItemRes;

    public void PassAbyssLevelRes(uint levelIndex, bool isSuccess)
    {
        if (OnPassAbyssLevelRes != null)
        {
            OnPassAbyssLevelRes(levelIndex, isSuccess);
        }
    }

    public delegate void PassAbyssLevelResHandler(uint levelIndex, bool isSuccess);
    public event PassAbyssLevelResHandler OnPassAbyssLevelRes;

    /// <summary>
    /// Six uint parameters in a row. Call sites and handlers must agree on this order exactly,
    /// because the compiler cannot detect a swap.
    /// </summary>
    public void PetLevelUpRst(uint petIndex, uint soulType, uint rst, uint newPetType, uint newSoul, uint newExp)
    {
        if (OnPetLevelUpRst != null)
        {
            OnPetLevelUpRst(petIndex, soulType, rst, newPetType, newSoul, newExp);
        }
    }

    public delegate void PetLevelUpRstHandler(uint petIndex, uint soulType, uint rst, uint newPetType, uint newSoul, uint newExp);
    public event PetLevelUpRstHandler OnPetLevelUpRst;

    /// <summary>
    /// roleList is shared by reference with every handler. An empty or null list is forwarded
    /// without a check.
    /// </summary>
    public void PetSoulPlunderMatchRst(uint rst, PetSoulPlunderTargetInfo[] roleList, uint soulType)
    {
        if (OnPetSoulPlunderMatchRst != null)
        {
            OnPetSoulPlunderMatchRst(rst, roleList, soulType);
        }
    }

    public delegate void PetSoulPlunderMatchRstHandler(uint rst, PetSoulPlunderTargetInfo[] roleList, uint soulType);
    public event PetSoulPlunderMatchRstHandler OnPetSoulPlunderMatchRst;

    /// <summary>
    /// arg4 is a byte placed between remotePlayerInfo and robotExtraAttr. It is passed through
    /// without interpretation.
    /// </summary>
    public void PetSoulPlunderRst(uint rst, uint roleIndex, uint soulType, RemotePlayerInfo remotePlayerInfo, byte arg4, RobotRoleExtraAttr robotExtraAttr)
    {
        if (OnPetSoulPlunderRst != null)
        {
            OnPetSoulPlunderRst(rst, roleIndex, soulType, remotePlayerInfo, arg4, robotExtraAttr);
        }
    }

    public delegate void PetSoulPlunderRstHandler(uint rst, uint roleIndex, uint soulType, RemotePlayerInfo remotePlayerInfo, byte arg4, RobotRoleExtraAttr robotExtraAttr);
    public event PetSoulPlunderRstHandler OnPetSoulPlunderRst;

    /// <summary>
    /// mailId precedes rst, so handlers expecting the result first would read the values in the
    /// wrong roles.
    /// </summary>
    public void PickAttachmentRst(uint mailId, uint rst)
    {
        if (OnPickAttachmentRst != null)
        {
            OnPickAttachmentRst(mailId, rst);
        }
    }

    public delegate void PickAttachmentRstHandler(uint mailId, uint rst);
    public event PickAttachmentRstHandler OnPickAttachmentRst;

    public void PickGlobalRewardRst(uint rst, uint globalEventId)
    {
        if (OnPickGlobalRewardRst != null)
        {
            OnPickGlobalRewardRst(rst, globalEventId);
        }
    }

    public delegate void PickGlobalRewardRstHandler(uint rst, uint globalEventId);
    public event PickGlobalRewardRstHandler OnPickGlobalRewardRst;

    /// <summary>
    /// No result value is passed, so subscribers learn only that the event was raised.
    /// </summary>
    public void PickRechargeRewardCuccessful()
    {
        if (OnPickRechargeRewardCuccessful != null)
        {
            OnPickRechargeRewardCuccessful();
        }
    }

    public delegate void PickRechargeRewardCuccessfulHandler();
    public event PickRechargeRewardCuccessfulHandler OnPickRechargeRewardCuccessful;

    public void RefreshCopyLevelRes(GCCopyLevelStatusRes gcRes)
    {
        if (OnRefreshCopyLevelRes != null)
        {
            OnRefreshCopyLevelRes(gcRes);
        }
    }

    public delegate void RefreshCopyLevelResHandler(GCCopyLevelStatusRes gcRes);
    public event RefreshCopyLevelResHandler OnRefreshCopyLevelRes;

    /// <summary>
    /// unionOwnerName may be null or empty. It is forwarded without a check and handlers must cope
    /// with either.
    /// </summary>
    public void SetCastleKingName(string unionOwnerName)
    {
        if (OnSetCastleKingName != null)
        {
            OnSetCastleKingName(unionOwnerName);
        }
    }

    public delegate void SetCastleKingNameHandler(string unionOwnerName);
    public event SetCastleKingNameHandler OnSetCastleKingName;

    public void SetGoldenHallBoxRst(GCMobileDrawGoldenHallBoxRst message)
    {
        if (OnSetGoldenHallBoxRst != null)
        {
            OnSetGoldenHallBoxRst(message);
        }
    }

    public delegate void SetGoldenHallBoxRstHandler(GCMobileDrawGoldenHallBoxRst message);
    public event SetGoldenHallBoxRstHandler OnSetGoldenHallBoxRst;

    public void SetReceiveReachLevelGiftRes(uint result)
    {
        if (OnSetReceiveReachLevelGiftRes != null)
        {
            OnSetReceiveReachLevelGiftRes(result);
        }
    }

    public delegate void SetReceiveReachLevelGiftResHandler(uint result);
    public event SetReceiveReachLevelGiftResHandler OnSetReceiveReachLevelGiftRes;

    /// <summary>
    /// resultList is a List, so handlers receive the caller's live list. Adding or removing items
    /// in a handler changes it for later handlers and for the caller.
    /// </summary>
    public void SetUseGoldenHandRes(uint init, uint remainUseNum, List<GoldenHandResStruct> resultList)
    {
        if (OnSetUseGoldenHandRes != null)
        {
            OnSetUseGoldenHandRes(init, remainUseNum, resultList);
        }
    }

    public delegate void SetUseGoldenHandResHandler(uint init, uint remainUseNum, List<GoldenHandResStruct> resultList);
    public event SetUseGoldenHandResHandler OnSetUseGoldenHandRes;

    public void SkillUpgrade(uint result)
    {
        if (OnSkillUpgrade != null)
        {
            OnSkillUpgrade(result);
        }
    }

    public delegate void SkillUpgradeHandler(uint result);
    public event SkillUpgradeHandler OnSkillUpgrade;

    /// <summary>
    /// The from and to positions and skill ids alternate, all uint. Callers must keep from before
    /// to in each pair, because a swap still compiles.
    /// </summary>
    public void SwapSkillRes(uint result, uint position_from, uint skillID_from, uint position_to, uint skillID_to, uint skillPage)
    {
        if (OnSwapSkillRes != null)
        {
            OnSwapSkillRes(result, position_from, skillID_from, position_to, skillID_to, skillPage);
        }
    }

    public delegate void SwapSkillResHandler(uint result, uint position_from, uint skillID_from, uint position_to, uint skillID_to, uint skillPage);
    public event SwapSkillResHandler OnSwapSkillRes;

    public void SwitchSkillPageRst(uint result)
    {
        if (OnSwitchSkillPageRst != null)
        {
            OnSwitchSkillPageRst(result);
        }
    }

    public delegate void SwitchSkillPageRstHandler(uint result);
    public event SwitchSkillPageRstHandler OnSwitchSkillPageRst;

    /// <summary>
    /// Despite the Req suffix, this is a raise method like the others here: it only forwards result
    /// to OnUnequipSkillReq.
    /// </summary>
    public void UnequipSkillReq(uint result)
    {
        if (OnUnequipSkillReq != null)
        {
            OnUnequipSkillReq(result);
        }
    }

    public delegate void UnequipSkillReqHandler(uint result);
    public event UnequipSkillReqHandler OnUnequipSkillReq;

    public void UnlockSkill(uint result)
    {
        if (OnUnlockSkill != null)
        {
            OnUnlockSkill(result);
        }
    }

    public delegate void UnlockSkillHandler(uint result);
    public event UnlockSkillHandler OnUnlockSkill;

    /// <summary>
    /// Five uints forwarded in order. costSoul and currentLevelFailReturnSoul are separate values,
    /// and nothing here derives one from the other.
    /// </summary>
    public void WingLevelUpRst(uint rst, uint wingType, uint costSoul, uint currentLevelFailReturnSoul, uint currentLevelFailCount)
    {
        if (OnWingLevelUpRst != null)
        {
            OnWingLevelUpRst(rst, wingType, costSoul, currentLevelFailReturnSoul, currentLevelFailCount);
        }
    }

    public delegate void WingLevelUpRstHandler(uint rst, uint wingType, uint costSoul, uint currentLevelFailReturnSoul, uint currentLevelFailCount);
    public event WingLevelUpRstHandler OnWingLevelUpRst;
}
