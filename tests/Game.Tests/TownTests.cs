/*
 * Each test drives one town feature from start to finish. It enters the town at a given player
 * level and opens a screen with a tap or a global event handler call. It then checks the request
 * that goes out, feeds the server's reply and asserts what the screen shows or sends next.
 * Messages come with their arrays already allocated, so tests fill single elements such as
 * remotePlayerInfoList[0] in place. Labels are read by child path under a view, so renaming a
 * child object breaks the matching assertion. Tests that enter a battle first run fixed frames to
 * show the director still in GameStateCity during the countdown, then wait with RunUntil for
 * GameStatePlay.
 */
using UnityEngine;
using Xunit;

// The town's tests start the program, log in through the game server stand-in and enter the town.
public class TownTests : EngineTest
{
    [Fact]
    public void EnteringTheTownShowsItsHudAndAsksForRemotePlayersLevelsAndTasks()
    {
        // The level passed here shows up twice below: in the HUD's level label and in the
        // remote-player request.
        EnterTown(30);

        Transform main = View<MainUI>();
        Assert.NotNull(main);
        Assert.Equal(MyPlayerInfo.Instance().Name, Label(main, "m_NameLabel"));
        Assert.Equal("30", Label(main, "m_LevelLabel"));
        Assert.Null(View<LoadingUI>());
        // The remote-player request carries the local player's level, 30u here. The other three
        // requests only need to have been sent.
        Assert.Equal(30u, Sent<CGGetOtherPlayerInfoInMC>().playerLevel);
        Sent<CGGetPlayerLevelStateReq>();
        Sent<CGGetDailyTaskListReq>();
        Sent<CGGetBranchTaskReq>();

        // One entry is filled in place: player 77, who belongs to union 5.
        GCGetOtherPlayerInfoInMC others = new GCGetOtherPlayerInfoInMC();
        others.remotePlayerInfoList[0].playerID = 77;
        others.remotePlayerInfoList[0].playerRoleName = "Other";
        others.remotePlayerInfoList[0].playerRoleJob = 1;
        others.remotePlayerInfoList[0].unionID = 5;
        Feed(others);
        // After the end marker, the test expects a union-name request built from the collected
        // union IDs (5 here), and player 77 among the town's remote actors.
        Feed(new GCGetOtherPlayerInfoInMCEnd() { end = true });
        Assert.Equal(5u, Sent<CGFindUnionNameByUnionIDReq>().unionIDList[0]);
        Assert.NotNull(CityRemoteActorManager.Instance().GetRemotePlayer(77));
    }

    [Fact]
    public void AbyssOpensOnTheDaysLevelsAndEntersTheCurrentOne()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().OpenAbyssMenu();
        Sent<CGGetAbyssLevelReq>();

        GCGetAbyssLevelRes res = new GCGetAbyssLevelRes() { result = 39000, highFightNumYesterday = 1000 };
        AbyssLevel[] levels = res.abyssSys.abyssLevel;
        // Index 0 keeps its defaults. From index 1 the IDs alternate: i % 2 gives 20 for i = 1 and
        // 19 for i = 2. Only index 1 is unlocked, because isLock is set for every i > 1.
        for (int i = 1; i < levels.Length; i++)
        {
            levels[i].abyssLevelID = (uint)(19 + i % 2);
            levels[i].isLock = i > 1;
        }
        Feed(res);
        Transform view = View<AbyssUI>();
        Assert.Equal("Dark Hall", Label(view, "Level1/Name"));
        Assert.Equal("Goblin Den", Label(view, "Level2/Name"));
        Assert.Equal("700", Label(view, "Level2/Force"));
        // The abyss screen replaces the main HUD, so MainUI is gone once the list is shown.
        Assert.Null(View<MainUI>());

