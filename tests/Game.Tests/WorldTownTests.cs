/*
 * Drives the town scene through the level harness inherited from WorldLevelTests, asserting on
 * what the player would see. Each test enters the town, feeds it server messages or simulated
 * input, and advances frames or time. It then inspects the singleton managers (ActorManager,
 * CityRemoteActorManager, GameDirector) and the open views. The later tests combine the stick, the
 * newbie guide and SwitchTo level switches, checking that walking and guide steps survive a trip
 * into a level and back to town 1401.
 */
using UnityEngine;
using Xunit;

// The town's actors and what watches them: its NPCs and their names, its golden palace, the other
// players the server lists, the town's camera and the gamepad's cursor.
public class WorldTownTests : WorldLevelTests
{
    [Fact]
    public void ASpawnerPutsItsNpcInTheTownUnderItsNameAndSpawnsItOnce()
    {
        LocalPlayer hero = EnterTownFed();
        // The short run of frames is what the assertions below rely on for the spawner to have
        // placed its NPC.
        Frames(0.2f);

        NpcSpawner spawner = Object.FindObjectOfType<NpcSpawner>();
        // The NPC is found through its spawner via TManager, and that same object must also be
        // registered in ActorManager under its ID.
        Npc smith = TManager<NpcSpawner, Npc>.Instance().Get(spawner);
        Assert.Same(smith, ActorManager.Instance().FindActor(smith.ID));
        Assert.Equal("NpcRoot", smith.transform.parent.name);
        Assert.Equal(new Vector3(10, 0, 0), smith.Position);
        Assert.Equal(EActorState.Move, smith.State);
        Assert.Equal(1u, smith.DialogID);
        NPCBillboardElement billboard = Object.FindObjectOfType<NPCBillboardElement>();
        Assert.Equal(1, billboard.NpcID);
        Assert.Equal("Smith", billboard.m_NpcnameRoot.GetComponentInChildren<CustomFontMesh>().Text);

        // A second Spawn call must not add a duplicate: Npcs still holds exactly one actor.
        spawner.Spawn();
        Assert.Single(ActorManager.Instance().Npcs);
    }

    [Fact]
    public void TheTownShowsItsGoldenPalaceWhileTheHerosUnionGuardsTheGoldenHall()
    {
        EnterTownFed();
        GameObject common = LevelObjectManager.Find("Commen");
        GameObject golden = LevelObjectManager.Find("Golden palace");
        Assert.False(golden.activeSelf);
        // The hero's own union ID is fed first, because the golden hall message is judged against
        // it.
        GCMobileSelfUnionInfoRst self = new GCMobileSelfUnionInfoRst();
        self.selfUnionInfo.simpleInfo.unionID = 5;
        Feed(self);

        GCGoldenHallInfoRst hall = new GCGoldenHallInfoRst();
        hall.goldenHallInfo.guardUnionID = 5;
        Feed(hall);
        Assert.True(golden.activeSelf);
        Assert.False(common.activeSelf);
        // The same message object is fed again with guard union 6, which is not the hero's union,
        // and this swaps the objects back: the golden palace is hidden and "Commen" is shown.
        hall.goldenHallInfo.guardUnionID = 6;
        Feed(hall);
        Assert.False(golden.activeSelf);
        Assert.True(common.activeSelf);
    }

