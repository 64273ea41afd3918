/*
 * Connects the city state's menus to the server for several features: the kingdom boss dungeon
 * list, the golden castle war, the in-group local PvP, the lottery box and mining. For the castle,
 * PvP, lottery and mining features, OnEnter_/OnExit_ pairs add and remove handlers on GlobalEvent,
 * GamePlayEvent and GUIGlobalEventHandler. UI requests become NetworkProxy sends, and server
 * results are turned into display data pushed through GUIGlobalEvent. State is shared across calls
 * through GameInfo.BeforeBattlePage and isIntoGoldenCastleWar, which reopen a menu when the state
 * is entered again after a battle, and through m_canUseThunderTimes, m_CurMineStatus and
 * m_inBagRewar. Every OnEnter_ must be matched by its OnExit_, otherwise a second enter adds each
 * handler twice and each event then runs it twice.
 */
using System.Collections.Generic;
using System;
using SkillCollections;
using UnityEngine;
using AppDefine;
using PathFinding;

/// <summary>
/// UseCase流程对应的状态实例类.
/// 状态名：EGameState_City
/// </summary>
public partial class GameStateCity : GameStateBase
{
    /// <summary>
    /// Sends an empty kingdom boss info request; HandlerKindomBossInfoRst takes the
    /// GCMobileKindomBossInfoRst message type and builds the dungeon UI from it.
    /// </summary>
    private void HandlerRequestDungeonBossInfo()
    {
        CGMobileKindomBossInfoReq req = new CGMobileKindomBossInfoReq();
        NetworkProxy.SendMsg(req);
    }
    private void HandlerRequestEnterDungeonBossFight(int bossID, int cost)
    {
        // Both values are cast to uint, so a negative bossID or cost would wrap to a large
        // unsigned number.
        NetworkProxy.SendUnionBossFightingReq((uint)bossID, (uint)cost);

        // Stored as soon as the request is sent, whether or not the server later accepts the
        // fight.
        GameInfo.Instance().DungeonBossID = bossID;  // 当前进入远征BOSS副本ID（战斗时要用到）
    }

    /// <summary>
    /// Builds one DungeonBossData per non-null config in DungeonBossList order, classifying each
    /// boss against the server's current boss index, then opens the dungeon UI.
    /// </summary>
    void HandlerKindomBossInfoRst(GCMobileKindomBossInfoRst bossInfo)
    {
        List<UnionBossConfig> bossCfgList = UnionBossConfigManager.Instance().DungeonBossList;
        List<DungeonBossData> dungeonBossList = new List<DungeonBossData>();

        // True only when a fight index is set and it is the current boss; e.g. fighting 3 and
        // current 3 gives true, while fighting 0, or fighting 2 with current 3, gives false.
        bool isKindomBossOpening = (bossInfo.kindomBossInfo.currentFightingBossIndex > 0)
                                     && (bossInfo.kindomBossInfo.currentFightingBossIndex == bossInfo.kindomBossInfo.currentBossIndex);

        // Looked up only to pass its IsUnionBoss flag to the UI; when no config comes back, false
        // is passed instead.
        UnionBossConfig curFightingBossCfg = UnionBossConfigManager.Instance().GetUnionBossCfg((int)bossInfo.kindomBossInfo.currentFightingBossIndex);

        for(int i = 0; i < bossCfgList.Count; i++)
        {
            // Null config entries are skipped, so the built list can be shorter than the config
            // list.
            if (null == bossCfgList[i])
            {
                continue;
            }

            DungeonBossData dungeonBossData = new DungeonBossData();

            dungeonBossData.Cfg = bossCfgList[i];
            dungeonBossData.Icon = bossCfgList[i].BossPrefab;
            dungeonBossData.BossName = bossCfgList[i].Name;

            // Classification by config ID: with currentBossIndex 3, IDs 1 and 2 are COMBATED, ID 3
            // gets live fight data, and ID 4 and above are NOT_OPEN. A currentBossIndex of 0 marks
            // every boss COMBATED.
            if (bossCfgList[i].ID < bossInfo.kindomBossInfo.currentBossIndex || bossInfo.kindomBossInfo.currentBossIndex == 0)
            {
                dungeonBossData.DungeonType = DUNGEON_TYPE.COMBATED;
            }
            else if (bossCfgList[i].ID == bossInfo.kindomBossInfo.currentBossIndex)
            {
                // Only the current boss carries time, blood and cost; the remaining time is
                // divided by 1000 to give seconds.
                dungeonBossData.LeftFightingSeconds = bossInfo.kindomBossInfo.currentBossFightingLeftTime / 1000;
                // leftHpPercent is scaled by 10000 down to a 0..1 fraction; e.g. 5000 gives 5000 /
                // 100 / 100 = 0.5.
                dungeonBossData.BloodPercent = bossInfo.kindomBossInfo.leftHpPercent * 1f / 100f / 100f;
                dungeonBossData.GoldCost = (int)bossInfo.kindomBossInfo.fightConsum;

                if (isKindomBossOpening) // BOSS战是否已经开始
                {
                    if (bossInfo.selfUnionID == bossInfo.kindomBossInfo.ownerUnionID)  // 我的公会拥有BOSS
                    {
                        // COMBATING is given only when the fight is running and the owner union ID
                        // matches the player's own union ID.
                        dungeonBossData.DungeonType = DUNGEON_TYPE.COMBATING;
                    }
                    else   // 我的公会没有BOSS
                    {
                        dungeonBossData.DungeonType = DUNGEON_TYPE.CAN_COMBAT;
                    }
                }
                else  // BOSS尚未开启，接取任务可以开启副本
                {
                    dungeonBossData.DungeonType = DUNGEON_TYPE.CAN_COMBAT;
                }
            }
            else
            {
                dungeonBossData.DungeonType = DUNGEON_TYPE.NOT_OPEN;
            }

            dungeonBossList.Add(dungeonBossData);
        }

        // With no usable configs, no UI is opened and the reply is dropped.
        if (dungeonBossList.Count > 0)
        {
            // Passes the ownership IDs, the owner name, the opening flag, the built list, the
            // union-boss flag of the fighting boss and the player's union money.
            GUIGlobalEvent.Instance().OpenDungeonUI(
                                                    bossInfo.isUnionOwner,
                                                    (int)bossInfo.selfUnionID,
                                                    (int)bossInfo.kindomBossInfo.ownerUnionID,
                                                    bossInfo.kindomBossInfo.ownerUnionName,
                                                    isKindomBossOpening,
                                                    dungeonBossList,
                                                    (null == curFightingBossCfg) ? false : curFightingBossCfg.IsUnionBoss,
                                                    (int)bossInfo.selfUnionMoney);


        }
    }