        // The sweep request is checked first. Entering then asks for level index 2. The success
        // reply starts a team request for copy 1002 and records the abyss menu as the page to
        // return to after battle.
        Tap(view, "WipeOutBtn");
        Assert.True(Sent<CGPassAbyssLevelReq>().sweep);
        Tap(view, "EnterBtn");
        Assert.Equal(2u, Sent<CGEnterAbyssLevelReq>().levelIndex);
        Feed(new GCEnterAbyssLevelRes() { result = 39000 });
        Assert.Equal(1002u, Sent<CGMobileCopyTeamReq>().copyTypeID);
        Assert.Equal(GUIMenuConfig.E_UINameType.MenuAbyss, GameInfo.Instance().BeforeBattlePage);
    }

    [Fact]
    public void BloodCastleShowsTheEntriesLeftMatchesAndLoadsTheCastleOnceTheMatchEnds()
    {
        EnterTown(30);
        GameDirector director = GameDirector.Instance();
        // Unlocking 40 bag slots keeps the full-bag prompt, checked in
        // AFullBagAsksBeforeTheBloodCastleMatchAndStopsTheLotteryDraw, from holding back the match
        // request.
        Feed(new GCReceiveBagMark() { bagType = (int)BagType.Bag_Normal, unlockEndGrid_Normal = 40 });
        GUIGlobalEventHandler.Instance().OpenBloodCastle();
        Sent<CGGetBloodyCastleInfoReq>();
        Feed(new GCGetBloodyCastleInfoRst() { leftTimes = 2, maxScore = 900, levelType = 1601 });
        Transform view = View<BloodCastleUI>();
        // The label is the fed leftTimes over the configured BLOOD_CASTLE_COUNT, so the
        // expectation reads the same config value instead of a fixed number.
        Assert.Equal("2/" + WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.BLOOD_CASTLE_COUNT).parValue, Label(view, "m_LeftTimesLabel"));

        Tap(view, "MatchBtn");
        Sent<CGBloodyCastleStartMatchReq>();
        // A final match result with one player named Me. The player's level keeps its default,
        // hence Lv.0 in the label.
        GCBloodyCastleMatchResultRst match = new GCBloodyCastleMatchResultRst() { matchPlayerNum = 1, isFinal = true };
        match.matchPlayers[0].name = "Me";
        Feed(match);
        Assert.Equal("Me Lv.0", Label(view, "Matching/Player0"));
        // The switch to map 1601 must bring the director into GameStatePlay within RunUntil's
        // limit of 5. The level ID then matches the castle.
        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = 1601 });
        Assert.True(RunUntil(() => director.CurGameState is GameStatePlay, 5));
        Assert.Equal(1601, GameInfo.Instance().LevelID);
    }

    [Fact]
    public void CrystalLandListsTheLinesAndEntersTheChosenOne()
    {
        EnterTown(30);
        GlobalEvent.Instance().OpenCrystalLandUI();
        Transform view = View<CrystalLandUI>();
        Assert.Equal("Line 3", Label(view, "Line2/Name"));
        Assert.Equal("Line 1", Label(view, "Selected"));

        Tap(view, "Line1");
        Tap(view, "EnterBtn");
        CGMobileCopyTeamReq req = Sent<CGMobileCopyTeamReq>();
        Assert.Equal(1801u, req.copyTypeID);
        Assert.Equal(2, req.crystalGatherLine);
    }

    [Fact]
    public void DailyTaskBoardOpensOnTheListAndThrowsTheDice()
    {
        EnterTown(30);
        Tap(View<MainUI>(), "DailyTasksBtn");
        GCGetDailyTaskListRes list = new GCGetDailyTaskListRes() { result = 54800 };
        list.dailyTaskList.curGirdID = 1;
        // addUseCountByVIP 5 gives the 5/5 remaining count. One roll brings it to 4/5.
        list.dailyTaskList.addUseCountByVIP = 5;
        Feed(list);
        Transform view = View<DailyTasksUI>();
        Assert.Equal("5/5", Label(view, "Dial/RemainCount"));

        EngineLoop.RunFrames(60);
        Tap(view, "Dial/BeginRollBtn");
        Sent<CGDiceReq>();
        // The dice reply with curGridID 3 moves the position stored in DailyTaskInfo, and the
        // remaining count drops by one.
        Feed(new GCDiceRes() { result = 54800, curGridID = 3 });
        Assert.Equal("4/5", Label(view, "Dial/RemainCount"));
        Assert.Equal(3, DailyTaskInfo.Instance().curGirdID);
    }

    [Fact]
    public void AReachedChestOpensOnItsItemsAndTheBoardLeavesForTheMainScreen()
    {
        EnterTown(30);
        Tap(View<MainUI>(), "DailyTasksBtn");
        GCGetDailyTaskListRes list = new GCGetDailyTaskListRes() { result = 54800 };
        list.dailyTaskList.curGirdID = 1;
        list.dailyTaskList.round = 1;
        // Round 1, with only the first valuable box claimable, so chests_0 is the box that can be
        // opened.
        list.dailyTaskList.roundValuableBox[0].canRev = true;
        Feed(list);
        Transform view = View<DailyTasksUI>();
        EngineLoop.RunFrames(60);

        Tap(view, "Chests/chests_0");
        Assert.Equal(0u, Sent<CGGetValuableBoxInDailyBoxReq>().round);
        // While the box request is pending, GetItemUI skips its queue. The reply clears that flag
        // and fills the opening animation with exactly one item whose first label reads 2.
        Assert.True(ComponentSingleton<GetItemUI>.Ins.IsSkipQueue);
        Feed(new GCGetValuableBoxInDailyBoxRes() { result = 54800 });
        OpenAwardBoxAnim opening = view.GetComponentInChildren<OpenAwardBoxAnim>();
        UIVisitor item = Assert.Single(opening.m_itemGrid.GetComponentsInChildren<UIVisitor>());
        Assert.Equal("2", item.labels[0].text);
        Assert.False(ComponentSingleton<GetItemUI>.Ins.IsSkipQueue);
        // Tapping the animation hides it. Leaving the board then returns to MainUI.
        Tap(opening.gameObject);
        Assert.False(opening.gameObject.activeSelf);

        Tap(view, "ExitMenuBtn");
        Assert.Null(View<DailyTasksUI>());
        Assert.NotNull(View<MainUI>());
    }

    [Fact]
    public void AKillTaskOnAnOpenLevelOffersItsQuickSweepWhichALevelUpEnds()
    {
        EnterTown(30);
        // A bag with no slot unlocked; the map's levels, all unlocked.
        Feed(new GCReceiveBagMark() { bagType = (int)BagType.Bag_Normal });
        Feed(new GCGetPlayerLevelState());
        // OpenDailyKillTask returns the task list it fed, so the same list can be fed again when
        // the board reopens below.
        GCGetDailyTaskListRes list = OpenDailyKillTask();
        Tap(View<DailyTasksUI>(), "Mission/GoToMissionBtn");

        // Task 2 kills monsters in Forest Path (level 1001).
        Transform sweep = View<SpeedySweepUI>();
        Assert.Equal("Forest Path", sweep.GetComponent<SpeedySweepAccessor>().m_levelName.text);
        // The full bag: the sweep offers the bag's cleaning, for which it closes; the bag's way back
        // leads to the board again.
        Tap(sweep, "OneSweepBtn");
        Tap(View<MSGBoxUI>(), "ConfirmBtn");
        Assert.Null(View<SpeedySweepUI>());
        Assert.NotNull(View<BagUI>());
        // Going back from the bag reopens the board. The board is fed the same list again and
        // given 60 frames before the mission button is tapped.
        Tap(View<CommonUI>(), "BackBtn");
        Feed(list);
        EngineLoop.RunFrames(60);
        Tap(View<DailyTasksUI>(), "Mission/GoToMissionBtn");

        // With 40 slots unlocked, the same sweep now sends a request for level 1001. The level-up
        // to 31 then brings a message box, and confirming it closes the sweep screen.
        Feed(new GCReceiveBagMark() { bagType = (int)BagType.Bag_Normal, unlockEndGrid_Normal = 40 });
        Tap(View<SpeedySweepUI>(), "OneSweepBtn");
        Assert.Equal(1001u, Sent<CGMobileCopySweepReq>().levelTypeID);
        Feed(new GCPlayerLevelUp() { playerID = MyPlayerInfo.Instance().ID, curLevel = 31 });
        Tap(View<MSGBoxUI>(), "ConfirmBtn");
        Assert.Null(View<SpeedySweepUI>());
    }

    [Fact]
    public void DevilSquareOpensFromTheActivityHallAndStartsASoloFight()
    {
        EnterTown(30);
        Tap(View<MainUI>(), "ActivityBtn");
        Tap(View<ActivityUI>(), "DevilSquareBtn");
        Sent<CGMobileGetDevilSquareInfoReq>();
        // Opening the devil square closes the activity hall. leftTimes 1 is then shown against a
        // maximum of 2.
        Assert.Null(View<ActivityUI>());
        Feed(new GCMobileGetDevilSquareInfoRst() { leftTimes = 1, maxWave = 3 });
        Transform view = View<DevilSquareEntranceUI>();
        Assert.Equal("1/2", Label(view, "LeftTimes"));

        Tap(view, "StartBtn");
        CGMobileCopyTeamReq req = Sent<CGMobileCopyTeamReq>();
        // A start from this screen asks for copy 6006 as a solo team.
        Assert.Equal(6006u, req.copyTypeID);
        Assert.True(req.isSolo);
    }

    [Fact]
    public void GoldenCastleShowsTheHallAndStartsTheWar()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().intoCastleUI(0);
        // The hall request is kept in asked so the request sent again after the page round trip
        // can be checked against it.
        CGGoldenHallInfoReq asked = Sent<CGGoldenHallInfoReq>();
        GCGoldenHallInfoRst hall = new GCGoldenHallInfoRst();
        hall.goldenHallInfo.guardUnionID = 9;
        hall.goldenHallInfo.guardUnionName = "Lions";
        Feed(hall);
        Transform view = View<GoldenCastleUI>();
        Assert.Equal("Lions", Label(view, "Castle/GuardUnion"));
        // Back from the dungeon page, the castle is asked for again.
        Tap(view, "DungeonPageBtn");
        Tap(view, "CastlePageBtn");
        Sent(asked);

        Tap(view, "Castle/StartWarBtn");
        // Starting the war asks for copy 2 and sets the golden castle as the page to return to
        // after battle.
        Assert.Equal(2u, Sent<CGMobileCopyTeamReq>().copyTypeID);
        Assert.Equal(GUIMenuConfig.E_UINameType.MenuGoldenCastle, GameInfo.Instance().BeforeBattlePage);
    }

    [Fact]
    public void DungeonBossQuickEntryListsTheBossesAndFightsTheOpenOne()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().QuickEnterUnionBoss(MainUI.E_QUICK_ENTER_TYPE.QET_DUNGEON_BOSS);
        Sent<CGMobileKindomBossInfoReq>();
        GCMobileKindomBossInfoRst info = new GCMobileKindomBossInfoRst();
        // currentBossIndex 2 gives two boss rows. Child 0 of Bosses is not a row, hence the minus
        // one, and GetChild(2) is the second boss.
        info.kindomBossInfo.currentBossIndex = 2;
        info.kindomBossInfo.fightConsum = 200;
        // The test expects 7350 to show as 74%, which matches 73.50 percent rounded to a whole
        // number.
        info.kindomBossInfo.leftHpPercent = 7350;
        Feed(info);
        Transform bosses = View<GoldenCastleUI>().Find("Dungeon/Bosses");
        Assert.Equal(2, bosses.childCount - 1);
        Transform lich = bosses.GetChild(2);
        Assert.Equal("Lich King", Label(lich, "Name"));
        Assert.Equal("74%", Label(lich, "Hp"));
        // The earlier boss's fight button is hidden; only the current boss can be fought. The
        // fight request and GameInfo both take index 2.
        Assert.False(bosses.GetChild(1).Find("Fight").gameObject.activeSelf);

        Tap(lich, "Fight");
        Assert.Equal(2u, Sent<CGMobileUnionBossFightingReq>().bossIndex);
        Assert.Equal(2, GameInfo.Instance().DungeonBossID);
    }

    [Fact]
    public void LocalPvpMatchesARivalAndLoadsTheTrialAfterTheCountdown()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().OpenLocalPvp();
        Transform view = View<LocalPvpUI>();
        Tap(view, "StartMatchBtn");
        Assert.Equal(6016u, Sent<CGMobileCopyTeamReq>().copyTypeID);
        // Matching starts with a team request for copy 6016 and shows the Matching panel.
        Assert.True(view.Find("Matching").gameObject.activeSelf);

        GCMobileCopyTeamInfoChg chg = new GCMobileCopyTeamInfoChg() { copyTypeID = 6016 };
        chg.copyTeamInfoChg.infoType = 1;
        chg.copyTeamInfoChg.roleName = "Rival";
        Feed(chg);
        Assert.Equal("Rival", Label(view, "Rival/Name"));
        // The rank screen opens over the match. The champion's single equipped item gives one row
        // under Equips besides child 0.
        Tap(view, "RankBtn");
        Sent<CGIngroupPvpCurStatusReq>();
        GCIngroupPvpCurStatusRst rank = new GCIngroupPvpCurStatusRst();
        rank.firstPlayers[0].playerInfo.playerRoleName = "Champion";
        rank.firstPlayers[0].playerInfo.roleUID = 5;
        rank.firstPlayers[0].playerInfo.playerEquip[0].itemType = 5001;
        Feed(rank);
        Transform ranking = View<LocalPvpRankUI>();
        Assert.Equal("Champion", Label(ranking, "Rank0/Name"));
        Assert.Equal(1, ranking.Find("Equips").childCount - 1);
        Tap(ranking, "CloseBtn");
        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = 6016 });
        // After the switch to 6016 the director stays in GameStateCity for 100 frames and then
        // reaches GameStatePlay within a limit of 40. So the countdown runs in the town first.
        EngineLoop.RunFrames(100);
        Assert.IsType<GameStateCity>(GameDirector.Instance().CurGameState);
        Assert.True(RunUntil(() => GameDirector.Instance().CurGameState is GameStatePlay, 40));
        Assert.Equal(6016, GameInfo.Instance().LevelID);
    }

    [Fact]
    public void LotteryBoxDrawsTheFreeBoxAndShowsWhatCameOut()
    {
        EnterTown(30);
        Feed(new GCReceiveBagMark() { bagType = (int)BagType.Bag_Normal, unlockEndGrid_Normal = 40 });
        GlobalEvent.Instance().OpenLotteryBoxUI();
        // Opening the lottery replaces the main HUD. The empty info reply is enough for the draw
        // buttons to work.
        Assert.Null(View<MainUI>());
        Transform view = View<LotteryBoxUI>();
        Sent<CGOpenValueableBoxInfoReq>();
        Feed(new GCOpenValueableBoxInfoRes());

        Tap(view, "Box0/OnceBtn");
        CGOpenValueableBoxReq req = Sent<CGOpenValueableBoxReq>();
        // A single draw from box 0 is paid without paper: oneTime is true and paper is 0.
        Assert.True(req.oneTime);
        Assert.Equal(0, req.paper);
        GCOpenValueableBoxRes res = new GCOpenValueableBoxRes() { result = 81000 };
        res.itemList[0].configID = 1;
        res.itemList[0].itemID = 5001;
        res.itemList[0].itemNum = 1;
        Feed(res);
        // Each drawn item adds a name-and-count line ending in a line break, so a single item
        // still leaves a trailing break.
        Assert.Equal("Iron Sword x1\n", Label(view, "Reward"));
    }

    [Fact]
    public void MiningShowsTheBasketOfEveryMineAndClaimsIt()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().OpenMineMenu();
        Sent<CGScoopMineSysReq>();
        GCScoopMineSysRes res = new GCScoopMineSysRes();
        // Mine 2 is being scooped. The basket entries add up across mines by index: index 0 gives
        // 2 + 1 = 3 and index 1 gives 1, which the Items label lists in that order.
        res.scoopMineSys.curMineStatus = (uint)CurMineStatus.Scooping_Mine;
        res.scoopMineSys.mineID = 2;
        res.scoopMineSys.coinAndExp = 6;
        res.scoopMineSys.mine[1].awardItemListInBasket[0] = 2;
        res.scoopMineSys.mine[2].awardItemListInBasket[0] = 1;
        res.scoopMineSys.mine[2].awardItemListInBasket[1] = 1;
        Feed(res);
        Transform view = View<ScoopMineUI>();
        Assert.Equal("1500", Label(view, "Gold"));
        Assert.Equal("Healing Potion x3\nIron Sword x1\n", Label(view, "Items"));

        // Bag slots are unlocked before stopping, so the bag check does not hold back the reward
        // request.
        Feed(new GCReceiveBagMark() { bagType = (int)BagType.Bag_Normal, unlockEndGrid_Normal = 40 });
        Tap(view, "StopBtn");
        Sent<CGGetMineRewardReq>();
    }

    [Fact]
    public void PvpArenaShowsTheSeasonAndMatchesOnceChallengesAreGiven()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().OpenPVPArenaMenu();
        Sent<CGMobilePvpInfoReq>();
        // winNum 3 and lostNum 1 give the 75% odds label, 3 wins in 4 fights. Season ID 3 is saved
        // in PlayerPrefs under the player's name followed by curMatchSeasonID.
        GCMobilePvpInfoRst info = new GCMobilePvpInfoRst() { curMatchSeasonID = 3 };
        info.curMatchInfo.curScore = 1200;
        info.curMatchInfo.winNum = 3;
        info.curMatchInfo.lostNum = 1;
        Feed(info);
        Transform view = View<ArenaUI>();
        Assert.Equal("1200", Label(view, "m_ScoreLabel"));
        Assert.Equal("75%", Label(view, "m_OddsLabel"));
        Assert.Equal(3, PlayerPrefs.GetInt(MyPlayerInfo.Instance().Name + "curMatchSeasonID"));

        // The PvP-times event sets the challenge count to originVal 5. With challenges given, the
        // match button sends copy 6001 and shows the Match panel, unlike the empty case in
        // NothingLeftStopsTheDevilSquarePvpAndEscortStarts.
        Feed(new GCObjEventMobile() { eventType = (uint)GSEvt_ObjAttrChg.EET_UPT_PVP_TIMES, originVal = 5 });
        Assert.Equal("5", Label(view, "m_ChallengNum"));
        Tap(view, "StartMatchBtn");
        Assert.Equal(6001u, Sent<CGMobileCopyTeamReq>().copyTypeID);
        Assert.True(view.Find("Match").gameObject.activeSelf);
        GCMobileCopyTeamInfoChg chg = new GCMobileCopyTeamInfoChg() { copyTypeID = 6001 };
        chg.copyTeamInfoChg.infoType = EM_CopyTeamInfoChgType.EM_CopyTeamInfoChgType_COME;
        chg.copyTeamInfoChg.roleName = "Rival";
        Feed(chg);
        Assert.Equal("Rival", Label(view, "Match/Name"));
    }

    [Fact]
    public void RoutineTasksLightTheTipListTheTasksAndClaimTheDoneOne()
    {
        EnterTown(30);
        Transform main = View<MainUI>();
        GCGetBranchTaskRst tasks = new GCGetBranchTaskRst();
        // lastRefreshLevel matches the player's level of 30. performDatas 10 and 1 show as 10/10
        // and 1/3 in rows 1 and 2, so the first task is complete and lights the red tip.
        tasks.branchTaskInfo.lastRefreshLevel = 30;
        tasks.branchTaskInfo.performDatas[0] = 10;
        tasks.branchTaskInfo.performDatas[1] = 1;
        Feed(tasks);
        Assert.True(main.Find("m_RoutineTaskRedTip").gameObject.activeSelf);

        Tap(main, "RoutineTasksBtn");
        Transform rows = View<RoutineTasksUI>().Find("Tasks");
        Transform hunt = rows.GetChild(1);
        Assert.Equal("10/10", Label(hunt, "Progress"));
        Assert.False(hunt.Find("Go").gameObject.activeSelf);
        Assert.Equal("1/3", Label(rows.GetChild(2), "Progress"));
        // Claiming sends btType 1. The OK reply clears both the red tip and the row's claim
        // button.
        Tap(hunt, "Claim");
        Assert.Equal(1, Sent<CGPickBranchTaskRewardReq>().btType);
        Feed(new GCPickBranchTaskRewardRst() { rst = (uint)EBranchTaskRst.EBranchTask_OK, btType = 1 });
        Assert.False(main.Find("m_RoutineTaskRedTip").gameObject.activeSelf);
        Assert.False(rows.GetChild(1).Find("Claim").gameObject.activeSelf);

        // The second task's Go closes the list and asks for tower info, so that task leads to the
        // tower.
        Tap(rows.GetChild(2), "Go");
        Assert.Null(View<RoutineTasksUI>());
        Sent<CGGetTowerInfoReq>();
    }

    [Fact]
    public void TowerShowsThePlayersFloorsAndClimbsTheNextOne()
    {
        EnterTown(30);
        Tap(View<MainUI>(), "ActivityBtn");
        Tap(View<ActivityUI>(), "TowerBtn");
        Sent<CGGetTowerInfoReq>();
        // While the tower info is awaited, the loading screen is in its UI mode.
        Assert.Equal(LoadingUI.E_LOADING_TYPE.UI, ComponentSingleton<LoadingUI>.Ins.LoadingType);
        Feed(new GCGetSelfTowerInfoRes() { selfChallengePVETowerNum = 1, selfChallengePVELastTowerNum = 1, nextChallengeTime = 2 });
        Transform view = View<TowerUI>();
        Assert.Equal("1", Label(view, "m_PVERewardLabel"));
        Assert.Equal("2", Label(view, "m_PVPChallengeTime"));

        // TowerStart(2) stores floor 2 locally, sends the team request for copy 1701 and marks the
        // tower as the page to return to.
        GUIGlobalEventHandler.Instance().TowerStart(2);
        Assert.Equal(1701u, Sent<CGMobileCopyTeamReq>().copyTypeID);
        Assert.Equal(2u, TowerInfo.Instance().LocalTowerInfo.uiPVEBattleFloor);
        Assert.Equal(GUIMenuConfig.E_UINameType.MenuTower, GameInfo.Instance().BeforeBattlePage);
    }

    [Fact]
    public void SacredRuinsOpenFromTheGuideMatchAndListTheTeam()
    {
        EnterTown(30);
        // Guide jump 2 opens the sacred ruins and asks for the cross battle status. The OPENING
        // status enables the match button.
        GUIGlobalEventHandler.Instance().PlayGuideJumpSystem(2);
        Sent<CGCrossBattleStatusReq>();
        Transform view = View<SacredRuinsUI>();
        Feed(new GCCrossBattleStatusRst() { statusType = (uint)ECrossBattleStatusType.ECBST_OPENING, seconds = 600 });
        Assert.True(view.Find("MatchBtn").GetComponent<UIButton>().isEnabled);

        Tap(view, "MatchBtn");
        Assert.Equal(6017u, Sent<CGMobileCopyTeamReq>().copyTypeID);
        // The team-created reply shows the cancel button. A joining mate adds a row after the
        // player's own row in child 1 and triggers a VIP level query for the mate's roleUID.
        Feed(new GCMobileCopyTeamRst() { rstType = (uint)ECopyTeamRstType.ECopyTeamTeamCreated, copyTypeID = 6017 });
        Assert.True(view.Find("CancelBtn").gameObject.activeSelf);
        GCMobileCopyTeamInfoChg mate = new GCMobileCopyTeamInfoChg() { copyTypeID = 6017 };
        mate.copyTeamInfoChg.roleName = "Mate";
        mate.copyTeamInfoChg.roleLevel = 40;
        mate.copyTeamInfoChg.roleUID = 88;
        Feed(mate);
        Transform team = view.Find("Team");
        Assert.Equal(MyPlayerInfo.Instance().Name, Label(team.GetChild(1), "Name"));
        Assert.Equal("Lv40", Label(team.GetChild(2), "Level"));
        Assert.Equal(88ul, Sent<CGQueryRoleVipLvReq>().roleUIDs[0]);
    }

    [Fact]
    public void TeamMatchJoinsAnInviteListsTheTeamAndLoadsTheCopyAfterTheCountdown()
    {
        EnterTown(30);
        // The request is for copy 1002 and accepts the invite of team 55. The screen shows that
        // copy's name.
        GUIGlobalEventHandler.Instance().JionTeam(2, 0, 55);
        CGMobileCopyTeamReq req = Sent<CGMobileCopyTeamReq>();
        Assert.Equal(1002u, req.copyTypeID);
        Assert.True(req.isAcceptInvite);
        Assert.Equal(55u, req.inviteCopyTeamID);
        Transform view = View<TeamMatchUI>();
        Assert.Equal("Forest Camp", Label(view, "CopyName"));
        // The screen is for the joined team's copy: an invite from it asks for the same copy.
        Wait(1);
        Tap(view, "InviteWorldBtn");
        Assert.Equal(1002u, Sent(req).copyTypeID);

        // The team is queuing with a countdown of 30. The leader's OP_ADD change fills Mate0 with
        // name and level.
        Feed(new GCMobileCopyTeamRst() { rstType = (uint)ECopyTeamRstType.ECopyTeamTeamQueuing, copyTypeID = 1002, copyTeamID = 55, isInviteMode = true, isAcceptInvite = true, countdownOfCopyStart = 30 });
        GCMobileCopyTeamInfoChg leader = new GCMobileCopyTeamInfoChg() { copyTypeID = 1002, copyTeamID = 55 };
        leader.copyTeamInfoChg.infoType = (int)ECopyTeamInfoChgType.OP_ADD;
        leader.copyTeamInfoChg.roleName = "Leader";
        leader.copyTeamInfoChg.roleLevel = 35;
        Feed(leader);
        Assert.Equal("Leader Lv.35", Label(view, "Matching/Mate0"));
        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = 1002 });
        // After the switch the cancel button is disabled. As in the local PvP test, the director
        // waits in GameStateCity through the countdown, 150 frames here, before GameStatePlay
        // within a limit of 60.
        Assert.False(view.Find("Matching/CancelBtn").GetComponent<UIButton>().isEnabled);
        EngineLoop.RunFrames(150);
        Assert.IsType<GameStateCity>(GameDirector.Instance().CurGameState);
        Assert.True(RunUntil(() => GameDirector.Instance().CurGameState is GameStatePlay, 60));
        Assert.Equal(1002, GameInfo.Instance().LevelID);
    }

    [Fact]
    public void UnionBossMenuAsksForTheRecordsAndJoinsTheRunningFight()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().RequestUnionBossMenu();
        Sent<CGMobileUnionBossInfoReq>();
        // The first info reply leads to the fastest-kill request. A second reply with fighting
        // boss index 3 lets the join request take that index and pay no union money, and sets
        // GameInfo's union boss ID.
        Feed(new GCMobileUnionBossInfoRst());
        Sent<CGMobileUnionBossFastestKillInfoReq>();

        GCMobileUnionBossInfoRst fighting = new GCMobileUnionBossInfoRst();
        fighting.unionBossInfo.currentFightingBossIndex = 3;
        Feed(fighting);
        GUIGlobalEventHandler.Instance().ApplyJoinUnionBossFight();
        CGMobileUnionBossFightingReq req = Sent<CGMobileUnionBossFightingReq>();
        Assert.Equal(3u, req.bossIndex);
        Assert.Equal(0u, req.useUnionMoney);
        Assert.Equal(3, GameInfo.Instance().UnionBossID);
    }

    [Fact]
    public void UnionManorWarListsTheManorsJoinsAFightAndWaitsWithBothSides()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().RefreshUnionManor();
        Sent<CGMobileUnionGetManorInfoReq>();
        // One manor between unions 7 and 8, with isEnd set so the list is complete.
        GCMobileUnionGetManorInfoRst manors = new GCMobileUnionGetManorInfoRst() { realCount = 1, isEnd = true };
        manors.manors[0].manorId = 1;
        manors.manors[0].firstUnionID = 7;
        manors.manors[0].firstUnionName = "Wolves";
        manors.manors[0].secondUnionID = 8;
        manors.manors[0].secondUnionName = "Bears";
        Feed(manors);

        GUIGlobalEventHandler.Instance().RequestEnterManorFight(1);
        Assert.Equal(1, Sent<CGMobileUnionFightReq>().fightId);
        // The fight reply sets the union menu as the page to return to. The joined info then opens
        // the waiting screen, whose union names match the ones in the manor list.
        Feed(new GCMobileUnionFightRst() { rst = 1068, fightId = 1 });
        Assert.Equal(GUIMenuConfig.E_UINameType.MenuUnion, GameInfo.Instance().BeforeBattlePage);
        GCMobileUnionFightJoinedInfo joined = new GCMobileUnionFightJoinedInfo() { fightId = 1, fightStartCountdown = 60 };
        joined.joinedInfo[0].unionId = 7;
        joined.joinedInfo[0].partiList[0].roleUID = 21;
        joined.joinedInfo[0].partiList[0].roleName = "Ally";
        joined.joinedInfo[0].partiList[0].roleLevel = 33;
        joined.joinedInfo[1].unionId = 8;
        Feed(joined);
        Transform view = View<UnionManorWaitingUI>();
        Assert.Equal("Wolves", Label(view, "First/Union"));
        Assert.Equal("Bears", Label(view, "Second/Union"));
        // Only the first member is set, and the members label ends with three empty lines after
        // it.
        Assert.Equal("Ally Lv.33\n\n\n", Label(view, "First/Members"));
    }

    [Fact]
    public void WorldBossEntryOpensTheBossListAndJoinsTheFight()
    {
        EnterTown(30);
        Transform main = View<MainUI>();
        // A world boss start broadcast shows the main screen's button. The list then marks boss 1
        // as fighting, so its row can be joined, which also stores the boss ID.
        Feed(new GCBroadcastWorldBossStatus() { worldBossID = 1, worldBossStatus = WorldBossStatus.WBS_START, time = 300 });
        Assert.True(main.Find("WorldBossBtn").gameObject.activeSelf);

        Tap(main, "WorldBossBtn");
        Sent<CG_Mobile_GetWorldBossListReq>();
        GC_Mobile_GetWorldBossListRst list = new GC_Mobile_GetWorldBossListRst() { curOpenWorldBossId = 1, curOpenWorldBossState = (uint)EWorldBossActiveState.E_WBAT_Fighting };
        list.arrayWorldBoss[0] = 1;
        Feed(list);
        Transform boss = View<WorldBossUI>().Find("Bosses").GetChild(1);
        Assert.Equal("Goblin Chief", Label(boss, "Name"));
        Tap(boss, "Join");
        Assert.Equal(1, Sent<CG_Mobile_JoinWorldBossFightReq>().worldBossId);
        Assert.Equal(1, GameInfo.Instance().WorldBossID);
    }

    [Fact]
    public void EscortCountsWhatIsLeftChoosesACartAndStartsTheEscort()
    {
        EnterTown(30);
        Tap(View<MainUI>(), "ActivityBtn");
        Tap(View<ActivityUI>(), "EscortBtn");
        Sent<CGGetSelfEscortInfoReq>();
        GCGetSelfEscortInfoRst info = new GCGetSelfEscortInfoRst();
        info.selfEscortData.successTotalCount = 1;
        info.selfEscortData.progressRewardPickedInfos = true;
        Feed(info);
        Transform view = View<EscortDartCarUI>();
        // One success so far leaves 2 of 3 escorts. The plunder list is requested as well.
        Assert.Equal("2/3", Label(view, "EscortTimes"));
        Sent<CGGetCanBePlunderListReq>();

        Tap(view, "NoEscort/RandomBtn");
        // The random choice is not a crystal escort. The select reply with escortId 2 switches to
        // the HaveEscort panel. Starting stores that ID, and the start reply sets the escort
        // screen as the page to return to.
        Assert.False(Sent<CGSelectEscortReq>().isCrystalEscort);
        Feed(new GCSelectEscortRst() { rst = 82000, escortId = 2 });
        Assert.True(view.Find("HaveEscort").gameObject.activeSelf);
        Tap(view, "HaveEscort/StartBtn");
        CGStartEscortOrPlunderReq start = Sent<CGStartEscortOrPlunderReq>();
        Assert.True(start.isEscort);
        Assert.Equal(2u, GameInfo.Instance().m_CurrentEscortId);
        Feed(new GCStartEscortOrPlunderRst() { rst = 82000, isEscort = true });
        Assert.Equal(GUIMenuConfig.E_UINameType.MenuEscortUI, GameInfo.Instance().BeforeBattlePage);
    }

    [Fact]
    public void ActionPointsAreBoughtWithCrystalsAndTheNextPointIsCountedDown()
    {
        EnterTown(30);
        Transform main = View<MainUI>();
        Tap(main, "AddActionPointBtn");
        Sent<CGGetAddActionPointStatusReq>();
        Transform view = View<ActionPointUI>();
        Assert.Equal("0", Label(view, "BuyTimes"));

        // Twenty crystals cover the first purchase, whose row costs 20. So confirming sends the
        // purchase and closes the dialog.
        MyPlayerInfo.Instance().MyAssetProperty.blue_crystal = 20;
        Tap(view, "ConfirmBtn");
        Sent<CGAddActionPointByCrystal>();
        Assert.Null(View<ActionPointUI>());
        Feed(new GCMobileGetActionPointUpdateTime() { nextAddOnePointTime = 120 });
        EngineLoop.RunFrame();
        Assert.Equal("02:59", Label(main, "m_ActionPointTimeLabel"));
    }

    [Fact]
    public void EachPurchaseOfActionPointsCostsTheNextRowAndWithoutCrystalsThePayScreenListsTheCards()
    {
        EnterTown(30);
        Transform main = View<MainUI>();
        // After each purchase the loop feeds alreadyUseNum, which BuyTimes shows the next time.
        // The third purchase's row of 80 is more than the 50 crystals fed, so the pay screen opens
        // and the count of purchase requests stays at 2.
        Feed(new GCObjEventMobile() { eventType = (uint)GSEvt_ObjAttrChg.EET_BLUEGEMS, chgVal = 50 });
        // Rows of 20, 40 and 80 crystals: the server's count of purchases picks the row.
        for (uint bought = 0; bought < 2; bought++)
        {
            Tap(main, "AddActionPointBtn");
            Assert.Equal(bought.ToString(), Label(View<ActionPointUI>(), "BuyTimes"));
            Tap(View<ActionPointUI>(), "ConfirmBtn");
            Assert.True(RunUntil(() => Got<CGAddActionPointByCrystal>().Count == bought + 1));
            Feed(new GCGetAddActionPointStatusRes() { alreadyUseNum = bought + 1 });
        }
        Tap(main, "AddActionPointBtn");
        Tap(View<ActionPointUI>(), "ConfirmBtn");
        Transform pay = View<GamePayUI>();
        Assert.NotNull(pay);
        GCGetRechargeListRst cards = new GCGetRechargeListRst() { validEleNum = 1 };
        cards.rechargeList[0].getCrystal = 60;
        cards.rechargeList[0].needMoney = 30;
        Feed(cards);
        Assert.Equal("60", Label(pay, "Cards/0/Crystal"));
        Tap(pay, "Cards/0");
        // Tapping the first card sends card 0 before the recharge. Closing the pay screen returns
        // to MainUI.
        Assert.Equal(0, Sent<CGBeforeRechargeNoti>().cardID);
        Tap(pay, "CloseBtn");
        Assert.Null(View<GamePayUI>());
        Assert.Equal(2, Got<CGAddActionPointByCrystal>().Count);
        Assert.NotNull(View<MainUI>());
    }

    [Fact]
    public void TheLoginGiftsFromTheirBannerShowTheDaysClaimTheDueOneAndPreviewADaysEquipment()
    {
        EnterTown(25);
        TapPopupBanner(POPUP_OPENSYS_ID.POS_ONATE);
        Sent<CGGetLoginSevenGiftStatusReq>();
        // Two days logged in, the first day's gift taken.
        Feed(new GCGetLoginSevenGiftStatusRes { result = (2u << 16) | 1u });
        TotalLoginAccessor acc = View<TotalLoginUI>().GetComponent<TotalLoginAccessor>();
        // Day two is selected and day one is marked as received. Claiming then sends ID_Config 3.
        Assert.True(acc.UpItems[1].SelectSprite.enabled);
        Assert.True(acc.UpItems[0].RcvSprite.enabled);
        Assert.Equal(1f / 14, acc.sliderValue);
        Assert.True(acc.DownItems[0].IconSprite.enabled);
        Assert.Equal("gift", acc.DownItems[0].IconSprite.spriteName);
        Tap(View<TotalLoginUI>(), "GetButton");
        Assert.Equal(3u, Sent<CGGetLoginSevenGiftReq>().ID_Config);

        // The first day's equipment on the player's own figure.
        Tap(View<TotalLoginUI>(), "Strip/Day1");
        Assert.False(acc.UpItems[1].SelectSprite.enabled);
        Assert.False(acc.GetButton.isEnabled);
        // Exactly one actor is built as the LocalUI figure. After closing, figure == null uses
        // Unity's overloaded equality, which is true for a destroyed object although the C#
        // reference remains.
        Actor figure = Assert.Single(Object.FindObjectsOfType<Actor>(), a => a.PlayerType == EPlayerType.LocalUI);
        Tap(View<TotalLoginUI>(), "CloseButton");
        Assert.Null(View<TotalLoginUI>());
        Assert.True(figure == null);
    }

    [Fact]
    public void LevelUpOffTheMainScreenIsShownAndOpensTheEscortAtItsLevel()
    {
        EnterTown(29);
        // The guides are done: the overlay of one would keep the level-up hint away.
        FeedGuidesAchieved(3);
        // At level 29 the escort info is not yet requested. The level-up to 30 arrives while the
        // activity hall is open, off the main screen; it shows LevelUpHintUI and asks for the
        // escort info.
        Assert.Null(m_Server.Received<CGGetSelfEscortInfoReq>());
        Tap(View<MainUI>(), "ActivityBtn");
        Feed(new GCPlayerLevelUp() { playerID = MyPlayerInfo.Instance().ID, curLevel = 30 });
        Assert.Equal(30, MyPlayerInfo.Instance().Level);
        Assert.Equal("30", Label(View<LevelUpHintUI>(), "Level"));
        Sent<CGGetSelfEscortInfoReq>();
    }

    [Fact]
    public void OnlineRewardKeepsItsCountdownForTheScreenThatAsks()
    {
        EnterTown(30);
        // -1 marks that no event has come yet. The OnRefreshOnlineTime handler writes both values.
        int stage = -1;
        int left = -1;
        GUIGlobalEvent.Instance().OnRefreshOnlineTime += (s, t) => { stage = s; left = t; };
        Feed(new GCMobileQueryOnlineRewardStateRst() { step = 2, leftTime = 600 });
        Assert.Equal(2, stage);
        Feed(new GCMobileGetOnlineRewardRst() { newStep = 3, newLeftTime = 900 });
        // Resetting stage proves the request below raised a new event, not the one left from the
        // reward reply.
        stage = -1;
        EngineLoop.RunFrames(30);
        GUIGlobalEventHandler.Instance().RequestupDateOnlieneState();
        Assert.Equal(3, stage);
        // The new countdown of 900 must have lost 1 to 5 seconds over the 30 frames, so the time
        // left is counted from when the reply arrived.
        Assert.InRange(left, 895, 899);
    }

    [Fact]
    public void SupplicationAddsItsAttributesToThePlayersProperties()
    {
        EnterTown(30);
        GCMobileGetSupplicationRst supplication = new GCMobileGetSupplicationRst();
        supplication.supplicateInfo.attrDatas[1] = 50;
        Feed(supplication);
        // The expected value goes through the same conversion as the client: index 1 is mapped to
        // a client property, and 50 is tuned by the supplication scale.
        E_PROPERTY prop = (E_PROPERTY)PropertyScaleConfigManager.Instance().PropertyTypeSToC(E_PropertyScaleType.SUPPLICATION, 1);
        Assert.Equal(PropertyForShow.tuneProperty(50, E_PropertyScaleType.SUPPLICATION, (uint)prop), MyPlayerInfo.Instance().Property.getProperty(E_PROPERTY_ITEM_TYPE.SUPPLICATION, prop));
    }

    [Fact]
    public void TheFirstTownEntryOfALoginCountsItAndAsksForTheAchievements()
    {
        EnterTown(30);
        Sent<CGMobileAchievementListReq>();
        // The login count is 1 after the first entry. Leaving for map 1401 clears GameStateCity,
        // and coming back into the town leaves the count at 1.
        Assert.Equal(1, PlayerPrefs.GetInt(Helper.LoginCountStr));

        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = 1401 });
        Assert.Null(GameStateCity.Instance());
        Assert.True(RunUntil(() => GameStateCity.Instance() != null && View<MainUI>() != null, 30));
        Assert.Equal(1, PlayerPrefs.GetInt(Helper.LoginCountStr));
    }

    [Fact]
    public void MainScreenButtonsOpenTheManagersScreens()
    {
        EnterTown(30);
        Transform main = View<MainUI>();
        // Settings, VIP and exchange open their screens directly. Sign and gold tree only send
        // requests. Achievements replace the main screen.
        Tap(main, "SettingBtn");
        Assert.NotNull(View<SettingUI>());
        Tap(main, "VipBtn");
        Assert.NotNull(View<VipUI>());
        Tap(main, "ExchangeBtn");
        Assert.NotNull(View<ExchangeInMainUI>());
        Tap(main, "SignSysBtn");
        Sent<CGGetSignDailySysInfoReq>();
        Tap(main, "GoldTreeBtn");
        Sent<CGMobileGetGoldTreeInfoReq>();
        Tap(main, "AchievementBtn");
        Assert.NotNull(View<AChievementUI>());
        Assert.Null(View<MainUI>());
    }

    [Fact]
    public void DailyTaskJumpOfTheGuideOpensTheBoard()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().PlayGuideJumpSystem(3);
        // Guide jump 3 leads to the daily task board, which is shown once its list arrives.
        GCGetDailyTaskListRes list = new GCGetDailyTaskListRes() { result = 54800 };
        list.dailyTaskList.curGirdID = 1;
        Feed(list);
        Assert.NotNull(View<DailyTasksUI>());
    }

    // Waits a few paced frames for requests that must not come.
    static void Settle()
    {
        // The predicate is never true, so RunUntil always runs to its limit of 20, and its result
        // is thrown away.
        RunUntil(() => false, 20);
    }

    [Fact]
    public void AFullBagAsksBeforeTheBloodCastleMatchAndStopsTheLotteryDraw()
    {
        EnterTown(30);
        // No slots are unlocked, so the bag counts as full.
        Feed(new GCReceiveBagMark() { bagType = (int)BagType.Bag_Normal });
        GUIGlobalEventHandler.Instance().OpenBloodCastle();
        Feed(new GCGetBloodyCastleInfoRst() { leftTimes = 2, levelType = 1601 });
        Tap(View<BloodCastleUI>(), "MatchBtn");
        Transform box = View<MSGBoxUI>();
        // The box asks for 3 free slots. Settle shows that no match request goes out while the box
        // is open, and Cancel then lets the match request through.
        Assert.Equal("You need 3 free bag slots. Clean the bag?", Label(box, "m_MSGLabel"));
        Settle();
        Assert.Null(m_Server.Received<CGBloodyCastleStartMatchReq>());
        Tap(box, "CancelBtn");
        Sent<CGBloodyCastleStartMatchReq>();

        // A lottery draw with a full bag shows a different message asking for 1 slot, and no draw
        // request follows.
        GUIGlobalEventHandler.Instance().BuyOpenValueableBoxReq(0, true, true, 1);
        Assert.Equal("Clean the bag first: 1 free slots are needed.", Label(View<MSGBoxUI>(), "m_MSGLabel"));
        Settle();
        Assert.Null(m_Server.Received<CGOpenValueableBoxReq>());
    }

    [Fact]
    public void NothingLeftStopsTheDevilSquarePvpAndEscortStarts()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().SetDevilSquareOpen();
        // With leftTimes 0 and a default PvP info that gives no challenges, the start and match
        // taps send nothing, and the Match panel stays hidden.
        Feed(new GCMobileGetDevilSquareInfoRst() { leftTimes = 0 });
        Tap(View<DevilSquareEntranceUI>(), "StartBtn");
        GUIGlobalEventHandler.Instance().OpenPVPArenaMenu();
        Feed(new GCMobilePvpInfoRst());
        Tap(View<ArenaUI>(), "StartMatchBtn");
        Assert.False(View<ArenaUI>().Find("Match").gameObject.activeSelf);

        GlobalEvent.Instance().OpenEscortDartCarUI(true);
        GCGetSelfEscortInfoRst escort = new GCGetSelfEscortInfoRst();
        // Three successes use up all 3 escorts, so the start shows HintBoxExUI and no start
        // request is sent.
        escort.selfEscortData.successTotalCount = 3;
        escort.selfEscortData.progressRewardPickedInfos = true;
        Feed(escort);
        Feed(new GCSelectEscortRst() { rst = 82000, escortId = 2 });
        Tap(View<EscortDartCarUI>(), "HaveEscort/StartBtn");
        Assert.NotNull(View<HintBoxExUI>());
        Settle();
        Assert.Null(m_Server.Received<CGMobileCopyTeamReq>());
        Assert.Null(m_Server.Received<CGStartEscortOrPlunderReq>());
    }

    [Fact]
    public void ChatShowsTheWorldChannelAndSendsToIt()
    {
        EnterTown(30);
        Tap(View<MainUI>(), "ChatBtn");
        Transform view = View<ChatUI>();
        // A world-channel message shows as the sender's name, a colon and the text, followed by a
        // line break.
        Feed(new GCChat() { errorCode = 31000, sourcePlayerName = "Bob", chatCont = "hi", chatType = (uint)EChatTypeMobile.E_CHAT_TYPE_WORLD });
        Assert.Equal("Bob: hi\n", Label(view, "ChatPanel/Messages"));

        // Typing is simulated by setting the input's value. The sent chat carries that text and
        // the player's own name.
        view.Find("ChatPanel/Input").GetComponent<UIInput>().value = "hello";
        Tap(view, "ChatPanel/SendBtn");
        CGChat chat = Sent<CGChat>();
        Assert.Equal("hello", chat.chatCont);
        Assert.Equal(MyPlayerInfo.Instance().Name, chat.srcName);
    }

    [Fact]
    public void PvpSeasonAwardIsShownByJobAndClaimed()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().OpenPVPArenaMenu();
        // hasMatchPrize with section 1 opens the award screen. The first and last item rows show
        // counts 1 and 5. Claiming sends rankSection 1 and closes the screen.
        GCMobilePvpInfoRst info = new GCMobilePvpInfoRst() { hasMatchPrize = true, lastMatchSectionID = 1 };
        info.lastMatchInfo.curScore = 1200;
        Feed(info);
        Transform items = View<RewarUI>().Find("Items");
        Assert.Equal("1", Label(items.GetChild(1), "Count"));
        Assert.Equal("5", Label(items.GetChild(items.childCount - 1), "Count"));

        Tap(View<RewarUI>(), "GetBtn");
        Assert.Equal(1, Sent<CGMobilePvpGetPrizeReq>().rankSection);
        Assert.Null(View<RewarUI>());
    }

    // The main task's NPC marks land on the live smith, also after the town's design works came anew.
    static void EnterTownAgain()
    {
        // Leaving for map 1001 and returning to 1401 rebuilds the town. The wait allows a limit of
        // 30 for the HUD to return.
        SwitchTo(1001);
        SwitchTo(1401);
        Assert.True(RunUntil(() => View<MainUI>() != null, 30));
    }

    [Fact]
    public void AfterTwoTownReEntriesTheSmithTakesTheFinishedTaskAndOffersTheNext()
    {
        EnterTown(30);
        // The finished task is fed once, before both re-entries, so the NPC has to keep it through
        // each rebuild for the hand-in to be offered.
        Feed(new GCMobileCurrentTaskInfo() { playerTaskInfo = { currentTaskID = 10, currentTaskStatus = (uint)EMobileTaskStatus.EMobileTaskCondFulfiled } });
        EnterTownAgain();
        EnterTownAgain();
        Wait(0.2f);
        Tap(View<MainUI>(), "MissionBtn");
        Assert.True(RunUntil(() => View<DialogUI>() != null, 200));
        Tap(View<DialogUI>(), "NextBtn");
        Tap(View<DialogUI>(), "AwardBtn");
        // The submit carries task 10. The reply naming 10 as last finished makes NPC 1 offer task
        // 11 after 0.2 seconds.
        CGMobileTaskReq submit = Sent<CGMobileTaskReq>();
        Assert.Equal(10u, submit.taskID);
        Assert.Equal((int)CGMobileTaskReq.EReqType.Submit, submit.reqType);
        Feed(new GCMobileCurrentTaskInfo() { playerTaskInfo = { lastFinishedTaskID = 10 } });
        Tap(View<DialogUI>(), "NextBtn");
        Wait(0.2f);
        Assert.Equal(11u, ActorManager.Instance().GetNpcByNpcCfgID(1).AcceptableTask);
    }

    [Fact]
    public void TheMainTaskChainGoesOnFromTaskTenToItsEnd()
    {
        EnterTown(30);
        Feed(new GCMobileCurrentTaskInfo() { playerTaskInfo = { lastFinishedTaskID = 10 } });
        // req starts null and then holds the latest request, which is handed to Sent on each later
        // check.
        CGMobileTaskReq req = null;
        foreach (uint task in new uint[] { 11, 12 })
        {
            Wait(0.2f);
            // Before each talk, NPC 1 offers the task. The first Next tap leads to a request that
            // must name that task.
            Assert.Equal(task, ActorManager.Instance().GetNpcByNpcCfgID(1).AcceptableTask);
            Tap(View<MainUI>(), "MissionBtn");
            Assert.True(RunUntil(() => View<DialogUI>() != null, 200));
            Tap(View<DialogUI>(), "NextBtn");
            req = Sent(req);
            Assert.Equal(task, req.taskID);
            Tap(View<DialogUI>(), "NextBtn");

            // Done: the smith takes it back, with the experience as the rewards' first row (200, then 300).
            Feed(new GCMobileCurrentTaskInfo() { playerTaskInfo = { currentTaskID = task, currentTaskStatus = (uint)EMobileTaskStatus.EMobileTaskCondFulfiled } });
            Assert.True(RunUntil(() => View<DialogUI>() != null, 200));
            // (task - 9) * 100 gives the experience row: (11 - 9) * 100 = 200.
            Assert.Equal(((task - 9) * 100).ToString(), Label(View<DialogUI>().Find("Items/Table").GetChild(1), "Count"));
            Tap(View<DialogUI>(), "AwardBtn");
            req = Sent(req);
            Assert.Equal((int)CGMobileTaskReq.EReqType.Submit, req.reqType);
            Feed(new GCMobileCurrentTaskInfo() { playerTaskInfo = { lastFinishedTaskID = task } });
            Tap(View<DialogUI>(), "NextBtn");
        }
        // Task 12 ends the chain: no NPC offers another.
        Wait(0.2f);
        Assert.Equal(0u, ActorManager.Instance().GetNpcByNpcCfgID(1).AcceptableTask);
    }

    [Fact]
    public void ASkipOnTheTalkLeftOpenAfterTheTasksAcceptClosesIt()
    {
        EnterTown(30);
        // An empty task info leaves the first task to be accepted. After the accept request the
        // talk stays open, and Skip closes it.
        Feed(new GCMobileCurrentTaskInfo());
        Wait(0.2f);
        Tap(View<MainUI>(), "MissionBtn");
        Assert.True(RunUntil(() => View<DialogUI>() != null, 200));
        Tap(View<DialogUI>(), "NextBtn");
        Tap(View<DialogUI>(), "NextBtn");
        Assert.Equal((int)CGMobileTaskReq.EReqType.Accept, Sent<CGMobileTaskReq>().reqType);
        Tap(View<DialogUI>(), "SkipBtn");
        Assert.Null(View<DialogUI>());
    }
}
