/*
 * Drives the battle buttons, a gamepad and the cameras in a level or town set up by
 * WorldLevelTests. A button is pressed through Input, a frame runs so the game reads it, and then
 * it is released so later frames do not see it held. Camera checks read positions, viewport rects
 * and distances straight off the components.
 */
using UnityEngine;
using Xunit;

// The player's hands on the fight (the battle buttons and a gamepad's) and the cameras that look at it.
public class WorldInputTests : WorldLevelTests
{
    [Fact]
    public void TheBattleButtonsAndAGamepadsButtonsCastTheHerosSkillsAndTurnAutoFightOn()
    {
        LocalPlayer hero = EnterLevel(1001, "attack1", 0.5f);
        Transform screen = ComponentSingleton<MainBattleUI>.Ins.GetWinObj().transform;
        Click(screen.Find("AttackBtn"));
        EngineLoop.RunFrame();
        Assert.Equal(EActorState.Skill, hero.State);
        // attack1 lasts 0.5 s here, so by 0.6 s the cast is over.
        Frames(0.6f);
        Assert.Equal(EActorState.Move, hero.State);

        Input.SetJoystickNames("Gamepad");
        Input.SetButton("Joy A", true);
        EngineLoop.RunFrame();
        Input.SetButton("Joy A", false);
        Assert.Equal(EActorState.Skill, hero.State);
        // A gamepad button press leaves JoystickSimCursor off.
        Assert.False(GameDirector.Instance().JoystickSimCursor);

        Input.SetButton("Joy Start", true);
        EngineLoop.RunFrame();
        Input.SetButton("Joy Start", false);
        // Start switches the hero to hybrid input.
        Assert.True(hero.IsHybridInput());
    }

    [Fact]
    public void OnAPlatformWithNoGamepadButtonsTheStickStillWalksTheHeroInTown()
    {
        EnterTown();
        FeedGuidesAchieved(3);
        Assert.True(RunUntil(() => ActorManager.Instance().LocalPlayer != null && ActorManager.Instance().LocalPlayer.State == EActorState.Move));
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        Vector3 start = hero.Position;
        Application.platform = RuntimePlatform.IPhonePlayer;
        try
        {
            Stick(100, 0);
            Frames(0.5f);
            Release();
        }
        finally
        {
            // The platform is restored in finally, so later tests run on Android again even if
            // this one fails.
            Application.platform = RuntimePlatform.Android;
        }
        Assert.True(Vector3.Distance(start, hero.Position) > 1f);
    }

    [Fact]
    public void APortraitCameraLooksBackAtTheActorFromTheScreensTopLeftQuarterOnce()
    {
        LocalPlayer hero = EnterLevel();
        hero.gameObject.AddComponent<MeshRenderer>();
        CameraHelper.CreatePortraitCamera(hero, true);
        // Called twice, yet only one camera is made.
        CameraHelper.CreatePortraitCamera(hero, true);

        Transform portrait = hero.Transform.FindChild("PortraitCamera");
        Assert.Equal(1, hero.GetComponentsInChildren<Camera>().Length);
        // In viewport terms: x 0, y 0.75, size 0.25 by 0.25, which is the top-left quarter.
        Assert.Equal(new Rect(0, 0.75f, 0.25f, 0.25f), portrait.camera.rect);
        // A dot product below -0.99 means it faces almost straight back at the actor.
        Assert.True(Vector3.Dot(portrait.forward, hero.Transform.forward) < -0.99f);
    }

    [Fact]
    public void TheBattleCameraSnapsBehindTheHeroAndAPinchZoomsWithinItsLimits()
    {
        LocalPlayer hero = EnterLevel();
        TargetFollowCamera follow = MainCamera();
        Assert.Equal(hero.CamFocus.position + GamePlayConfig.PlayerCameraOffset, follow.transform.position);

        IInputHandler touch = follow;
        InputEvent pinch = new InputEvent();
        pinch.deltaPinch = -1f;
        touch.Pinch(pinch);
        Assert.Equal(9f, follow.m_fDistance);
        pinch.deltaPinch = 2f;
        // A pinch of -1 gives a distance of 9, then +2 brings it to 6.5.
        touch.Pinch(pinch);
        Assert.Equal(6.5f, follow.m_fDistance);
        follow.m_active = false;
        // Inactive, the camera reports it takes no touch input.
        Assert.False(touch.isEnable());
    }
}