    #region 金殿争霸战
    /// <summary>
    /// Subscribes the golden castle handlers. When coming back from a castle war started by
    /// StartGoldenCastleWar, it reopens the castle UI.
    /// </summary>
    private void OnEnter_GoldenCastle()
    {
        GUIGlobalEventHandler.Instance().OnintoCastleUI += openGoldenCastleUI;
        GUIGlobalEventHandler.Instance().OnStartGoldenCastleWar += StartGoldenCastleWar;
        GUIGlobalEventHandler.Instance().OnopenGoldenTreasureUI += openGoldenTreasure;
        GUIGlobalEventHandler.Instance().OnopenCastleFeteUI += openCastleFete;
        GUIGlobalEventHandler.Instance().OnGetGoldenCastleInfo += getCastleInfo;
        GUIGlobalEventHandler.Instance().OnUseOneBomb += useBomb;
        GUIGlobalEventHandler.Instance().OnGetGoldenHallThunderInfo += GetGoldenHallThunderInfo;
        GlobalEvent.Instance().OnGoldenHallThunderInfoRst += setGoldenHallThunderInfoRst;
        // Both checks are needed: the flag shows that a war was entered from here, and the page
        // shows that the castle menu was the last battle page.
        if (isIntoGoldenCastleWar && GameInfo.Instance().BeforeBattlePage == GUIMenuConfig.E_UINameType.MenuGoldenCastle)
        {
            GUIHelper.OpenAndRefreshMainUI(false);
            // The CD start time is refreshed before the UI is reopened, so the reopened page shows
            // the updated countdown.
            ComponentSingleton<GoldenCastleUI>.Ins.upDateCDStartTime();
            // The flag is cleared so that a later plain entry into the city does not reopen the
            // castle UI again.
            isIntoGoldenCastleWar = false;
            // Reopens on tab index 1 instead of the default 0; this also resends the hall info
            // request.
            openGoldenCastleUI(1);
        }
    }

    /// <summary>
    /// Must remove exactly the handlers added in OnExit_GoldenCastle's matching enter, or the next
    /// enter doubles them.
    /// </summary>
    private void OnExit_GoldenCastle()
    {
        GUIGlobalEventHandler.Instance().OnintoCastleUI -= openGoldenCastleUI;
        GUIGlobalEventHandler.Instance().OnStartGoldenCastleWar -= StartGoldenCastleWar;
        GUIGlobalEventHandler.Instance().OnopenGoldenTreasureUI -= openGoldenTreasure;
        GUIGlobalEventHandler.Instance().OnopenCastleFeteUI -= openCastleFete;
        GUIGlobalEventHandler.Instance().OnGetGoldenCastleInfo -= getCastleInfo;
        GUIGlobalEventHandler.Instance().OnUseOneBomb -= useBomb;
        GUIGlobalEventHandler.Instance().OnGetGoldenHallThunderInfo -= GetGoldenHallThunderInfo;
        GlobalEvent.Instance().OnGoldenHallThunderInfoRst -= setGoldenHallThunderInfoRst;
    }

    void getCastleInfo()
    {
        NetworkProxy.SendCGGoldenHallInfoReq();
    }

