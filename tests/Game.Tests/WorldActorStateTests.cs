/*
 * Puts single actors through the state machine inside an entered level. Each test spawns the hero
 * or a monster, gives it named clips with their lengths, and runs timed frames, so a state is
 * checked once while its clip is still playing and again just after the clip ends. ChangeState's
 * bool result shows whether a state accepts an unforced change at that moment. GamePlayEvent and
 * ActorManager show the state's effects outside the actor.
 */
using UnityEngine;
using Xunit;

// The actor state machine, each state as its own code runs it in a level.
public class WorldActorStateTests : WorldLevelTests
{
    [Fact]
    public void ABossIsBornUnbeatableForItsSpawnClipThenMoves()
    {
        EnterLevel();
        Monster boss = Spawn(2, new Vector3(10, 0, 0));
        // A one-second spawn clip sets the Born window. FirstVisibled starts it, and one frame
        // later the boss is Born and unbeatable.
        Clips(boss, "spawn", 1f, "idle", 1f);
        boss.FirstVisibled();
        EngineLoop.RunFrame();
        Assert.Equal(EActorState.Born, boss.State);
        Assert.True(boss.Unbeatable);

        Frames(0.8f);
        // At 0.8 seconds the clip is still running, so Move is refused. By 1.1 seconds Born has
        // ended on its own in Move, and the boss can be hit.
        Assert.False(boss.ChangeState(EActorState.Move));
        Frames(0.3f);
        Assert.Equal(EActorState.Move, boss.State);
        Assert.False(boss.Unbeatable);
    }

    [Fact]
    public void ADisplayShowsItsClipUnforcedChangesWaitThenItLoopsIdleOrMovesOn()
    {
        LocalPlayer hero = EnterLevel();
        Monster goblin = Spawn(1, new Vector3(10, 0, 0));
        Clips(goblin, "cheer", 1f, "idle", 1f);
        goblin.FirstVisibled();
        // Half a second lets the goblin's own appearance pass before Display is asked for.
        Frames(0.5f);

        ActorStateDisplay.DisplayParam show = new ActorStateDisplay.DisplayParam();
        show.anim = "cheer";
        Assert.True(goblin.ChangeState(EActorState.Display, show));
        // Half a second into the one-second cheer, an unforced Move is refused. At 1.1 seconds the
        // display has ended in Move without any request.
        Frames(0.5f);
        Assert.False(goblin.ChangeState(EActorState.Move));
        Frames(0.6f);
        Assert.Equal(EActorState.Move, goblin.State);

        // With an idle clip given, the display does not end after the cheer: at 1.2 seconds the
        // goblin is still in Display, looping idle, and it now accepts Move.
        show.idleanim = "idle";
        goblin.ChangeState(EActorState.Display, show);
        Frames(1.2f);
        Assert.Equal(EActorState.Display, goblin.State);
        Assert.True(goblin.ChangeState(EActorState.Move));
    }

    [Fact]
    public void AMoveToATargetArrivesAndRaisesItsEvent()
    {
        LocalPlayer hero = EnterLevel();
        int iArrived = 0;
        GamePlayEvent.Instance().OnCustomEvent += (actor, id) => { if (actor == hero) iArrived = id; };
        // (3, 0, 4) lies 5 units from the origin. At speed 5, the arrival event with id 10088 is
        // expected between 0.5 and 1.1 seconds, with the hero within 0.2 of the point.
        hero.ActorEvent.RequestMoveToTarget(new Vector3(3, 0, 4), 5f, 10088);
        Frames(0.5f);
        Assert.Equal(0, iArrived);
        Frames(0.6f);
        Assert.Equal(10088, iArrived);
        Assert.True(Vector3.Distance(new Vector3(3, 0, 4), hero.Position) < 0.2f);
    }

    [Fact]
    public void APatrolWalksToPointsInItsRadiusAroundTheSpawnAndRests()
    {
        EnterLevel();
        Monster goblin = Spawn(1, new Vector3(10, 0, 0));
        goblin.FirstVisibled();
        Frames(0.5f);
        // Patrol with radius 4 around the spawn point (10, 0, 0). Over 300 frames the goblin must
        // leave that point, yet never stray more than 4.01 from it.
        goblin.ChangeState(EActorState.Patrol, 4f);
        float fFarthest = 0f;
        bool bMoved = false;
        for (int i = 0; i < 300; i++)
        {
            EngineLoop.RunFrame();
            fFarthest = Mathf.Max(fFarthest, Vector3.Distance(goblin.Position, new Vector3(10, 0, 0)));
            bMoved |= goblin.Position != new Vector3(10, 0, 0);
        }
        Assert.True(bMoved);
        Assert.True(fFarthest <= 4.01f);
        Assert.Equal(EActorState.Patrol, goblin.State);
        // Asking for Patrol again while already patrolling returns false.
        Assert.False(goblin.ChangeState(EActorState.Patrol, 4f));
    }

