/*
 * Relays PvP, tower, ranking, qualifying and friend results from a caller to any code that has
 * subscribed, as one half of the partial GlobalEvent class. Each result has three parts: a public
 * raiser method, a delegate type that fixes the parameter list, and an event of that type. A
 * caller passes a result to the raiser. The raiser checks whether the event has any subscriber
 * and, if it does, invokes it with the same arguments in the same order. The only state is each
 * event's own subscriber list, so raisers can be called in any order and any number of times.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GlobalEvent
{
    /// <summary>
    /// Forwards all five arguments unchanged to every subscriber. With no subscriber the event is
    /// null and the call does nothing, so a result raised before any handler subscribes is dropped,
    /// not queued.
    /// </summary>
    public void ChallengeTowerRes(int iResult, uint uiFloor, RemotePlayerInfo opponent, float fOpponentEnergy, ulong uiWinnerID)
    {
        // This test is required because invoking an event that has no subscribers throws
        // NullReferenceException. Every raiser below repeats it for the same reason.
        if (OnChallengeTowerRes != null)
        {
            // Handlers run synchronously on the caller's thread, in the order they subscribed. If
            // one throws, the later handlers are skipped and the exception reaches whoever called
            // ChallengeTowerRes.
            OnChallengeTowerRes(iResult, uiFloor, opponent, fOpponentEnergy, uiWinnerID);
        }
    }

    /// <summary>
    /// Fixes the signature every subscriber must match. Changing a parameter here means changing
    /// the raiser and every handler together.
    /// </summary>
    public delegate void ChallengeTowerResHandler(int iResult, uint uiFloor, RemotePlayerInfo opponent, float fOpponentEnergy, ulong uiWinnerID);

    /// <summary>
    /// Declared with event, so code outside GlobalEvent can only add or remove handlers with += and
    /// -=. Only this class can test the event for null or invoke it, which is why the public raiser
    /// above exists. A subscriber stays referenced by this object until it removes itself.
    /// </summary>
    public event ChallengeTowerResHandler OnChallengeTowerRes;

    /// <summary>
    /// Passes info through without checking it, so a null value reaches every handler as null.
    /// </summary>
    public void InGroupPvpInfoRcved(RoleInGroupPvpInfo info)
    {
        if (OnInGroupPvpInfoRcved != null)
        {
            OnInGroupPvpInfoRcved(info);
        }
    }

    public delegate void InGroupPvpInfoRcvedHandler(RoleInGroupPvpInfo info);

    public event InGroupPvpInfoRcvedHandler OnInGroupPvpInfoRcved;

    /// <summary>
    /// Same pattern: rst goes out untouched and this class keeps no copy, so a late subscriber
    /// cannot read the last status from here.
    /// </summary>
    public void IngroupPvpCurStatusRst(GCIngroupPvpCurStatusRst rst)
    {
        if (OnIngroupPvpCurStatusRst != null)
        {
            OnIngroupPvpCurStatusRst(rst);
        }
    }

    public delegate void IngroupPvpCurStatusRstHandler(GCIngroupPvpCurStatusRst rst);

    public event IngroupPvpCurStatusRstHandler OnIngroupPvpCurStatusRst;

    /// <summary>
    /// The enum value is forwarded without validation. Each return code is interpreted only by the
    /// handlers.
    /// </summary>
    public void PvpAddChallengeNum(EAddPvpChallengeNumReturnCode eReturn)
    {
        if (OnPvpAddChallengeNum != null)
        {
            OnPvpAddChallengeNum(eReturn);
        }
    }

    public delegate void PvpAddChallengeNumHandler(EAddPvpChallengeNumReturnCode eReturn);

    public event PvpAddChallengeNumHandler OnPvpAddChallengeNum;

    /// <summary>
    /// Hands the whole message to handlers. Nothing here reads any of its fields.
    /// </summary>
    public void PvpGetPrizeRst(GCMobilePvpGetPrizeRst msg)
    {
        if (OnPvpGetPrizeRst != null)
        {
            OnPvpGetPrizeRst(msg);
        }
    }

    public delegate void PvpGetPrizeRstHandler(GCMobilePvpGetPrizeRst msg);

    public event PvpGetPrizeRstHandler OnPvpGetPrizeRst;

    public void PvpInfoRst(GCMobilePvpInfoRst msg)
    {
        if (OnPvpInfoRst != null)
        {
            OnPvpInfoRst(msg);
        }
    }

    public delegate void PvpInfoRstHandler(GCMobilePvpInfoRst msg);

    public event PvpInfoRstHandler OnPvpInfoRst;

    /// <summary>
    /// The rank list message is delivered as one object, so any paging it holds is handled by
    /// subscribers, not here.
    /// </summary>
    public void PvpRankListRst(GCMobilePvpRankListRst msg)
    {
        if (OnPvpRankListRst != null)
        {
            OnPvpRankListRst(msg);
        }
    }

    public delegate void PvpRankListRstHandler(GCMobilePvpRankListRst msg);

    public event PvpRankListRstHandler OnPvpRankListRst;

    /// <summary>
    /// chgVal is signed, so a decrease can reach handlers as a negative number, while playerID and
    /// arg2 are unsigned. arg2 is forwarded with no meaning attached here.
    /// </summary>
    public void ChangeHonorPoint(uint playerID, int chgVal, uint arg2)
    {
        if (OnChangeHonorPoint != null)
        {
            OnChangeHonorPoint(playerID, chgVal, arg2);
        }
    }

    public delegate void ChangeHonorPointHandler(uint playerID, int chgVal, uint arg2);
    public event ChangeHonorPointHandler OnChangeHonorPoint;

    public void FightingDefeatRateRst(GCMobileFightingDefeatRateRst gc_res)
    {
        if (OnFightingDefeatRateRst != null)
        {
            OnFightingDefeatRateRst(gc_res);
        }
    }

    public delegate void FightingDefeatRateRstHandler(GCMobileFightingDefeatRateRst gc_res);
    public event FightingDefeatRateRstHandler OnFightingDefeatRateRst;

    /// <summary>
    /// Carries only the new rank, not the previous one. A handler that needs the size of the change
    /// must remember the old rank itself.
    /// </summary>
    public void MobileArtifactRankUpRst(uint newArtifactRank)
    {
        if (OnMobileArtifactRankUpRst != null)
        {
            OnMobileArtifactRankUpRst(newArtifactRank);
        }
    }

    public delegate void MobileArtifactRankUpRstHandler(uint newArtifactRank);
    public event MobileArtifactRankUpRstHandler OnMobileArtifactRankUpRst;

    /// <summary>
    /// petDieFlag is a uint rather than a bool. Whatever value the caller passes reaches handlers
    /// unchanged, alongside the other four values in declaration order.
    /// </summary>
    public void PetNewFighting(uint petDieFlag, PetData newPetData, uint petCurHp, uint playerPetId, uint petOwnerInsId)
    {
        if (OnPetNewFighting != null)
        {
            OnPetNewFighting(petDieFlag, newPetData, petCurHp, playerPetId, petOwnerInsId);
        }
    }

    public delegate void PetNewFightingHandler(uint petDieFlag, PetData newPetData, uint petCurHp, uint playerPetId, uint petOwnerInsId);
    public event PetNewFightingHandler OnPetNewFighting;

    /// <summary>
    /// rst, the qualifying data and createRoleTime go out together. Handlers receive the data even
    /// when rst reports a failure, so they must check rst first.
    /// </summary>
    public void QualifyingBaseInfoRst(uint rst, QualifyingData qualifyingInfo, uint createRoleTime)
    {
        if (OnQualifyingBaseInfoRst != null)
        {
            OnQualifyingBaseInfoRst(rst, qualifyingInfo, createRoleTime);
        }
    }

    public delegate void QualifyingBaseInfoRstHandler(uint rst, QualifyingData qualifyingInfo, uint createRoleTime);
    public event QualifyingBaseInfoRstHandler OnQualifyingBaseInfoRst;

    /// <summary>
    /// The items array is handed over as the same instance, not a copy. All handlers share it, and
    /// a change made by one is seen by the next. A null or empty array reaches them unchanged.
    /// </summary>
    public void QualifyingChallengeRecordRst(uint pageIndex, QualifyingChallengeRecord[] items)
    {
        if (OnQualifyingChallengeRecordRst != null)
        {
            OnQualifyingChallengeRecordRst(pageIndex, items);
        }
    }

    public delegate void QualifyingChallengeRecordRstHandler(uint pageIndex, QualifyingChallengeRecord[] items);
    public event QualifyingChallengeRecordRstHandler OnQualifyingChallengeRecordRst;

    /// <summary>
    /// Both remotePlayerInfo and robotExtraAttr are always forwarded. Nothing here decides which of
    /// them matters for a given rst.
    /// </summary>
    public void QualifyingChallengeRst(uint rst, uint newSystemRank, RemotePlayerInfo remotePlayerInfo, RobotRoleExtraAttr robotExtraAttr)
    {
        if (OnQualifyingChallengeRst != null)
        {
            OnQualifyingChallengeRst(rst, newSystemRank, remotePlayerInfo, robotExtraAttr);
        }
    }

    public delegate void QualifyingChallengeRstHandler(uint rst, uint newSystemRank, RemotePlayerInfo remotePlayerInfo, RobotRoleExtraAttr robotExtraAttr);
    public event QualifyingChallengeRstHandler OnQualifyingChallengeRst;

    public void QualifyingMatchChallengeTargetRst(QualifyingChallengeTarget[] items)
    {
        if (OnQualifyingMatchChallengeTargetRst != null)
        {
            OnQualifyingMatchChallengeTargetRst(items);
        }
    }

    public delegate void QualifyingMatchChallengeTargetRstHandler(QualifyingChallengeTarget[] items);
    public event QualifyingMatchChallengeTargetRstHandler OnQualifyingMatchChallengeTargetRst;

    /// <summary>
    /// Delivers one record at a time. Handlers that keep a record list must append it themselves.
    /// </summary>
    public void QualifyingNewChallengeRecordNtf(QualifyingChallengeRecord newRecord)
    {
        if (OnQualifyingNewChallengeRecordNtf != null)
        {
            OnQualifyingNewChallengeRecordNtf(newRecord);
        }
    }

    public delegate void QualifyingNewChallengeRecordNtfHandler(QualifyingChallengeRecord newRecord);
    public event QualifyingNewChallengeRecordNtfHandler OnQualifyingNewChallengeRecordNtf;

    public void QualifyingPickRewardRst(uint rst)
    {
        if (OnQualifyingPickRewardRst != null)
        {
            OnQualifyingPickRewardRst(rst);
        }
    }

    public delegate void QualifyingPickRewardRstHandler(uint rst);
    public event QualifyingPickRewardRstHandler OnQualifyingPickRewardRst;

    /// <summary>
    /// Four uints go out in the order rst, buffId, buffLeftTime, prayCount. Because all four share
    /// a type, swapping two at a call site still compiles, so keep the order fixed by the delegate.
    /// </summary>
    public void QualifyingPrayRst(uint rst, uint buffId, uint buffLeftTime, uint prayCount)
    {
        if (OnQualifyingPrayRst != null)
        {
            OnQualifyingPrayRst(rst, buffId, buffLeftTime, prayCount);
        }
    }

    public delegate void QualifyingPrayRstHandler(uint rst, uint buffId, uint buffLeftTime, uint prayCount);
    public event QualifyingPrayRstHandler OnQualifyingPrayRst;

    public void QualifyingRankListRst(uint pageIndex, QualifyingRankListItem[] items)
    {
        if (OnQualifyingRankListRst != null)
        {
            OnQualifyingRankListRst(pageIndex, items);
        }
    }

    public delegate void QualifyingRankListRstHandler(uint pageIndex, QualifyingRankListItem[] items);
    public event QualifyingRankListRstHandler OnQualifyingRankListRst;

    public void QualifyingResetChallengeCDRst(uint rst)
    {
        if (OnQualifyingResetChallengeCDRst != null)
        {
            OnQualifyingResetChallengeCDRst(rst);
        }
    }

    public delegate void QualifyingResetChallengeCDRstHandler(uint rst);
    public event QualifyingResetChallengeCDRstHandler OnQualifyingResetChallengeCDRst;

    public void QualifyingResetLeftCountRst(uint rst, uint leftCount, uint resetChallengeLeftCountTimes)
    {
        if (OnQualifyingResetLeftCountRst != null)
        {
            OnQualifyingResetLeftCountRst(rst, leftCount, resetChallengeLeftCountTimes);
        }
    }

    public delegate void QualifyingResetLeftCountRstHandler(uint rst, uint leftCount, uint resetChallengeLeftCountTimes);
    public event QualifyingResetLeftCountRstHandler OnQualifyingResetLeftCountRst;

    /// <summary>
    /// rankIndex is 32-bit and targetRoleUID is 64-bit; both reach handlers unchanged.
    /// </summary>
    public void QualifyingWorshipRst(uint rankIndex, ulong targetRoleUID)
    {
        if (OnQualifyingWorshipRst != null)
        {
            OnQualifyingWorshipRst(rankIndex, targetRoleUID);
        }
    }

    public delegate void QualifyingWorshipRstHandler(uint rankIndex, ulong targetRoleUID);
    public event QualifyingWorshipRstHandler OnQualifyingWorshipRst;

    /// <summary>
    /// isEnd travels with each page, so a handler collecting pages can tell when to stop. This
    /// raiser keeps no page count of its own.
    /// </summary>
    public void SetFightingRankList(uint pageIndex, FightingRankListItem[] items, bool isEnd)
    {
        if (OnSetFightingRankList != null)
        {
            OnSetFightingRankList(pageIndex, items, isEnd);
        }
    }

    public delegate void SetFightingRankListHandler(uint pageIndex, FightingRankListItem[] items, bool isEnd);
    public event SetFightingRankListHandler OnSetFightingRankList;

    public void SetGCAddFriendRst(GCAddFriendRst message)
    {
        if (OnSetGCAddFriendRst != null)
        {
            OnSetGCAddFriendRst(message);
        }
    }

    public delegate void SetGCAddFriendRstHandler(GCAddFriendRst message);
    public event SetGCAddFriendRstHandler OnSetGCAddFriendRst;

    public void SetGCAgreeFriendRst(GCAgreeFriendRst message)
    {
        if (OnSetGCAgreeFriendRst != null)
        {
            OnSetGCAgreeFriendRst(message);
        }
    }

    public delegate void SetGCAgreeFriendRstHandler(GCAgreeFriendRst message);
    public event SetGCAgreeFriendRstHandler OnSetGCAgreeFriendRst;

    public void SetGCDelFriendRst(GCDelFriendRst message)
    {
        if (OnSetGCDelFriendRst != null)
        {
            OnSetGCDelFriendRst(message);
        }
    }

    public delegate void SetGCDelFriendRstHandler(GCDelFriendRst message);
    public event SetGCDelFriendRstHandler OnSetGCDelFriendRst;

    /// <summary>
    /// Both objects are forwarded as received. A handler cannot assume signetList is present just
    /// because remoteInfo is.
    /// </summary>
    public void SetGCGetFriendDetailInfoRst(RemotePlayerInfo remoteInfo, RemotePlayerArtifactSignetList signetList)
    {
        if (OnSetGCGetFriendDetailInfoRst != null)
        {
            OnSetGCGetFriendDetailInfoRst(remoteInfo, signetList);
        }
    }

    public delegate void SetGCGetFriendDetailInfoRstHandler(RemotePlayerInfo remoteInfo, RemotePlayerArtifactSignetList signetList);
    public event SetGCGetFriendDetailInfoRstHandler OnSetGCGetFriendDetailInfoRst;

    public void SetGCGetFriendInviteListRst(GCGetFriendInviteListRst message)
    {
        if (OnSetGCGetFriendInviteListRst != null)
        {
            OnSetGCGetFriendInviteListRst(message);
        }
    }

    public delegate void SetGCGetFriendInviteListRstHandler(GCGetFriendInviteListRst message);
    public event SetGCGetFriendInviteListRstHandler OnSetGCGetFriendInviteListRst;

    public void SetGCGetFriendListRst(GCGetFriendListRst message)
    {
        if (OnSetGCGetFriendListRst != null)
        {
            OnSetGCGetFriendListRst(message);
        }
    }

    public delegate void SetGCGetFriendListRstHandler(GCGetFriendListRst message);
    public event SetGCGetFriendListRstHandler OnSetGCGetFriendListRst;

    /// <summary>
    /// Same page shape as SetFightingRankList (index, shared items array, end flag) but a separate
    /// event, so subscribing to one never delivers the other's pages.
    /// </summary>
    public void SetGCMobileLevelRankListRst(uint pageIndex, LevelRankListItem[] items, bool isEnd)
    {
        if (OnSetGCMobileLevelRankListRst != null)
        {
            OnSetGCMobileLevelRankListRst(pageIndex, items, isEnd);
        }
    }

    public delegate void SetGCMobileLevelRankListRstHandler(uint pageIndex, LevelRankListItem[] items, bool isEnd);
    public event SetGCMobileLevelRankListRstHandler OnSetGCMobileLevelRankListRst;

    /// <summary>
    /// level is a ForceRankManager.EType value passed straight through. This class does not branch
    /// on it.
    /// </summary>
    public void SetGCMobileLevelRankListTargetInfoRst(uint roleRank, RemotePlayerInfo remoteInfo, RemotePlayerArtifactSignetList signetList, ForceRankManager.EType level)
    {
        if (OnSetGCMobileLevelRankListTargetInfoRst != null)
        {
            OnSetGCMobileLevelRankListTargetInfoRst(roleRank, remoteInfo, signetList, level);
        }
    }

    public delegate void SetGCMobileLevelRankListTargetInfoRstHandler(uint roleRank, RemotePlayerInfo remoteInfo, RemotePlayerArtifactSignetList signetList, ForceRankManager.EType level);
    public event SetGCMobileLevelRankListTargetInfoRstHandler OnSetGCMobileLevelRankListTargetInfoRst;

    /// <summary>
    /// rankListType lets one event serve several lists, so a handler must filter on it before using
    /// pageIndex, items or isEnd.
    /// </summary>
    public void SetGCMobileNewRankListRst(uint rankListType, uint pageIndex, NewRankListItemStruct[] items, bool isEnd)
    {
        if (OnSetGCMobileNewRankListRst != null)
        {
            OnSetGCMobileNewRankListRst(rankListType, pageIndex, items, isEnd);
        }
    }

    public delegate void SetGCMobileNewRankListRstHandler(uint rankListType, uint pageIndex, NewRankListItemStruct[] items, bool isEnd);
    public event SetGCMobileNewRankListRstHandler OnSetGCMobileNewRankListRst;

    /// <summary>
    /// Shares rankListType with the list event above. A handler that pairs self rank with a list
    /// page should match on that value.
    /// </summary>
    public void SetGCMobileNewRankSelfRankRst(uint rankListType, uint selfRank, uint selfRankValue)
    {
        if (OnSetGCMobileNewRankSelfRankRst != null)
        {
            OnSetGCMobileNewRankSelfRankRst(rankListType, selfRank, selfRankValue);
        }
    }

    public delegate void SetGCMobileNewRankSelfRankRstHandler(uint rankListType, uint selfRank, uint selfRankValue);
    public event SetGCMobileNewRankSelfRankRstHandler OnSetGCMobileNewRankSelfRankRst;

    /// <summary>
    /// arg1 is a signed int sent with errorCode; no meaning is assigned to it here.
    /// </summary>
    public void SetOnGCFriendAPRst(uint errorCode, int arg1)
    {
        if (OnSetOnGCFriendAPRst != null)
        {
            OnSetOnGCFriendAPRst(errorCode, arg1);
        }
    }

    public delegate void SetOnGCFriendAPRstHandler(uint errorCode, int arg1);
    public event SetOnGCFriendAPRstHandler OnSetOnGCFriendAPRst;

    /// <summary>
    /// token and url are strings passed straight through. This raiser neither checks nor stores
    /// them, so a null string reaches handlers as null.
    /// </summary>
    public void SetTencentQueryToken(uint errorCode, ulong playerUID, string token, string url)
    {
        if (OnSetTencentQueryToken != null)
        {
            OnSetTencentQueryToken(errorCode, playerUID, token, url);
        }
    }

    public delegate void SetTencentQueryTokenHandler(uint errorCode, ulong playerUID, string token, string url);
    public event SetTencentQueryTokenHandler OnSetTencentQueryToken;
}