    /// <summary>
    /// Golden guarders can never use a bomb. Other players need at least one BOMB_ITEMID item in
    /// the bag and a positive thunder count from the last thunder info reply. Otherwise nothing is
    /// sent and no message is shown.
    /// </summary>
    void useBomb()
    {
        if (GameInfo.Instance().IsGoldenGuarder)
        {
            return;
        }
        int iBombNums = BagManager.Instance().getItemNum(BOMB_ITEMID);
        if (iBombNums > 0 && m_canUseThunderTimes > 0)
        {
            NetworkProxy.SendGoldenHallUseThunderReq();
        }
    }
    /// <summary>
    /// Caches the server's remaining thunder uses for useBomb's check, then forwards both values to
    /// the UI.
    /// </summary>
    void setGoldenHallThunderInfoRst(uint canUseThunderTimes, GoldenHallThunderDmgInfo[] thunderDmgInfo)
    {
        m_canUseThunderTimes = canUseThunderTimes;
        GUIGlobalEvent.Instance().setGoldenHallThunderInfo(m_canUseThunderTimes, thunderDmgInfo);
    }
    void GetGoldenHallThunderInfo()
    {
        NetworkProxy.SendGoldenHallThunderInfoReq();
    }
    /// <summary>
    /// The hall info request is sent before Show, and CurrUIindex is set after it; the default 0 is
    /// used for UI-driven opens.
    /// </summary>
    void openGoldenCastleUI(int index = 0)
    {
        NetworkProxy.SendCGGoldenHallInfoReq();
        ComponentSingleton<GoldenCastleUI>.Ins.Show();
        ComponentSingleton<GoldenCastleUI>.Ins.CurrUIindex = index;
    }

    /// <summary>
    /// Sends the enter request for copy 2u. It then marks the castle as the page and sets
    /// isIntoGoldenCastleWar so that OnEnter_GoldenCastle reopens the castle UI afterwards.
    /// </summary>
    void StartGoldenCastleWar()
    {
        /// 发送进入请求
        NetworkProxy.SendEnterCopyRequest(2u, false);

        GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuGoldenCastle;
        isIntoGoldenCastleWar = true;
    }

    /// <summary>
    /// Hands control to GoldStoreManager's own entry logic.
    /// </summary>
    void openGoldenTreasure()
    {
        GoldStoreManager.Instance().OnEnter();
    }

    /// <summary>
    /// Hands control to EquipCastManager's own entry logic.
    /// </summary>
    void openCastleFete()
    {
        EquipCastManager.Instance().OnEnter();
    }
    #endregion

    #region 勇者试炼

    /// <summary>
    /// Subscribes the PvP handlers first, so that the reopen at the end can raise
    /// InGroupPvpInfoRcved and have HandleInGroupPvpInfoRcved already listening.
    /// </summary>
    private void OnEnter_LocalPvp()
    {
        GlobalEvent.Instance().OnCopyTeamInfoChg += HandleOnLocalPvpCopyTeamInfoChg;
        GlobalEvent.Instance().OnIngroupPvpCurStatusRst += HandleIngroupPvpCurStatusRst;
        GlobalEvent.Instance().OnInGroupPvpInfoRcved += HandleInGroupPvpInfoRcved;
        GlobalEvent.Instance().OnCopyTeamRst += HandleOnLocalPvpPVPCopyTeamRst;

        GamePlayEvent.Instance().OnPlayerAppear += HandleOnLocalPvpPlayerAppear;
        GamePlayEvent.Instance().OnPlayerDisappear += HandleOnLocalPvpPlayerDisappear;

        GUIGlobalEventHandler.Instance().OnOpenLocalPvp += OpenLocalPvpHandler;
        GUIGlobalEventHandler.Instance().OnCloseLocalPvp += CloseLocalPvpHandler;
        GUIGlobalEventHandler.Instance().OnStartLocalPvpMatch += StartLocalPvpMatchHandler;
        GUIGlobalEventHandler.Instance().OnCancelStartLocalPvpMatch += CancelStartLocalPvpMatchHandler;
        GUIGlobalEventHandler.Instance().OnOpenLocalPvpRank += OpenLocalPvpRankHandler;
        GUIGlobalEventHandler.Instance().OnAddLocalPvpChallengesNumber += AddLocalPvpChallengesNumberHandler;

        // BeforeBattlePage is set to MenuLocalPvp in LocalPvpTeamMatchSucceed's countdown
        // callback, so returning from that battle reopens the PvP UI.
        if (GameInfo.Instance().BeforeBattlePage == GUIMenuConfig.E_UINameType.MenuLocalPvp)
        {
            OpenLocalPvpHandler();
        }
    }


    /// <summary>
    /// Shows the PvP UI, then re-raises the cached GameInfo.localPvpInfo so that the self info
    /// panel refreshes without a server round trip.
    /// </summary>
    void OpenLocalPvpHandler()
    {
        ComponentSingleton<LocalPvpUI>.Ins.Show();
        GlobalEvent.Instance().InGroupPvpInfoRcved(GameInfo.Instance().localPvpInfo);
    }

    void CloseLocalPvpHandler()
    {
        // Hiding is deferred into the daily-task check's callback, so the PvP UI stays up until
        // that check completes.
        GUIHelper.CheckDailyTaskBeforeOpenMainUI(delegate()
                                                 {
                                                     ComponentSingleton<LocalPvpUI>.Ins.Hide(true);
                                                 });
    }