    [Fact]
    public void AGatherHoldsTheHeroForItsTimeAndAMoveBreaksIt()
    {
        LocalPlayer hero = EnterLevel();
        // The gather ends in Move on its own, between 1.5 and 2.1 seconds; until then a skill
        // request is refused.
        hero.ChangeState(EActorState.Gather, new ActorStateGather.GatherParam(5, 1f, new Vector3(0, 0, 3)));
        Frames(1.5f);
        Assert.False(hero.ChangeState(EActorState.Skill, new UseSkillParam(0)));
        Assert.Equal(EActorState.Gather, hero.State);
        Frames(0.6f);
        Assert.Equal(EActorState.Move, hero.State);

        hero.ChangeState(EActorState.Gather, new ActorStateGather.GatherParam(5, 1f, new Vector3(0, 0, 3)));
        // A move request ends a gather at once, within the same call.
        hero.ActorEvent.RequestMove(Vector3.right, 5f);
        Assert.Equal(EActorState.Move, hero.State);
    }

    [Fact]
    public void AHitFlinchesForItsClipAndOnlyAPlayerMayCastOutOfIt()
    {
        // The hero's hit clip lasts one second; the goblin's, set below, lasts half a second.
        LocalPlayer hero = EnterLevel(1001, "hit", 1f, "attack1", 1f);
        Monster goblin = Spawn(1, new Vector3(10, 0, 0));
        Clips(goblin, "hit", 0.5f);
        goblin.FirstVisibled();
        Frames(0.5f);

        // 30 damage takes the goblin from 100 to 70 HP and puts it in Hit. Its skill request is
        // ignored, and it leaves Hit for Move between 0.3 and 0.6 seconds, after its 0.5-second
        // clip.
        goblin.BeAttacked(hero, 30);
        Assert.Equal(EActorState.Hit, goblin.State);
        Assert.Equal(70, goblin.ActorData.HP);
        goblin.ActorEvent.RequestUseSkill(new UseSkillParam(0));
        Frames(0.3f);
        Assert.Equal(EActorState.Hit, goblin.State);
        Frames(0.3f);
        Assert.Equal(EActorState.Move, goblin.State);

        // For the hero, a move request leaves him in Hit, but a skill request casts at once.
        hero.BeAttacked(goblin, 30);
        Assert.Equal(EActorState.Hit, hero.State);
        hero.ActorEvent.RequestMove(Vector3.right, 5f);
        Assert.Equal(EActorState.Hit, hero.State);
        hero.ActorEvent.RequestUseSkill(new UseSkillParam(0));
        Assert.Equal(EActorState.Skill, hero.State);
    }

    [Fact]
    public void AHitFlyThrowsTheActorAlongTheHitAndLandsItInMove()
    {
        LocalPlayer hero = EnterLevel();
        Monster goblin = Spawn(1, new Vector3(10, 0, 0));
        goblin.FirstVisibled();
        Frames(0.5f);

        // A HitFly along +x keeps the goblin in the air at 0.3 seconds and in Move by 0.7. It
        // lands more than 1.5 units past its start at x 10.
        goblin.HitHandler.React(hero, EHitState.HitFly, Vector3.right, true);
        Assert.Equal(EActorState.HitFly, goblin.State);
        Frames(0.3f);
        Assert.Equal(EActorState.HitFly, goblin.State);
        Frames(0.4f);
        Assert.Equal(EActorState.Move, goblin.State);
        Assert.True(goblin.Position.x > 11.5f);
    }

    [Fact]
    public void AKilledMonsterDiesIsReportedAndLeavesTheLevelAfterItsDeathTime()
    {
        LocalPlayer hero = EnterLevel();
        Monster goblin = Spawn(1, new Vector3(10, 0, 0));
        goblin.FirstVisibled();
        Frames(0.5f);
        Actor dead = null;
        GamePlayEvent.Instance().OnActorDead += actor => dead = actor;

        // 150 damage exceeds the goblin's 100 HP, so it enters Die at once and OnActorDead is
        // raised with it. After that it refuses Move, and BeAttacked returns null.
        goblin.BeAttacked(hero, 150);
        Assert.Equal(EActorState.Die, goblin.State);
        Assert.Same(goblin, dead);
        Assert.False(goblin.ChangeState(EActorState.Move));
        Assert.Null(goblin.BeAttacked(hero, 10));
        // The dead monster stays registered until between 2.4 and 2.6 seconds, after which
        // ActorManager no longer finds it.
        Frames(2.4f);
        Assert.Same(goblin, ActorManager.Instance().GetMonster(goblin.ID));
        Frames(0.2f);
        Assert.Null(ActorManager.Instance().GetMonster(goblin.ID));
    }
}
