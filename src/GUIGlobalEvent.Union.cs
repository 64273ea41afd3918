/*
 * Forwards union-related UI notifications to whatever code has subscribed. Each public method
 * raises the event of the same name with its arguments passed through unchanged, and does nothing
 * when that event has no subscribers. Each notification is declared as a delegate type, then an
 * event of that type. The events share no state and need no call order. The method does no
 * checking, counting or copying of its arguments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEvent
{
    /// <summary>
    /// The member array and both counts go to every handler as given. Nothing here checks that
    /// memberCount is at most maxCount, or that it matches datas.Length. Every handler gets the
    /// same array instance, so a change one handler makes to it is seen by later handlers and by
    /// the caller.
    /// </summary>
    public void AddMyUnionMember(UnionMemberData[] datas, UnionMemberData.Union_Job myJob, int memberCount, int maxCount)
    {
        // An event with no subscribers holds null, so this check turns the call into a no-op
        // instead of a NullReferenceException; every method in this class follows the same
        // pattern.
        if (OnAddMyUnionMember != null)
        {
            // A multicast event runs its handlers in subscription order. If one throws, the rest
            // are skipped and the exception leaves AddMyUnionMember to the caller.
            OnAddMyUnionMember(datas, myJob, memberCount, maxCount);
        }
    }

    public delegate void AddMyUnionMemberHandler(UnionMemberData[] datas, UnionMemberData.Union_Job myJob, int memberCount, int maxCount);

    /// <summary>
    /// The event keyword lets code outside this class only add or remove handlers. Raising it is
    /// possible only from inside the class, which here means through AddMyUnionMember.
    /// </summary>
    public event AddMyUnionMemberHandler OnAddMyUnionMember;

    /// <summary>
    /// The refresh flag goes through as given; what true or false changes is decided by the
    /// handlers.
    /// </summary>
    public void AddUnionApplyMember(UnionMemberData[] datas, bool refresh)
    {
        if (OnAddUnionApplyMember != null)
        {
            OnAddUnionApplyMember(datas, refresh);
        }
    }

    public delegate void AddUnionApplyMemberHandler(UnionMemberData[] datas, bool refresh);

    public event AddUnionApplyMemberHandler OnAddUnionApplyMember;

    public void ClickUnionMenu(int index)
    {
        if (OnClickUnionMenu != null)
        {
            OnClickUnionMenu(index);
        }
    }

    public delegate void ClickUnionMenuHandler(int index);

    public event ClickUnionMenuHandler OnClickUnionMenu;

    /// <summary>
    /// This method takes no arguments, so subscribers get only the signal that it was called.
    /// </summary>
    public void CloseUnionBidBox()
    {
        if (OnCloseUnionBidBox != null)
        {
            OnCloseUnionBidBox();
        }
    }

    public delegate void CloseUnionBidBoxHandler();

    public event CloseUnionBidBoxHandler OnCloseUnionBidBox;

    /// <summary>
    /// The default for elite is written into each call site at compile time. Changing it here
    /// affects only callers that are compiled again.
    /// </summary>
    public void InitUnionManorDatas(UnionManorUIData[] datas, bool elite = false)
    {
        if (OnInitUnionManorDatas != null)
        {
            OnInitUnionManorDatas(datas, elite);
        }
    }

    /// <summary>
    /// The delegate gives elite no default, so handlers always receive the value chosen in
    /// InitUnionManorDatas.
    /// </summary>
    public delegate void InitUnionManorDatasHandler(UnionManorUIData[] datas, bool elite);

    public event InitUnionManorDatasHandler OnInitUnionManorDatas;

    /// <summary>
    /// Both names, both scores and the detail array reach the handlers as given. No comparison or
    /// ordering of the scores happens here, and a null umfds is passed on as null.
    /// </summary>
    public void ManorFightingMenu(string myUnionname, int myScore, string oppUnionname, int oppScore, UnionManorFightDetail[] umfds)
    {
        if (OnManorFightingMenu != null)
        {
            OnManorFightingMenu(myUnionname, myScore, oppUnionname, oppScore, umfds);
        }
    }

    public delegate void ManorFightingMenuHandler(string myUnionname, int myScore, string oppUnionname, int oppScore, UnionManorFightDetail[] umfds);

    public event ManorFightingMenuHandler OnManorFightingMenu;

    /// <summary>
    /// The Transform is passed by reference along with roleID and roleName. Handlers get the live
    /// scene object, not a copy.
    /// </summary>
    public void OpenUnionMemberOption(Transform memberUITrans, ulong roleID, string roleName)
    {
        if (OnOpenUnionMemberOption != null)
        {
            OnOpenUnionMemberOption(memberUITrans, roleID, roleName);
        }
    }

    public delegate void OpenUnionMemberOptionHandler(Transform memberUITrans, ulong roleID, string roleName);

    public event OpenUnionMemberOptionHandler OnOpenUnionMemberOption;

    public void RefreshMyUnionInfos(UnionInfoData data)
    {
        if (OnRefreshMyUnionInfos != null)
        {
            OnRefreshMyUnionInfos(data);
        }
    }

    public delegate void RefreshMyUnionInfosHandler(UnionInfoData data);

    public event RefreshMyUnionInfosHandler OnRefreshMyUnionInfos;

    public void RefreshSimpleUnionManor(UnionManorUIData data)
    {
        if (OnRefreshSimpleUnionManor != null)
        {
            OnRefreshSimpleUnionManor(data);
        }
    }

    public delegate void RefreshSimpleUnionManorHandler(UnionManorUIData data);

    public event RefreshSimpleUnionManorHandler OnRefreshSimpleUnionManor;

    public void RefreshUnionBidBox(int allUnionMoney)
    {
        if (OnRefreshUnionBidBox != null)
        {
            OnRefreshUnionBidBox(allUnionMoney);
        }
    }

    public delegate void RefreshUnionBidBoxHandler(int allUnionMoney);

    public event RefreshUnionBidBoxHandler OnRefreshUnionBidBox;

    /// <summary>
    /// The list is passed by reference, so a handler that keeps it sees any later change the caller
    /// makes to it.
    /// </summary>
    public void RefreshUnionBlessingData(List<UnionBlessingData> list)
    {
        if (OnRefreshUnionBlessingData != null)
        {
            OnRefreshUnionBlessingData(list);
        }
    }

    public delegate void RefreshUnionBlessingDataHandler(List<UnionBlessingData> list);

    public event RefreshUnionBlessingDataHandler OnRefreshUnionBlessingData;

    /// <summary>
    /// The two buffs are separate parameters, and neither is checked for null before the handlers
    /// get it.
    /// </summary>
    public void RefreshUnionBossBuff(UnionBossBuff buff1, UnionBossBuff buff2)
    {
        if (OnRefreshUnionBossBuff != null)
        {
            OnRefreshUnionBossBuff(buff1, buff2);
        }
    }

    public delegate void RefreshUnionBossBuffHandler(UnionBossBuff buff1, UnionBossBuff buff2);

    public event RefreshUnionBossBuffHandler OnRefreshUnionBossBuff;

    /// <summary>
    /// remainTime is unsigned, so a caller working out a remaining time must keep it from going
    /// negative before the cast. For example, 5 minus 8 cast to uint wraps to a very large value
    /// instead of zero.
    /// </summary>
    public void RefreshUnionBossFighting(UnionBossUI boss, uint remainTime)
    {
        if (OnRefreshUnionBossFighting != null)
        {
            OnRefreshUnionBossFighting(boss, remainTime);
        }
    }

    public delegate void RefreshUnionBossFightingHandler(UnionBossUI boss, uint remainTime);

    public event RefreshUnionBossFightingHandler OnRefreshUnionBossFighting;

    public void RefreshUnionBossKillFastest(MobileUnionBossFastestKillInfo[] killinfos)
    {
        if (OnRefreshUnionBossKillFastest != null)
        {
            OnRefreshUnionBossKillFastest(killinfos);
        }
    }

    public delegate void RefreshUnionBossKillFastestHandler(MobileUnionBossFastestKillInfo[] killinfos);

    public event RefreshUnionBossKillFastestHandler OnRefreshUnionBossKillFastest;

    public void RefreshUnionBotRes(int unionMoney, int contribution)
    {
        if (OnRefreshUnionBotRes != null)
        {
            OnRefreshUnionBotRes(unionMoney, contribution);
        }
    }

    public delegate void RefreshUnionBotResHandler(int unionMoney, int contribution);

    public event RefreshUnionBotResHandler OnRefreshUnionBotRes;

    public void RefreshUnionFindData(UnionInfoData data)
    {
        if (OnRefreshUnionFindData != null)
        {
            OnRefreshUnionFindData(data);
        }
    }

    public delegate void RefreshUnionFindDataHandler(UnionInfoData data);

    public event RefreshUnionFindDataHandler OnRefreshUnionFindData;

    public void RefreshUnionFiredMemeberList(UnionMemberData[] datas)
    {
        if (OnRefreshUnionFiredMemeberList != null)
        {
            OnRefreshUnionFiredMemeberList(datas);
        }
    }

    public delegate void RefreshUnionFiredMemeberListHandler(UnionMemberData[] datas);

    public event RefreshUnionFiredMemeberListHandler OnRefreshUnionFiredMemeberList;

    public void RefreshUnionJoinDatas(int curindex, UnionInfoData[] datas)
    {
        if (OnRefreshUnionJoinDatas != null)
        {
            OnRefreshUnionJoinDatas(curindex, datas);
        }
    }

    public delegate void RefreshUnionJoinDatasHandler(int curindex, UnionInfoData[] datas);

    public event RefreshUnionJoinDatasHandler OnRefreshUnionJoinDatas;

    public void RefreshUnionManorBidRank(int manorID, BidRankData[] datas)
    {
        if (OnRefreshUnionManorBidRank != null)
        {
            OnRefreshUnionManorBidRank(manorID, datas);
        }
    }

    public delegate void RefreshUnionManorBidRankHandler(int manorID, BidRankData[] datas);

    public event RefreshUnionManorBidRankHandler OnRefreshUnionManorBidRank;

    public void RefreshUnionMarkEliteMemberList(UnionMemberData[] datas)
    {
        if (OnRefreshUnionMarkEliteMemberList != null)
        {
            OnRefreshUnionMarkEliteMemberList(datas);
        }
    }

    public delegate void RefreshUnionMarkEliteMemberListHandler(UnionMemberData[] datas);

    public event RefreshUnionMarkEliteMemberListHandler OnRefreshUnionMarkEliteMemberList;

    public void RefreshUnionMemberVIP(UnionMemberData[] datas)
    {
        if (OnRefreshUnionMemberVIP != null)
        {
            OnRefreshUnionMemberVIP(datas);
        }
    }

    public delegate void RefreshUnionMemberVIPHandler(UnionMemberData[] datas);

    public event RefreshUnionMemberVIPHandler OnRefreshUnionMemberVIP;

    public void RefreshUnionSetting(int index)
    {
        if (OnRefreshUnionSetting != null)
        {
            OnRefreshUnionSetting(index);
        }
    }

    public delegate void RefreshUnionSettingHandler(int index);

    public event RefreshUnionSettingHandler OnRefreshUnionSetting;

    public void RefreshUnionShopItem(UnionItem item)
    {
        if (OnRefreshUnionShopItem != null)
        {
            OnRefreshUnionShopItem(item);
        }
    }

    public delegate void RefreshUnionShopItemHandler(UnionItem item);

    public event RefreshUnionShopItemHandler OnRefreshUnionShopItem;

    public void RefreshUnionTransferList(UnionMemberData[] datas)
    {
        if (OnRefreshUnionTransferList != null)
        {
            OnRefreshUnionTransferList(datas);
        }
    }

    public delegate void RefreshUnionTransferListHandler(UnionMemberData[] datas);

    public event RefreshUnionTransferListHandler OnRefreshUnionTransferList;

    /// <summary>
    /// Members are removed by uid alone, unlike AddMyUnionMember, which passes whole records. The
    /// counts go through as given, just as they do when adding.
    /// </summary>
    public void RemoveMyUnionMember(ulong uid, int memberCount, int maxCount)
    {
        if (OnRemoveMyUnionMember != null)
        {
            OnRemoveMyUnionMember(uid, memberCount, maxCount);
        }
    }

    public delegate void RemoveMyUnionMemberHandler(ulong uid, int memberCount, int maxCount);

    public event RemoveMyUnionMemberHandler OnRemoveMyUnionMember;

    /// <summary>
    /// Only the uid reaches the handlers; if the uid is not in their list, what happens is up to
    /// them.
    /// </summary>
    public void RemoveUnionApplyMember(ulong uid)
    {
        if (OnRemoveUnionApplyMember != null)
        {
            OnRemoveUnionApplyMember(uid);
        }
    }

    public delegate void RemoveUnionApplyMemberHandler(ulong uid);

    public event RemoveUnionApplyMemberHandler OnRemoveUnionApplyMember;

    public void SetNextJoinUnionBtnActive(bool active)
    {
        if (OnSetNextJoinUnionBtnActive != null)
        {
            OnSetNextJoinUnionBtnActive(active);
        }
    }

    public delegate void SetNextJoinUnionBtnActiveHandler(bool active);

    public event SetNextJoinUnionBtnActiveHandler OnSetNextJoinUnionBtnActive;

    public void SetUnionBossList(UnionBossUI[] bosses, UnionMemberData.Union_Job myunionjob, bool isUnionBossOpen)
    {
        if (OnSetUnionBossList != null)
        {
            OnSetUnionBossList(bosses, myunionjob, isUnionBossOpen);
        }
    }

    public delegate void SetUnionBossListHandler(UnionBossUI[] bosses, UnionMemberData.Union_Job myunionjob, bool isUnionBossOpen);

    public event SetUnionBossListHandler OnSetUnionBossList;

    /// <summary>
    /// dur is forwarded without range checks, so zero or negative values reach the handlers
    /// unchanged.
    /// </summary>
    public void SetUnionBuffEffect(EBuffTypeInUnion type, float dur)
    {
        if (OnSetUnionBuffEffect != null)
        {
            OnSetUnionBuffEffect(type, dur);
        }
    }

    public delegate void SetUnionBuffEffectHandler(EBuffTypeInUnion type, float dur);

    public event SetUnionBuffEffectHandler OnSetUnionBuffEffect;

    public void SetUnionType(bool hasUnion)
    {
        if (OnSetUnionType != null)
        {
            OnSetUnionType(hasUnion);
        }
    }

    public delegate void SetUnionTypeHandler(bool hasUnion);

    public event SetUnionTypeHandler OnSetUnionType;

    public void UnionApplyRedTip(bool visible)
    {
        if (OnUnionApplyRedTip != null)
        {
            OnUnionApplyRedTip(visible);
        }
    }

    public delegate void UnionApplyRedTipHandler(bool visible);

    public event UnionApplyRedTipHandler OnUnionApplyRedTip;

    public void UnionImpeachCallBack(bool succeed)
    {
        if (OnUnionImpeachCallBack != null)
        {
            OnUnionImpeachCallBack(succeed);
        }
    }

    public delegate void UnionImpeachCallBackHandler(bool succeed);

    public event UnionImpeachCallBackHandler OnUnionImpeachCallBack;

    public void UnionReEnterFightWaiting()
    {
        if (OnUnionReEnterFightWaiting != null)
        {
            OnUnionReEnterFightWaiting();
        }
    }

    public delegate void UnionReEnterFightWaitingHandler();

    public event UnionReEnterFightWaitingHandler OnUnionReEnterFightWaiting;

    public void UnionShopTip(bool visible)
    {
        if (OnUnionShopTip != null)
        {
            OnUnionShopTip(visible);
        }
    }

    public delegate void UnionShopTipHandler(bool visible);

    public event UnionShopTipHandler OnUnionShopTip;

    /// <summary>
    /// Both player arrays and both names go through unchecked, so arrays of different lengths or
    /// null arrays reach the handlers as they are. The countdown is unsigned.
    /// </summary>
    public void InitJoinManorFightUnions(string firstUnion, string secondUnion, PlayerInfo[] firstPlayers, PlayerInfo[] secondPlayers, uint fightStartCountdown)
    {
        if (OnInitJoinManorFightUnions != null)
        {
            OnInitJoinManorFightUnions(firstUnion, secondUnion, firstPlayers, secondPlayers, fightStartCountdown);
        }
    }

    public delegate void InitJoinManorFightUnionsHandler(string firstUnion, string secondUnion, PlayerInfo[] firstPlayers, PlayerInfo[] secondPlayers, uint fightStartCountdown);
    public event InitJoinManorFightUnionsHandler OnInitJoinManorFightUnions;

    /// <summary>
    /// leftTime is a signed int and is not clamped here, so a negative value reaches the handlers
    /// unchanged.
    /// </summary>
    public void RefreshUnionBossQuickEnter(int leftTime, MainUI.E_QUICK_ENTER_TYPE type)
    {
        if (OnRefreshUnionBossQuickEnter != null)
        {
            OnRefreshUnionBossQuickEnter(leftTime, type);
        }
    }

    public delegate void RefreshUnionBossQuickEnterHandler(int leftTime, MainUI.E_QUICK_ENTER_TYPE type);
    public event RefreshUnionBossQuickEnterHandler OnRefreshUnionBossQuickEnter;

    public void RefreshUnionFightQuickEnter(int leftTime)
    {
        if (OnRefreshUnionFightQuickEnter != null)
        {
            OnRefreshUnionFightQuickEnter(leftTime);
        }
    }

    public delegate void RefreshUnionFightQuickEnterHandler(int leftTime);
    public event RefreshUnionFightQuickEnterHandler OnRefreshUnionFightQuickEnter;

    /// <summary>
    /// The group ID is forwarded without validation; the handlers decide which values are accepted.
    /// </summary>
    public void SelectUnionGroupID(int iMyDefaultGroupID)
    {
        if (OnSelectUnionGroupID != null)
        {
            OnSelectUnionGroupID(iMyDefaultGroupID);
        }
    }

    public delegate void SelectUnionGroupIDHandler(int iMyDefaultGroupID);
    public event SelectUnionGroupIDHandler OnSelectUnionGroupID;
}