    void StartLocalPvpMatchHandler()
    {
        // Clears the player registry before matching, so that players added by
        // HandleOnLocalPvpPlayerAppear start from an empty set.
        PlayerInfoManager.Instance().Clear();
        // Copy 6016u must stay the same in CancelStartLocalPvpMatchHandler, since the cancel names
        // the same copy.
        NetworkProxy.SendEnterCopyRequest(6016u, false);
    }

    void CancelStartLocalPvpMatchHandler()
    {
        NetworkProxy.SendCancelTeamRequest(6016u, false);
    }

    /// <summary>
    /// 获取到自已的信息
    /// </summary>
    /// <param name="info"></param>
    void HandleInGroupPvpInfoRcved(RoleInGroupPvpInfo info)
    {
        // Only the win and remaining-times fields of the info are shown.
        GUIGlobalEvent.Instance().RefreshLocalPvpSelfInfo(info.ingroupPvpWinTimes, info.ingroupPvpLeftTimes);
    }

    /// <summary>
    /// After a 4-second countdown, records PvP as the last battle page and switches to the Loading
    /// state with the matched level ID, which the callback captures.
    /// </summary>
    void LocalPvpTeamMatchSucceed(int iLevelID)
    {
        GameObject tcdObj = TimeCoolDown.CreateTCDGameObjec("LocalPvpTimeCoolDown");
        TimeCoolDown tcd = TimeCoolDown.Begin(tcdObj, 4f);

        tcd.OnFinish = delegate()
                       {
                           GameInfo.Instance().BeforeBattlePage = GUIMenuConfig.E_UINameType.MenuLocalPvp;
                           GameDirector.Instance().ChangeGameState(EGameState.Loading, iLevelID);
                       };

    }


    /// <summary>
    /// 处理当前队伍匹配人数的动态通知
    /// </summary>
    /// <param name="copyTypeID"></param>
    /// <param name="copyTeamID"></param>
    /// <param name="infoChg"></param>
    void HandleOnLocalPvpCopyTeamInfoChg(uint copyTypeID, uint copyTeamID, CopyTeamInfoChg infoChg)
    {
        // Team changes are ignored while the PvP UI is hidden or inactive.
        if (!ComponentSingleton<LocalPvpUI>.Ins.IsShowAndActive())
        {
            return;
        }


        // Only infoType 0 or 1 ends matching and shows the rival; any other value leaves the UI
        // unchanged.
        if (infoChg.infoType == 1
            || infoChg.infoType == 0)
        {

            // 显示对手信息
            GUIGlobalEvent.Instance().LocalPvpMatchEnd(true);
            GUIGlobalEvent.Instance().RefreshLocalPvpRivalHeroInfo((E_JOB_TYPE)infoChg.roleJob,
                                                                   infoChg.roleName,
                                                                   infoChg.roleLevel, 
                                                                   (int)infoChg.scoreMatchInfoOfRole.fightNum, 
                                                                   infoChg.scoreMatchInfoOfRole.winNum, 
                                                                   infoChg.scoreMatchInfoOfRole.lostNum, 
                                                                   infoChg.scoreMatchInfoOfRole.curScore);

        }

    }

    /// <summary>
    /// 匹配找人的回包
    /// </summary>
    /// <param name="rst"></param>
    /// <param name="uiLevelCfgID"></param>
    /// <param name="uiCopyTeamID"></param>
    /// <param name="bIsInvite"></param>
    /// <param name="bIsAcceptInvite"></param>
    /// <param name="countdownOfCopyStart"></param>
    void HandleOnLocalPvpPVPCopyTeamRst(ECopyTeamRstType rst, uint uiLevelCfgID, uint uiCopyTeamID, bool bIsInvite, bool bIsAcceptInvite, uint countdownOfCopyStart)
    {
        // Match results are ignored while the PvP UI is not showing.
        if(!ComponentSingleton<LocalPvpUI>.Ins.IsShowAndActive())
        {
           return;    
        }
        
        // A queuing result takes no action here, so the UI keeps its matching display.
        if (rst == ECopyTeamRstType.ECopyTeamTeamQueuing)  //匹配成功
        {
        }
        else
        {
            // 自已主动取消操作
            if (rst == 0 || rst == ECopyTeamRstType.ECopyTeamTeamQuitSuc)
            {
                return;
            }

            // Any other result ends matching as a failure and shows the operation message keyed by
            // the numeric result code.
            GUIGlobalEvent.Instance().LocalPvpMatchEnd(false);
            
            Helper.showOpMsg((int)rst);
        }
    }

    //玩家进入
    void HandleOnLocalPvpPlayerAppear(RemotePlayerInfo info, PetData petData, uint uiPetInstID)
    {
        // UI没有显示时，不添加玩家
        if (!ComponentSingleton<LocalPvpUI>.Ins.IsShowAndActive())
        {
            return;
        }


        // Players are recorded only while the PvP UI is up; the last player to appear overwrites
        // PVPOpponentID.
        Logger.Log("Player Appear: " + info.playerID);
        PlayerInfo pi = PlayerInfoManager.Instance().AddRemotePlayerInfo(info, 1.0f, petData);
        pi.PetInstID = uiPetInstID;
        GameInfo.Instance().PVPOpponentID = info.playerID;
    }

