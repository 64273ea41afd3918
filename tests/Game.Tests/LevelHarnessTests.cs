/*
 * Runs single components and session state outside a full level session and checks what they leave
 * behind. A camera carrying the free-look parts is run for frames and its angles are read.
 * GameInfo's auto-battle and time-zone values are set and read back. An escort cart row is filled
 * in and left to age, and the offline LevelTester is left to build a level on its own. Each test
 * builds its objects, advances EngineLoop, and checks only the results, so its frame counts are
 * the time each behaviour needs.
 */
using UnityEngine;
using Xunit;

// What starts a level and watches it: the level's objects, the offline level harness, the free
// camera, the statistics, and the session state the levels read.
public class LevelHarnessTests : EngineTest
{
    [Fact]
    public void GodLookTesterFreesTheMainCameraWithinItsFocusLimits()
    {
        GameObject cam = new GameObject("Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<GodLookCamera>();
        cam.AddComponent<MUPhoneInput>();
        cam.AddComponent<godLookTester>();
        // The angles are read after 40 frames, where the components have left the camera, and are
        // compared to one decimal place.
        EngineLoop.RunFrames(40);
        Vector3 angles = cam.transform.rotation.eulerAngles;
        Assert.Equal(0f, angles.x, 1);
        Assert.Equal(190f, angles.y, 1);
    }

    [Fact]
    public void GameInfoKeepsAutoBattleOffWhereTheLevelForbidsItAndCountsServerTimesFromItsZone()
    {
        GameInfo info = GameInfo.Instance();
        info.AutoFightType = E_AutoBattle_Type.AutoMoveAndSkill;
        info.LevelType = ELevelType.PVE;
        Assert.Equal(E_AutoBattle_Type.AutoMoveAndSkill, info.AutoFightType);
        // The same AutoMoveAndSkill setting reads back as Inacitve under each of these level
        // types, where under PVE it came back unchanged.
        foreach (ELevelType eType in new[] { ELevelType.City, ELevelType.Newbie, ELevelType.PVP, ELevelType.LocalPvp, ELevelType.AutoPVP, ELevelType.UnionFight, ELevelType.CrystalLand, ELevelType.SacredRuins })
        {
            info.LevelType = eType;
            Assert.Equal(E_AutoBattle_Type.Inacitve, info.AutoFightType);
        }

        info.UpdateTimeZone(20);
        Assert.Equal(new System.DateTime(1970, 1, 1, 12, 0, 0), info.CurTimeZone);
        // Seconds counted from CurTimeZone, the same base the end-time helper measures against.
        uint uiNow = (uint)(info.CurrentTime - info.CurTimeZone).TotalSeconds;
        // An end 90 s ahead gives 89 or 90, depending on whether a second passes between the two
        // reads. An end 5 s past gives 0, not a negative or wrapped count.
        Assert.InRange(Helper.EndTimeToTimeSpanSeconds(uiNow + 90), 89u, 90u);
        Assert.Equal(0u, Helper.EndTimeToTimeSpanSeconds(uiNow - 5));
        Assert.Equal(1.1f, info.OverLevelFactorAttack, 3);
        Assert.Equal(1.2f, info.OverLevelFactorHP, 3);
    }

    [Fact]
    public void AnEscortCartRowShowsItsGuardianLifeAndMarksAndFinishesWhenItsTimeIsUp()
    {
        GameObject row = new GameObject("Cart");
        row.AddComponent<UISlider>();
        DartCarInfo cart = row.AddComponent<DartCarInfo>();
        cart.m_CarHP = new GameObject("HP").AddComponent<UISlider>();
        cart.m_warStateGo = new GameObject("War");
        cart.m_ProtectStateGo = new GameObject("Protect");
        cart.sprites = new[] { new GameObject("Cart").AddComponent<UISprite>() };
        cart.labels = new[] { new GameObject("Name").AddComponent<UILabel>(), new GameObject("Union").AddComponent<UILabel>() };

        // Life 500 of 1000 puts both sliders at 0.5, since the row's own slider follows the same
        // value.
        cart.setCarinfo(2, 3, 30, 60, 77, "Guard", "Wolves", 500, 1000, 1, 40, 9000, 2);
        Assert.Equal("Guard", cart.labels[0].text);
        Assert.Equal("Wolves", cart.labels[1].text);
        Assert.Equal(0.5f, cart.m_CarHP.value);
        Assert.Equal(0.5f, row.GetComponent<UISlider>().value);
        Assert.True(cart.m_warStateGo.activeSelf);
        Assert.False(cart.m_ProtectStateGo.activeSelf);
        cart.setState(2);
        Assert.False(cart.m_warStateGo.activeSelf);
        Assert.True(cart.m_ProtectStateGo.activeSelf);

        // 250 of the same 1000 maximum gives 0.25.
        cart.setlife(250);
        Assert.Equal(0.25f, cart.m_CarHP.value);
        // 931 frames is 31 seconds at the 30 frames a second the statistics test measures, so the
        // cart's time runs out and its state reaches 3.
        EngineLoop.RunFrames(31 * 30);
        Assert.Equal(3, cart.m_DartCarState);
    }

    [Fact]
    public void LevelTesterPlaysALevelOfflineWithADummyHeroAndTheSimServerAnswering()
    {
        GameObject go = new GameObject("LevelTester");
        LevelTester tester = go.AddComponent<LevelTester>();
        // The ID is set before any frame runs, so the tester has it when it starts. RunUntil then
        // gives it up to 100 frames to produce a local player.
        tester.m_LevelCfgID = 1002;
        Assert.True(RunUntil(() => ActorManager.Instance().LocalPlayer != null, 100));
        Assert.True(MComm.CommIns.UseSimServer);
        Assert.Equal(100, MyPlayerInfo.Instance().Level);
        Assert.NotNull(_Level.Instance());
        Assert.True(_Level.Instance().GetComponent<Reactor>().enabled);

        // Offline, a fallen hero's rebirth is answered at once.
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        EngineLoop.RunFrames(2);
        // MaxHP and HP are both 100, so the 100 damage below leaves exactly nothing.
        hero.ActorData.MaxHP = hero.ActorData.HP = 100;
        hero.BeAttacked(null, 100u);
        EngineLoop.RunFrames(3);
        Assert.False(hero.IsAlive);
        // No frame runs between the request and the check, so the revival must happen inside the
        // call.
        GUIGlobalEventHandler.Instance().ConfirmReborn(false);
        Assert.True(hero.IsAlive);
    }
}