    [Fact]
    public void TheTownsOtherPlayersStandAboutTheEntryMoveAsSyncedAndGoWithTheTown()
    {
        LocalPlayer hero = EnterTownFed();
        GCGetOtherPlayerInfoInMC others = new GCGetOtherPlayerInfoInMC();
        // Two entries are listed, but RemotePlayers must end up with only player 501.
        others.remotePlayerInfoList[0].playerID = 501;
        others.remotePlayerInfoList[0].playerRoleName = "Ally";
        others.remotePlayerInfoList[0].playerRoleLevel = 20;
        others.remotePlayerInfoList[1].playerID = 502;
        others.remotePlayerInfoList[1].playerRoleName = "Hero";
        Feed(others);
        // The end message closes the list, and the frames that follow let the listed players
        // appear.
        Feed(new GCGetOtherPlayerInfoInMCEnd());
        Frames(0.2f);

        CityRemotePlayer ally = CityRemoteActorManager.Instance().GetRemotePlayer(501);
        Assert.Single(CityRemoteActorManager.Instance().RemotePlayers);
        Assert.Equal(new Vector3(0, 0, 0), ally.Position);
        Assert.Equal(EActorState.Move, ally.State);
        Assert.Equal(20u, ally.ActorData.Level);

        // With angle 90 and a last argument of 0, the ally settles within 0.3 of (3,0,0) after 1.5
        // s. With angle 0 and a last argument of 6, it is carried along z, landing between 2 and 4
        // after 0.5 s.
        ally.ActorEvent.SyncMove(new Vector3(3, 0, 0), 90f, 0f);
        Frames(1.5f);
        Assert.True(Vector3.Distance(new Vector3(3, 0, 0), ally.Position) < 0.3f);
        ally.ActorEvent.SyncMove(new Vector3(3, 0, 0), 0f, 6f);
        Frames(0.5f);
        Assert.InRange(ally.Position.z, 2f, 4f);

        GameDirector.Instance().ChangeGameState(EGameState.Loading, 1001);
        RunUntil(() => GameStatePlay.Instance() != null, 60);
        // Unity's implicit bool on an object is false once it has been destroyed, so this checks
        // that loading level 1001 destroyed the ally.
        Assert.False(ally);
        Assert.Empty(CityRemoteActorManager.Instance().RemotePlayers);
    }

    [Fact]
    public void TheTownsCameraFollowsTheHeroFromTheTownsOffsetAndBlendsToATarget()
    {
        LocalPlayer hero = EnterTownFed();
        TargetFollowCamera follow = MainCamera();
        // On entry the camera sits exactly at the hero's CamFocus plus CityCameraOffset, with no
        // blend in progress.
        Assert.Equal(hero.CamFocus.position + GamePlayConfig.CityCameraOffset, follow.transform.position);

        hero.OnTeleport(new Vector3(5, 0, 0));
        Frames(1f);
        Assert.True(Vector3.Distance(hero.Position + GamePlayConfig.CityCameraOffset, follow.transform.position) < 0.1f);

        Transform mark = new GameObject("Mark").transform;
        mark.position = new Vector3(-10, 0, 0);
        // The 1 s blend is checked at 0.5 s, where x lies between -6 and 4, part way from near the
        // hero toward -10. At 1.2 s the camera must be within 0.1 of the mark plus its offset,
        // (-10,4,-4).
        follow.SetTarget(mark, new Vector3(0, 4, -4), 1f);
        Frames(0.5f);
        Assert.InRange(follow.transform.position.x, -6f, 4f);
        Frames(0.7f);
        Assert.True(Vector3.Distance(new Vector3(-10, 4, -4), follow.transform.position) < 0.1f);
        Assert.Same(mark, follow.m_Target);
    }

    [Fact]
    public void TheGamepadsConfirmBringsUpTheMenuCursorAndFiveIdleSecondsPutItAway()
    {
        LocalPlayer hero = EnterTownFed();
        // Holding "Joy A" for a single frame turns on cursor simulation, shows GamepadUI and
        // pauses the hero's input.
        Input.SetButton("Joy A", true);
        EngineLoop.RunFrame();
        Input.SetButton("Joy A", false);
        Assert.True(GameDirector.Instance().JoystickSimCursor);
        Assert.True(ComponentSingleton<GamepadUI>.Ins.IsShowAndActive());
        Assert.True(hero.IsInputPaused());

        Input.SetAxis("Horizontal", 1f);
        Frames(1f);
        Input.SetAxis("Horizontal", 0f);
        // One second of full right stick must carry the cursor more than 300 px right of the
        // screen centre.
        Assert.True(GamepadHandler.Instance().CursorPosition.x > Screen.width * 0.5f + 300f);
        // Still on at 4.8 idle seconds but off by 5.2, so the timeout falls between these two
        // checks.
        Frames(4.8f);
        Assert.True(GameDirector.Instance().JoystickSimCursor);
        Frames(0.4f);
        Assert.False(GameDirector.Instance().JoystickSimCursor);
        Assert.False(ComponentSingleton<GamepadUI>.Ins.IsShowAndActive());
        Assert.False(hero.IsInputPaused());
    }