    void HandleOnLocalPvpPlayerDisappear(uint uiPlayerID, bool bServer)
    {
        // UI没有显示时，不添加玩家
        if (!ComponentSingleton<LocalPvpUI>.Ins.IsShowAndActive())
        {
            return;
        }

        // A leaving player is flagged IsLeaved instead of being removed, and unknown IDs are
        // ignored.
        PlayerInfo piTmp = PlayerInfoManager.Instance().GetPlayerInfo(uiPlayerID);
        if (null != piTmp)
        {
            piTmp.IsLeaved = true;
        }
    }

    private void OpenLocalPvpRankHandler()
    {
        // extraInfo is sent as 0; HandleIngroupPvpCurStatusRst consumes the matching status reply.
        CGIngroupPvpCurStatusReq ingroupPvpCurStatusReq = new CGIngroupPvpCurStatusReq();
        ingroupPvpCurStatusReq.extraInfo = 0;
        NetworkProxy.SendMsg(ingroupPvpCurStatusReq);
    }

    /// <summary>
    /// 设置英雄属性
    /// </summary>
    /// <param name="rst"></param>
    void HandleIngroupPvpCurStatusRst(GCIngroupPvpCurStatusRst rst)
    {
        // Works in two passes. The first builds a rank row for every entry, including entries
        // whose roleUID is 0. The second builds a 3D actor and equipment only for entries with a
        // non-zero roleUID.
        ComponentSingleton<LocalPvpRankUI>.Ins.Show();
        List<LocalPvpRankDataST> currentRankList = new List<LocalPvpRankDataST>();

        for (int i = 0; i < rst.firstPlayers.Length; i++)
        {
            // The actor ID is ROLE_ID_MASK plus the rank index; it is rebuilt the same way in the
            // second pass, so each row and its actor share an ID.
            int index = ROLE_ID_MASK + i;
            LocalPvpRankDataST tmpST;
            tmpST = new LocalPvpRankDataST();

            tmpST.actorID = index;
            tmpST.force = (int)rst.firstPlayers[i].fightNum;
            tmpST.winTimes = rst.firstPlayers[i].winTimes;
            tmpST.name = rst.firstPlayers[i].playerInfo.playerRoleName;
            tmpST.roleUID = rst.firstPlayers[i].playerInfo.roleUID;

            currentRankList.Add(tmpST);
        }

        GUIGlobalEvent.Instance().ShowLocalPvpRankData(currentRankList);

        for (int i = 0; i < rst.firstPlayers.Length; ++i)
        {
            if (0 == rst.firstPlayers[i].playerInfo.roleUID)
            {
                Logger.Log("HandleIngroupPvpCurStatusRst index:" + i + " roleUID:" + rst.firstPlayers[i].playerInfo.roleUID);
                continue;
            }

            int index = ROLE_ID_MASK + i;
            RoleDisplay roleShow = new RoleDisplay();

            RoleDisplayConfig roleConfig = new RoleDisplayConfig();
            // Equipment slots 0 to 4 are read as weapon, head, cloth, gloves and shoes;
            // playerEquip must hold at least 8 entries, because the item loop below reads 8.
            roleConfig.weaponID = rst.firstPlayers[i].playerInfo.playerEquip[0].itemType;
            roleConfig.weaponLevel = rst.firstPlayers[i].playerInfo.playerEquip[0].itemLev;
            roleConfig.headID = rst.firstPlayers[i].playerInfo.playerEquip[1].itemType;
            roleConfig.headLevel = rst.firstPlayers[i].playerInfo.playerEquip[1].itemLev;
            roleConfig.clothID = rst.firstPlayers[i].playerInfo.playerEquip[2].itemType;
            roleConfig.clothLevel = rst.firstPlayers[i].playerInfo.playerEquip[2].itemLev;
            roleConfig.glovesID = rst.firstPlayers[i].playerInfo.playerEquip[3].itemType;
            roleConfig.glovesLevel = rst.firstPlayers[i].playerInfo.playerEquip[3].itemLev;
            roleConfig.shoesID = rst.firstPlayers[i].playerInfo.playerEquip[4].itemType;
            roleConfig.shoesLevel = rst.firstPlayers[i].playerInfo.playerEquip[4].itemLev;
            roleConfig.wingID = rst.firstPlayers[i].playerInfo.wingType;
            // The role job is passed to CreateActor plus one.
            roleShow.CreateActor((int)(rst.firstPlayers[i].playerInfo.playerRoleJob) + 1, (UInt64)index, roleConfig, RoleUI.DisplayType.LocalPvpRank);

            UIItem[] itenData = new UIItem[8];
            for (int uiItemIndex = 0; uiItemIndex < 8; uiItemIndex++)
            {
                itenData[uiItemIndex] = new UIItem();
                // Each of the 8 equipment entries is turned into a UIItem holding its CSV config
                // and its level.
                itenData[uiItemIndex].Cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(rst.firstPlayers[i].playerInfo.playerEquip[uiItemIndex].itemType);
                itenData[uiItemIndex].Level = rst.firstPlayers[i].playerInfo.playerEquip[uiItemIndex].itemLev;
            }

            // Indexed by rank position i, so entries skipped for a zero roleUID leave their UI
            // slot without equipment data.
            GUIGlobalEvent.Instance().SetLocalPvpRankEquipInfo(i, itenData, rst.firstPlayers[i].playerInfo.guardianType, rst.firstPlayers[i].playerInfo.wingType);
        }

    }

