/*
 * Each test enters the town at hero level 30, goes into one level by its ID, and checks the policy
 * the play state picks and the rule that sets it apart. Server events are fed as messages. The
 * client's answers are read back with Sent, or shown absent with m_Server.Received. Frame counts
 * at 30 frames a second stand for the timers. ForAllActors checks a condition on every actor the
 * manager lists and follows each end message to show that all input is paused. StartEscort is the
 * shared path into the escort level for two tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Each kind of level keeps its own rules (its policy); one test a policy's defining rule.
public class LevelPolicyTests : LevelTest
{
    /// <summary>
    /// Applies the check to every actor ActorManager lists, so one paused-input check covers the
    /// whole level.
    /// </summary>
    static void ForAllActors(System.Action<Actor> check)
    {
        foreach (Actor actor in ActorManager.Instance().Actors)
        {
            check(actor);
        }
    }

    [Fact]
    public void DuelSidesStandAtTheirEntriesAndTheServersEndStopsThemOnTheResult()
    {
        EnterTown(30);
        GameStatePlay play = EnterLevel(2004);
        Assert.IsType<GamePolicyPVP>(play.GamePolicy);
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        // The hero takes the first entry, at x = -6 on team 1. A player who appears later takes
        // the other, at x = 6 on team 2.
        Assert.Equal(new Vector3(-6, 0, 0), hero.Position);
        Assert.Equal(1, hero.ActorData.TeamID);
        RemotePlayer rival = Appear(601, "Rival");
        Assert.Equal(new Vector3(6, 0, 0), rival.Position);
        Assert.Equal(2, rival.ActorData.TeamID);

        // winOrLost 1 ends the duel, and every actor's input is paused before any frame runs.
        Feed(new GCMobilePvpFightEnd() { winOrLost = 1 });
        ForAllActors(actor => Assert.True(actor.IsInputPaused()));
        // The duel began with no challenge left (the hero has none): a win without award, whose
        // hint that a tap leaves comes all the same.
        Assert.True(RunUntil(() => View<LevelClearingUI>().Find("m_hit_Hint_Root").gameObject.activeSelf, 400));
    }

    [Fact]
    public void AUnionFighterRisesFreeWhenTheRebornCountdownEnds()
    {
        EnterTown(30);
        EnterLevel(2015);
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        hero.ActorData.MaxHP = hero.ActorData.HP = 100;
        hero.BeAttacked(null, 100u);
        EngineLoop.RunFrames(3);
        Transform reborn = View<RebornUI>();
        // The union fighter gets no rebirth buttons, only the countdown, and no rebirth is asked
        // for while it runs.
        Assert.False(reborn.Find("Buttons").gameObject.activeSelf);
        Assert.True(reborn.Find("Time").gameObject.activeSelf);
        Assert.Null(m_Server.Received<CGMobileCopyRebirth>());
        // 305 frames is just over ten seconds, so the countdown has ended and a free rebirth has
        // gone out without any tap.
        EngineLoop.RunFrames(10 * 30 + 5);
        Assert.Equal((int)ERebirthType.E_REBIRTH_FREE, Sent<CGMobileCopyRebirth>().rebirthType);
    }

    [Fact]
    public void TheGoldenCastleWarsEndStopsEveryoneAndLeaves()
    {
        EnterTown(30);
        EnterLevel(2016);
        Feed(new GCGoldenHallFightEnd());
        ForAllActors(actor => Assert.True(actor.IsInputPaused()));
        // The leave names the level being left, 2016.
        Assert.Equal(2016u, Sent<CGMobileLeaveCopyReq>().curMapID);
    }

    [Fact]
    public void TheBossBarFollowsTheServersRankingAndTheWinStopsTheFight()
    {
        EnterTown(30);
        GameStatePlay play = EnterLevel(2008);
        Assert.IsType<GamePolicyUnionBoss>(play.GamePolicy);
        // The boss is spawned with 50000 HP. The ranking's bossHpLeft of 30000 then overwrites it,
        // so the boss's HP follows the server.
        Monster boss = SpawnMonster(3, 7100, 0, 5, 50000);
        GCMobileUnionBossFightingNewRank rank = new GCMobileUnionBossFightingNewRank() { bossType = (uint)EBossFightType.E_BFT_UNIONBOSS, bossHpMax = 50000, bossHpLeft = 30000, curPlayerNum = 3 };
        rank.selfRankInfo.playerRank = 1;
        Feed(rank);
        Assert.Equal(30000, boss.ActorData.HP);
        Transform hud = View<BattleHUDUI>();
        Assert.True(hud.Find("BossHP").gameObject.activeSelf);

        // A succeeded end pauses all input and opens the clearing screen.
        Feed(new GCMobileUnionBossFightingEnd() { isSucceed = true });
        ForAllActors(actor => Assert.True(actor.IsInputPaused()));
        Assert.NotNull(View<LevelClearingUI>());
    }

    [Fact]
    public void AKingdomBossFightersBuffsAreClosedAtTheirMaxAndTheLostFightShowsHisRankAndDamageRewards()
    {
        EnterTown(30);
        // Boss index 2 goes straight into the request's bossIndex before the level is entered.
        GUIGlobalEventHandler.Instance().RequestEnterDungeonBossFight(2, 0);
        Assert.Equal(2u, Sent<CGMobileUnionBossFightingReq>().bossIndex);
        EnterLevel(2009);
        // The Lich King's buffs stand at their max (none).
        Tap(View<BattleHUDUI>(), "BossBuff/GoldBtn");
        // Received returns null, because the tap on a button at its max sends no buy.
        Assert.Null(m_Server.Received<CG_Mobile_BossBuyBuffReq>());

        // The reward notice comes before the end, so the failure screen can show its 700 gold and
        // 90 exp.
        Feed(new GCMobileGeneralRewardNtf() { rewardType = GeneralRewardType.EGeneralRewardType_Boss_Offensive_Rank, gold = 700, exp = 90 });
        GCMobileUnionBossFightingNewRank rank = new GCMobileUnionBossFightingNewRank() { bossType = (uint)EBossFightType.E_BFT_UNIONBOSS, bossHpMax = 1000, bossHpLeft = 400 };
        // A playerRank of 4 appears on the failure screen as 5, one above the value sent.
        rank.selfRankInfo.playerRank = 4;
        Feed(rank);
        Feed(new GCMobileUnionBossFightingEnd() { isSucceed = false });
        Transform failure = View<LevelFailureUI>();
        Assert.Equal("5", Label(failure, "Rank"));
        Assert.Equal("700", Label(failure, "HurtReward"));
        Assert.Equal("90", Label(failure, "HurtExp"));
        ForAllActors(actor => Assert.True(actor.IsInputPaused()));
    }

    [Fact]
    public void AWorldBossFighterBuysABuffAndTheQuizPausesTheBossAndJudgesTheSideTheHeroStandsOn()
    {
        EnterTown(30);
        GUIGlobalEventHandler.Instance().EnterWorldBossLevelReq(1);
        Assert.Equal(1, Sent<CG_Mobile_JoinWorldBossFightReq>().worldBossId);
        // The join result names world boss 1, the same ID asked for, before the level is entered.
        Feed(new GC_Mobile_JoinWorldBossFightRst() { responseCode = 53000, worldBossId = 1 });
        EnterLevel(2011);
        Transform hud = View<BattleHUDUI>();
        Tap(hud, "BossBuff/CrystalBtn");
        // The crystal buy goes out with useGoldCoin 0. The gold button stays disabled until the
        // server's result arrives.
        CG_Mobile_BossBuyBuffReq crystal = Sent<CG_Mobile_BossBuyBuffReq>();
        Assert.Equal(0, crystal.useGoldCoin);
        Assert.False(hud.Find("BossBuff/GoldBtn").GetComponent<UIButton>().isEnabled);
        // Bought (the Fury), short of the max: both buttons take a buy again.
        Feed(new GC_Mobile_BossBuyBuffRst() { responseCode = (uint)EWorldBossBuyBuffResponseCode.E_WBBBRC_SUCCESS, buffIndex = 0, buffId = 1 });
        Tap(hud, "BossBuff/GoldBtn");
        // The next buy request after the crystal one carries useGoldCoin 1.
        Assert.Equal(1, Sent(crystal).useGoldCoin);
        Monster boss = SpawnMonster(3, 7200, 0, 10, 90000);
        Feed(new GC_Mobile_AskWorldBossQuestion() { questionId = 1 });
        // A question pauses the boss's AI at once.
        Assert.True(boss.AIPaused);

        // The question's ten seconds are up: the walls part the field, and a second later the side
        // the hero stands on is his answer (left: the first, which is right).
        ActorManager.Instance().LocalPlayer.OnTeleport(new Vector3(-4, 0, 0));
        Assert.True(hud.Find("Question").gameObject.activeSelf);
        // Wait(10) covers the question's ten seconds, which hides the question.
        Wait(10);
        Assert.False(hud.Find("Question").gameObject.activeSelf);
        // 35 frames is a little over the further second. After it the reply has gone out with
        // question 1 judged right from the hero's x of -4.
        EngineLoop.RunFrames(35);
        CG_Mobile_ReplyWorldBossQuestion reply = Sent<CG_Mobile_ReplyWorldBossQuestion>();
        Assert.Equal(1, reply.questionId);
        Assert.True(reply.isRight);
        Assert.True(boss.AIPaused);
        // The boss stays paused after the reply and resumes only after 125 more frames, about four
        // seconds.
        EngineLoop.RunFrames(4 * 30 + 5);
        Assert.False(boss.AIPaused);
    }

    [Fact]
    public void WhenTheBloodCastlesTimeRunsOutEveryoneStopsAndTheRewardIsAskedFor()
    {
        EnterTown(30);
        // Entering the castle from level 1001 loads it at once, instead of through the town's
        // match screen.
        EnterLevel(1001);
        EnterLevel(2014);
        uint uiNow = (uint)(GameInfo.Instance().CurrentTime - GameInfo.Instance().CurTimeZone).TotalSeconds;
        // The end time is now plus 5 seconds, on the same CurTimeZone base as uiNow.
        Feed(new GCBloodyCastleTimeoutNoti() { timeoutTimestamp = uiNow + 5 });
        Assert.True(View<MainBattleUI>().Find("BloodCastle").gameObject.activeSelf);
        // Nothing is asked within the first 60 frames. Within 45 more the forced reward request
        // has gone out.
        EngineLoop.RunFrames(60);
        Assert.Null(m_Server.Received<CGBloodyCastleForceGetRewardReq>());
        EngineLoop.RunFrames(45);
        Sent<CGBloodyCastleForceGetRewardReq>();
        ForAllActors(actor => Assert.True(actor.IsInputPaused()));
        // The level's Reactor is disabled along with the stop.
        Assert.False(_Level.Instance().GetComponent<Reactor>().enabled);
    }

    [Fact]
    public void DevilSquareWavesComeOnceTheServerOpensTheirRegionEndWhenAllAreDeadAndLeavingTakesTheReward()
    {
        // A level 30 hero fights the waves of devil square level 2.
        EnterTown(30);
        EnterLevel(2012);
        // Entering asks for region 0 before anything spawns. The request is kept so the next one
        // can be taken after it.
        CGMobileRegionEndReq first = Sent<CGMobileRegionEndReq>();
        Assert.Equal(0, first.rgnID);
        System.Collections.Generic.List<Vector3> spawned = new System.Collections.Generic.List<Vector3>();
        // The listener is added before the region's result, so every spawn's position is caught.
        GamePlayEvent.Instance().OnMonsterSpawned += monster => spawned.Add(monster.Position);
        Feed(new GCMobileRegionEndRst() { isSucceed = true, rgnID = 0 });
        // Four seconds after the result, six monsters stand between 7.9 and 15.1 units from the
        // origin.
        EngineLoop.RunFrames(3 * 30 + 30);
        Assert.Equal(6, spawned.Count);
        Assert.All(spawned, pos => Assert.InRange(pos.magnitude, 7.9f, 15.1f));

        // ToArray copies the monsters first, so the loop does not read the collection while their
        // deaths may change it.
        foreach (Monster monster in ActorManager.Instance().Monsters.Values.ToArray())
        {
            monster.BeAttacked(null, 100000u);
        }
        // 70 frames after the deaths, the next region, 1, is asked for.
        EngineLoop.RunFrames(2 * 30 + 10);
        Assert.Equal(1, Sent(first).rgnID);

        // Leaving the square ends it with its reward rather than a plain leave.
        Tap(View<MainBattleUI>(), "ExitBtn");
        Sent<CGMobileDevilSquareForceGetRewardReq>();
        // No plain leave request is sent at all.
        Assert.Null(m_Server.Received<CGMobileLeaveCopyReq>());
    }

    [Fact]
    public void ATowerFloorsWaveStandsOnAnArcAroundTheHeroInTheFloorsLight()
    {
        EnterTown(30);
        Feed(new GCGetSelfTowerInfoRes() { selfChallengePVETowerNum = 0 });
        // The hero's tower info comes first, and the tower is started from the town before the
        // floor's level loads.
        GUIGlobalEventHandler.Instance().TowerStart(1);
        EnterLevel(2003);
        // The floor's light sets the ambient colour on entry.
        Assert.Equal(new Color(0.5f, 0.25f, 0, 1), RenderSettings.ambientLight);
        System.Collections.Generic.List<Vector3> wave = new System.Collections.Generic.List<Vector3>();
        GamePlayEvent.Instance().OnMonsterSpawned += monster => wave.Add(monster.Position);
        // 3 * 30 + 2 * 30 + 10 frames is five and a third seconds, by which time all four wave
        // monsters have spawned.
        GUIGlobalEventHandler.Instance().TowerStartDirect();
        EngineLoop.RunFrames(3 * 30 + 2 * 30 + 10);
        Assert.Equal(4, wave.Count);
        for (int i = 0; i < 4; i++)
        {
            // The wave spreads over -90, -30, 30 and 90 degrees about the up axis at 5.5 units.
            // The first stands at (-5.5, 0, 0) and the second at about (-2.75, 0, 4.76). Only x
            // and z are compared, to two decimals.
            Vector3 expected = Quaternion.AngleAxis(-90 + 60 * i, Vector3.up) * Vector3.forward * 5.5f;
            Assert.Equal(expected.x, wave[i].x, 2);
            Assert.Equal(expected.z, wave[i].z, 2);
        }
    }

    [Fact]
    public void AFloorTheServerCountsDoneIsTheHerosBestTowerFloor()
    {
        EnterTown(30);
        Feed(new GCGetSelfTowerInfoRes());
        // Result 38016 leaves the best floor at 0. The same floor with 38015 is recorded as 4.
        Feed(new GCCompleteFloorRes() { result = 38016, completeFloor = 4 });
        Assert.Equal(0u, TowerInfo.Instance().LocalTowerInfo.uiPVEFloor);
        Feed(new GCCompleteFloorRes() { result = 38015, completeFloor = 4 });
        Assert.Equal(4u, TowerInfo.Instance().LocalTowerInfo.uiPVEFloor);
    }

    [Fact]
    public void SacredRuinsSidesCountFromTheHerosGroupAndHisEntryIsHisGroups()
    {
        EnterTown(30);
        GameStatePlay play = EnterLevel(2019);
        Assert.IsType<GamePolicySacredRuins>(play.GamePolicy);
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        // The hero enters at (25, 0, 0) on team 1. A player of the default group 0 joins team 1,
        // and one of the blue group joins team 2.
        Assert.Equal(new Vector3(25, 0, 0), hero.Position);
        Assert.Equal(1, hero.ActorData.TeamID);
        Assert.Equal(1, Appear(611, "Friend").ActorData.TeamID);
        Assert.Equal(2, Appear(612, "Foe", (uint)ECrossBattleGroupType.ECBGT_BLUE_TEAM).ActorData.TeamID);
    }

    // Starts an escort from the town the way its screen asks for it, and enters its level.
    void StartEscort()
    {
        EnterTown(30);
        // The escort info comes first, then the request and its result, and only then the level
        // switch.
        Feed(new GCGetSelfEscortInfoRst());
        GUIGlobalEventHandler.Instance().RequestStartEscortOrPlunder(true, 0, 1, false);
        Sent<CGStartEscortOrPlunderReq>();
        Feed(new GCStartEscortOrPlunderRst() { rst = 82000, isEscort = true });
        EnterLevel(2017);
    }

    [Fact]
    public void TheEscortCartsBarsFollowTheServersHurtsAndItsFailureEndsTheRun()
    {
        StartEscort();
        Assert.Equal(Vector3.zero, ActorManager.Instance().LocalPlayer.Position);
        // The cart is monster type 4 at the origin, where the hero also stands. After a frame it
        // is on team 1 and its goblins hold 3000 HP.
        Monster cart = SpawnMonster(4, 7300, 0, 0);
        EngineLoop.RunFrame();
        Assert.Equal(1, cart.ActorData.TeamID);
        Assert.Equal(3000, cart.m_BlackBoard.GetIntValue("GoblinsHP"));

        // The hurts come off each bar's full value. 3000 less 1000 leaves 2000 for the goblins,
        // and the carriage's 2500 leaves 7500 of 10000.
        Feed(new GCEscortObjChangeNtf() { goblingsTotalHurt = 1000, carrierTotalHurt = 2500 });
        Assert.Equal(2000, cart.m_BlackBoard.GetIntValue("GoblinsHP"));
        Assert.Equal(7500, cart.m_BlackBoard.GetIntValue("CarriageHP"));

        // A failed escort kills the cart and pauses everyone.
        Feed(new GCEscortResultNtf() { result = (int)EscortResultType.EscortResult_EscortFail });
        Assert.False(cart.IsAlive);
        ForAllActors(actor => Assert.True(actor.IsInputPaused()));
    }

    [Fact]
    public void TheNewbieRoadFadesInOnceTheHeroStandsInIt()
    {
        EnterTown(30);
        EnterLevel(2010);
        // On entry the mask is nearly opaque. Within 40 frames the fading view is gone.
        Assert.True(View<FadingUI>().Find("Mask").GetComponent<UISprite>().alpha > 0.9f);
        EngineLoop.RunFrames(40);
        Assert.Null(View<FadingUI>());
    }

    [Fact]
    public void AClearedCopyStopsEveryoneAndShowsTheScoreWithTheBossDrops()
    {
        EnterTown(30);
        GameStatePlay play = EnterLevel(1001);
        Monster boss = SpawnMonster(2, 7400, 5, 5);
        // The drop names the boss's instance 7400. Its item is not put on the ground but kept once
        // in the play state's boss drop list.
        GCMobilePickableItems drop = new GCMobilePickableItems() { monsterID = 7400 };
        drop.pickableItems[0].resItemInfo = new ItemInMsg_CSharp() { itemUID = 950, itemType = 5001, itemDurableOrNum = 1 };
        Feed(drop);
        EngineLoop.RunFrames(5);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<PickableItem>());
        Assert.Equal(5001u, play.bossDropItems.Single().Cfg.id);

        // The score ends the copy, with all input paused and the clearing view open.
        Feed(new GCMobileCopyScore() { starNum = 2, moneyNum = 300, expNum = 80, timeUsed = 95 });
        ForAllActors(actor => Assert.True(actor.IsInputPaused()));
        Assert.NotNull(View<LevelClearingUI>());
    }

    [Fact]
    public void TheCrystalLandGathersTheCrystalTheHeroStandsByAndKeepsTheServersGatherNews()
    {
        EnterTown(30);
        EnterLevel(2018);
        GameObject crystal = new GameObject("Crystal");
        crystal.transform.position = new Vector3(2, 0, 1);
        // The crystal object carries ID 5, the instance ID the server's crystal list names.
        crystal.AddComponent<GatherableItem>().ID = 5;
        GCCrystalGatherCrystalInfo crystals = new GCCrystalGatherCrystalInfo() { validEleNum = 1 };
        crystals.crystalArray[0].crystalInsID = 5;
        crystals.crystalArray[0].crystalTypeID = 2;
        Feed(crystals);
        // The crystal info is keyed by instance ID 5 and keeps type 2.
        Assert.Equal(2u, TSingleton<CrystalLandInfo>.Instance().m_dictCrystalInfo[5].crystalTypeID);

        Assert.True(RunUntil(() => ActorManager.Instance().LocalPlayer.State == EActorState.Move, 100));
        GUIGlobalEventHandler.Instance().StartCollectCrystalLandInBattle(crystal.transform);
        Assert.Equal(5u, Sent<CGCrystalGatherOpReq>().opTgtID);
        GCCrystalGatherPlayerInfo gather = new GCCrystalGatherPlayerInfo();
        gather.playerCrystalGatherInfo.playerID = MyPlayerInfo.Instance().ID;
        gather.playerCrystalGatherInfo.crystalGatherTgtID = 5;
        // 2500 ticks read back as 2.5 seconds.
        gather.playerCrystalGatherInfo.crystalGatherLeftTick = 2500;
        Feed(gather);
        Assert.Equal(5u, MyPlayerInfo.Instance().GatherTargetID);
        Assert.Equal(2.5f, MyPlayerInfo.Instance().GatherLeftTimeInSeconds);

        // Returning to the town clears the crystal list.
        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = 1401 });
        Assert.True(RunUntil(() => GameStateCity.Instance() != null, 100));
        Assert.Empty(TSingleton<CrystalLandInfo>.Instance().m_dictCrystalInfo);
    }

    [Fact]
    public void ATowerChallengeIsShownAsTheServerDecidedItAndGoesBackToTheTower()
    {
        GameDirector director = EnterTown(30);
        // A challenge result whose winner is the hero's own role ID plays out as an automatic
        // duel, with no map switch fed by the test.
        GCChallengeTowerRes challenge = new GCChallengeTowerRes() { result = 0, floor = 3, winnerID = MyPlayerInfo.Instance().RoleID };
        challenge.remotePlayerInfo.playerID = 801;
        challenge.remotePlayerInfo.roleUID = 801;
        challenge.remotePlayerInfo.playerRoleName = "Occupant";
        Feed(challenge);
        Assert.True(RunUntil(() => GameStatePlay.Instance() != null && _Level.Instance() != null, 100));
        Assert.IsType<GamePolicyAutoPVP>(GameStatePlay.Instance().GamePolicy);
        Assert.Equal("Occupant", Label(View<AutoPVPUI>(), "Right/Name"));
        // Within 300 frames the duel ends, the client is back in the town, and it asks again for
        // tower info.
        Assert.True(RunUntil(() => director.CurGameState is GameStateCity, 300));
        Assert.Null(View<AutoPVPUI>());
        Sent<CGGetTowerInfoReq>();
    }

    [Fact]
    public void ABloodCastleEndTimeAlreadyReachedEndsItAtOnce()
    {
        EnterTown(30);
        EnterLevel(1001);
        EnterLevel(2014);
        uint uiNow = (uint)(GameInfo.Instance().CurrentTime - GameInfo.Instance().CurTimeZone).TotalSeconds;
        // An end time equal to now sends the reward request at once, with no frames run.
        Feed(new GCBloodyCastleTimeoutNoti() { timeoutTimestamp = uiNow });
        Sent<CGBloodyCastleForceGetRewardReq>();
    }

    [Fact]
    public void TheEscortsTimerShowsTheSecondsLeftOfItsThreeMinutes()
    {
        StartEscort();
        SpawnMonster(4, 7300, 0, 0);
        // 180 seconds less the 30000 ms reported leaves 150 s, or 02:30. With a frame's time gone
        // as well, the label reads 02:29.
        Feed(new GCEscortObjChangeNtf() { escortDurationTime = 30000 });
        EngineLoop.RunFrame();
        Assert.Equal("02:29", Label(View<MainBattleUI>(), "LevelTime"));
    }

    [Fact]
    public void ASacredRuinsPlayerGathersARelicNotYetShownHere()
    {
        EnterTown(30);
        EnterLevel(2019);
        RemotePlayer friend = Appear(611, "Friend");
        EngineLoop.RunFrames(3);
        GCCrossBattlePlayerInfoNoti gather = new GCCrossBattlePlayerInfoNoti();
        gather.playerInfo.playerID = 611;
        // The friend's status is collecting, aimed at relic 99, which the client has never been
        // told of. The friend still goes into the Gather state.
        gather.playerInfo.playerStatus = (int)ECrossBattlePlayerStatusType.ECBPST_COLLECT_HALIDOM;
        gather.playerInfo.opTgtID = 99;
        gather.playerInfo.opEndTime = 3000;
        Feed(gather);
        Assert.Equal(EActorState.Gather, friend.State);
    }
}