    // The town's stick and the newbie guide's step across a level: the server switches the hero
    // there and back.
    static void AssertWalksWithTheStick()
    {
        // The hero is looked up when the method is called, so the check applies to whichever hero
        // exists after a level switch.
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        Vector3 from = hero.Position;
        Stick(100, 0);
        Frames(0.5f);
        // One more frame runs after the release before the hero's movement is measured against the
        // one-unit threshold.
        Release();
        EngineLoop.RunFrame();
        Assert.True(Vector3.Distance(from, hero.Position) > 1f);
    }

    [Fact]
    public void TheHeroWalksWithTheStickInTheTownBeforeAndAfterALevelAndAfterTheCommonMenu()
    {
        EnterTown();
        FeedGuidesAchieved(3);
        // The hero must exist and be in the Move state before the stick is tried.
        Assert.True(RunUntil(() => ActorManager.Instance().LocalPlayer != null && ActorManager.Instance().LocalPlayer.State == EActorState.Move));
        AssertWalksWithTheStick();
        SwitchTo(1001);
        SwitchTo(1401);
        AssertWalksWithTheStick();
        Tap(View<MainUI>(), "HeroBtn");
        Tap(View<CommonUI>(), "BackBtn");
        // The bag's close has the server sort it: its list comes back.
        Feed(new GCReceiveBagItemList { bagType = (uint)BagType.Bag_Normal });
        EngineLoop.RunFrame();
        AssertWalksWithTheStick();
    }

    [Fact]
    public void TheGuidesStepLeavesWithTheMainScreenStaysOutOfALevelAndIsTappedOnTheNewMainScreen()
    {
        EnterTown();
        // Tapping the task button must advance the guide's arrow to its next step.
        Assert.True(RunUntil(() => View<NewbieUI>() != null && Label(View<NewbieUI>(), "m_arrowlabel") == "Tap your task to go to the one who gives it."));
        Tap(View<MainUI>(), "MissionBtn");
        Assert.True(RunUntil(() => View<NewbieUI>() != null && Label(View<NewbieUI>(), "m_arrowlabel") == "Tap your hero to see your bag and skills."));
        SwitchTo(1001);
        // Inside a level the guide is gone, yet the stick still moves the hero.
        Assert.Null(View<NewbieUI>());
        AssertWalksWithTheStick();

        SwitchTo(1401);
        Assert.True(RunUntil(() => View<NewbieUI>() != null && Label(View<NewbieUI>(), "m_arrowlabel") == "Tap your hero to see your bag and skills."));
        Tap(View<MainUI>(), "HeroBtn");
        // Tapping the hero completes the step, sending CGMobileGuideFinish for guide 1 and closing
        // the guide.
        Assert.Equal(1u, Sent<CGMobileGuideFinish>().guideID);
        Assert.Null(View<NewbieUI>());
    }

    [Fact]
    public void AfterATownToTownSwitchTheMissionButtonWalksToTheLiveSmithAndHisTalkOpens()
    {
        EnterTown(30);
        Feed(new GCMobileCurrentTaskInfo());
        Wait(0.2f);
        SwitchTo(1401);
        Wait(0.2f);
        Tap(View<MainUI>(), "MissionBtn");
        // The mission button must open the smith's DialogUI even after a town-to-town switch,
        // within RunUntil's limit of 200.
        Assert.True(RunUntil(() => View<DialogUI>() != null, 200));
    }
}