    private void AddLocalPvpChallengesNumberHandler()
    {
        CGAddPvpChallengeNum _CGAddPvpChallengeNum = new CGAddPvpChallengeNum();
        // ingroupOrCross is set true on this request.
        _CGAddPvpChallengeNum.ingroupOrCross = true;
        NetworkProxy.SendMsg(_CGAddPvpChallengeNum);
    }

    /// <summary>
    /// Mirrors OnEnter_LocalPvp; the two cancel and start lines are swapped in order, which does
    /// not matter for removal.
    /// </summary>
    private void OnExit_LocalPvp()
    {
        GlobalEvent.Instance().OnCopyTeamInfoChg -= HandleOnLocalPvpCopyTeamInfoChg;
        GlobalEvent.Instance().OnIngroupPvpCurStatusRst -= HandleIngroupPvpCurStatusRst;
        GlobalEvent.Instance().OnInGroupPvpInfoRcved -= HandleInGroupPvpInfoRcved;
        GlobalEvent.Instance().OnCopyTeamRst -= HandleOnLocalPvpPVPCopyTeamRst;

        GamePlayEvent.Instance().OnPlayerAppear -= HandleOnLocalPvpPlayerAppear;
        GamePlayEvent.Instance().OnPlayerDisappear -= HandleOnLocalPvpPlayerDisappear;

        GUIGlobalEventHandler.Instance().OnOpenLocalPvp -= OpenLocalPvpHandler;
        GUIGlobalEventHandler.Instance().OnCloseLocalPvp -= CloseLocalPvpHandler;
        GUIGlobalEventHandler.Instance().OnCancelStartLocalPvpMatch -= CancelStartLocalPvpMatchHandler;
        GUIGlobalEventHandler.Instance().OnStartLocalPvpMatch -= StartLocalPvpMatchHandler;
        GUIGlobalEventHandler.Instance().OnOpenLocalPvpRank -= OpenLocalPvpRankHandler;
        GUIGlobalEventHandler.Instance().OnAddLocalPvpChallengesNumber -= AddLocalPvpChallengesNumberHandler;
    }

    #endregion

    #region 抽奖宝箱
    /// <summary>
    /// Subscribes the lottery box result events and the UI requests; OnExit_LotteryBox removes the
    /// same handlers.
    /// </summary>
    private void OnEnter_LotteryBox()
    {
        GlobalEvent.Instance().OnOpenLotteryBoxUI += OpenLotteryBoxUI;
        GlobalEvent.Instance().OnGetValueableBoxRes += OnOpenValueableBoxRes;
        GlobalEvent.Instance().OnOpenValueableBoxBroadcast += OnOpenValueableBoxBroadcastRes;
        GlobalEvent.Instance().OnCGOpenValueableBoxInfoRes += OpenValueableBoxInfoRes;
        GUIGlobalEventHandler.Instance().OnGetLotteryBoxInfo += getFreeTime;
        GUIGlobalEventHandler.Instance().OnbuyOpenValueableBoxReq += RequestOpenValueableBox;
        GUIGlobalEventHandler.Instance().OnGetLotteryBroadcast += RequestLotterysList;
    }

    private void OnExit_LotteryBox()
    {
        GlobalEvent.Instance().OnOpenLotteryBoxUI -= OpenLotteryBoxUI;
        GlobalEvent.Instance().OnGetValueableBoxRes -= OnOpenValueableBoxRes;
        GlobalEvent.Instance().OnOpenValueableBoxBroadcast -= OnOpenValueableBoxBroadcastRes;
        GlobalEvent.Instance().OnCGOpenValueableBoxInfoRes -= OpenValueableBoxInfoRes;
        GUIGlobalEventHandler.Instance().OnGetLotteryBoxInfo -= getFreeTime;
        GUIGlobalEventHandler.Instance().OnbuyOpenValueableBoxReq -= RequestOpenValueableBox;
        GUIGlobalEventHandler.Instance().OnGetLotteryBroadcast -= RequestLotterysList;
    }
    /// <summary>
    /// 显示抽奖宝箱UI
    /// </summary>
    void OpenLotteryBoxUI()
    {
        //Hide MainUI
        ComponentSingleton<MainUI>.Ins.Hide(true);

        //Show LotteryBox
        ComponentSingleton<LotteryBoxUI>.Ins.Show();
    }

