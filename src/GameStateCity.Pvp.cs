/*
 * Runs the city scene's treasure-mining panel and its PVP arena. Requests go out through
 * NetworkProxy, server replies arrive in the Handle methods, and results reach the UI through
 * GUIGlobalEvent. Each mining reply rebuilds its totals from scratch by summing gold, experience
 * and drops from the config of mines 1 up to the current mine count. OnEnter_PVP subscribes the
 * PVP handlers; matching, opponent arrival and a 4-second countdown into the loading state then
 * run through them. Season awards queue in m_listPVPAwards and are shown one at a time, with
 * m_iCurrPVPAwardIdx at -1 meaning none is on screen yet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ProtoTable;

/// <summary>
/// 服务器城市场景状态
/// </summary>
public partial class GameStateCity : GameStateBase
{
    void ScoopMineOnOpenMineMenu()
    {
        // The flag lets HandleOnScoopMineSysInfo open ScoopMineUI (and hide MainUI) when the
        // server's reply to this request arrives, rather than opening it here.
        ScoopMineUIisOpen = true;
        NetworkProxy.SendScoopMineSysReq();
    }

    void UsePandaBuff()
    {
        // If the bag already holds one item 12048, the use request is sent at once; otherwise the
        // item has to be bought first.
        if (BagManager.Instance().checkHasItem(12048u, 1))
        {
            NetworkProxy.SendCGUseScoopMineBuffReq();
        }
        else
        {
            // A null mall config means there is no auto-buy entry for the item, so the player only
            // gets a message box and no request is sent.
            ItemMallConfig cfg = ItemMallConfigManager.Instance().GetItemCfgListByBuyTypeForAutoBuy(12048);
            if (cfg == null)
            {
                ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, GUIHelper.ParseStringTable(1050097));//该物品暂时无法购买
            }
            else
            {
                // The use request is sent from the purchase callback, so it goes out only after
                // autoBuyOne runs that callback.
                AutoBuyManager.Instance().autoBuyOne(1041001, 1, 12048, () => { NetworkProxy.SendCGUseScoopMineBuffReq(); });
            }
        }
    }
    /// <summary>
    /// Builds a fresh map from item id to total count for one mine's three drop slots, where slot n
    /// yields FallItemn_Num times countn. Slots whose count is zero or negative are skipped. Slots
    /// sharing an id are merged: with FallItem1_ID=5, Num=2, count1=3 and FallItem2_ID=5, Num=1,
    /// count2=4, the entry for id 5 is 6+4=10.
    /// </summary>
    private static Dictionary<int, int> DictionaryAddvalue(ScoopMineConfig cfg, int count1, int count2, int count3)
    {
        Dictionary<int, int> curMineitemList = new Dictionary<int, int>();
        if (count1 > 0)
        {
            if (!curMineitemList.ContainsKey(cfg.FallItem1_ID))
            {
                curMineitemList.Add(cfg.FallItem1_ID, cfg.FallItem1_Num * count1);
            }
            else
            {
                curMineitemList[cfg.FallItem1_ID] += cfg.FallItem1_Num * count1;
            }
        }
        if (count2 > 0)
        {
            if (!curMineitemList.ContainsKey(cfg.FallItem2_ID))
            {
                curMineitemList.Add(cfg.FallItem2_ID, cfg.FallItem2_Num * count2);
            }
            else
            {
                curMineitemList[cfg.FallItem2_ID] += cfg.FallItem2_Num * count2;
            }
        }

        if (count3 > 0)
        {
            if (!curMineitemList.ContainsKey(cfg.FallItem3_ID))
            {
                curMineitemList.Add(cfg.FallItem3_ID, cfg.FallItem3_Num * count3);
            }
            else
            {
                curMineitemList[cfg.FallItem3_ID] += cfg.FallItem3_Num * count3;
            }
        }
        return curMineitemList;
    }

    /// <summary>
    /// Adds to m_curGoldCount, m_curExpCount and m_inBagRewar the per-ten-minute yields of every
    /// mine from 1 to mineid, counting each drop slot once. It only adds, so the caller must zero
    /// those totals first, as HandleOnScoopMineSysInfo does. A missing config stops the loop, and
    /// mines already summed stay in the totals.
    /// </summary>
    void initMininfo(int mineid)
    {
        for (int index = 1; index <= mineid; index++)
        {
            ScoopMineConfig curMineCfg = ScoopMineConfigmanager.Instance().GetMineConfig(index);
            if (curMineCfg == null)
            {
                Logger.LogError("寻宝配置文件读取失败：mineid（" + index + ")");
                return;
            }
            m_curGoldCount += curMineCfg.CoinPerTenMinu;
            m_curExpCount += curMineCfg.ExpPerTenMinu;
            Dictionary<int, int> curMineitemList = DictionaryAddvalue(curMineCfg, 1, 1, 1);
            foreach (int curitemid in curMineitemList.Keys)
            {
                if (m_inBagRewar.ContainsKey(curitemid))
                {
                    m_inBagRewar[curitemid] += curMineitemList[curitemid];
                }
                else
                {
                    m_inBagRewar.Add(curitemid, curMineitemList[curitemid]);
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds the whole mining view from one server snapshot. The totals are reset, the mine
    /// count is clamped, base yields are summed, and the UI is then refreshed according to the mine
    /// status.
    /// </summary>
    void HandleOnScoopMineSysInfo(GCScoopMineSysRes msg)
    {
        if (ScoopMineUIisOpen && !ComponentSingleton<ScoopMineUI>.Ins.IsShow)
        {
            ComponentSingleton<MainUI>.Ins.Hide();
            ComponentSingleton<ScoopMineUI>.Ins.Show();
        }
        // These totals are cumulative and initMininfo only adds to them, so they must be cleared
        // before every rebuild or they would double on each reply.
        m_isExcess = false;
        m_inBagRewar.Clear();
        m_curGoldCount = 0;
        m_curExpCount = 0;
        ScoopMineSysStruct smss = msg.scoopMineSys;
        m_CurMineStatus = (CurMineStatus)smss.curMineStatus;

        int buffLeftTime = 0;
        if (msg.scoopMineBuffStartTime > 0)
        {
            DateTime buffStartTime = Helper.StandardTimeToDateTime(msg.scoopMineBuffStartTime);
            DateTime buffEndTime = buffStartTime.AddHours(WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.SCOOPMINE_BUFFDURATION).parValue);
            // Remaining buff seconds are start plus the configured duration in hours, minus now,
            // floored at 0. With a 2-hour duration that started 30 minutes ago, the value is 5400.
            buffLeftTime = Mathf.Max(0, (int)(buffEndTime - GameInfo.Instance().CurrentTime).TotalSeconds);
        }
        else
        {
            buffLeftTime = 0;
        }

        // mineID is clamped to m_MaxMineNum, so the loops below never read configs beyond the
        // maximum. A server id of 12 with a maximum of 10 gives 10.
        if ((int)smss.mineID > m_MaxMineNum)
        {
            m_creMineNum = m_MaxMineNum;
        }
        else
        {
            m_creMineNum = (int)smss.mineID;
        }
        initMininfo(m_creMineNum);
        switch ((CurMineStatus)smss.curMineStatus)
        {
            case CurMineStatus.NoStatus_Mine:
                {
                    GameInfo.Instance().m_MineStartTime = 0;
                    // While idle, the UI gets the base per-ten-minute totals with zero floor gold
                    // and experience and an empty floor item map.
                    GUIGlobalEvent.Instance().RefreshMineUIInfo(CurMineStatus.NoStatus_Mine, m_creMineNum, m_curGoldCount, m_curExpCount, 0, 0, m_inBagRewar,
                        new Dictionary<int, int>(), 0, buffLeftTime);
                    break;
                }
            case CurMineStatus.Scooping_Mine:
                {
                    // The start time is recorded and the red tip refreshed even when the panel is
                    // closed. The detailed tally after the return is built only while ScoopMineUI
                    // is visible.
                    GameInfo.Instance().m_MineStartTime = smss.startTime;
                    GUIGlobalEvent.Instance().RefreshMineRedTip();
                    if (!ComponentSingleton<ScoopMineUI>.Ins.IsShow)
                        return;
                    itemlist.Clear();
                    OnFlooritemlist.Clear();
                    allitemlist.Clear();
                    allOnFlooritemlist.Clear();
                    // For each mine 1 through m_creMineNum, the server entry at the same index
                    // supplies the counts for the three drop slots, in the basket and on the
                    // floor. These are scaled by config and merged into allitemlist and
                    // allOnFlooritemlist.
                    for (int index = 1; index <= m_creMineNum; index++)
                    {
                        ScoopMineConfig curMineCfg = ScoopMineConfigmanager.Instance().GetMineConfig(index);
                        // DictionaryAddvalue returns a new dictionary, so itemlist and
                        // OnFlooritemlist hold only the current mine's items; the running totals
                        // live in the two all- maps.
                        itemlist = DictionaryAddvalue(curMineCfg, (int)smss.mine[index].awardItemListInBasket[0], (int)smss.mine[index].awardItemListInBasket[1], (int)smss.mine[index].awardItemListInBasket[2]);
                        OnFlooritemlist = DictionaryAddvalue(curMineCfg, (int)smss.mine[index].awardItemListOnFloor[0], (int)smss.mine[index].awardItemListOnFloor[1], (int)smss.mine[index].awardItemListOnFloor[2]);
                        foreach (int curitemid in itemlist.Keys)
                        {
                            if (allitemlist.ContainsKey(curitemid))
                            {
                                allitemlist[curitemid] += itemlist[curitemid];
                            }
                            else
                            {
                                allitemlist.Add(curitemid, itemlist[curitemid]);
                            }
                        }
                        foreach (int curitemid in OnFlooritemlist.Keys)
                        {
                            if (allOnFlooritemlist.ContainsKey(curitemid))
                            {
                                allOnFlooritemlist[curitemid] += OnFlooritemlist[curitemid];
                            }
                            else
                            {
                                allOnFlooritemlist.Add(curitemid, OnFlooritemlist[curitemid]);
                            }
                        }
                    }

                    // Each displayed amount is base × (multiplier + buff multiplier × iAdd / 100),
                    // rounded. With base gold 100, coinAndExp 3, coinAndExpByBuff 2 and iAdd 50,
                    // that is 100 × (3 + 1) = 400. Floor amounts use the OnFloor multipliers in
                    // the same way.
                    uint iAdd = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.SCOOPMINE_BUFF_EFFECT).parValue;
                    GUIGlobalEvent.Instance().RefreshMineUIInfo(
                        CurMineStatus.Scooping_Mine,
                        m_creMineNum,
                        Mathf.RoundToInt(m_curGoldCount * (smss.coinAndExp + msg.coinAndExpByBuff * (float)iAdd / 100f)),
                        Mathf.RoundToInt(m_curExpCount * (smss.coinAndExp + msg.coinAndExpByBuff * (float)iAdd / 100f)),
                        Mathf.RoundToInt(m_curGoldCount * (smss.coinAndExpOnFloor + msg.coinAndExpByBuffOnFloor * (float)iAdd / 100f)),
                        Mathf.RoundToInt(m_curExpCount * (smss.coinAndExpOnFloor + msg.coinAndExpByBuffOnFloor * (float)iAdd / 100f)),
                        allitemlist,
                        allOnFlooritemlist,
                        smss.startTime,
                        buffLeftTime);

                    // m_bagNums ends as the number of distinct item ids across basket and floor.
                    // Basket {1,2} and floor {2,3} give 2 + 1 = 3.
                    m_bagNums = allitemlist.Count;
                    // m_isExcess marks that gold and experience have started landing on the floor,
                    // which happens whenever the floor multiplier is positive.
                    if (smss.coinAndExpOnFloor > 0)
                    {
                        m_isExcess = true;
                    }
                    foreach (int curitemid in allOnFlooritemlist.Keys)
                    {
                        if (!allitemlist.ContainsKey(curitemid))
                        {
                            m_bagNums++;
                        }
                    }
                }
                break;
            case CurMineStatus.WaitPickUp_Mine:

                break;
        }
        // The status is set again here because it was already set at the start; the Scooping early
        // return skips this line but keeps that earlier assignment.
        m_CurMineStatus = (CurMineStatus)smss.curMineStatus;
    }

    /// <summary>
    /// The status moves to Scooping before the reply arrives, and the refresh request then brings
    /// in the server's start time and the tallies.
    /// </summary>
    void HandleOnStartMining()
    {
        m_CurMineStatus = CurMineStatus.Scooping_Mine;
        GUISFXHelper.PlaySFX(E_SfxType.xunbao_kaishi);
        NetworkProxy.SendScoopMineSysReq();
    }

    /// <summary>
    /// The new state is stored and a fresh snapshot is requested, so HandleOnScoopMineSysInfo
    /// redraws the panel for that state.
    /// </summary>
    void HandleOnGetMineReward(CurMineStatus state)
    {
        m_CurMineStatus = state;
        switch (m_CurMineStatus)
        {
            case CurMineStatus.NoStatus_Mine:
                break;
            case CurMineStatus.Scooping_Mine:
                break;
            case CurMineStatus.AlreadyPaid_Mine:
                break;
            case CurMineStatus.WaitPickUp_Mine:
                break;
        }
        NetworkProxy.SendScoopMineSysReq();
    }

    /// <summary>
    /// Subscribes every PVP UI, network and gameplay handler in this class. The subscriptions add
    /// to the events, so each call adds another handler for every event.
    /// </summary>
    void OnEnter_PVP()
    {
        //PVP
        GUIGlobalEventHandler.Instance().OnOpenPVPArenaMenu += new GUIGlobalEventHandler.OpenPVPArenaMenuDelegate(GameStateCity_OnOpenPVPArenaMenu);
        GUIGlobalEventHandler.Instance().OnStartPVPRivalMatch += new GUIGlobalEventHandler.StartPVPRivalMatchDelegate(GameStateCity_OnStartPVPRivalMatch);
        GUIGlobalEventHandler.Instance().OnCancelPVPRivalMatch += new GUIGlobalEventHandler.CancelPVPRivalMatchDelegate(GameStateCity_OnCancelPVPRivalMatch);
        GUIGlobalEventHandler.Instance().OnOpenPVPOldRanklistMenu += new GUIGlobalEventHandler.OpenPVPOldRanklistMenuDelegate(GameStateCity_OnOpenPVPOldRanklistMenu);
        GUIGlobalEventHandler.Instance().OnStartPVPEnterFray += new GUIGlobalEventHandler.StartPVPEnterFrayDelegate(GameStateCity_OnStartPVPEnterFray);
        GUIGlobalEventHandler.Instance().OnExitPVPArenaMenu += new GUIGlobalEventHandler.ExitPVPArenaMenuDelegate(GameStateCity_OnExitPVPArenaMenu);
        GUIGlobalEventHandler.Instance().OnOpenPVPMedalShop += new GUIGlobalEventHandler.OpenPVPMedalShopDelegate(GameStateCity_OnOpenPVPMedalShop);
        GUIGlobalEventHandler.Instance().OnGetArenaRankWithGroupid += new GUIGlobalEventHandler.GetArenaRankWithGroupidDelegate(GameStateCity_OnGetArenaRankWithGroupid);
        GUIGlobalEventHandler.Instance().OnGetPVPPrizes += new GUIGlobalEventHandler.GetPVPPrizesDelegate(GameStateCity_OnGetPVPPrizes);
        GUIGlobalEventHandler.Instance().OnPVPBuyChallengesNumber += new GUIGlobalEventHandler.PVPBuyChallengesNumberDelegate(GameStateCity_OnPVPBuyChallengesNumber);
        GUIGlobalEventHandler.Instance().OnAutoPVPRivalMatch += AutoPvpRivalMatch;
        GlobalEvent.Instance().OnPvpInfoRst += new GlobalEvent.PvpInfoRstHandler(HandleOnPvpInfoRst);
        GlobalEvent.Instance().OnPvpRankListRst += new GlobalEvent.PvpRankListRstHandler(HandleOnPvpRankListRst);
        GlobalEvent.Instance().OnPvpGetPrizeRst += new GlobalEvent.PvpGetPrizeRstHandler(HandleOnPvpGetPrizeRst);
        GlobalEvent.Instance().OnPvpDoublePrizeTimeInfo += new GlobalEvent.PvpDoublePrizeTimeInfoHandler(HandleOnPvpDoublePrizeTimeInfo);
        GlobalEvent.Instance().OnPvpAddChallengeNum += new GlobalEvent.PvpAddChallengeNumHandler(GameStateCity_OnPvpAddChallengeNum);

        GamePlayEvent.Instance().OnPlayerAppear += new GamePlayEvent.PlayerAppearHandler(HandleOnPVPPlayerAppear);
        GamePlayEvent.Instance().OnPlayerDisappear += new GamePlayEvent.PlayerDisappearHandler(HandleOnPVPPlayerDisappear);

        GlobalEvent.Instance().OnCopyTeamInfoChg += new GlobalEvent.CopyTeamInfoChgHandler(HandleOnPVPCopyTeamInfoChg);
        GlobalEvent.Instance().OnCopyTeamRst += new GlobalEvent.CopyTeamRstHandler(HandleOnPVPCopyTeamRst);

        // BeforeBattlePage is set to MenuArenaPVP when the arena opens or a fight starts, so
        // entering the city with that value reopens the arena menu.
        if (GameInfo.Instance().BeforeBattlePage == GUIMenuConfig.E_UINameType.MenuArenaPVP)
        {
            this.GameStateCity_OnOpenPVPArenaMenu(); 
        }
    }

    /// <summary>
    /// On success the arena panel is redrawn from the last cached info message. Nothing is redrawn
    /// if no info message has arrived yet, and any other return code is shown as operation
    /// feedback.
    /// </summary>
    void GameStateCity_OnPvpAddChallengeNum(EAddPvpChallengeNumReturnCode eReturn)
    {
        if (eReturn == EAddPvpChallengeNumReturnCode.AddPvpChallenge_SUCCESS)
        {
            if (m_PvpInfo != null)
            {
                HandleOnPvpInfoRst(m_PvpInfo);
            }
        }
        else
        {
            Helper.ShowOpFeedback((int)eReturn);
        }
    }

    void GameStateCity_OnPVPBuyChallengesNumber(int number)
    {
        NetworkProxy.SendPVPBuyChallengeNumber(number);
    }

    void _PVPReset()
    {
        m_bInPVPMatch = false;
        m_bPVPMatchSuccess = false;
    }

    /// <summary>
    /// Claims the award on screen by its section. When it is the last queued award, fresh PVP info
    /// is requested and the reward window closes. _ShowNextAwardOnUI then advances the index, which
    /// past the end only stops without showing anything.
    /// </summary>
    void GameStateCity_OnGetPVPPrizes()
    {
        // An index of -1 means no award has been shown yet, so there is nothing to claim; an index
        // past the list means the queue is used up.
        if (m_iCurrPVPAwardIdx == -1 || m_iCurrPVPAwardIdx >= m_listPVPAwards.Count)
        {
            ComponentSingleton<RewarUI>.Ins.Hide();
            Logger.LogError("Failed to find current award!!");
            return;
        }

        NetworkProxy.SendPVPGetPrizeReq(m_listPVPAwards[m_iCurrPVPAwardIdx].m_iSection);
        if (m_iCurrPVPAwardIdx == m_listPVPAwards.Count - 1)
        {
            NetworkProxy.SendPVPInfoReq();
            ComponentSingleton<RewarUI>.Ins.Hide();
            GUISFXHelper.PlaySFX(E_SfxType.jiangli_lingqu);
        }

        _ShowNextAwardOnUI();
    }

    void GameStateCity_OnOpenPVPMedalShop()
    {
    }

    void GameStateCity_OnExitPVPArenaMenu()
    {
        // ArenaUI is hidden only from inside the daily-task check's callback, so it stays open
        // until the check calls it.
        GUIHelper.CheckDailyTaskBeforeOpenMainUI(() => { ComponentSingleton<ArenaUI>.Ins.Hide(); });
    }

    void GameStateCity_OnStartPVPEnterFray()
    {
        GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuArenaPVP;
    }

    /// <summary>
    /// The award queue is cleared before the rank list is requested for the given group.
    /// </summary>
    void GameStateCity_OnGetArenaRankWithGroupid(int groupid)
    {
        m_listPVPAwards.Clear();

        NetworkProxy.SendPVPRankListReq(groupid);
    }

    void GameStateCity_OnOpenPVPOldRanklistMenu()
    {
    }

    /// <summary>
    /// m_bCancelMatch blocks repeat cancel requests until a new match start clears it.
    /// </summary>
    void GameStateCity_OnCancelPVPRivalMatch()
    {
        if (m_bCancelMatch)
        {
            return;
        }

        m_bCancelMatch = true;
        NetworkProxy.SendCancelTeamRequest(6001u, false);
    }

    /// <summary>
    /// Opens the arena like GameStateCity_OnOpenPVPArenaMenu, but with ShowArenaMainUI(false). It
    /// also sets isAutoShowMatchUI so the next match start may skip the check for remaining
    /// attempts.
    /// </summary>
    void AutoPvpRivalMatch()
    {
        m_iCurrPVPAwardIdx = -1;
        m_listPVPAwards.Clear();
        isAutoShowMatchUI = true;
        NetworkProxy.SendPVPInfoReq();
        ComponentSingleton<ActivityUI>.Ins.Hide();
        ComponentSingleton<MainUI>.Ins.Hide();

        ComponentSingleton<ArenaUI>.Ins.Show();

        GUIGlobalEvent.Instance().RefreshHeroInfo((E_JOB_TYPE)MyPlayerInfo.Instance().JobType,
                                                 MyPlayerInfo.Instance().Name, 
                                                 MyPlayerInfo.Instance().Level);
        ComponentSingleton<ArenaUI>.Ins.ShowArenaMainUI(false);
        GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuArenaPVP;
    }

    /// <summary>
    /// Checks run in order: a running PVP ban blocks matching, then no attempts left and no
    /// double-prize time blocks it unless auto mode is set. An active match ignores the click. Only
    /// then are the match flags reset and the enter request sent.
    /// </summary>
    void GameStateCity_OnStartPVPRivalMatch()
    {
        if (m_fPVPForbiddenTimeLeft > 0.0f)
        {
            isAutoShowMatchUI = false;
            Helper.showOpMsg(1007012);
            return;
        }

        if (MyPlayerInfo.Instance().LeftPVPTimes == 0 && m_fPVPDoublePrizeTimeLeft <= 0.0f && (!isAutoShowMatchUI))
        {
            Helper.showOpMsg(1007013);
            return;
        }

        // Auto mode is consumed here, so only one match start after AutoPvpRivalMatch gets the
        // bypass.
        isAutoShowMatchUI = false;

        if (m_bInMatch)
        {
            return;
        }
        m_bInMatch = true;
        m_bCancelMatch = false;
        m_fPVPMatchElapsed = 0.0f;

        // Remote player records are cleared so HandleOnPVPPlayerAppear begins the new match with
        // an empty set.
        PlayerInfoManager.Instance().Clear();

        GUIGlobalEvent.Instance().RefreshPVPStartMatch();

        NetworkProxy.SendEnterCopyRequest(6001u, false, false, 0u, false, false, false,
                                          0, EMobileCopyDiffcult.ECopyDiffcultNormal, 1);
     }

    void GameStateCity_OnOpenPVPArenaMenu()
    {
        m_iCurrPVPAwardIdx = -1;
        m_listPVPAwards.Clear();
        NetworkProxy.SendPVPInfoReq();  // 发送获取当前PVP信息的请求来获取当前最新的排行榜信息.
        // hide ui
        ComponentSingleton<ActivityUI>.Ins.Hide();
        ComponentSingleton<MainUI>.Ins.Hide();
        // show ui
        ComponentSingleton<ArenaUI>.Ins.Show();
        ComponentSingleton<ArenaUI>.Ins.ShowArenaMainUI(true);  
        GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuArenaPVP;
    }
    void HandleOnPvpDoublePrizeTimeInfo(GCMobilePvpDoublePrizeTimeInfo msg)
    {
        
    }
    void HandleOnPvpGetPrizeRst(GCMobilePvpGetPrizeRst msg)
    {
    }

    /// <summary>
    /// Rank lists arrive in two pages. A page with start index 0 is stored; a page with start index
    /// 5 is joined after it into a 10-slot array that goes to the UI. The index-5 page needs the
    /// stored page first, and the two pages together must fit in 10 slots, or CopyTo throws.
    /// </summary>
    void HandleOnPvpRankListRst(GCMobilePvpRankListRst msg)
    {
        if (msg.rankStIndex == 0)
        {
            if (pvprankeinfolist != null)
            {
                pvprankeinfolist = null;
            }
            pvprankeinfolist = msg.rankInfos;
        }
        else if (msg.rankStIndex == 5)
        {
            PvpRankInfoEle[] temp = new PvpRankInfoEle[10];
            pvprankeinfolist.CopyTo(temp, 0);
            msg.rankInfos.CopyTo(temp, pvprankeinfolist.Length);
            GUIGlobalEvent.Instance().SetRefreshPVPRanks(temp);
        }
    }

    /// <summary>
    /// Caches the message, keeps per-player season and section ids in PlayerPrefs, refreshes the
    /// arena panels, and then either queues a season award or shows the clearing countdown.
    /// </summary>
    void HandleOnPvpInfoRst(GCMobilePvpInfoRst msg)
    {
        m_PvpInfo = msg;

        // Integer division truncates toward zero: level 47 gives 1, and level 25 gives (-5)/10 =
        // 0.
        int MinParticipationLevel = (MyPlayerInfo.Instance().Level - 30) / 10;

        // PlayerPrefs keys carry the player's name as a prefix, so several characters on one
        // device keep separate season records.
        if (PlayerPrefs.HasKey(MyPlayerInfo.Instance().Name + "curMatchSeasonID"))
        {
            int oldSeasonid = PlayerPrefs.GetInt(MyPlayerInfo.Instance().Name + "curMatchSeasonID");
            if (oldSeasonid == (int)msg.curMatchSeasonID)
            {
                if (PlayerPrefs.HasKey(MyPlayerInfo.Instance().Name + "curMatchSectionID") )
                {
                    int oldsectionId = PlayerPrefs.GetInt(MyPlayerInfo.Instance().Name + "curMatchSectionID");
                    // The same season with a different section shows a notice once and saves the
                    // new section. The four numbers are level brackets from the current level:
                    // level 47 gives 40, 49, 30 and 39.
                    if (oldsectionId != msg.curMatchSectionID)
                    {
                        string content = string.Format(GUIHelper.ParseStringTable(1050098), MyPlayerInfo.Instance().Level / 10 * 10,
                            MyPlayerInfo.Instance().Level / 10 * 10 + 9, MyPlayerInfo.Instance().Level / 10 * 10 - 10, MyPlayerInfo.Instance().Level / 10 * 10 - 1);
                        ComponentSingleton<HintBoxExUI>.Ins.ShowHintBoxEx(
                                    content, GUIHelper.ParseStringTable(1050083),
                                    () => { }, string.Empty, () => { });
                        PlayerPrefs.SetInt(MyPlayerInfo.Instance().Name + "curMatchSectionID", (int)msg.curMatchSectionID);
                        PlayerPrefs.SetInt(MyPlayerInfo.Instance().Name + "isspangroup", 1);

                    }
                }
            }
            else
            {
                // A new season, or no record at all, overwrites both stored ids and resets the
                // isspangroup marker to 0 without any notice.
                PlayerPrefs.SetInt(MyPlayerInfo.Instance().Name + "curMatchSeasonID", (int)msg.curMatchSeasonID);
                PlayerPrefs.SetInt(MyPlayerInfo.Instance().Name + "curMatchSectionID", (int)msg.curMatchSectionID);
                PlayerPrefs.SetInt(MyPlayerInfo.Instance().Name + "isspangroup", 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt(MyPlayerInfo.Instance().Name + "curMatchSeasonID", (int)msg.curMatchSeasonID);
            PlayerPrefs.SetInt(MyPlayerInfo.Instance().Name + "curMatchSectionID", (int)msg.curMatchSectionID);
            PlayerPrefs.SetInt(MyPlayerInfo.Instance().Name + "isspangroup", 0);
        }

        AssetProperty curassetProperty = MyPlayerInfo.Instance().MyAssetProperty;
        GUIGlobalEvent.Instance().RefreshPVPArenaInfo(
                                                  MinParticipationLevel,
                                                  msg.curMatchInfo.curScore,
                                                  (int)curassetProperty.pvpMedalNum,
                                                  msg.curMatchInfo.winNum,
                                                  msg.curMatchInfo.lostNum,
                                                  MyPlayerInfo.Instance().LeftPVPTimes,
                                                  10,  // 10次
                                                  (int)curassetProperty.honor);
        GUIGlobalEvent.Instance().RefreshHeroInfo((E_JOB_TYPE)MyPlayerInfo.Instance().JobType,
                                          MyPlayerInfo.Instance().Name,
                                          MyPlayerInfo.Instance().Level);
        GUIGlobalEvent.Instance().RefreshFightForce((int)msg.curMatchInfo.fightNum);

        // These cached times drive the checks in GameStateCity_OnStartPVPRivalMatch.
        m_fPVPForbiddenTimeLeft = msg.pvpForbiddenTimeLeft;
        m_fPVPDoublePrizeTimeLeft = msg.doublePrizeTimeLeft;

        // This reads ArenaUI's own isAutoShowMatchUI, not this class's field. When it is set and
        // the arena is hidden, the panels are updated but no award or countdown is shown.
        if (!ComponentSingleton<ArenaUI>.Ins.IsShow && ComponentSingleton<ArenaUI>.Ins.isAutoShowMatchUI)
            return;
        // 有排名奖励了.
        if (msg.hasMatchPrize)
        {
            // 有段位奖励了.
            stPVPAward tmpPVPAward;
            tmpPVPAward = new stPVPAward();
            tmpPVPAward.m_SectionStart = Helper.StandardTimeToDateTime(msg.lastMatchSeasonStartTime);
            tmpPVPAward.m_SectionEnd = Helper.StandardTimeToDateTime(msg.lastMatchSeasonEndTime);
            tmpPVPAward.m_iSection = msg.lastMatchSectionID;
            tmpPVPAward.m_uiScore = msg.lastMatchInfo.curScore;
            tmpPVPAward.m_iRank = msg.scoreRank + 1;    // 因为从0开始,显示的时候不显示0,
            m_listPVPAwards.Add(tmpPVPAward);

            // 显示奖励信息.如果没有在显示奖励，则显示奖励.
            if (m_iCurrPVPAwardIdx == -1)
            {
                _ShowNextAwardOnUI();
            }
            
            return;
        }
        else
        {
            // The first argument selects the mode (0 while banned, 1 otherwise), and the second
            // gives the matching time left in that mode.
            GUIGlobalEvent.Instance().RefreshPVPClearingTime((msg.pvpForbiddenTimeLeft > 0) ? 0 : 1,
             (msg.pvpForbiddenTimeLeft > 0) ? (int)msg.pvpForbiddenTimeLeft : (int)msg.scoreMatchTimeLeft);
        }
    }

    /// <summary>
    /// Advances m_iCurrPVPAwardIdx and fills the reward window for that award: the job-specific
    /// rank and score items for the player's job, two common score items, a date title and a
    /// summary. Past the end of the queue, it returns after moving the index.
    /// </summary>
    void _ShowNextAwardOnUI()
    {
        if (m_listPVPAwards.Count > 0)
        {
            m_iCurrPVPAwardIdx++;
            if (m_iCurrPVPAwardIdx >= m_listPVPAwards.Count)
                return;

            stPVPAward tmpAward = m_listPVPAwards[m_iCurrPVPAwardIdx];
            List<UIItem> items = new List<UIItem>();

            // 段位奖励和排名奖励.
            PVPScoreAwardConfig scoreAward = TSingleton<PVPAwardConfigManager>.Instance().GetScoreAwardConfig(tmpAward.m_iSection, tmpAward.m_uiScore);
            PVPRankAwardConfig rankAward = TSingleton<PVPAwardConfigManager>.Instance().GetRankAwardConfig(tmpAward.m_iSection, tmpAward.m_iRank);


            // 职业判定
            if (MyPlayerInfo.Instance().JobType == (int)E_JOB_TYPE.WARRIOR)
            {
                // 排名奖励
                if (rankAward != null)
                    _AddAwardItem(items, _GenUIItem((uint)rankAward.WarriorAward, (uint)rankAward.JobAwardNum));
                // 段位奖励
                if (scoreAward != null)
                    _AddAwardItem(items, _GenUIItem((uint)scoreAward.WarriorAward, (uint)scoreAward.JobAwardNum));

            }
            else if (MyPlayerInfo.Instance().JobType == (int)E_JOB_TYPE.MAGICIAN)
            {
                // 排名奖励
                if (rankAward != null)
                    _AddAwardItem(items, _GenUIItem((uint)rankAward.MagicianAward, (uint)rankAward.JobAwardNum));
                // 段位奖励
                if (scoreAward != null)
                    _AddAwardItem(items, _GenUIItem((uint)scoreAward.MagicianAward, (uint)scoreAward.JobAwardNum));


            }
            else if (MyPlayerInfo.Instance().JobType == (int)E_JOB_TYPE.ARCHER)
            {
                // 排名奖励
                if (rankAward != null)
                    _AddAwardItem(items, _GenUIItem((uint)rankAward.ArcherAward, (uint)rankAward.JobAwardNum));
                // 段位奖励
                if (scoreAward != null)
                    _AddAwardItem(items, _GenUIItem((uint)scoreAward.ArcherAward, (uint)scoreAward.JobAwardNum));


            }
            else if (MyPlayerInfo.Instance().JobType == (int)E_JOB_TYPE.CIKE)
            {
                // 排名奖励
                if (rankAward != null)
                    _AddAwardItem(items, _GenUIItem((uint)rankAward.CikeAward, (uint)rankAward.JobAwardNum));
                // 段位奖励
                if (scoreAward != null)
                    _AddAwardItem(items, _GenUIItem((uint)scoreAward.CikeAward, (uint)scoreAward.JobAwardNum));
            }

            // 通用奖励.
            if (scoreAward != null)
            {
                _AddAwardItem(items, _GenUIItem((uint)scoreAward.CommonAward1, (uint)scoreAward.CommonAwardNum1));
                _AddAwardItem(items, _GenUIItem((uint)scoreAward.CommonAward2, (uint)scoreAward.CommonAwardNum2));
            }

            string title = StringTable.GetString(EStrCategory.OperationFeedback, 1007010);
             title = string.Format(title, tmpAward.m_SectionStart.Month,
                                              tmpAward.m_SectionStart.Day,
                                              tmpAward.m_SectionEnd.Month,
                                              tmpAward.m_SectionEnd.Day);
            string content = string.Empty;

            // Ranks 1 to 10 use a summary with the rank in it, and any other rank uses one without
            // it. The level bracket is (section + 2) × 10 to +9, so section 2 gives 40–49.
            if (tmpAward.m_iRank <= 10 && tmpAward.m_iRank > 0)
            {
                content = StringTable.GetString(EStrCategory.OperationFeedback, 1007011);
                content = string.Format(content, (tmpAward.m_iSection + 2) * 10, (tmpAward.m_iSection + 2) * 10 + 9, tmpAward.m_uiScore, tmpAward.m_iRank);
            }
            else
            {
                content = StringTable.GetString(EStrCategory.OperationFeedback, 1007014);

                // A null string-table lookup is replaced by a fixed English notice so that
                // string.Format gets no null format.
                if (content == null)
                {
                    content = "Please Update OperationFeedbackStrTab.";
                }
                else
                {
                    content = string.Format(content, (tmpAward.m_iSection + 2) * 10, (tmpAward.m_iSection + 2) * 10 + 9, tmpAward.m_uiScore);
                }
            }
			if(!ComponentSingleton<RewarUI>.Ins.IsShowAndActive())
				ComponentSingleton<RewarUI>.Ins.Show();
            GUIGlobalEvent.Instance().RefreshPVPPrizes(title, content, items.ToArray(), RewarType.PVP);
        }
    }

    /// <summary>
    /// genUIItem can return null, for example when a config field gives no valid item, so only real
    /// items reach the reward list.
    /// </summary>
    void _AddAwardItem(List<UIItem> items, UIItem item)
    {
        if (item != null)
        {
            items.Add(item);
        }
    }

    UIItem _GenUIItem(uint iItemID, uint iNum)
    {
        ItemInMsg_CSharp tmpItem = new ItemInMsg_CSharp();
        // The id is narrowed to ushort, so it must fit in 16 bits to reach genUIItem unchanged.
        tmpItem.itemType = (ushort)iItemID;
        tmpItem.itemDurableOrNum = iNum;
        return BagManager.Instance().genUIItem(tmpItem, 0, 0, BagType.EquipBlob);
    }

    /// <summary>
    /// Clears the in-match flag, starts a 4-second countdown object, and when it ends marks the
    /// arena as the page to return to before changing to the Loading state for the given level id.
    /// </summary>
    void PVPTeamMatchSucceed(int iLevelID)
    {
        // 倒数计时.
        m_bPVPMatchSuccess = true;
        m_bInMatch = false;
        GameObject gObj = TimeCoolDown.CreateTCDGameObjec("PVPTimeCoolDown");
        TimeCoolDown tcD = TimeCoolDown.Begin(gObj, 4.0f);
        tcD.OnFinish = () =>
        {
            GameStateCity_OnStartPVPEnterFray();
            GameDirector.Instance().ChangeGameState(EGameState.Loading, iLevelID);
        };
    }

    void HandleOnPVPPlayerAppear(RemotePlayerInfo info, PetData petData, uint uiPetInstID)
    {
        // Opponent records are kept only while the arena is shown and active; appearances at other
        // times are ignored.
        if (!ComponentSingleton<ArenaUI>.Ins.IsShowAndActive())
        {
            return;
        }


        Logger.Log("Player Appear: " + info.playerID);
        PlayerInfo __info = PlayerInfoManager.Instance().AddRemotePlayerInfo(info, 1.0f, petData);
        __info.PetInstID = uiPetInstID;

        // The latest appearing player is recorded as the PVP opponent, so a later appearance
        // replaces an earlier one.
        GameInfo.Instance().PVPOpponentID = info.playerID;
    }

    void HandleOnPVPPlayerDisappear(uint uiPlayerID, bool bServer)
    {
        if (!ComponentSingleton<ArenaUI>.Ins.IsShowAndActive())
        {
            return;
        }

        PlayerInfo __info = PlayerInfoManager.Instance().GetPlayerInfo(uiPlayerID);
        if (__info != null)
        {
            // The record is only marked as having left, not removed, so later lookups of that id
            // still find it.
            __info.IsLeaved = true;            
        }
    }

    void HandleOnPVPCopyTeamInfoChg(uint copyTypeID, uint copyTeamID, CopyTeamInfoChg infoChg)
    {
        if (!ComponentSingleton<ArenaUI>.Ins.IsShowAndActive())
        {
            return;
        }

        // A joining or updated opponent ends the match search and fills the rival panel with job,
        // name, level, fight power, wins, losses and score.
        if (infoChg.infoType == EM_CopyTeamInfoChgType.EM_CopyTeamInfoChgType_UPDATE || infoChg.infoType == EM_CopyTeamInfoChgType.EM_CopyTeamInfoChgType_COME)
        {
            GUIGlobalEvent.Instance().RefreshPVPMatchEnd(true,
                    infoChg.roleOpenID);
            GUIGlobalEvent.Instance().RefreshPVPRibalHeroInfo((E_JOB_TYPE)(int)infoChg.roleJob,
                       infoChg.roleName,
                       infoChg.roleLevel,
                       (int)infoChg.scoreMatchInfoOfRole.fightNum,
                       infoChg.scoreMatchInfoOfRole.winNum,
                       infoChg.scoreMatchInfoOfRole.lostNum,
                       infoChg.scoreMatchInfoOfRole.curScore);
        }
        else if(infoChg.infoType == EM_CopyTeamInfoChgType.EM_CopyTeamInfoChgType_LEAVE)
        {
            
        }
    }
}
