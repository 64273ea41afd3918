/*
 * Carries PVP, arena, tower, local-match and qualifying requests from UI code to their subscribers
 * as parameterless or lightly typed events. Every raise method works the same way: if the event
 * has at least one handler, it invokes them in subscription order with the arguments unchanged;
 * otherwise it does nothing. Paired actions, such as starting and cancelling a match or opening
 * and closing a menu, are separate events with no shared state here. Nothing stops a cancel or
 * close from being raised before its start or open, so any ordering has to be kept by the callers
 * and subscribers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEventHandler
{
    public void AddLocalPvpChallengesNumber()
    {
        if (OnAddLocalPvpChallengesNumber != null)
        {
            OnAddLocalPvpChallengesNumber();
        }
    }

    public delegate void AddLocalPvpChallengesNumberHandler();

    public event AddLocalPvpChallengesNumberHandler OnAddLocalPvpChallengesNumber;

    /// <summary>
    /// AutoPVPRivalMatch, StartPVPRivalMatch and CancelPVPRivalMatch fire three unrelated events,
    /// and raising one neither triggers nor blocks the others.
    /// </summary>
    public void AutoPVPRivalMatch()
    {
        if (OnAutoPVPRivalMatch != null)
        {
            OnAutoPVPRivalMatch();
        }
    }

    /// <summary>
    /// Types in this file end in either Delegate or Handler. The suffix only matters where code
    /// names the nested type, for example GUIGlobalEventHandler.AutoPVPRivalMatchDelegate; raising
    /// works the same either way.
    /// </summary>
    public delegate void AutoPVPRivalMatchDelegate();

    public event AutoPVPRivalMatchDelegate OnAutoPVPRivalMatch;

    public void CancelPVPRivalMatch()
    {
        if (OnCancelPVPRivalMatch != null)
        {
            OnCancelPVPRivalMatch();
        }
    }

    public delegate void CancelPVPRivalMatchDelegate();

    public event CancelPVPRivalMatchDelegate OnCancelPVPRivalMatch;

    /// <summary>
    /// Fires whether or not StartLocalPvpMatch was raised earlier, since no match state is kept
    /// here, so a subscriber must tolerate a cancel with nothing running.
    /// </summary>
    public void CancelStartLocalPvpMatch()
    {
        if (OnCancelStartLocalPvpMatch != null)
        {
            OnCancelStartLocalPvpMatch();
        }
    }

    public delegate void CancelStartLocalPvpMatchHandler();

    public event CancelStartLocalPvpMatchHandler OnCancelStartLocalPvpMatch;

    public void CloseLocalPvp()
    {
        if (OnCloseLocalPvp != null)
        {
            OnCloseLocalPvp();
        }
    }

    public delegate void CloseLocalPvpHandler();

    public event CloseLocalPvpHandler OnCloseLocalPvp;

    public void ExitPVPArenaMenu()
    {
        if (OnExitPVPArenaMenu != null)
        {
            OnExitPVPArenaMenu();
        }
    }

    public delegate void ExitPVPArenaMenuDelegate();

    public event ExitPVPArenaMenuDelegate OnExitPVPArenaMenu;

    /// <summary>
    /// groupid is forwarded as an int with no lower bound, so a negative or unknown group reaches
    /// the subscriber unchanged.
    /// </summary>
    public void GetArenaRankWithGroupid(int groupid)
    {
        if (OnGetArenaRankWithGroupid != null)
        {
            OnGetArenaRankWithGroupid(groupid);
        }
    }

    public delegate void GetArenaRankWithGroupidDelegate(int groupid);

    public event GetArenaRankWithGroupidDelegate OnGetArenaRankWithGroupid;

    public void GetPVPPrizes()
    {
        if (OnGetPVPPrizes != null)
        {
            OnGetPVPPrizes();
        }
    }

    public delegate void GetPVPPrizesDelegate();

    public event GetPVPPrizesDelegate OnGetPVPPrizes;

    /// <summary>
    /// times goes through as given, and zero or negative counts are not filtered here.
    /// </summary>
    public void GetTowerPVPReward(int times)
    {
        if (OnGetTowerPVPReward != null)
        {
            OnGetTowerPVPReward(times);
        }
    }

    public delegate void GetTowerPVPRewardHandler(int times);

    public event GetTowerPVPRewardHandler OnGetTowerPVPReward;

    public void OpenLocalPvp()
    {
        if (OnOpenLocalPvp != null)
        {
            OnOpenLocalPvp();
        }
    }

    public delegate void OpenLocalPvpHandler();

    public event OpenLocalPvpHandler OnOpenLocalPvp;

    public void OpenLocalPvpRank()
    {
        if (OnOpenLocalPvpRank != null)
        {
            OnOpenLocalPvpRank();
        }
    }

    public delegate void OpenLocalPvpRankHandler();

    public event OpenLocalPvpRankHandler OnOpenLocalPvpRank;

    public void OpenPVPArenaMenu()
    {
        if (OnOpenPVPArenaMenu != null)
        {
            OnOpenPVPArenaMenu();
        }
    }

    public delegate void OpenPVPArenaMenuDelegate();

    public event OpenPVPArenaMenuDelegate OnOpenPVPArenaMenu;

    public void OpenPVPMedalShop()
    {
        if (OnOpenPVPMedalShop != null)
        {
            OnOpenPVPMedalShop();
        }
    }

    public delegate void OpenPVPMedalShopDelegate();

    public event OpenPVPMedalShopDelegate OnOpenPVPMedalShop;

    public void OpenPVPOldRanklistMenu()
    {
        if (OnOpenPVPOldRanklistMenu != null)
        {
            OnOpenPVPOldRanklistMenu();
        }
    }

    public delegate void OpenPVPOldRanklistMenuDelegate();

    public event OpenPVPOldRanklistMenuDelegate OnOpenPVPOldRanklistMenu;

    public void OpenQualifyingMenu()
    {
        if (OnOpenQualifyingMenu != null)
        {
            OnOpenQualifyingMenu();
        }
    }

    public delegate void OpenQualifyingMenuHandler();

    public event OpenQualifyingMenuHandler OnOpenQualifyingMenu;

    /// <summary>
    /// The count to buy is not checked against zero or any maximum before it reaches subscribers.
    /// </summary>
    public void PVPBuyChallengesNumber(int number)
    {
        if (OnPVPBuyChallengesNumber != null)
        {
            OnPVPBuyChallengesNumber(number);
        }
    }

    public delegate void PVPBuyChallengesNumberDelegate(int number);

    public event PVPBuyChallengesNumberDelegate OnPVPBuyChallengesNumber;

    /// <summary>
    /// Raising this twice without a cancel in between fires the event twice; if duplicate starts
    /// are to be ignored, the listeners must do it.
    /// </summary>
    public void StartLocalPvpMatch()
    {
        if (OnStartLocalPvpMatch != null)
        {
            OnStartLocalPvpMatch();
        }
    }

    public delegate void StartLocalPvpMatchHandler();

    public event StartLocalPvpMatchHandler OnStartLocalPvpMatch;

    public void StartPVPEnterFray()
    {
        if (OnStartPVPEnterFray != null)
        {
            OnStartPVPEnterFray();
        }
    }

    public delegate void StartPVPEnterFrayDelegate();

    public event StartPVPEnterFrayDelegate OnStartPVPEnterFray;

    public void StartPVPRivalMatch()
    {
        if (OnStartPVPRivalMatch != null)
        {
            OnStartPVPRivalMatch();
        }
    }

    public delegate void StartPVPRivalMatchDelegate();

    public event StartPVPRivalMatchDelegate OnStartPVPRivalMatch;

    public void BeginQualifyPray()
    {
        if (OnBeginQualifyPray != null)
        {
            OnBeginQualifyPray();
        }
    }

    public delegate void BeginQualifyPrayHandler();
    public event BeginQualifyPrayHandler OnBeginQualifyPray;

    public void CloseQualifyMenu()
    {
        if (OnCloseQualifyMenu != null)
        {
            OnCloseQualifyMenu();
        }
    }

    public delegate void CloseQualifyMenuHandler();
    public event CloseQualifyMenuHandler OnCloseQualifyMenu;

    /// <summary>
    /// Sends an int index and a ulong player id together. The two are not checked against each
    /// other, so a subscriber receives whatever pair the caller built.
    /// </summary>
    public void MobileQualifyingWorship(int index_id, ulong player_id)
    {
        if (OnMobileQualifyingWorship != null)
        {
            OnMobileQualifyingWorship(index_id, player_id);
        }
    }

    public delegate void MobileQualifyingWorshipHandler(int index_id, ulong player_id);
    public event MobileQualifyingWorshipHandler OnMobileQualifyingWorship;

    public void QualifyActiveAddButton()
    {
        if (OnQualifyActiveAddButton != null)
        {
            OnQualifyActiveAddButton();
        }
    }

    public delegate void QualifyActiveAddButtonHandler();
    public event QualifyActiveAddButtonHandler OnQualifyActiveAddButton;

    public void QualifyGetAward()
    {
        if (OnQualifyGetAward != null)
        {
            OnQualifyGetAward();
        }
    }

    public delegate void QualifyGetAwardHandler();
    public event QualifyGetAwardHandler OnQualifyGetAward;

    /// <summary>
    /// Like the other qualify requests here, this carries no argument, so the subscriber must read
    /// any counts or ids it needs from its own state.
    /// </summary>
    public void QualifyRevertTodayCount()
    {
        if (OnQualifyRevertTodayCount != null)
        {
            OnQualifyRevertTodayCount();
        }
    }

    public delegate void QualifyRevertTodayCountHandler();
    public event QualifyRevertTodayCountHandler OnQualifyRevertTodayCount;

    public void RequestQualifyRankInfos()
    {
        if (OnRequestQualifyRankInfos != null)
        {
            OnRequestQualifyRankInfos();
        }
    }

    public delegate void RequestQualifyRankInfosHandler();
    public event RequestQualifyRankInfosHandler OnRequestQualifyRankInfos;

    public void RequestQualifyRecords()
    {
        if (OnRequestQualifyRecords != null)
        {
            OnRequestQualifyRecords();
        }
    }

    public delegate void RequestQualifyRecordsHandler();
    public event RequestQualifyRecordsHandler OnRequestQualifyRecords;

    public void RequestQualifyRewardDetail()
    {
        if (OnRequestQualifyRewardDetail != null)
        {
            OnRequestQualifyRewardDetail();
        }
    }

    public delegate void RequestQualifyRewardDetailHandler();
    public event RequestQualifyRewardDetailHandler OnRequestQualifyRewardDetail;
}