    /// <summary>
    /// Validates the page, checks currency unless the draw is free, checks bag space, and only then
    /// sends the open request. Any failed check returns without sending.
    /// </summary>
    void RequestOpenValueableBox(int paper, bool OneTime, bool isFree, int needtype)
    {
        UInt32 totalCost = 0;

        LotteryPaper _LotteryPaper = OpenValueableboxConfigManager.Instance().getLotteryPaper(paper);
        if (_LotteryPaper == null)
        {
            Logger.LogError("GameStateCity_LotteryBox : RequestOpenValueableBox  请求抽奖宝箱页面序列不正确！");
            return;
        }
        //1.检测钻石是否足够
        if (!isFree)
        {
            // Single draws use useCrystalNum_1; when OneTime is false the ten-draw cost
            // useCrystalNum_10 replaces it.
            totalCost = _LotteryPaper.useCrystalNum_1;
            if (!OneTime)
            {
                totalCost = _LotteryPaper.useCrystalNum_10;
            }
            
            UInt32 haveCfystaltype=MyPlayerInfo.Instance().MyAssetProperty.totalCrystal;
            string name=string.Empty;

            // needtype 1 compares against totalCrystal and 2 against blue_crystal; any other
            // value, including 0, compares against red_crystal.
            if (needtype == 1)
            {
                haveCfystaltype = haveCfystaltype = MyPlayerInfo.Instance().MyAssetProperty.totalCrystal;
                name = GUIHelper.ParseStringTable(1050025);
            }
            else if (needtype == 2)
            {
                haveCfystaltype = MyPlayerInfo.Instance().MyAssetProperty.blue_crystal;
                name = GUIHelper.ParseStringTable(1050090);
            }
            else
            {
                haveCfystaltype = MyPlayerInfo.Instance().MyAssetProperty.red_crystal;
                name = GUIHelper.ParseStringTable(1050091);
            }
            // When the cost exceeds the chosen balance, a confirm dialog opens whose OK runs
            // BtnLackMoneyConfirmOnClick. Its title and OK text are replaced after it is shown,
            // with the currency name formatted into the title.
            if (totalCost > haveCfystaltype)
            {
                Helper.ShowOpMsgWithOkAndCancel(1010501, BtnLackMoneyConfirmOnClick, null);

                ComponentSingleton<MSGBoxUI>.Ins.SetMsgBoxTitle(string.Format(GUIHelper.ParseStringTable(1050092), name));
                ComponentSingleton<MSGBoxUI>.Ins.SetOkText(GUIHelper.ParseStringTable(1050093));
                return;
            }
        }
        //2.检测背包是否满足存放物品
        int allEmptySlot=BagManager.Instance().getAllEmptySlot();

        // The needed slot count comes from world parameters, one value for single draws and
        // another for ten draws.
        int needEmptySlot = (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.OPENVALUEABLEBOX_1_NEED_SLOT).parValue;
        if (!OneTime)
        {
            needEmptySlot = (int)WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.OPENVALUEABLEBOX_10_NEED_SLOT).parValue;
        }

