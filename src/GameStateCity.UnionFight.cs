/*
 * Connects the city state to three features: guild boss fights, guild territory (manor) bidding
 * and fights, and world boss entry. Server results arrive through GlobalEvent handlers and are
 * turned into UI data pushed through GUIGlobalEvent. UI requests arrive through
 * GUIGlobalEventHandler and become NetworkProxy sends. Each OnEnter_* method subscribes its
 * handlers, and the OnExit_* methods remove the guild boss and manor ones. Shared state ties the
 * manor flow together: m_listUnionManor collects paged manor replies, m_dictUnionID2Name caches
 * guild names, and a cached fight reply in m_UnionFightInfo is counted down every second and
 * polled every five seconds by Update_UnionFight.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class GameStateCity : GameStateBase
{
    #region 公会Boss
    /// <summary>
    /// Records a successful buff purchase on m_MyBossFightInfo. HandleOnUnionBossFightingRst checks
    /// that flag, so the buff request is not sent a second time. Any other result code is shown to
    /// the player as operation feedback.
    /// </summary>
    private void HandleOnUnionBossFightingBuffBuyRst(int iRst, uint uiBuff1TypeID, uint uiBuff2TypeID)
    {
        if (iRst == (int)ErrorCodeCS.NOTIFY_UNION_BOSS_FIGHTING_BUFF_BUY_SUCCESS)
        {
            m_MyBossFightInfo.isBuffBuyed = true;
        }
        else
        {
            Helper.ShowOpFeedback(iRst);
        }
    }

    /// <summary>
    /// On a successful fight result, sends the buff purchase with the stored buff type IDs and cost
    /// unless a purchase is already recorded. A failure code is shown as feedback. In both cases
    /// the boss config is then looked up, and a warning is logged when uiBossTypeID has none.
    /// </summary>
    private void HandleOnUnionBossFightingRst(int iRst, uint uiBossTypeID)
    {
        if (iRst == (int)ErrorCodeCS.NOTIFY_UNION_BOSS_FIGHTING_SUCCESS)
        {
            if (!m_MyBossFightInfo.isBuffBuyed)
            {
                NetworkProxy.SendUnionBossFightingBuffBuyReq(m_uiUnionBossBuff1, m_uiUnionBossBuff2, m_uiUnionBossBuffCost);
            }
        }
        else
        {
            Helper.ShowOpFeedback(iRst);
        }

        UnionBossConfig cfg = UnionBossConfigManager.Instance().GetUnionBossCfg((int)uiBossTypeID);
        if (cfg == null)
        {
            Logger.LogWarning("Failed to find UnionBossConfig:" + uiBossTypeID);
            return;
        }
    }

    /// <summary>
    /// Passes the fastest-kill records to the UI unchanged.
    /// </summary>
    private void HandleUnionBossKillFastestRecord(MobileUnionBossFastestKillInfo[] killinfos)
    {
        GUIGlobalEvent.Instance().RefreshUnionBossKillFastest(killinfos);
    }
    /// <summary>
    /// Each -= removes one subscription added for the guild boss screens. Dropping the boss info
    /// objects leaves nothing from this visit for the next one.
    /// </summary>
    private void OnExit_UnionBoss()
    {
        GlobalEvent.Instance().OnUnionBossInfoRst -= HandleOnUnionBossInfoRst;
        GlobalEvent.Instance().OnUnionBossFightingRst -= HandleOnUnionBossFightingRst;
        GlobalEvent.Instance().OnUnionBossFightingBuffBuyRst -= HandleOnUnionBossFightingBuffBuyRst;
        GlobalEvent.Instance().OnUnionBossKillRecord -= HandleUnionBossKillFastestRecord;

        GUIGlobalEventHandler.Instance().OnRequestUnionBossMenu -= HandleOnRequestUnionBossMenu;
        GUIGlobalEventHandler.Instance().OnOpenUnionBoss -= HandleOnOpenUnionBoss;
        GUIGlobalEventHandler.Instance().OnApplyJoinUnionBossFight -= HandleOnApplyJoinUnionBossFight;
        GUIGlobalEventHandler.Instance().OnUnionEnterBossFight -= HandleOnUnionEnterBossFight;

        m_UnionBossInfo = null;
        m_MyBossFightInfo = null;
    }
    #endregion


    #region 公会领地
    /// <summary>
    /// Every handler added here is removed in OnExit_UnionFight, so the two lists must be kept in
    /// step when a handler is added. When BeforeBattlePage is MenuUnion, coming back to the city
    /// reopens the guild menu on tab 3 and the fight waiting screen.
    /// GameStateCity_OnUnionJoinFightRst sets that value when a manor fight is joined.
    /// </summary>
    private void OnEnter_UnionFight()
    {
        //公会领土相关的GLobal消息列表
        GlobalEvent.Instance().OnUnionManorInfo += GameStateCity_OnUnionManorInfo;
        GlobalEvent.Instance().OnUnionBidRst += GameStateCity_OnUnionBidRst;
        GlobalEvent.Instance().OnUnionGetBidListRst += GameStateCity_OnUnionGetBidListRst;
        GlobalEvent.Instance().OnUnionGetFightInfoRst += GameStateCity_OnUnionGetFightInfoRst;
        GlobalEvent.Instance().OnUnionJoinFightRst += GameStateCity_OnUnionJoinFightRst;
        GlobalEvent.Instance().OnUnionFightJoinedInfo += GameStateCity_OnUnionFightJoinedInfo;
        GlobalEvent.Instance().OnUnionFightEndNtf += GameStateCity_OnUnionFightEndNtf;

        //公会需要显示的GUI消息列表
        GUIGlobalEventHandler.Instance().OnRefreshUnionManor += GameStateCity_OnRefreshUnionManor;
        GUIGlobalEventHandler.Instance().OnRequestGetManorAward += GameStateCity_OnRequestGetManorAward;
        GUIGlobalEventHandler.Instance().OnRequestUnoinManorDetailInfo += GameStateCity_OnRequestUnoinManorDetailInfo;
        GUIGlobalEventHandler.Instance().OnRequestUnionManorBidRank += GameStateCity_OnRequestUnionManorBidRank;
        GUIGlobalEventHandler.Instance().OnRequestOpenUnionManorBidBox += GameStateCity_OnRequestOpenUnionManorBidBox;
        GUIGlobalEventHandler.Instance().OnUnionBidManor += GameStateCity_OnUnionBidManor;
        GUIGlobalEventHandler.Instance().OnRequestOpenUnionManorFight += GameStateCity_OnRequestOpenUnionManorFight;
        GUIGlobalEventHandler.Instance().OnQuitUnionManorFightingUI += GameStateCity_OnQuitUnionManorFightingUI;
        GUIGlobalEventHandler.Instance().OnRequestEnterManorFight += GameStateCity_OnRequestEnterManorFight;
        GUIGlobalEventHandler.Instance().OnManorWaitingTimeUp += GameStateCity_OnManorWaitingTimeUp;
        //大厅界面返回公会领土等待界面
        if (GameInfo.Instance().BeforeBattlePage == global::GUIMenuConfig.E_UINameType.MenuUnion)
        {
            Helper.QuickOpenMenu(E_COMMON_UI.UNION);
            GUIGlobalEvent.Instance().ClickUnionMenu(3);
            GUIGlobalEvent.Instance().UnionReEnterFightWaiting();
        }
    }
    /// <summary>
    /// The list is cleared before the request because GameStateCity_OnUnionManorInfo appends each
    /// page of the reply. Without the clear, a second refresh would list every manor twice.
    /// </summary>
    private void GameStateCity_OnRefreshUnionManor()
    {
        m_listUnionManor.Clear();
        NetworkProxy.SendUnionGetManorInfoReq();
    }
    /// <summary>
    /// Read from UnionManager on every use, so comparisons always follow the player's current
    /// guild.
    /// </summary>
    private uint MyUnionID { get { return UnionManager.Instance().GetUnionID(); } }
    /// <summary>
    /// Checks run in order. openState 0 or 1 gives Grey. A manor that does not involve my guild
    /// gives HadBid if it is the manor my guild bid on, else Normal. For a manor my guild occupies
    /// or contends, a pending reward wins first; after that manorState 0 gives Occupy, 1 gives
    /// HadBid or Normal, 2 gives PrepareFight, 3 gives Fighting, and any other value falls through
    /// to Unknow. Example: openState 2, occupier is my guild, manorState 3, no reward gives
    /// Fighting.
    /// </summary>
    private UnionManorUIData.E_Manor_State _GetManorState(MobileUnionSingleManorInfo manor)
    {
        //领地开放状态
        if (manor.openState == 1 || manor.openState == 0)
        {
            return UnionManorUIData.E_Manor_State.Grey;
        }
        //占有状态：公会非，对战非，竞标非
        else if (manor.occupyUnionID != MyUnionID && manor.firstUnionID != MyUnionID && manor.secondUnionID != MyUnionID)
        {
            if (manor.manorId == UnionManager.Instance().BidManorID)
            {
                // m_MyUnionManorInfo is overwritten on each match, so when several manors match,
                // the last one in list order is kept.
                m_MyUnionManorInfo = manor;
                return UnionManorUIData.E_Manor_State.HadBid;
            }
            else
            {
                return UnionManorUIData.E_Manor_State.Normal;
            }

        }
        //公会相关
        else
        {
            //公会领地相关
            m_MyUnionManorInfo = manor;
            
            // m_bHaveReward is one flag for the whole reply, so every manor involving my guild
            // shows HasAward while it is set.
            if (m_bHaveReward)//等待领取奖励,global消息
            {
                return UnionManorUIData.E_Manor_State.HasAward;
            }
            else if (manor.manorState == 0)//占有
            {
                return UnionManorUIData.E_Manor_State.Occupy;
            }
            else if (manor.manorState == 1) //竞标 normal 竞标 已参加竞标
            {
                if (manor.manorId == UnionManager.Instance().BidManorID)
                {
                    return UnionManorUIData.E_Manor_State.HadBid;
                }
                else
                {
                    return UnionManorUIData.E_Manor_State.Normal;
                }
            }
            else if (manor.manorState == 2) //已竞标，公会领土战准备
            {
                return UnionManorUIData.E_Manor_State.PrepareFight;
            }
            else if (manor.manorState == 3) //公会领土战中
            {
                return UnionManorUIData.E_Manor_State.Fighting;
            }
        }
        return UnionManorUIData.E_Manor_State.Unknow;
    }
    /// <summary>
    /// The reply can arrive in several pages. Only the first realCount entries of manors are
    /// appended to the list, but guild names are cached from every non-null entry in the array.
    /// </summary>
    private void GameStateCity_OnUnionManorInfo(GCMobileUnionGetManorInfoRst msg)
    {
        for (int i = 0; i < msg.realCount; i++)
        {
            m_listUnionManor.Add(msg.manors[i]);
        }

        for (int i = 0; i < msg.manors.Length; i++)
        {
            MobileUnionSingleManorInfo manor = msg.manors[i];
            if (manor == null)
            {
                continue;
            }

            // ID 0 is skipped, so names are cached only for real guilds. A later page overwrites
            // an earlier name for the same ID.
            if (manor.firstUnionID != 0)
            {
                m_dictUnionID2Name[manor.firstUnionID] = manor.firstUnionName;
            }

            if (manor.secondUnionID != 0)
            {
                m_dictUnionID2Name[manor.secondUnionID] = manor.secondUnionName;
            }
        }

        // Only the final page records the reward flag and rebuilds the UI, so the screen is never
        // built from a partial list.
        if (!msg.isEnd)
        {
            return;
        }
        m_bHaveReward = msg.selfCanPickReward;
        _RefreshManorInfoUI();

        // A stored fight-end notice is replayed only after the manor list is complete, and the
        // copy is then cleared.
        if(ms_UnionFightEndNtfBackup != null)
        {
            GameStateCity_OnUnionFightEndNtf(ms_UnionFightEndNtfBackup);
            ms_UnionFightEndNtfBackup = null;
        }
    }

    /// <summary>
    /// Builds one UI entry per stored manor, in list order. Name, icon and quality come from the
    /// manor config, and the state comes from _GetManorState, which also refreshes
    /// m_MyUnionManorInfo on each rebuild. A manor without config is logged and skipped, and its
    /// array slot stays null.
    /// </summary>
    private void _RefreshManorInfoUI()
    {
      
        UnionManorUIData[] manorDatas = new UnionManorUIData[m_listUnionManor.Count];
        for (int i = 0; i < m_listUnionManor.Count; i++)
        {
            UnionManorConfig manorCfg = TSingleton<UnionFightConfigManager>.Instance().GetUnionManorConfig((int)m_listUnionManor[i].manorId);
            if(manorCfg == null)
            {
                Logger.LogError("Failed to find Union Manor:" + m_listUnionManor[i].manorId);
                continue;
            }
            manorDatas[i] = new UnionManorUIData();
            manorDatas[i].id = (int)m_listUnionManor[i].manorId;
            manorDatas[i].name = manorCfg.Name;
            manorDatas[i].iconName = manorCfg.Icon;
            manorDatas[i].dispalyState = _GetManorState(m_listUnionManor[i]);
            manorDatas[i].Quality = manorCfg.Quality;
            manorDatas[i].bidUnionCount = m_listUnionManor[i].currentBidUnionCount;
        }

        GUIGlobalEvent.Instance().InitUnionManorDatas(manorDatas);
    }

    private void GameStateCity_OnRequestGetManorAward(int manorID)
    {
        NetworkProxy.SendRequestGetManorAward(manorID);
    }
    /// <summary>
    /// Linear search over the manors from the latest refresh. It returns null when the ID is
    /// absent, including while the list has been cleared and is waiting for a reply.
    /// </summary>
    private MobileUnionSingleManorInfo _GetManorInfo(int iID)
    {
        foreach (MobileUnionSingleManorInfo info in m_listUnionManor)
        {
            if((int)info.manorId == iID)
            {
                return info;
            }
        }
        return null;
    }
    /// <summary>
    /// The bid button is shown whenever my guild has a bid manor, and the fight button only when my
    /// guild is one of the two contenders and manorState is 3. The state text is the occupier's
    /// name, or "first VS second" when there is no occupier, for example "A VS B".
    /// </summary>
    private void GameStateCity_OnRequestUnoinManorDetailInfo(int manorId)
    {
        MobileUnionSingleManorInfo manorInfo = _GetManorInfo(manorId);

        if(manorInfo == null)
        {
            Logger.LogError("No Union Manor Info:" + manorId);
            return;
        }

        bool isShowBidBtn = UnionManager.Instance().BidManorID != 0;
        bool isShowFightBtn = (manorInfo.firstUnionID == MyUnionID || manorInfo.secondUnionID == MyUnionID) && manorInfo.manorState == 3;
        string manorState = manorInfo.occupyUnionName;
        if(string.IsNullOrEmpty(manorInfo.occupyUnionName))
        {
            manorState = string.Format("{0} VS {1}", manorInfo.firstUnionName, manorInfo.secondUnionName);
        }

        UnionManorConfig manorCfg = TSingleton<UnionFightConfigManager>.Instance().GetUnionManorConfig((int)manorInfo.manorId);

        // AwardNum is read at each index of Award, so the config must give at least as many counts
        // as award types. Example: Award [5, 7] with AwardNum [10, 1] gives two items with amounts
        // 10 and 1.
        UIItem[] arryAwards = new UIItem[manorCfg.Award.Length];
        for (int i = 0; i < manorCfg.Award.Length; i++)
        {
            ItemInMsg_CSharp awardItem = new ItemInMsg_CSharp();
            awardItem.itemType = (UInt16)manorCfg.Award[i];
            awardItem.itemDurableOrNum = (uint)manorCfg.AwardNum[i];
            arryAwards[i] = BagManager.Instance().genUIItem(awardItem, 0, 0, BagType.EquipBlob, false);
        }
        GUIGlobalEvent.Instance().RefreshUnionManorInfo(manorInfo.manorId, manorCfg.Name,
            (EMobileUnionManorState)manorInfo.manorState, isShowBidBtn, isShowFightBtn, manorState, arryAwards, manorInfo.currentBidUnionCount);

        // Live scores go only to a guild watching someone else's running fight. Contenders and
        // manors in any other state get an empty score panel.
        if(manorInfo.manorState == 3)
        {
            if(UnionManager.Instance().GetUnionID() != manorInfo.firstUnionID && UnionManager.Instance().GetUnionID() != manorInfo.secondUnionID)
            {
                GUIGlobalEvent.Instance().RefreshCurrentManorFightInfo(manorInfo.firstUnionName, (int)manorInfo.firstUnionTotalScore,
                    manorInfo.secondUnionName, (int)manorInfo.secondUnionTotalScore);
            } else
            {
                GUIGlobalEvent.Instance().RefreshCurrentManorFightInfo(null, 0, null, 0);       
            }            
        }
        else
        {
            GUIGlobalEvent.Instance().RefreshCurrentManorFightInfo(null, 0, null, 0);
        }
    }

    private void GameStateCity_OnRequestUnionManorBidRank(int manorID)
    {
        NetworkProxy.SendUnionGetBidListReq(manorID);
    }
    /// <summary>
    /// Turns the first realCount bids into rank rows of money and guild name, kept in the order
    /// received.
    /// </summary>
    private void GameStateCity_OnUnionGetBidListRst(GCMobileUnionGetBidListRst msg)
    {
        BidRankData[] arrayDatas = new BidRankData[msg.realCount];
        for (int i = 0; i < arrayDatas.Length; i++)
        {
            arrayDatas[i] = new BidRankData();
            arrayDatas[i]._bidCount = (int)msg.bids[i].bidUnionMoney;
            arrayDatas[i]._name = msg.bids[i].unionName;
        }
        GUIGlobalEvent.Instance().RefreshUnionManorBidRank(0, arrayDatas);
    }

    /// <summary>
    /// The bid box opens with the guild's current money, cast to int.
    /// </summary>
    private void GameStateCity_OnRequestOpenUnionManorBidBox()
    {
        GUIGlobalEvent.Instance().RefreshUnionBidBox((int)UnionManager.Instance().GetUnionMoney());
    }
    private void GameStateCity_OnUnionBidManor(int manorID, int bidcount)
    {
        // The bid amount from the UI is sent as uint.
        NetworkProxy.SendUnionBidReq(manorID, (uint)bidcount);
      
    }
    private void GameStateCity_OnUnionBidRst(GCMobileUnionBidRst msg)
    {
        // Only result 1061 closes the bid box, asks again for this guild's info and refreshes the
        // manor list. The result code is shown to the player in every case.
        if(msg.rst == 1061)
        {
            GUIGlobalEvent.Instance().CloseUnionBidBox();
            NetworkProxy.SendMobileSelfUnionInfoReq();
            GameStateCity_OnRefreshUnionManor();
        }
        Helper.showOpMsg(msg.rst);
    }

    /// <summary>
    /// Resets the five-second poll timer and marks the next network reply as the first one. That
    /// lets the fight-info handler pick the default group exactly once per opening.
    /// </summary>
    private void GameStateCity_OnRequestOpenUnionManorFight(int manorID)
    {
        m_fUnionFightSendFightInfoReqElapsed = 0;
        m_bFirstUnionManorFightReq = true;
        NetworkProxy.SendUnionGetFightInfoReq(manorID);
    }

    /// <summary>
    /// Runs on network replies and, with bFromNetwork false, once a second from Update_UnionFight
    /// using the cached message. Storing msg in m_UnionFightInfo is what starts that per-second
    /// ticking.
    /// </summary>
    private void GameStateCity_OnUnionGetFightInfoRst(GCMobileUnionGetFightInfoRst msg, bool bFromNetwork = true)
    {
        m_UnionFightInfo = msg;

        int iFirstUnionPos = 0;
        int iSecondUnionPos = 1;
        // My guild is always shown on the left. If it sits at index 1 of scoreInfo, the two
        // display positions are swapped.
        if (msg.fightInfo.scoreInfo[1].unionID == MyUnionID)
        {
            iFirstUnionPos = 1;
            iSecondUnionPos = 0;
        }

        // Group 1 is the default unless a round is currently fighting. When several rounds are
        // fighting, the last one in order decides the group.
        int iMyDefaultGroupID = 1;

        UnionManorFightDetail[] detailDatas = new UnionManorFightDetail[msg.fightInfo.pkInfo.Length];
        for(int i = 0; i < detailDatas.Length; i++)
        {
            MobileUnionFightPKInfo detailData = msg.fightInfo.pkInfo[i];
            detailDatas[i] = new UnionManorFightDetail();
            detailDatas[i].ID = i + 1;
            // Round i reads config ID i + 1, so the fight configs must be numbered from 1 up to
            // the number of rounds.
            UnionFightConfig fightCfg = TSingleton<UnionFightConfigManager>.Instance().GetUnionFightConfig(i + 1);

            // Countdown 0 means the round has started. If it has not ended it is FIGHTING; once
            // ended, the win flag of whichever side holds my guild's display position gives
            // SUCCESS or FAIL.
            if (detailData.fightCountdown == 0)
            {
                if(!detailData.endFlag)
                {
                    detailDatas[i].state = E_Union_Manor_FightState.FIGHTING;
                    iMyDefaultGroupID = fightCfg.Group;
                }  
                else if(iFirstUnionPos == 0)
                {
                    detailDatas[i].state = detailData.firstUnionWin?E_Union_Manor_FightState.SUCCESS:E_Union_Manor_FightState.FAIL;
                }  
                else
                {
                    detailDatas[i].state = detailData.secondUnionWin? E_Union_Manor_FightState.SUCCESS : E_Union_Manor_FightState.FAIL;
                }               
            } else if(detailData.fightCountdown < fightCfg.PrepareDuration * 60)
            {
                if(msg.selfCanFight)
                {
                    detailDatas[i].state = E_Union_Manor_FightState.Enter;
                } else
                {
                    detailDatas[i].state = E_Union_Manor_FightState.FIGHTING;
                }
                
            } else
            {
                detailDatas[i].state = E_Union_Manor_FightState.WAITING;
            }
            // Integer halving gives the slots per side, for example AttendNum 10 gives 5 and 7
            // gives 3.
            detailDatas[i].joinNum = fightCfg.AttendNum/2;
            detailDatas[i].alreadyJoinNum = msg.fightInfo.pkInfo[i].joinedMemberNum;
            if(detailDatas[i].state == E_Union_Manor_FightState.Enter)
            {
                detailDatas[i].beginLeftTime = (uint)Mathf.Max(0, (int)detailData.fightCountdown);
            } else if(detailDatas[i].state == E_Union_Manor_FightState.WAITING)
            {
                // For WAITING, the time shown is the time until the preparation window opens,
                // which is the countdown minus the window length.
                detailDatas[i].beginLeftTime = (uint)Mathf.Max(0, (int)detailData.fightCountdown - fightCfg.PrepareDuration * 60);
            }
            
            detailDatas[i].fihgtScore = fightCfg.Score;
            detailDatas[i].siteExplain = fightCfg.Explain;
            detailDatas[i].GroupID = fightCfg.Group;
        }
        GUIGlobalEvent.Instance().ManorFightingMenu(msg.fightInfo.scoreInfo[iFirstUnionPos].unionName, (int)msg.fightInfo.scoreInfo[iFirstUnionPos].totalScore,
            msg.fightInfo.scoreInfo[iSecondUnionPos].unionName, (int)msg.fightInfo.scoreInfo[iSecondUnionPos].totalScore,
            detailDatas);

        // The default group is selected only on the first network reply after opening. Later polls
        // and local ticks leave the player's own choice alone.
        if(bFromNetwork && m_bFirstUnionManorFightReq)
        {
            GUIGlobalEvent.Instance().SelectUnionGroupID(iMyDefaultGroupID);
            m_bFirstUnionManorFightReq = false;
        }

        //检查是否有来自于GCMobileUnionGetFightInfoRst的通知
        if(ComponentSingleton<UnionManorWaitingUI>.Ins.IsShowAndActive() && !ComponentSingleton<MSGBoxUI>.Ins.IsShowAndActive())
        {
 
            for(int i = 0; i < detailDatas.Length; i++)
            {
                // Only the round the player joined, as stored in m_iMyFightID, triggers a popup,
                // and only once it has a final SUCCESS or FAIL.
                if (detailDatas[i].ID == m_iMyFightID)
                { 
                    if (detailDatas[i].state == E_Union_Manor_FightState.SUCCESS)
                    {
                        Helper.showOpMsgWithOK(1007025, OnOK);
                    }
                    else if (detailDatas[i].state == E_Union_Manor_FightState.FAIL)
                    {
                        Helper.showOpMsgWithOK(1007026, OnOK);
                    }
                    break;
                }
            }
        }
    }
    /// <summary>
    /// OK callback for the fight-result popup: it closes the waiting screen.
    /// </summary>
    private void OnOK()
    {
        ComponentSingleton<UnionManorWaitingUI>.Ins.Hide(true);
    }



    /// <summary>
    /// Clearing m_UnionFightInfo stops both the countdown and the polling in Update_UnionFight. The
    /// manor list is then fetched again.
    /// </summary>
    private void GameStateCity_OnQuitUnionManorFightingUI()
    {
        m_UnionFightInfo = null;
        m_fUnionFightSendFightInfoReqElapsed = 0;
        GameStateCity_OnRefreshUnionManor();
        
    }
    /// <summary>
    /// Does nothing until fight info is cached. Unscaled time is used, so the ticking is not
    /// affected by Time.timeScale.
    /// </summary>
    private void Update_UnionFight()
    {
        if(m_UnionFightInfo != null)
        {
            m_fUnionFightSecondCount += UnityEngine.Time.unscaledDeltaTime;
            if(m_fUnionFightSecondCount > 1.0f)
            {
                // Subtracting 1 rather than resetting keeps the leftover fraction, for example
                // 1.03 becomes 0.03, so the ticks do not drift.
                m_fUnionFightSecondCount -= 1.0f;
                foreach (MobileUnionFightPKInfo data in m_UnionFightInfo.fightInfo.pkInfo)
                {
                    // Countdowns stop at 0, which the fight-info handler reads as the round having
                    // started.
                    if(data.fightCountdown > 0)
                        data.fightCountdown -= 1;
                }
                GameStateCity_OnUnionGetFightInfoRst(m_UnionFightInfo, false);
            }
            m_fUnionFightSendFightInfoReqElapsed += UnityEngine.Time.unscaledDeltaTime;
            // About every five seconds the server is asked for fresh fight info. Its reply
            // replaces the cached message and corrects any local drift.
            if (m_fUnionFightSendFightInfoReqElapsed > 5.0f)
            {
                 NetworkProxy.SendUnionGetFightInfoReq(m_UnionFightInfo.manorId);
                m_fUnionFightSendFightInfoReqElapsed = 0.0f;
            }
        }


    }
    /// <summary>
    /// Only notices with fightId 0 are handled. When the guild UI is closed, nothing happens here.
    /// </summary>
    private void GameStateCity_OnUnionFightEndNtf(GCMobileUnionFightEndNtf msg)
    {
        if(msg.fightId != 0)
            return; 
        if (ComponentSingleton<UnionUI>.Ins.IsShowAndActive())
        {
            if(!ComponentSingleton<UnionManorFightUI>.Ins.IsShowAndActive())
            {
                ComponentSingleton<UnionManorFightUI>.Ins.Show();
            }
            bool bWin = msg.winUnionId == MyUnionID;
            // Scores are passed in the message's own order, and the win flag compares the winner
            // with my guild.
            GUIGlobalEvent.Instance().RefershFightResultData(bWin, msg.scones[0].unionName, (int)msg.scones[0].totalScore, msg.scones[1].unionName, (int)msg.scones[1].totalScore);
            GameStateCity_OnRefreshUnionManor();
            ms_UnionFightEndNtfBackup = null;
        }
    }
    private void GameStateCity_OnRequestEnterManorFight(int fightID)
    {
        NetworkProxy.SendUnionFightReq(fightID);
    }

    /// <summary>
    /// Names come only from the cache built by manor replies. A guild not seen there is shown as
    /// "Unknow Union:" followed by its ID.
    /// </summary>
    private string _GetUnionName(uint uiID)
    {
        string result = null;
        if(m_dictUnionID2Name.TryGetValue(uiID, out result))
        {
            return result;
        }
        return "Unknow Union:" + uiID;
    }
    /// <summary>
    /// Entry 0 of joinedInfo fills the first roster and every other entry fills the second. Members
    /// whose roleUID is 0 are still added with only ID 0 set, so they appear as empty slots.
    /// </summary>
    private void GameStateCity_OnUnionFightJoinedInfo(GCMobileUnionFightJoinedInfo msg)
    {
        if (!ComponentSingleton<UnionManorWaitingUI>.Ins.IsShowAndActive())
        {
            
            ComponentSingleton<UnionManorWaitingUI>.Ins.Show();
        }
        List<PlayerInfo> firstUnionPlayers = new List<PlayerInfo>();
        List<PlayerInfo> secondUnionPlayers = new List<PlayerInfo>();
        UnionFightConfig FightCfg = TSingleton<UnionFightConfigManager>.Instance().GetUnionFightConfig(msg.fightId);
        for(int i = 0; i < msg.joinedInfo.Length; i++)
        {
            for (int j = 0; j < msg.joinedInfo[i].partiList.Length; j++)
            {
                MobileUnionFightJoinedMember member = msg.joinedInfo[i].partiList[j];
                PlayerInfo info = new PlayerInfo();
                info.ID = (uint)member.roleUID;
                
                if(info.ID != 0)
                {
                    info.Name = member.roleName;
                    info.Level = member.roleLevel;
                    info.JobType = member.roleJob;
                    info.JobID = JobConfigManager.Instance().GetJobIDByJobType((E_JOB_TYPE)info.JobType);
                    info.Fighting = (int)member.roleFighting;
                    info.roleOpenID = member.roleOpenID;
                    Logger.Log("GameStateCity_OnUnionFightJoinedInfo [k]:" + i + " [i]:" + j+" [roleopenid]:"+member.roleOpenID);
                }
                if (i == 0)
                {
                    firstUnionPlayers.Add(info);
                }
                else
                {
                    secondUnionPlayers.Add(info);
                }
                // The check runs after the member is added, so each side keeps at most AttendNum/2
                // entries, for example 5 when AttendNum is 10.
                if (FightCfg.AttendNum/2 == j+1)
                {
                    break;
                }
            }
        }
        // The roster names come from the cache for joinedInfo entries 0 and 1.
        GUIGlobalEvent.Instance().InitJoinManorFightUnions(_GetUnionName(msg.joinedInfo[0].unionId), _GetUnionName(msg.joinedInfo[1].unionId), firstUnionPlayers.ToArray(), secondUnionPlayers.ToArray(), msg.fightStartCountdown);
    }
    private void GameStateCity_OnUnionJoinFightRst(GCMobileUnionFightRst msg)
    {
        // Result 1068 opens the waiting screen and stores the fight ID used by the result popup.
        // It also sets BeforeBattlePage so that returning from battle reopens the waiting screen.
        if(msg.rst == 1068)
        {
            ComponentSingleton<UnionManorWaitingUI>.Ins.Show();
            m_iMyFightID = msg.fightId;
            GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuUnion;


        } else
        {
            Helper.showOpMsg(msg.rst);
        }
    }
    /// <summary>
    /// Subscribed, but the waiting-time-up event currently has no effect.
    /// </summary>
    private void GameStateCity_OnManorWaitingTimeUp()
    {
    }

    /// <summary>
    /// Removes exactly the subscriptions added in OnEnter_UnionFight.
    /// </summary>
    private void OnExit_UnionFight()
    {
        GlobalEvent.Instance().OnUnionManorInfo -= GameStateCity_OnUnionManorInfo;
        GlobalEvent.Instance().OnUnionBidRst -= GameStateCity_OnUnionBidRst;
        GlobalEvent.Instance().OnUnionGetBidListRst -= GameStateCity_OnUnionGetBidListRst;
        GlobalEvent.Instance().OnUnionGetFightInfoRst -= GameStateCity_OnUnionGetFightInfoRst;
        GlobalEvent.Instance().OnUnionJoinFightRst -= GameStateCity_OnUnionJoinFightRst;
        GlobalEvent.Instance().OnUnionFightJoinedInfo -= GameStateCity_OnUnionFightJoinedInfo;
        GlobalEvent.Instance().OnUnionFightEndNtf -= GameStateCity_OnUnionFightEndNtf;

        GUIGlobalEventHandler.Instance().OnRefreshUnionManor -= GameStateCity_OnRefreshUnionManor;
        GUIGlobalEventHandler.Instance().OnRequestGetManorAward -= GameStateCity_OnRequestGetManorAward;
        GUIGlobalEventHandler.Instance().OnRequestUnoinManorDetailInfo -= GameStateCity_OnRequestUnoinManorDetailInfo;
        GUIGlobalEventHandler.Instance().OnRequestUnionManorBidRank -= GameStateCity_OnRequestUnionManorBidRank;
        GUIGlobalEventHandler.Instance().OnRequestOpenUnionManorBidBox -= GameStateCity_OnRequestOpenUnionManorBidBox;
        GUIGlobalEventHandler.Instance().OnUnionBidManor -= GameStateCity_OnUnionBidManor;
        GUIGlobalEventHandler.Instance().OnRequestOpenUnionManorFight -= GameStateCity_OnRequestOpenUnionManorFight;
        GUIGlobalEventHandler.Instance().OnQuitUnionManorFightingUI -= GameStateCity_OnQuitUnionManorFightingUI;
        GUIGlobalEventHandler.Instance().OnRequestEnterManorFight -= GameStateCity_OnRequestEnterManorFight;
        GUIGlobalEventHandler.Instance().OnManorWaitingTimeUp -= GameStateCity_OnManorWaitingTimeUp;
    }
    #endregion


    #region World Boss
    /// <summary>
    /// upDateWorldBossState is also called right away, so the entry state is current without
    /// waiting for the first update event.
    /// </summary>
    private void OnEnter_WorldBoss()
    {
        GUIGlobalEventHandler.Instance().OnOpenWorldBossMenu += HandleOnOpenWorldBossMenu;
        GUIGlobalEventHandler.Instance().OnEnterWorldBossLevelReq += HandleOnEnterWorldBossLevelReq;
        GlobalEvent.Instance().OnNoticeOpenWorldBoss += HandleOnNoticeOpenWorldBoss;
        GlobalEvent.Instance().OnWorldBossListRst += HandleOnWorldBossListRst;
        GlobalEvent.Instance().OnJoinWorldBossFightRst += HandleOnJoinWorldBossFightRst;
        GlobalEvent.Instance().OnBroadcastWorldBossStatus += BroadcastWorldBossStatus;

        GlobalEvent.Instance().OnupdateWorldbossEntry += upDateWorldBossState;
        GlobalEvent.Instance().OnReceiveSystemBroadcast += SystemBroadcast;
        upDateWorldBossState();
    }

    /// <summary>
    /// The boss ID is stored before the join request is sent. BeforeBattlePage is reset so that
    /// coming back from this battle does not reopen the guild fight waiting screen.
    /// </summary>
    void HandleOnEnterWorldBossLevelReq(int id)
    {
        GameInfo.Instance().WorldBossID = id;
        NetworkProxy.SendJoinWorldBossFiightReq((uint)id);
        GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.Unknow; 
    }
    /// <summary>
    /// The flag makes the next list reply open WorldBossUI. Replies without the flag only update
    /// the data.
    /// </summary>
    void HandleOnOpenWorldBossMenu()
    {
        m_openUI = true;
        NetworkProxy.SendWorldBossListReq();
    }

    /// <summary>
    /// Only failures are reported. A successful join shows nothing here.
    /// </summary>
    void HandleOnJoinWorldBossFightRst(EJoinWorldBossFightResponseCode eRst, uint uiBossID)
    {
        if (eRst != EJoinWorldBossFightResponseCode.E_JWBFRC_SUCCESS)
        {
            Helper.ShowOpFeedback((int)eRst);
        }

    }

    /// <summary>
    /// Adds one row per nonzero boss ID that has both a world boss config and a level config; any
    /// other ID is skipped, with a warning when a config is missing. m_worldBossIDList keeps the
    /// raw array, zeros included.
    /// </summary>
    void HandleOnWorldBossListRst(uint uiToFightBossID, EWorldBossActiveState state, int iEnterCountDown, uint[] arrWorldBoss)
    {
        List<WorldBossLevelData> listData = new List<WorldBossLevelData>();
        m_worldBossIDList = arrWorldBoss;
        for (int i = 0; i < arrWorldBoss.Length; i++)
        {
            if (arrWorldBoss[i] == 0)
            {
                continue;
            }

            WorldBossConfig cfg = TSingleton<WorldBossConfigManager>.Instance().GetWorldBossConfig((int)arrWorldBoss[i]);
            if (cfg == null)
            {
                Logger.LogWarning("Failed to find world boss cfg:" + arrWorldBoss[i]);
                continue;
            }
            MonsterConfig monsterCfg = MonsterConfigManager.Instance().GetMonsterConfigFromCSV(cfg.BossMonsterID);
            ActorConfig actorCfg = ActorConfigManager.Instance().GetActorConfig(monsterCfg.ActorCfgID);
            WorldBossLevelData data = new WorldBossLevelData();
            data.bossId = cfg.ID;
            data.bossName = cfg.Name;
            data.levelId = monsterCfg.Level;
            data.needLevel = cfg.LimitLevel;
            data.atlas = actorCfg.IconAtlas;
            data.icon = actorCfg.Icon;
            data.startTime = Helper.MinutesToHHMM(cfg.OpenTime);

            LevelConfig levelCfg = LevelConfigManager.Instance().GetLevelConfig(cfg.LevelID);
            if (levelCfg == null)
            {
                Logger.LogWarning("Failed to find level ID:" + cfg.LevelID);
                continue;
            }
            // The end time is OpenTime plus the level Time divided by 60. Example: OpenTime 1200
            // and Time 1800 give 1200 + 30 = 1230, which is then passed to MinutesToHHMM.
            data.endTime = Helper.MinutesToHHMM(cfg.OpenTime + (levelCfg.Time / 60));

            data.leftEnterSeconds = -1; //can enter now
            // Only the boss matching uiToFightBossID takes its state from the server, and only its
            // NotOpen state carries a countdown. Every other boss is NotOpen, with -1 seconds to
            // entry.
            if (cfg.ID == (int)uiToFightBossID)
            {
                if (state == EWorldBossActiveState.E_WBAT_NotOpen)
                {
                    data.eBattle = E_WorldBossBattle.NotOpen;
                    data.leftEnterSeconds = iEnterCountDown;
                }
                else if (state == EWorldBossActiveState.E_WBAT_Preparing)
                {
                    data.eBattle = E_WorldBossBattle.Preparing;
                }
                else if (state == EWorldBossActiveState.E_WBAT_Fighting)
                {
                    data.eBattle = E_WorldBossBattle.Fighting;
                }
            }
            else
            {
                data.eBattle = E_WorldBossBattle.NotOpen;
            }

            listData.Add(data);
        }

        // The UI is opened before the data is pushed, so the new rows reach a visible screen.
        if (m_openUI)
        {
            m_openUI = false;
            ComponentSingleton<WorldBossUI>.Ins.Show();
        }
        GUIGlobalEvent.Instance().InitWorldBossData(listData);
    }
    /// <summary>
    /// Subscribed, but the open notice currently has no effect.
    /// </summary>
    void HandleOnNoticeOpenWorldBoss(uint uiBossID, int iCountDownInSec)
    {

    }

    /// <summary>
    /// Three broadcast types, including the guild manor fight notice, mark the world boss status
    /// cache dirty so that it is fetched again. Other broadcast types are ignored.
    /// </summary>
    void SystemBroadcast(GC_Mobile_SystemBroadcast systemBroadcast)
    {
        if(systemBroadcast.reasonType == (uint)ESystemBroadcastType.E_Open_WorldBossFight)
        {
            GameDataCacheUpdateManager.Instance().SetDirty(GameDataCacheUpdateManager.E_CacheDataType.WorldBossStatus, true);
        }
        if (systemBroadcast.reasonType == (uint)ESystemBroadcastType.E_End_WorldBossPrepare)
        {
            GameDataCacheUpdateManager.Instance().SetDirty(GameDataCacheUpdateManager.E_CacheDataType.WorldBossStatus, true);
        }
        if (systemBroadcast.reasonType == (uint)ESystemBroadcastType.E_Open_UnionManorFightNotice)
        {
            GameDataCacheUpdateManager.Instance().SetDirty(GameDataCacheUpdateManager.E_CacheDataType.WorldBossStatus, true);
        }
    }


    /// <summary>
    /// Stores the boss, its status and the countdown, and derives the end time as the current game
    /// time plus the countdown in seconds, for example 90 s after CurrentTime. The raw values are
    /// then forwarded to the UI.
    /// </summary>
    void BroadcastWorldBossStatus(uint bossID,int status,ulong time)
    {
        m_CurrOpenBossid = bossID;
        m_CurrWorldBossState = status;
        m_CurrCdtime = time;
        m_EndTime = GameInfo.Instance().CurrentTime.AddSeconds(time);
        GUIGlobalEvent.Instance().BroadcastWorldBossStatus(m_CurrOpenBossid, m_CurrWorldBossState, m_CurrCdtime);
    }
    #endregion
}
