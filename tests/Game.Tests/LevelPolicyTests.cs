using System.Linq;
using UnityEngine;
using Xunit;

// Each kind of level keeps its own rules (its policy); one test a policy's defining rule.
public class LevelPolicyTests : LevelTest
{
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
        EnterTown();
        GameStatePlay play = EnterLevel(2004);
        Assert.IsType<GamePolicyPVP>(play.GamePolicy);
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        Assert.Equal(new Vector3(-6, 0, 0), hero.Position);
        Assert.Equal(1, hero.ActorData.TeamID);
        RemotePlayer rival = Appear(601, "Rival");
        Assert.Equal(new Vector3(6, 0, 0), rival.Position);
        Assert.Equal(2, rival.ActorData.TeamID);

        Feed(new GCMobilePvpFightEnd() { winOrLost = 1 });
        ForAllActors(actor => Assert.True(actor.IsInputPaused()));
        Assert.NotNull(View<LevelClearingUI>());
    }

    [Fact]
    public void AUnionFighterRisesFreeWhenTheRebornCountdownEnds()
    {
        EnterTown();
        EnterLevel(2015);
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        hero.ActorData.MaxHP = hero.ActorData.HP = 100;
        hero.BeAttacked(null, 100u);
        EngineLoop.RunFrames(3);
        Transform reborn = View<RebornUI>();
        Assert.False(reborn.Find("Buttons").gameObject.activeSelf);
        Assert.True(reborn.Find("Time").gameObject.activeSelf);
        Assert.Null(m_Server.Received<CGMobileCopyRebirth>());
        EngineLoop.RunFrames(10 * 30 + 5);
        Assert.Equal((int)ERebirthType.E_REBIRTH_FREE, Sent<CGMobileCopyRebirth>().rebirthType);
    }

    [Fact]
    public void TheGoldenCastleWarsEndStopsEveryoneAndLeaves()
    {
        EnterTown();
        EnterLevel(2016);
        Feed(new GCGoldenHallFightEnd());
        ForAllActors(actor => Assert.True(actor.IsInputPaused()));
        Assert.Equal(2016u, Sent<CGMobileLeaveCopyReq>().curMapID);
    }

    [Fact]
    public void TheBossBarFollowsTheServersRankingAndTheWinStopsTheFight()
    {
        EnterTown();
        GameStatePlay play = EnterLevel(2008);
        Assert.IsType<GamePolicyUnionBoss>(play.GamePolicy);
        Monster boss = SpawnMonster(3, 7100, 0, 5, 50000);
        GCMobileUnionBossFightingNewRank rank = new GCMobileUnionBossFightingNewRank() { bossType = (uint)EBossFightType.E_BFT_UNIONBOSS, bossHpMax = 50000, bossHpLeft = 30000, curPlayerNum = 3 };
        rank.selfRankInfo.playerRank = 1;
        Feed(rank);
        Assert.Equal(30000, boss.ActorData.HP);
        Transform hud = View<BattleHUDUI>();
        Assert.True(hud.Find("BossHP").gameObject.activeSelf);

        Feed(new GCMobileUnionBossFightingEnd() { isSucceed = true });
        ForAllActors(actor => Assert.True(actor.IsInputPaused()));
        Assert.NotNull(View<LevelClearingUI>());
    }
}
