/*
 * Gathers the union-related server replies in one place: each public method takes reply data that
 * has already been parsed and, if any listeners are attached, passes it on unchanged to a matching
 * event, so screens subscribe to the event and never to the network code. Every entry has the same
 * three parts: a raiser method, a delegate type and an event. The raisers keep no state and do no
 * checks on the data. With no subscribers a raiser returns and does nothing, so a reply that
 * arrives before a screen has subscribed is dropped. Handlers run synchronously on the caller's
 * thread, in the order they subscribed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GlobalEvent
{
    /// <summary>
    /// The array reference goes to every subscriber as is, so a handler that changes its elements
    /// changes what later handlers see.
    /// </summary>
    public void FindUnionNameByUnionIDRes(FindUnionNameByUnionIDResStruct[] res)
    {
        // An event with no handlers is null, and this test keeps a call with no subscribers from
        // throwing a NullReferenceException.
        if (OnFindUnionNameByUnionIDRes != null)
        {
            // Handlers run one after another; if one throws, the rest are skipped and the
            // exception reaches whoever called this method.
            OnFindUnionNameByUnionIDRes(res);
        }
    }

    /// <summary>
    /// The delegate must match the raiser's parameters exactly, so changing one means changing the
    /// raiser and every subscribed method with it.
    /// </summary>
    public delegate void FindUnionNameByUnionIDResHandler(FindUnionNameByUnionIDResStruct[] res);

    /// <summary>
    /// Only this class can invoke the event, so outside code raises it through the method above and
    /// listens with += and -=.
    /// </summary>
    public event FindUnionNameByUnionIDResHandler OnFindUnionNameByUnionIDRes;

    public void UnionBidRst(GCMobileUnionBidRst msg)
    {
        if (OnUnionBidRst != null)
        {
            OnUnionBidRst(msg);
        }
    }

    public delegate void UnionBidRstHandler(GCMobileUnionBidRst msg);

    /// <summary>
    /// A subscriber that never removes its handler stays referenced by this event for as long as
    /// the GlobalEvent instance lives.
    /// </summary>
    public event UnionBidRstHandler OnUnionBidRst;

    /// <summary>
    /// iRst and the two buff type IDs are forwarded as received, and no result code is read here,
    /// so each handler must tell success from failure itself.
    /// </summary>
    public void UnionBossFightingBuffBuyRst(int iRst, uint uiBuff1TypeID, uint uiBuff2TypeID)
    {
        if (OnUnionBossFightingBuffBuyRst != null)
        {
            OnUnionBossFightingBuffBuyRst(iRst, uiBuff1TypeID, uiBuff2TypeID);
        }
    }

    public delegate void UnionBossFightingBuffBuyRstHandler(int iRst, uint uiBuff1TypeID, uint uiBuff2TypeID);

    public event UnionBossFightingBuffBuyRstHandler OnUnionBossFightingBuffBuyRst;

    /// <summary>
    /// All six values arrive in one call, so a handler can update its ranking view from a single
    /// consistent set instead of from several events.
    /// </summary>
    public void UnionBossFightingNewRank(EBossFightType eType, uint uiTotalDamage, uint uiLeftHP, MobileFightingRankInfo selfRankInfo, MobileFightingRankInfo[] rankInfoArr, uint curPlayerNum)
    {
        if (OnUnionBossFightingNewRank != null)
        {
            OnUnionBossFightingNewRank(eType, uiTotalDamage, uiLeftHP, selfRankInfo, rankInfoArr, curPlayerNum);
        }
    }

    public delegate void UnionBossFightingNewRankHandler(EBossFightType eType, uint uiTotalDamage, uint uiLeftHP, MobileFightingRankInfo selfRankInfo, MobileFightingRankInfo[] rankInfoArr, uint curPlayerNum);

    public event UnionBossFightingNewRankHandler OnUnionBossFightingNewRank;

    public void UnionBossFightingRst(int iRst, uint uiBossTypeID)
    {
        if (OnUnionBossFightingRst != null)
        {
            OnUnionBossFightingRst(iRst, uiBossTypeID);
        }
    }

    public delegate void UnionBossFightingRstHandler(int iRst, uint uiBossTypeID);

    public event UnionBossFightingRstHandler OnUnionBossFightingRst;

    /// <summary>
    /// The two info objects arrive together and neither is checked for null, so a handler must cope
    /// with a null argument if the sender passes one.
    /// </summary>
    public void UnionBossInfoRst(MobileUnionMemberBossFightInfo memberBossFightInfo, MobileUnionBossInfo unionBossInfo)
    {
        if (OnUnionBossInfoRst != null)
        {
            OnUnionBossInfoRst(memberBossFightInfo, unionBossInfo);
        }
    }

    public delegate void UnionBossInfoRstHandler(MobileUnionMemberBossFightInfo memberBossFightInfo, MobileUnionBossInfo unionBossInfo);

    public event UnionBossInfoRstHandler OnUnionBossInfoRst;

    public void UnionBossKillRecord(MobileUnionBossFastestKillInfo[] killinfos)
    {
        if (OnUnionBossKillRecord != null)
        {
            OnUnionBossKillRecord(killinfos);
        }
    }

    public delegate void UnionBossKillRecordHandler(MobileUnionBossFastestKillInfo[] killinfos);

    public event UnionBossKillRecordHandler OnUnionBossKillRecord;

    public void UnionFightEndNtf(GCMobileUnionFightEndNtf msg)
    {
        if (OnUnionFightEndNtf != null)
        {
            OnUnionFightEndNtf(msg);
        }
    }

    public delegate void UnionFightEndNtfHandler(GCMobileUnionFightEndNtf msg);

    public event UnionFightEndNtfHandler OnUnionFightEndNtf;

    /// <summary>
    /// leftTime is an int and nothing here clamps it, so a handler may receive a negative value.
    /// </summary>
    public void UnionFightQuickEntryRst(bool canEnter, int leftTime)
    {
        if (OnUnionFightQuickEntryRst != null)
        {
            OnUnionFightQuickEntryRst(canEnter, leftTime);
        }
    }

    public delegate void UnionFightQuickEntryRstHandler(bool canEnter, int leftTime);

    public event UnionFightQuickEntryRstHandler OnUnionFightQuickEntryRst;

    /// <summary>
    /// This raises OnUnionGetBidListRst, whose name has a Rst suffix that the method lacks; search
    /// by the event name to find its listeners.
    /// </summary>
    public void UnionGetBidList(GCMobileUnionGetBidListRst msg)
    {
        if (OnUnionGetBidListRst != null)
        {
            OnUnionGetBidListRst(msg);
        }
    }

    public delegate void UnionGetBidListRstHandler(GCMobileUnionGetBidListRst msg);

    public event UnionGetBidListRstHandler OnUnionGetBidListRst;

    /// <summary>
    /// bFromNetwork defaults to true, so a call is marked as not coming from the network only when
    /// the caller passes false. Unlike the other parameters it is not part of the reply, yet
    /// handlers receive it too.
    /// </summary>
    public void UnionGetFightInfoRst(GCMobileUnionGetFightInfoRst msg, bool bFromNetwork = true)
    {
        if (OnUnionGetFightInfoRst != null)
        {
            OnUnionGetFightInfoRst(msg, bFromNetwork);
        }
    }

    /// <summary>
    /// The delegate gives bFromNetwork no default, so every handler receives it explicitly.
    /// </summary>
    public delegate void UnionGetFightInfoRstHandler(GCMobileUnionGetFightInfoRst msg, bool bFromNetwork);

    public event UnionGetFightInfoRstHandler OnUnionGetFightInfoRst;

    public void UnionJoinFightRst(GCMobileUnionFightRst msg)
    {
        if (OnUnionJoinFightRst != null)
        {
            OnUnionJoinFightRst(msg);
        }
    }

    public delegate void UnionJoinFightRstHandler(GCMobileUnionFightRst msg);

    public event UnionJoinFightRstHandler OnUnionJoinFightRst;

    public void ActivityBuffOfUnionRes(GCActivityBuffOfUnionRes msg)
    {
        if (OnActivityBuffOfUnionRes != null)
        {
            OnActivityBuffOfUnionRes(msg);
        }
    }

    public delegate void ActivityBuffOfUnionResHandler(GCActivityBuffOfUnionRes msg);
    public event ActivityBuffOfUnionResHandler OnActivityBuffOfUnionRes;

    /// <summary>
    /// The parameter type is GCBuffInfoOfUnionRes, while the method and event names leave out the
    /// Of.
    /// </summary>
    public void BuffInfoUnionRes(GCBuffInfoOfUnionRes msg)
    {
        if (OnBuffInfoUnionRes != null)
        {
            OnBuffInfoUnionRes(msg);
        }
    }

    public delegate void BuffInfoUnionResHandler(GCBuffInfoOfUnionRes msg);
    public event BuffInfoUnionResHandler OnBuffInfoUnionRes;

    public void BuffOfUnionActivityRecordRes(GCBuffOfUnionActivityRecordRes msg)
    {
        if (OnBuffOfUnionActivityRecordRes != null)
        {
            OnBuffOfUnionActivityRecordRes(msg);
        }
    }

    public delegate void BuffOfUnionActivityRecordResHandler(GCBuffOfUnionActivityRecordRes msg);
    public event BuffOfUnionActivityRecordResHandler OnBuffOfUnionActivityRecordRes;

    /// <summary>
    /// The create result is a uint here, while the boss-fight results above use an int iRst, so
    /// handlers must use the matching type.
    /// </summary>
    public void CreateUnionRst(uint unionCreateRst, MobileUnionCreateInfo unionCreateInfo)
    {
        if (OnCreateUnionRst != null)
        {
            OnCreateUnionRst(unionCreateRst, unionCreateInfo);
        }
    }

    public delegate void CreateUnionRstHandler(uint unionCreateRst, MobileUnionCreateInfo unionCreateInfo);
    public event CreateUnionRstHandler OnCreateUnionRst;

    public void InventBuffOfUnionRes(GCInventBuffOfUnionRes msg)
    {
        if (OnInventBuffOfUnionRes != null)
        {
            OnInventBuffOfUnionRes(msg);
        }
    }

    public delegate void InventBuffOfUnionResHandler(GCInventBuffOfUnionRes msg);
    public event InventBuffOfUnionResHandler OnInventBuffOfUnionRes;

    public void LevelUpBuffOfUnionRes(GCLevelUpBuffOfUnionRes msg)
    {
        if (OnLevelUpBuffOfUnionRes != null)
        {
            OnLevelUpBuffOfUnionRes(msg);
        }
    }

    public delegate void LevelUpBuffOfUnionResHandler(GCLevelUpBuffOfUnionRes msg);
    public event LevelUpBuffOfUnionResHandler OnLevelUpBuffOfUnionRes;

    /// <summary>
    /// This raises OnSetGCMobileUnionRankListRst. pageIndex and isEnd pass through untouched, so
    /// any joining of pages happens in the handlers.
    /// </summary>
    public void SetGCMobileUnionRankListRst(uint pageIndex, UnionRankListItem[] items, bool isEnd)
    {
        if (OnSetGCMobileUnionRankListRst != null)
        {
            OnSetGCMobileUnionRankListRst(pageIndex, items, isEnd);
        }
    }

    public delegate void SetGCMobileUnionRankListRstHandler(uint pageIndex, UnionRankListItem[] items, bool isEnd);
    public event SetGCMobileUnionRankListRstHandler OnSetGCMobileUnionRankListRst;

    /// <summary>
    /// validEleNum travels beside applyList, but nothing here checks it against the array's length;
    /// the same holds for the member and union list raisers below.
    /// </summary>
    public void UnionApplyListRst(uint applyListGetRst, uint startIndex, MobileUnionApplyInfo[] applyList, uint validEleNum)
    {
        if (OnUnionApplyListRst != null)
        {
            OnUnionApplyListRst(applyListGetRst, startIndex, applyList, validEleNum);
        }
    }

    public delegate void UnionApplyListRstHandler(uint applyListGetRst, uint startIndex, MobileUnionApplyInfo[] applyList, uint validEleNum);
    public event UnionApplyListRstHandler OnUnionApplyListRst;

    /// <summary>
    /// unionToApply comes with the result, and nothing here tracks pending requests, so a handler
    /// matches the reply to its request from this value.
    /// </summary>
    public void UnionApplyRst(uint unionApplyRst, uint unionToApply)
    {
        if (OnUnionApplyRst != null)
        {
            OnUnionApplyRst(unionApplyRst, unionToApply);
        }
    }

    public delegate void UnionApplyRstHandler(uint unionApplyRst, uint unionToApply);
    public event UnionApplyRstHandler OnUnionApplyRst;

    /// <summary>
    /// selfMemberInfo is forwarded whatever unionOpRst says; this method never holds it back on a
    /// failing code.
    /// </summary>
    public void UnionDonateRst(uint unionOpRst, uint unionID, MobileUnionMemberDetailInfo selfMemberInfo)
    {
        if (OnUnionDonateRst != null)
        {
            OnUnionDonateRst(unionOpRst, unionID, selfMemberInfo);
        }
    }

    public delegate void UnionDonateRstHandler(uint unionOpRst, uint unionID, MobileUnionMemberDetailInfo selfMemberInfo);
    public event UnionDonateRstHandler OnUnionDonateRst;

    /// <summary>
    /// The parameter is named ret here rather than msg, but like the other message raisers it
    /// forwards the whole notify message unchanged.
    /// </summary>
    public void UnionFightDieDataNtf(GCMobileUnionFightDieDataNtf ret)
    {
        if (OnUnionFightDieDataNtf != null)
        {
            OnUnionFightDieDataNtf(ret);
        }
    }

    public delegate void UnionFightDieDataNtfHandler(GCMobileUnionFightDieDataNtf ret);
    public event UnionFightDieDataNtfHandler OnUnionFightDieDataNtf;

    /// <summary>
    /// isListStart and isListEnd are separate flags, so a single call can be both the first and the
    /// last part of a list.
    /// </summary>
    public void UnionGetUnionListRst(bool isListStart, bool isListEnd, MobileUnionSimpleInfo[] unionList, uint validEleNum, uint unionListGetRst)
    {
        if (OnUnionGetUnionListRst != null)
        {
            OnUnionGetUnionListRst(isListStart, isListEnd, unionList, validEleNum, unionListGetRst);
        }
    }

    public delegate void UnionGetUnionListRstHandler(bool isListStart, bool isListEnd, MobileUnionSimpleInfo[] unionList, uint validEleNum, uint unionListGetRst);
    public event UnionGetUnionListRstHandler OnUnionGetUnionListRst;

    /// <summary>
    /// startIndex travels with each page so handlers can place the entries; GlobalEvent keeps no
    /// copy of earlier pages.
    /// </summary>
    public void UnionMemberList(uint startIndex, MobileUnionMemberSimpleInfo[] unionMemberList, uint validEleNum, uint memberQryRst)
    {
        if (OnUnionMemberList != null)
        {
            OnUnionMemberList(startIndex, unionMemberList, validEleNum, memberQryRst);
        }
    }

    public delegate void UnionMemberListHandler(uint startIndex, MobileUnionMemberSimpleInfo[] unionMemberList, uint validEleNum, uint memberQryRst);
    public event UnionMemberListHandler OnUnionMemberList;

    /// <summary>
    /// Five of the seven parameters are uints, so the order must stay identical in the delegate;
    /// swapping two uint arguments still compiles and would mix the values without warning.
    /// </summary>
    public void UnionOpRst(uint unionOpRst, uint applyRequestID, MobileUnionMemberSimpleInfo tgtRoleInfo, uint unionApplyCond, string unionDesc, uint unionID, uint unionOpType)
    {
        if (OnUnionOpRst != null)
        {
            OnUnionOpRst(unionOpRst, applyRequestID, tgtRoleInfo, unionApplyCond, unionDesc, unionID, unionOpType);
        }
    }

    public delegate void UnionOpRstHandler(uint unionOpRst, uint applyRequestID, MobileUnionMemberSimpleInfo tgtRoleInfo, uint unionApplyCond, string unionDesc, uint unionID, uint unionOpType);
    public event UnionOpRstHandler OnUnionOpRst;

    public void UnionSearchRst(uint unionSearchRst, MobileUnionSimpleInfo unionSearched, uint memberNum)
    {
        if (OnUnionSearchRst != null)
        {
            OnUnionSearchRst(unionSearchRst, unionSearched, memberNum);
        }
    }

    public delegate void UnionSearchRstHandler(uint unionSearchRst, MobileUnionSimpleInfo unionSearched, uint memberNum);
    public event UnionSearchRstHandler OnUnionSearchRst;

    public void UnionShopBuyRst(uint unionBuyRst, MobileUnionShopItemInfo unionBuyItemInfo)
    {
        if (OnUnionShopBuyRst != null)
        {
            OnUnionShopBuyRst(unionBuyRst, unionBuyItemInfo);
        }
    }

    public delegate void UnionShopBuyRstHandler(uint unionBuyRst, MobileUnionShopItemInfo unionBuyItemInfo);
    public event UnionShopBuyRstHandler OnUnionShopBuyRst;
}
