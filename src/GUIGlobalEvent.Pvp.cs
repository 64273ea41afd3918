/*
 * Passes match, ranking and reward updates to attached handlers, each public method pairing with
 * one event. A method checks its event for null and, if anything is attached, calls it with the
 * arguments as given. The calls are synchronous, so when a method returns every handler has run in
 * the order attached. An exception thrown by one handler stops the ones after it and reaches the
 * caller. Nothing is remembered between calls, so a handler attached after a method has fired
 * misses that update and only sees the next one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEvent
{
    public void ActiveQualifyAddButton(int cost)
    {
        // cost is forwarded as received. A zero or negative cost reaches handlers unchanged, and
        // this method makes no decision based on it.
        if (OnActiveQualifyAddButton != null)
        {
            OnActiveQualifyAddButton(cost);
        }
    }

    public delegate void ActiveQualifyAddButtonHandler(int cost);

    public event ActiveQualifyAddButtonHandler OnActiveQualifyAddButton;

    /// <summary>
    /// Only the bool is sent, so handlers receive the new state but not the previous one; calling
    /// twice with the same value raises the event twice.
    /// </summary>
    public void ActiveQualifyRevertButton(bool active)
    {
        if (OnActiveQualifyRevertButton != null)
        {
            OnActiveQualifyRevertButton(active);
        }
    }

    public delegate void ActiveQualifyRevertButtonHandler(bool active);

    public event ActiveQualifyRevertButtonHandler OnActiveQualifyRevertButton;

    public void AutoPVPEnd(bool _win, Action endCallback)
    {
        if (OnAutoPVPEnd != null)
        {
            // Only a handler can invoke endCallback. With none attached, the continuation the
            // caller handed in never runs, and with several attached each gets the same delegate
            // and it may run more than once.
            OnAutoPVPEnd(_win, endCallback);
        }
    }

    public delegate void AutoPVPEndHandler(bool _win, Action endCallback);

    public event AutoPVPEndHandler OnAutoPVPEnd;

    public void AutoPVPOverWantRefreshData()
    {
        if (OnAutoPVPOverWantRefreshData != null)
        {
            OnAutoPVPOverWantRefreshData();
        }
    }

    public delegate void AutoPVPOverWantRefreshDataHandler();

    public event AutoPVPOverWantRefreshDataHandler OnAutoPVPOverWantRefreshData;

    public void FightingDefeatRes(int defeatRate)
    {
        // defeatRate is a plain int passed without range checks, so a value outside any expected
        // band reaches handlers as is.
        if (OnFightingDefeatRes != null)
        {
            OnFightingDefeatRes(defeatRate);
        }
    }

    public delegate void FightingDefeatResHandler(int defeatRate);

    public event FightingDefeatResHandler OnFightingDefeatRes;

    public void RankTip(NotificationManager.EType type, bool rankVisible, bool rewardVisible)
    {
        if (OnRankTip != null)
        {
            // type, rankVisible and rewardVisible travel in one call, so a handler receives both
            // visibility flags for the given type together rather than as two separate updates.
            OnRankTip(type, rankVisible, rewardVisible);
        }
    }

    public delegate void RankTipHandler(NotificationManager.EType type, bool rankVisible, bool rewardVisible);

    public event RankTipHandler OnRankTip;

    public void RefreshChallengeSaleCount(int left, int max)
    {
        if (OnRefreshChallengeSaleCount != null)
        {
            OnRefreshChallengeSaleCount(left, max);
        }
    }

    public delegate void RefreshChallengeSaleCountHandler(int left, int max);

    public event RefreshChallengeSaleCountHandler OnRefreshChallengeSaleCount;

    public void RefreshPVPMedal(uint value)
    {
        if (OnRefreshPVPMedal != null)
        {
            // value is unsigned. A caller holding an int must cast it, and a negative int cast to
            // uint arrives as a very large number: -1 becomes 4294967295.
            OnRefreshPVPMedal(value);
        }
    }

    public delegate void RefreshPVPMedalHandler(uint value);

    public event RefreshPVPMedalHandler OnRefreshPVPMedal;

    public void RefreshQualifyDetail(int coin, int honor, int nextCoin, int nextHonor, string nextDes)
    {
        if (OnRefreshQualifyDetail != null)
        {
            // All five values arrive in one call, so current and next figures can be shown
            // together. nextDes is passed on without a null check, so a handler must cope with
            // null itself.
            OnRefreshQualifyDetail(coin, honor, nextCoin, nextHonor, nextDes);
        }
    }

    public delegate void RefreshQualifyDetailHandler(int coin, int honor, int nextCoin, int nextHonor, string nextDes);

    public event RefreshQualifyDetailHandler OnRefreshQualifyDetail;

    public void RefreshQualifyHonor(int honor)
    {
        if (OnRefreshQualifyHonor != null)
        {
            OnRefreshQualifyHonor(honor);
        }
    }

    public delegate void RefreshQualifyHonorHandler(int honor);

    public event RefreshQualifyHonorHandler OnRefreshQualifyHonor;

    public void RefreshQualifyMyInfos(E_JOB_TYPE job, int force, string name, uint worshiptimes)
    {
        if (OnRefreshQualifyMyInfos != null)
        {
            // force is an int and worshiptimes a uint, each forwarded with its own type and no
            // conversion; name may be null and is not checked here.
            OnRefreshQualifyMyInfos(job, force, name, worshiptimes);
        }
    }

    public delegate void RefreshQualifyMyInfosHandler(E_JOB_TYPE job, int force, string name, uint worshiptimes);

    public event RefreshQualifyMyInfosHandler OnRefreshQualifyMyInfos;

    public void RefreshQualifyMyRank(int rank)
    {
        if (OnRefreshQualifyMyRank != null)
        {
            OnRefreshQualifyMyRank(rank);
        }
    }

    public delegate void RefreshQualifyMyRankHandler(int rank);

    public event RefreshQualifyMyRankHandler OnRefreshQualifyMyRank;

    public void RefreshQualifyPrayBuff(QualifyPrayStatus type, uint cost, uint leftTime)
    {
        if (OnRefreshQualifyPrayBuff != null)
        {
            // type, cost and leftTime arrive together, so a handler gets the QualifyPrayStatus
            // along with its figures in a single update.
            OnRefreshQualifyPrayBuff(type, cost, leftTime);
        }
    }

    public delegate void RefreshQualifyPrayBuffHandler(QualifyPrayStatus type, uint cost, uint leftTime);

    public event RefreshQualifyPrayBuffHandler OnRefreshQualifyPrayBuff;

    public void RefreshQualifyRecords(QualifyRecord[] records)
    {
        if (OnRefreshQualifyRecords != null)
        {
            // The records array is passed by reference, so a handler that reorders or overwrites
            // entries changes what later handlers and the caller see.
            OnRefreshQualifyRecords(records);
        }
    }

    public delegate void RefreshQualifyRecordsHandler(QualifyRecord[] records);

    public event RefreshQualifyRecordsHandler OnRefreshQualifyRecords;

    public void SetLocalPvpFightEnd(UIItem[] items, bool win)
    {
        if (OnSetLocalPvpFightEnd != null)
        {
            // items and win are delivered together, and the same items array instance is shared by
            // every handler.
            OnSetLocalPvpFightEnd(items, win);
        }
    }

    public delegate void SetLocalPvpFightEndHandler(UIItem[] items, bool win);

    public event SetLocalPvpFightEndHandler OnSetLocalPvpFightEnd;

    public void SetPVPWinNoAward()
    {
        if (OnSetPVPWinNoAward != null)
        {
            OnSetPVPWinNoAward();
        }
    }

    public delegate void SetPVPWinNoAwardHandler();

    public event SetPVPWinNoAwardHandler OnSetPVPWinNoAward;

    public void SetQualifyWinDatas(int coin, int honor)
    {
        if (OnSetQualifyWinDatas != null)
        {
            OnSetQualifyWinDatas(coin, honor);
        }
    }

    public delegate void SetQualifyWinDatasHandler(int coin, int honor);

    public event SetQualifyWinDatasHandler OnSetQualifyWinDatas;

    public void AcitveQualifyBtn(bool active)
    {
        if (OnAcitveQualifyBtn != null)
        {
            OnAcitveQualifyBtn(active);
        }
    }

    public delegate void AcitveQualifyBtnHandler(bool active);
    public event AcitveQualifyBtnHandler OnAcitveQualifyBtn;

    public void GetMineRankCallBack()
    {
        if (OnGetMineRankCallBack != null)
        {
            OnGetMineRankCallBack();
        }
    }

    public delegate void GetMineRankCallBackHandler();
    public event GetMineRankCallBackHandler OnGetMineRankCallBack;

    public void LocalPvpMatchEnd(bool matched)
    {
        if (OnLocalPvpMatchEnd != null)
        {
            OnLocalPvpMatchEnd(matched);
        }
    }

    public delegate void LocalPvpMatchEndHandler(bool matched);
    public event LocalPvpMatchEndHandler OnLocalPvpMatchEnd;

    public void RefreshPVPCancelMatch()
    {
        if (OnRefreshPVPCancelMatch != null)
        {
            OnRefreshPVPCancelMatch();
        }
    }

    public delegate void RefreshPVPCancelMatchHandler();
    public event RefreshPVPCancelMatchHandler OnRefreshPVPCancelMatch;

    public void RefreshPVPMatchEnd(bool matched, string roleOpenID)
    {
        if (OnRefreshPVPMatchEnd != null)
        {
            // roleOpenID is forwarded even when matched is false; this method does not clear or
            // check it, so each handler decides whether to read it.
            OnRefreshPVPMatchEnd(matched, roleOpenID);
        }
    }

    public delegate void RefreshPVPMatchEndHandler(bool matched, string roleOpenID);
    public event RefreshPVPMatchEndHandler OnRefreshPVPMatchEnd;

    public void RefreshPVPPrizes(string title, string content, UIItem[] items, RewarType type)
    {
        if (OnRefreshPVPPrizes != null)
        {
            // All four values arrive together, so a single handler call has the title, content,
            // items and RewarType for one prize display.
            OnRefreshPVPPrizes(title, content, items, type);
        }
    }

    public delegate void RefreshPVPPrizesHandler(string title, string content, UIItem[] items, RewarType type);
    public event RefreshPVPPrizesHandler OnRefreshPVPPrizes;

    public void RefreshPVPStartMatch()
    {
        if (OnRefreshPVPStartMatch != null)
        {
            OnRefreshPVPStartMatch();
        }
    }

    public delegate void RefreshPVPStartMatchHandler();
    public event RefreshPVPStartMatchHandler OnRefreshPVPStartMatch;

    public void RefreshTowerOwnPVPData(int occupyFloor, long remainTime, uint challengeTimes, long protectTime, int PVPRewardItem, int alreadyGetRes)
    {
        if (OnRefreshTowerOwnPVPData != null)
        {
            // remainTime and protectTime are long and challengeTimes is uint; each keeps its
            // width, so nothing is truncated here, and occupyFloor is not range checked.
            OnRefreshTowerOwnPVPData(occupyFloor, remainTime, challengeTimes, protectTime, PVPRewardItem, alreadyGetRes);
        }
    }

    public delegate void RefreshTowerOwnPVPDataHandler(int occupyFloor, long remainTime, uint challengeTimes, long protectTime, int PVPRewardItem, int alreadyGetRes);
    public event RefreshTowerOwnPVPDataHandler OnRefreshTowerOwnPVPData;

    public void SetRefreshPVPRanks(PvpRankInfoEle[] temp)
    {
        if (OnSetRefreshPVPRanks != null)
        {
            // temp is forwarded as the caller's array, so handlers share that instance rather than
            // receiving a copy.
            OnSetRefreshPVPRanks(temp);
        }
    }

    public delegate void SetRefreshPVPRanksHandler(PvpRankInfoEle[] temp);
    public event SetRefreshPVPRanksHandler OnSetRefreshPVPRanks;

    public void ShowLocalPvpRankData(List<LocalPvpRankDataST> currentRankList)
    {
        if (OnShowLocalPvpRankData != null)
        {
            // The list is passed by reference. A handler that adds or removes entries changes the
            // caller's list and what every later handler sees.
            OnShowLocalPvpRankData(currentRankList);
        }
    }

    public delegate void ShowLocalPvpRankDataHandler(List<LocalPvpRankDataST> currentRankList);
    public event ShowLocalPvpRankDataHandler OnShowLocalPvpRankData;
}
