/*
 * LevelTest's helpers turn server messages into level events. EnterLevel feeds a map switch and
 * waits for the play state. Appear and SpawnMonster feed appear and spawn messages and return the
 * actor the manager made, and Vec scales coordinates to the hundredths the messages carry.
 * LevelTests drives the client through each level feature by feeding messages, advancing the
 * engine loop by frames or seconds, and tapping views. It then checks client state and the
 * requests caught with Sent. Every test starts with EnterTown, so the order is always town, level,
 * then the messages the feature needs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The levels' tests enter the town through the game server stand-in and go into a level the way the
// server sends the client there.
public abstract class LevelTest : EngineTest
{
    // The server's switch to a level, from the town or another level (a duel's after its countdown).
    protected static GameStatePlay EnterLevel(int iLevelID)
    {
        // 30000 is the switch result these tests use for a switch that goes through, with the
        // level ID as the target map.
        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = (uint)iLevelID });
        // The play state, the new level ID and the level object must all hold within 300 frames.
        // This way a play state left over from an earlier level does not pass alone.
        Assert.True(RunUntil(() => GameStatePlay.Instance() != null && GameInfo.Instance().LevelID == iLevelID && _Level.Instance() != null, 300));
        // One frame runs after loading before the play state is handed back.
        EngineLoop.RunFrame();
        return GameStatePlay.Instance();
    }

    // A human player (a role UID) the server says came into the level.
    protected static RemotePlayer Appear(uint uiID, string strName, uint uiGroup = 0)
    {
        GCPlayerAppear appear = new GCPlayerAppear();
        // playerID and roleUID are the same, so the returned actor is found by the ID given.
        appear.playerInfo.playerID = uiID;
        appear.playerInfo.roleUID = uiID;
        appear.playerInfo.playerRoleName = strName;
        appear.playerInfo.playerRoleLevel = 20;
        // The group is 0 by default. The sacred ruins test passes the blue group to put a player
        // on the other team.
        appear.playerInfo.crossBattleGroupType = uiGroup;
        Feed(appear);
        return ActorManager.Instance().GetRemotePlayer(uiID);
    }

    // A monster the server spawns into the level.
    protected static Monster SpawnMonster(uint uiCfgID, uint uiID, float x, float z, uint uiHP = 100)
    {
        GCMobileUnionBossFightingNewMonster spawn = new GCMobileUnionBossFightingNewMonster() { monsterTypeID = uiCfgID, monsterInsID = uiID, monsterHp = uiHP, monsterMaxHp = uiHP };
        // Positions go in as hundredths: x 2.5 becomes 250, with any finer fraction truncated.
        spawn.monsterPos = new PosInMsg_CSharp() { intX = (int)(x * 100), intZ = (int)(z * 100) };
        Feed(spawn);
        // A frame runs before the monster is looked up by its instance ID.
        EngineLoop.RunFrame();
        return ActorManager.Instance().GetMonster(uiID);
    }

    protected static MobileVec Vec(float x, float z)
    {
        // The same hundredths scale as SpawnMonster, for move messages.
        return new MobileVec() { vecX = (int)(x * 100), vecZ = (int)(z * 100) };
    }
}

/// <summary>
/// The core level flow from the town's switch to leaving, plus remote players, stats, loot,
/// rebirth, quests, statistics and server checks, each starting from a town at hero level 30.
/// </summary>
public class LevelTests : LevelTest
{
    [Fact]
    public void TheSwitchMessageLeadsFromTheTownIntoALevelWithItsPolicyAndBackOnLeaving()
    {
        GameDirector director = EnterTown(30);
        GameStatePlay play = EnterLevel(1001);

        Assert.IsType<GamePolicyPVE>(play.GamePolicy);
        Assert.Null(GameStateCity.Instance());
        // Loading reports completion with map 1001, and the hero stands at the origin.
        Assert.Equal(1001u, Sent<CGMobileCopyLoadingComplete>().tgtMapID);
        Assert.Equal(new Vector3(0, 0, 0), ActorManager.Instance().LocalPlayer.Position);
        Assert.NotNull(View<MainBattleUI>());
        Assert.True(_Level.Instance().GetComponent<Reactor>().enabled);

        Tap(View<MainBattleUI>(), "ExitBtn");
        Assert.Equal(1001u, Sent<CGMobileLeaveCopyReq>().curMapID);
        // The tap only sends the leave. The server's switch to 1401 is what brings the town back.
        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = 1401 });
        Assert.True(RunUntil(() => director.CurGameState is GameStateCity, 200));
        Assert.Null(GameStatePlay.Instance());
        Assert.Null(View<MainBattleUI>());
        Assert.Equal(1401, GameInfo.Instance().LevelID);
    }

    [Fact]
    public void RemotePlayersAppearMoveTakeHitsAndGoAsTheServerSays()
    {
        EnterTown(30);
        EnterLevel(1001);
        RemotePlayer ally = Appear(501, "Ally");
        RemotePlayer rival = Appear(502, "Rival");
        EngineLoop.RunFrames(3);

        GCMobileMoveInfo move = new GCMobileMoveInfo() { playerID = 501 };
        // A move with only a start point places the ally at x = 30.
        move.moveInfo.stPt = Vec(30, 0);
        Feed(move);
        Assert.Equal(30f, ally.Position.x, 1);
        // From there it walks on along its heading at the speed it reported, until its next move.
        move.moveInfo.speed = 150;
        // Speed 150 over the 2 seconds waited moves the ally about 3 units to near 33. The range
        // 32.5 to 33.5 leaves room for frame timing.
        move.moveInfo.direction = 16383;
        Feed(move);
        Wait(2);
        Assert.InRange(ally.Position.x, 32.5f, 33.5f);

        // The server's hurt: the HP it counts, and the attacker turns on the one it hit; the server's
        // echo of the local player's own hit is left alone (this client worked it out).
        ally.ActorData.MaxHP = 1000;
        GCMobileHurtInfo hurt = new GCMobileHurtInfo() { attackerID = 502 };
        hurt.hurtInfo.defenderID = 501;
        hurt.hurtInfo.damage = 300;
        hurt.hurtInfo.leftHp = 700;
        Feed(hurt);
        Assert.Equal(700, ally.ActorData.HP);
        Assert.Same(ally, rival.ActorData.Enemy);
        // The same hurt now comes from the hero himself, so its 100 left HP is ignored and the
        // ally keeps 700.
        hurt.attackerID = MyPlayerInfo.Instance().ID;
        hurt.hurtInfo.leftHp = 100;
        Feed(hurt);
        Assert.Equal(700, ally.ActorData.HP);

        // After a frame the actor is gone, but its player info stays, marked as having left.
        Feed(new GCPlayerDisappear() { playerID = 501 });
        EngineLoop.RunFrame();
        Assert.Null(ActorManager.Instance().GetRemotePlayer(501));
        Assert.True(PlayerInfoManager.Instance().GetPlayerInfo(501).IsLeaved);
    }

    [Fact]
    public void TheHerosMovesGoToTheServerWithTheSpeedHeWalksAt()
    {
        EnterTown(30);
        EnterLevel(1001);
        // The map entry says the level is not solo: the hero's moves go out.
        Feed(new GCEnterMap() { playerID = MyPlayerInfo.Instance().ID, mapID = 1001 });
        // The stick is held until a move with non-zero speed has been sent. Release afterwards
        // lets the stick go again.
        WorldLevelTests.Stick(100, 0);
        Assert.True(RunUntil(() => Got<CGMobileMoveInfo>().Exists(m => m.moveInfo.speed > 0)));
        Assert.Equal(600, Got<CGMobileMoveInfo>().Find(m => m.moveInfo.speed > 0).moveInfo.speed);
        WorldLevelTests.Release();
    }

    [Fact]
    public void TheServersStatChangesReachTheHeroAndTheHud()
    {
        EnterTown(30);
        EnterLevel(1001);
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        hero.ActorData.MaxMP = 100;
        uint uiGold = (uint)MyPlayerInfo.Instance().MyAssetProperty.gold;
        // Gold becomes originVal plus chgVal, 50 over the current amount.
        Feed(new GCObjEventMobile() { eventType = (uint)GSEvt_ObjAttrChg.EET_GOLD, chgVal = 50, originVal = uiGold });
        Assert.Equal((long)uiGold + 50, MyPlayerInfo.Instance().MyAssetProperty.gold);
        // Revive coins take chgVal 3 with no origin value given.
        Feed(new GCObjEventMobile() { eventType = (uint)GSEvt_ObjAttrChg.EET_REVIVE_COINS, chgVal = 3 });
        Assert.Equal(3u, MyPlayerInfo.Instance().MyAssetProperty.reviveCoinNum);
        // MP is taken from the message: 40 - 10 = 30.
        Feed(new GCObjEventMobile() { eventType = (uint)GSEvt_ObjAttrChg.EET_MP, chgVal = -10, originVal = 40 });
        Assert.Equal(30, hero.ActorData.MP);
        // Exp works the same way: 100 + 20 = 120.
        Feed(new GCObjEventMobile() { eventType = (uint)GSEvt_ObjAttrChg.EET_EXP, chgVal = 20, originVal = 100 });
        Assert.Equal(120, MyPlayerInfo.Instance().Exp);
    }

    [Fact]
    public void AutoBattleCyclesItsModesAndSkillsAreUsedOnlyInTheLast()
    {
        EnterTown(30);
        EnterLevel(1001);
        Transform view = View<MainBattleUI>();
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        Assert.True(view.Find("AutoBtn").gameObject.activeSelf);

        // Three taps cycle from off, to moving without skills, to moving with skills (Useskill
        // set, MoveSkill shown), and back to off with Useskill cleared.
        Tap(view, "AutoBtn");
        Assert.Equal(E_AutoBattle_Type.AutoMoveNotSkill, GameInfo.Instance().AutoFightType);
        Assert.False(hero.m_BlackBoard.GetBoolValue("Useskill"));
        Tap(view, "AutoBtn");
        Assert.True(hero.m_BlackBoard.GetBoolValue("Useskill"));
        Assert.True(view.Find("AutoBtn/MoveSkill").gameObject.activeSelf);
        Tap(view, "AutoBtn");
        Assert.Equal(E_AutoBattle_Type.Inacitve, GameInfo.Instance().AutoFightType);
        Assert.False(hero.m_BlackBoard.GetBoolValue("Useskill"));
        Assert.True(view.Find("AutoBtn/Off").gameObject.activeSelf);
    }

    [Fact]
    public void LootDropsAroundTheSpotAndGoesIntoTheBagWhenTheServerPicksItOrTimesItOut()
    {
        EnterTown(30);
        EnterLevel(1001);
        GCMobilePickableItems drop = new GCMobilePickableItems();
        // Drop position 1000, 500 in hundredths is (10, 0, 5), where both landed items end up.
        drop.dropPos = new PosInMsg_CSharp() { intX = 1000, intZ = 500 };
        for (int i = 0; i < 3; i++)
        {
            drop.pickableItems[i].resItemInfo = new ItemInMsg_CSharp() { itemUID = 900u + (uint)i, itemType = 5001, itemDurableOrNum = 1 };
        }
        Feed(drop);
        // The last times out before it has landed (drops land 0.3 s apart): it never lands.
        GCMobileTimeOutPickableItems timeOut = new GCMobileTimeOutPickableItems();
        // Item 902 times out in the frame it was dropped, before its turn to land.
        timeOut.timeoutPickableItems[0] = drop.pickableItems[2];
        Feed(timeOut);
        // 20 frames is about two thirds of a second, time for the other two to land 0.3 s apart.
        EngineLoop.RunFrames(20);
        PickableItem[] items = UnityEngine.Object.FindObjectsOfType<PickableItem>();
        Assert.Equal(new ulong[] { 900, 901 }, items.Select(x => x.ItemUID).OrderBy(x => x).ToArray());
        Assert.All(items, x => Assert.Equal(new Vector3(10, 0, 5), x.transform.position));

        // The server's pick moves one into the bag and off the ground; the other times out.
        GCMoveItemResponse pick = new GCMoveItemResponse() { rgnSrc = 3, rgnTgt = 2, response = 37000, bagType = (uint)BagType.Bag_Normal, slotTgt = 4 };
        pick.itemSrc = pick.itemTgt = drop.pickableItems[0].resItemInfo;
        Feed(pick);
        Assert.NotNull(BagManager.Instance().getItem(5001));
        // The message is reused to time out item 901. After 20 frames no active pickable remains.
        timeOut.timeoutPickableItems[0] = drop.pickableItems[1];
        Feed(timeOut);
        EngineLoop.RunFrames(20);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<PickableItem>().Where(x => x.gameObject.activeInHierarchy));
    }

    [Fact]
    public void TheFallenHeroRisesForCrystalsKnockingTheMonstersAroundOrLeaves()
    {
        EnterTown(30);
        EnterLevel(1001);
        // One monster stands 3 units away and one 30 away, to show which ones the rebirth knocks.
        SpawnMonster(1, 7001, 3, 0);
        SpawnMonster(1, 7002, 30, 0);
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        hero.ActorData.MaxHP = hero.ActorData.HP = 100;
        hero.BeAttacked(ActorManager.Instance().GetMonster(7001), 100u);
        EngineLoop.RunFrames(3);
        Assert.False(hero.IsAlive);
        Transform reborn = View<RebornUI>();
        Assert.True(reborn.Find("Buttons/RebornBtn").gameObject.activeInHierarchy);

        Tap(reborn, "Buttons/RebornBtn");
        Assert.Equal((int)ERebirthType.E_REBIRTH_USE_CRYSTAL, Sent<CGMobileCopyRebirth>().rebirthType);
        // The crystal rebirth's result revives the hero at full HP and closes the reborn view. The
        // monster at 3 units is knocked into Hit and the one at 30 is not.
        Feed(new GCMobileCopyRebirthRst() { rst = true, rebirthType = 2, playerID = MyPlayerInfo.Instance().ID });
        Assert.True(hero.IsAlive);
        Assert.Equal(100, hero.ActorData.HP);
        Assert.Null(View<RebornUI>());
        Assert.Equal(EActorState.Hit, ActorManager.Instance().GetMonster(7001).State);
        Assert.NotEqual(EActorState.Hit, ActorManager.Instance().GetMonster(7002).State);

        // Fallen again, the hero leaves instead.
        hero.BeAttacked(null, 100u);
        EngineLoop.RunFrames(3);
        Tap(View<RebornUI>(), "Buttons/ExitBtn");
        Assert.Equal(1001u, Sent<CGMobileLeaveCopyReq>().curMapID);
    }

    [Fact]
    public void TheMainQuestIsTakenAndHandedInByTalkingToItsNpcOnTheGuidesWay()
    {
        EnterTown(30);
        // The equip bag list is fed before any task, as in the NPC button test.
        Feed(new GCReceiveBagItemList() { bagType = (uint)BagType.EquipBlob });
        EngineLoop.RunFrame();

        // No task yet: the mission button walks the hero to the first task's NPC, the town's smith,
        // whose talk offers it.
        Feed(new GCMobileCurrentTaskInfo());
        Wait(0.2f);
        Tap(View<MainUI>(), "MissionBtn");
        // The walk may take up to 200 frames. The dialog opens on arrival, within 3 units of the
        // smith, NPC config 1.
        Assert.True(RunUntil(() => View<DialogUI>() != null, 200));
        Npc smith = ActorManager.Instance().GetNpcByNpcCfgID(1);
        Assert.True(ActorHelper.SimpleDistance(ActorManager.Instance().LocalPlayer, smith) < 3f);
        Transform dialog = View<DialogUI>();
        Assert.Equal("Need a blade sharpened?", Label(dialog, "Text"));
        Tap(dialog, "NextBtn");
        Assert.Equal("Come back any time.", Label(dialog, "Text"));
        // The second Next sends the accept for task 10, and a third closes the dialog.
        Tap(dialog, "NextBtn");
        CGMobileTaskReq accept = Sent<CGMobileTaskReq>();
        Assert.Equal(10u, accept.taskID);
        Assert.Equal((int)CGMobileTaskReq.EReqType.Accept, accept.reqType);
        Tap(dialog, "NextBtn");
        Assert.Null(View<DialogUI>());

        // Done: the guide walks back by itself, and the talk's last section offers the rewards.
        GCMobileCurrentTaskInfo done = new GCMobileCurrentTaskInfo();
        done.playerTaskInfo.currentTaskID = 10;
        done.playerTaskInfo.currentTaskStatus = (uint)EMobileTaskStatus.EMobileTaskCondFulfiled;
        // With task 10 fulfilled, the dialog reopens by itself within two frames, and one Next
        // reaches the award section.
        Feed(done);
        EngineLoop.RunFrames(2);
        dialog = View<DialogUI>();
        Tap(dialog, "NextBtn");
        Assert.True(dialog.Find("AwardBtn").gameObject.activeSelf);
        Tap(dialog, "AwardBtn");
        // The submit is the next task request after the accept.
        CGMobileTaskReq submit = Sent(accept);
        Assert.Equal((int)CGMobileTaskReq.EReqType.Submit, submit.reqType);
    }

    [Fact]
    public void LevelStarterSetsUpTheLoadedLevelsObjectsAndItsStatistics()
    {
        GameDirector director = EnterTown(30);
        // The town's level object has no Statistics, so the level's copy must come with the
        // switch.
        Assert.Null(_Level.Instance().GetComponent<Statistics>());
        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = 1001 });
        Assert.True(RunUntil(() => director.CurGameState is GameStatePlay, 60));

        // The design works come from the level's bundle; they hold no manager, so the level gets one.
        GameObject level = _Level.Instance().gameObject;
        LevelObjectManager objects = level.GetComponent<LevelObjectManager>();
        // The manager added to the level holds the same design works as the static DesignWorks.
        Assert.Same(objects.m_DesignWorks, LevelObjectManager.DesignWorks);
        Assert.Equal("DesignWorks", objects.m_DesignWorks.name);
        Assert.Equal(1001, _Level.Instance().Config.ID);

        Statistics stats = level.GetComponent<Statistics>();
        Assert.True(stats.Show_Stats);
        // ShowDebugText is static, so the finally block puts it back whatever the asserts do, and
        // later tests start without it.
        Statistics.ShowDebugText = true;
        try
        {
            EngineLoop.RunFrames(20);
            // After twenty frames the measured rate is 30 frames a second.
            Assert.Equal(30f, stats.fps, 1);
            Assert.StartsWith("Status:", Statistics.DebugText1);
        }
        finally
        {
            Statistics.ShowDebugText = false;
        }
    }

    [Fact]
    public void TheHerosHitsOnTheCastlesBossLandAndItsDeathGoesToTheServerWithTheFightReport()
    {
        // From a level the castle loads at once (from the town, once its match screen ends).
        EnterTown(30);
        EnterLevel(1001);
        EnterLevel(2014);
        EngineLoop.RunFrame();
        // The castle's boss stands at its spawner from the start; the stand-in's level 30 warrior
        // and the boss are as their rows make them.
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        // Single shows the boss is the only monster at the start.
        Monster boss = ActorManager.Instance().Monsters.Values.Single();
        Assert.Equal(ESpecialMonsterType.BloodCastleBoss, boss.SpecialMonsterType);
        Assert.Equal(new Vector3(0, 0, 30), boss.Position);
        Assert.Equal(2200, hero.ActorData.MaxHP);
        Assert.Equal(1500, boss.ActorData.HP);

        // The stick straight ahead at (0, 100) walks the hero to within 2.5 units of the boss at z
        // = 30, with up to ten seconds allowed.
        WorldLevelTests.Stick(0, 100);
        Assert.True(RunUntil(() => Vector3.Distance(hero.Position, boss.Position) < 2.5f, 10 * 30));
        WorldLevelTests.Release();
        Transform battle = View<MainBattleUI>();
        // Attack is tapped every frame. The first hit must land within 60 frames and the kill
        // within 900.
        Assert.True(RunUntil(() => { Tap(battle, "AttackBtn"); return boss.ActorData.HP < 1500; }, 60));
        Assert.True(RunUntil(() => { Tap(battle, "AttackBtn"); return !boss.IsAlive; }, 30 * 30));
        // The boss death goes out with type 2, followed by the fight report.
        Assert.Equal(2u, Sent<CGMobileCopyBossDie>().bossTypeID);
        Sent<CGSoloCopyFightReport>();
    }

    [Fact]
    public void AClientRunLevelsGoldDropsFromItsMonstersIsPickedUpAndGoesToTheServerWithTheBossKill()
    {
        EnterTown(30);
        EnterLevel(1001);
        // The level's money and experience, shared among two monsters that the server spawns.
        Feed(new GCCopyProcDropMoneyExp() { moneyNum = 301, expNum = 41, monsterNum = 2 });
        Transform battle = View<MainBattleUI>();
        Monster goblin = SpawnMonster(1, 7600, 2, 0);
        Assert.True(RunUntil(() => { Tap(battle, "AttackBtn"); return !goblin.IsAlive; }, 300));
        // The goblin's gold carries its 150 share and is picked up within 90 frames.
        PickableItem gold = Object.FindObjectOfType<PickableItem>();
        Assert.Equal(150, gold.LocalDropMoney);
        Assert.True(RunUntil(() => !gold.gameObject.activeInHierarchy, 3 * 30));

        Monster boss = SpawnMonster(2, 7601, 2, 0);
        Assert.True(RunUntil(() => { Tap(battle, "AttackBtn"); return !boss.IsAlive; }, 300));
        // The boss kill sends the gathered 150 money and 20 exp, then the boss death. The boss's
        // own 151 gold lies on the ground.
        CGIncopyMoneyExpGainReq gain = Sent<CGIncopyMoneyExpGainReq>();
        Assert.Equal(150u, gain.moneyNum);
        Assert.Equal(20u, gain.expNum);
        Sent<CGMobileCopyBossDie>();
        Assert.Equal(151, Object.FindObjectOfType<PickableItem>().LocalDropMoney);
    }

    [Fact]
    public void APoisonTheServerPutsOnTheHeroTakesTwoPercentOfHisMaxHPEachSecond()
    {
        EnterTown(30);
        EnterLevel(1001);
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        Feed(new GCEnterMap() { playerID = hero.ID, mapID = 1001, isSrvLogic = true });
        Feed(new GCNewLogicBuffStart() { targeterID = hero.ID, buffIssuerID = hero.ID, buffTypeID = 2 });
        // Buff type 2 takes 2% of the 2200 max, 44, at once, and another 44 a second later,
        // leaving 2112.
        Assert.Equal(2200 - 44, hero.ActorData.HP);
        Wait(1);
        Assert.Equal(2200 - 88, hero.ActorData.HP);
    }

    [Fact]
    public void LevelStatisticsCountTheHerosBestHitCombosAndKillsAndGoToTheServerWithTheBossKill()
    {
        EnterTown(30);
        EnterLevel(1001);
        LevelStatistics stats = LevelStatistics.Instance();
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        Monster goblin = SpawnMonster(1, 7500, 3, 0);
        Monster boss = SpawnMonster(2, 7501, 5, 0);
        // Both monsters are paused, so only the damage calls below feed the statistics.
        goblin.SetInputPaused(true);
        boss.SetInputPaused(true);

        // 50 and then 120 land on the goblin, the second after it is marked dead. That gives one
        // kill, a max damage of 120 and a two-hit combo.
        stats.OnDamage(hero, goblin, 50, ECriticalType.Common, false, false);
        goblin.IsAlive = false;
        stats.OnDamage(hero, goblin, 120, ECriticalType.Common, false, false);
        // The goblin's 30 on the hero with the block flag set counts one block and 30 hurt.
        stats.OnDamage(goblin, hero, 30, ECriticalType.Common, true, false);
        // After four seconds the hit on the boss does not extend the combo, so MaxHit stays 2.
        EngineLoop.RunFrames(4 * 30);
        stats.OnDamage(hero, boss, 10, ECriticalType.Common, false, false);
        Assert.Equal(120u, stats.MaxDamage);
        Assert.Equal(1u, stats.KillCount);
        Assert.Equal(2u, stats.MaxHit);
        Assert.Equal(30u, stats.HurtAccumulate);
        Assert.Equal(1u, stats.PlayerBlockTimes);
        Assert.Equal(1u, stats.LevelKillMonsterInfo[0].Single().monsterNum);

        // The goblin's hit on the hero goes into the report.
        hero.BeAttacked(goblin, 30);
        boss.ActorData.MaxHP = boss.ActorData.HP = 100;
        // Two 50 hits kill the boss at 100 HP, and the report goes out with the kill: max damage
        // 120, combo 2, one hurt entry.
        boss.BeAttacked(hero, 50u);
        boss.BeAttacked(hero, 50u);
        CGSoloCopyFightReport report = Sent<CGSoloCopyFightReport>();
        Assert.Equal(120u, report.maxDmgVal);
        Assert.Equal(2u, report.maxContHitNum);
        Assert.Equal(1u, report.reportHurtInfoNum);
        // The server's death result for boss 7501 is fed after the report.
        Feed(new GCMobileCopyObjDieRst() { rst = true, beKilledInsID = 7501, beKilledTypeID = 2 });
    }

    // The victory screen, the tower's floors and the boss death's resend, from the program's start.
    [Fact]
    public void ATapOnTheVictoryScreenAtOnceLeavesTheLevelAndItsStarsEndWithIt()
    {
        GameDirector director = EnterTown(30);
        EnterLevel(1001);
        // Three stars are shown. 0.3 s later the reward button leaves the level at once.
        Feed(new GCMobileCopyScore() { starNum = 3, moneyNum = 100, expNum = 50 });
        Wait(0.3f);
        Tap(View<LevelClearingUI>(), "GetRewardBtn");
        Assert.Equal(1001u, Sent<CGMobileLeaveCopyReq>().curMapID);
        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = 1401 });
        Assert.True(RunUntil(() => director.CurGameState is GameStateCity, 200));
        // Two more seconds pass in the town, and m_Exceptions must still be empty.
        Wait(2);
        Assert.Empty(m_Exceptions);
    }

    [Fact]
    public void TheTowersFloorPagesListEveryFloorUpToTheTop()
    {
        EnterTown(30);
        Tap(View<MainUI>(), "ActivityBtn");
        Tap(View<ActivityUI>(), "TowerBtn");
        Sent<CGGetTowerInfoReq>();
        Feed(new GCGetSelfTowerInfoRes());
        // The server's pages of 7 floors, from the first to the one that ends at the top.
        for (uint from = 1; from <= Helper.TOWER_MAX_LAYER; from += 7)
        {
            GCGetTowerInfoRes page = new GCGetTowerInfoRes();
            for (uint i = 0; i < 7; i++)
            {
                // Each page starts at from, but never past TOWER_MAX_LAYER - 6. With 100 floors,
                // the last page (from 99) starts at 94 and lists 94 to 100, overlapping the page
                // before.
                page.occupantInfo[i].floor = System.Math.Min(from, Helper.TOWER_MAX_LAYER - 6) + i;
            }
            Feed(page);
        }
        UIVisitor[] rows = View<TowerUI>().Find("Floors").GetComponentsInChildren<UIVisitor>();
        // Despite the overlap there is one row per floor, 1 to 100 in order. Floor 100's occupant
        // is Tower Brute.
        Assert.Equal(Enumerable.Range(1, 100).Select(f => f.ToString()), rows.Select(r => r.labels[0].text));
        Assert.Equal("Tower Brute", rows[99].labels[1].text);
    }

    [Fact]
    public void LeavingALevelWhoseBossDiedThrowsNothingLater()
    {
        GameDirector director = EnterTown(30);
        EnterLevel(1001);
        // A 100000 hit kills the 100-HP boss at once, and its death is reported.
        SpawnMonster(2, 7602, 2, 0).BeAttacked(ActorManager.Instance().LocalPlayer, 100000u);
        Sent<CGMobileCopyBossDie>();
        Tap(View<MainBattleUI>(), "ExitBtn");
        Sent<CGMobileLeaveCopyReq>();
        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = 1401 });
        Assert.True(RunUntil(() => director.CurGameState is GameStateCity, 200));
        // Four seconds in the town must pass with no exception recorded.
        Wait(4);
        Assert.Empty(m_Exceptions);
    }

    [Fact]
    public void AMoveCheckTheServerAsksForIsAnsweredWithThePathsLengthInHundredths()
    {
        EnterTown(30);
        EnterLevel(1001);
        // Check index 7 is echoed back. The path from the hero at the origin to (3, 4) is 5 units,
        // sent as 500 hundredths.
        Feed(new GCMobileCopyMoveInfoCheckReq() { endPos = new PosInMsg_CSharp() { intX = 300, intZ = 400 }, toCheckIndex = 7 });
        CGMobileCopyMoveInfoCheckRst check = Sent<CGMobileCopyMoveInfoCheckRst>();
        Assert.Equal(7u, check.toCheckIndex);
        Assert.Equal(500u, check.checkResult);
    }
}