        if (needEmptySlot > allEmptySlot)
        {
            // Too few empty slots shows a clean-bag hint for the needed count.
            GUIHelper.CreateForceCleanBagHint(needEmptySlot);
            return;
        }
        NetworkProxy.sendOnOpenValueableBoxReq(paper, OneTime);
    }

    /// <summary>
    /// Closes the lottery, restores the main UI and opens the payment UI, in that order.
    /// </summary>
    void BtnLackMoneyConfirmOnClick()
    {
        ComponentSingleton<LotteryBoxUI>.Ins.Hide(true);

        GUIHelper.OpenAndRefreshMainUI(false);

        GamePayManager.Instance().ShowPayUI();
    }

    void RequestLotterysList()
    {
        NetworkProxy.sendOnOpenValueableBoxBroadcastReq();
    }
    /// <summary>
    /// 获取免费抽奖时间
    /// </summary>
    void getFreeTime()
    {
        // The reply arrives through OpenValueableBoxInfoRes.
        NetworkProxy.sendOnOpenValueableBoxInfoReq();
    }

    public void OpenValueableBoxInfoRes(UInt32[] nextClickTime, ushort[] todayOpenTimes)
    {
        // Both arrays are forwarded to the UI unchanged.
        GUIGlobalEvent.Instance().OpenValueableBoxInfoRes(nextClickTime, todayOpenTimes);
    }
    /// <summary>
    /// 进入抽宝箱页面结果返回
    /// </summary>
    /// <param name="reward"></param>
    void OnOpenValueableBoxRes(ItemInOpenValueableBoxReward[] reward)
    {
        List<ItemInOpenValueableBoxReward> items = new List<ItemInOpenValueableBoxReward>();
        // Entries with configID 0 are dropped; the order of the rest is kept.
        for (int i = 0; i < reward.Length; i++)
        {
            if (reward[i].configID > 0)
            {
                items.Add(reward[i]);
            }
        }
        GUIGlobalEvent.Instance().GetValueableBoxRes(items.ToArray());
    }

    void OnOpenValueableBoxBroadcastRes(BroadcastInOpenValueableBox[] broadcastList)
    {
        GUIGlobalEvent.Instance().OpenValueableBoxBroadcast(broadcastList);
    }


    #endregion

    #region 挖矿
    private void OnEnter_Mine()
    {
        // A fresh dictionary is made on each enter, and OnExit_Mine clears it.
        m_inBagRewar = new Dictionary<int, int>();
        GlobalEvent.Instance().OnStartScoopMine += HandleOnStartMining;
        GlobalEvent.Instance().OnMineinfoUpdate += HandleOnScoopMineSysInfo;
        GlobalEvent.Instance().OnGetMineRewardRes += HandleOnGetMineReward;



        GUIGlobalEventHandler.Instance().OnStopScoopMine += stopScoopMine;
        GUIGlobalEventHandler.Instance().OnOpenMineMenu += ScoopMineOnOpenMineMenu;
        GUIGlobalEventHandler.Instance().OnStartScoopMine += StartScoopMineReq;
        GUIGlobalEventHandler.Instance().OnquitMineUI += exitScoopMineUI;
        GUIGlobalEventHandler.Instance().OnGetScoopMineInfo += GetScoopMineInfo;
        GUIGlobalEventHandler.Instance().OnUsePandaBuff += UsePandaBuff;
    }

    private void OnExit_Mine()
    {
        m_inBagRewar.Clear();
        GlobalEvent.Instance().OnStartScoopMine -= HandleOnStartMining;
        GlobalEvent.Instance().OnMineinfoUpdate -= HandleOnScoopMineSysInfo;
        GlobalEvent.Instance().OnGetMineRewardRes -= HandleOnGetMineReward;

        GUIGlobalEventHandler.Instance().OnStopScoopMine -= stopScoopMine;
        GUIGlobalEventHandler.Instance().OnOpenMineMenu -= ScoopMineOnOpenMineMenu;
        GUIGlobalEventHandler.Instance().OnStartScoopMine -= StartScoopMineReq;
        GUIGlobalEventHandler.Instance().OnquitMineUI -= exitScoopMineUI;
        GUIGlobalEventHandler.Instance().OnGetScoopMineInfo -= GetScoopMineInfo;
        GUIGlobalEventHandler.Instance().OnUsePandaBuff -= UsePandaBuff;
    }
    void GetScoopMineInfo()
    {
        NetworkProxy.SendScoopMineSysReq();
    }
    void StartScoopMineReq()
    {
        NetworkProxy.SendStartScoopMineReq();
    }
    void stopScoopMine(bool consumeCrystal, int nums)
    {
        // Stop requests are ignored unless mining is in progress, in which case they go through
        // GetMineRewar's checks.
        if (m_CurMineStatus == CurMineStatus.Scooping_Mine)
        {
            GetMineRewar(consumeCrystal, nums);
        }
    }
    void exitScoopMineUI()
    {
        // ScoopMineUIisOpen stays true until the daily-task check runs this callback.
        GUIHelper.CheckDailyTaskBeforeOpenMainUI(delegate()
                                                 {
                                                     ScoopMineUIisOpen = false;
                                                     ComponentSingleton<ScoopMineUI>.Ins.Hide(true);
                                                 });
    }
    /// <summary>
    /// Checks crystals first and bag space second, sending the reward request only when both pass.
    /// </summary>
    void GetMineRewar(bool consumeCrystal, int nums)
    {
        //1.检测背包空间
        int allEmptySlot = BagManager.Instance().getAllEmptySlot();
        //钻石检测
        if (consumeCrystal && nums > MyPlayerInfo.Instance().MyAssetProperty.totalCrystal)
        {
            string m_Text = StringTable.GetString(EStrCategory.OperationFeedback, 1005);
            ComponentSingleton<HintBoxExUI>.Ins.ShowHintBoxEx(m_Text, GUIHelper.ParseStringTable(1050094),
                () => { /*  收费接口 */  GamePayManager.Instance().ShowPayUI(); },
                GUIHelper.ParseStringTable(1050095),
                () => { });
            return;
        }
        // m_bagNums empty slots are required; a shortfall offers to close the mine UI and open the
        // common system menu.
        if (allEmptySlot < m_bagNums)
        {
            string m_Text = StringTable.GetString(EStrCategory.OperationFeedback, 1040020);
            string itemnums = string.Format(m_Text, m_bagNums);
            m_Text = StringTable.GetString(EStrCategory.OperationFeedback, 1040021);
            ComponentSingleton<HintBoxExUI>.Ins.ShowHintBoxEx(itemnums, m_Text, () =>
            {
                ComponentSingleton<ScoopMineUI>.Ins.Hide(true);
                GUIGlobalEventHandler.Instance().OpenCommonSystemMenu();
            }, GUIHelper.ParseStringTable(1050096),
                () => { });
            return;
        }

        // The first argument is always true here; consumeCrystal is passed through.
        NetworkProxy.SendGetMineRewarReq(true, consumeCrystal);
    }

    #endregion
}
