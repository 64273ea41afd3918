/*
 * Drives the UI through the engine loop the way a player would: menu managers' OnEnter and OnExit,
 * taps on named buttons and the Escape key. It then checks the views under MenuPlatform.GUIRoot,
 * their depths and the events raised. UiFrameworkTests covers the wait screen, window stacking,
 * caching and the back key. UiCommonMenuTests covers the shared menu that hosts the bag and skill
 * pages, and UiGuideTests the first guide and a back-key round trip from town. PressBack is shared
 * with UiGuideTests, which reads GUIRoot's shown children through Shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The screens are opened the way their code opens them and read and tapped through their views, as
// the UI camera would reach them.
public class UiFrameworkTests : EngineTest
{
    [Fact]
    public void StartShowsTheWaitScreenForItsRequestsAndAnnouncesEachScreenThatOpens()
    {
        // Every menu enum announced by the global handler is kept, so the wait screen's own
        // opening can be checked among them.
        List<GUIMenuConfig.E_UINameType> opened = new List<GUIMenuConfig.E_UINameType>();
        GUIGlobalEventHandler.Instance().OnRevieceOpenMenuEnum += opened.Add;
        List<string> missing = new List<string>();
        // Log lines saying the wait screen can't find something are collected; the test expects
        // none.
        Application.logMessageReceived += (condition, stack, type) =>
        {
            if (condition.Contains("MenuUILoading can't find"))
            {
                missing.Add(condition);
            }
        };
        EnterTown();

        Assert.Contains(GUIMenuConfig.E_UINameType.MenuUILoading, opened);
        Assert.Empty(missing);
        // The town's requests are out (the stand-in answers few of them): an answer takes it away.
        Assert.True(ComponentSingleton<UILoadingUI>.Ins.IsShowAndActive());
        // Pushing one answer is expected to hide the wait screen, and RunUntil is asserted true,
        // so the screen must be hidden within its run of frames.
        m_Server.Push(new GCGetBlueBuyRedCrystalInfoRst());
        Assert.True(RunUntil(() => !ComponentSingleton<UILoadingUI>.Ins.IsShowAndActive()));
    }

    [Fact]
    public void MenuPlatformStacksWindowsBehindTheModalCachesReopensAndClosesThem()
    {
        // Windows are pushed 20 units apart in z: the first at -20, the second at -40. The modal
        // sits 2 in front of the top window (-40 + 2 = -38), and the second window's panel gets
        // depth 1.
        MenuPlatform platform = MenuPlatform.Ins;
        GoldTreeManager.Instance().OnEnter();
        CrystalConvertManager.Instance().OnEnter();
        Transform tree = View<GoldTreeUI>();
        Transform crystal = View<CrystalConvertUI>();
        Assert.Same(platform.GUIRoot, tree.parent);
        Assert.Equal("MenuGoldTree", tree.name);
        Assert.Equal(-20f, tree.localPosition.z);
        Assert.Equal(-40f, crystal.localPosition.z);
        Assert.Equal(-38f, platform.ModalDepth);
        Assert.Equal(1, crystal.GetComponent<UIPanel>().depth);
        Assert.True(platform.CheckMenuIsOpen(GUIMenuConfig.E_UINameType.MenuCrystalConvert));

        // Caching takes the views off GUIRoot but keeps each window object, which is what lets
        // OpenAllCacheMenus bring both back.
        platform.CloseAndCacheMenus(true);
        Assert.Null(View<GoldTreeUI>());
        Assert.Null(View<CrystalConvertUI>());
        Assert.NotNull(ComponentSingleton<GoldTreeUI>.Ins.GetWinObj());
        platform.OpenAllCacheMenus();
        Assert.NotNull(View<GoldTreeUI>());
        Assert.NotNull(View<CrystalConvertUI>());

        // With the crystal window hidden, the gold tree is on top again, so the modal follows it:
        // -20 + 2 = -18.
        platform.Hide("CrystalConvertUI");
        Assert.False(ComponentSingleton<CrystalConvertUI>.Ins.IsShow);
        Assert.Equal(-18f, platform.ModalDepth);

        // Without caching, the windows close for good: no menu logic stays registered and the
        // modal goes back to 0.
        platform.CloseAndCacheMenus(false);
        Assert.False(ComponentSingleton<GoldTreeUI>.Ins.IsShow);
        Assert.False(ComponentSingleton<CrystalConvertUI>.Ins.IsShow);
        Assert.Null(platform.GetMenuLogic(GUIMenuConfig.E_UINameType.MenuGoldTree));
        Assert.Equal(0f, platform.ModalDepth);
        // GUIRoot is only checked for being empty after a frame has run.
        EngineLoop.RunFrame();
        Assert.Equal(0, platform.GUIRoot.childCount);
    }

    [Fact]
    public void ClosingAMiddleWindowKeepsTheTopWindowCurrentForTheModalAndTheNextWindow()
    {
        // Three windows stand at -20, -40 and -60. Closing the middle one leaves the top at -60,
        // so the modal stays at -60 + 2 = -58 and the next window opens 20 behind it, at -80.
        StartDirector();
        GoldTreeManager.Instance().OnEnter();
        CrystalConvertManager.Instance().OnEnter();
        SettingManager.Instance().OnEnter();
        CrystalConvertManager.Instance().OnExit();
        Assert.Equal(-58f, MenuPlatform.Ins.ModalDepth);
        CrystalConvertManager.Instance().OnEnter();
        Assert.Equal(-80f, View<CrystalConvertUI>().localPosition.z);
    }

    [Fact]
    public void BackKeyClosesTheTopScreenThenTheOneBelowThenAsksToQuit()
    {
        StartDirector();
        GoldTreeManager.Instance().OnEnter();
        CrystalConvertManager.Instance().OnEnter();

        // Each press closes the top screen; the third press, with no screen left, brings up the
        // message box that asks to quit.
        PressBack();
        Assert.Null(View<CrystalConvertUI>());
        Assert.NotNull(View<GoldTreeUI>());
        PressBack();
        Assert.False(ComponentSingleton<GoldTreeUI>.Ins.IsShow);
        Assert.False(ComponentSingleton<MSGBoxUI>.Ins.IsShow);
        PressBack();
        Assert.NotNull(View<MSGBoxUI>());
    }

    [Fact]
    public void BackKeyAfterTheTopScreenClosedItselfClosesTheOneBelow()
    {
        StartDirector();
        GoldTreeManager.Instance().OnEnter();
        CrystalConvertManager.Instance().OnEnter();
        // The top window closes itself by its own button, so the next press must reach the gold
        // tree and not a window that is already gone.
        Tap(View<CrystalConvertUI>(), "Close");

        PressBack();
        Assert.False(ComponentSingleton<GoldTreeUI>.Ins.IsShow);
        Assert.False(ComponentSingleton<MSGBoxUI>.Ins.IsShow);
    }

    [Fact]
    public void JumpOpensItsScreenAndSendsItTheJumpsMethodOnceTheScreenAnnouncesItself()
    {
        StartDirector();
        int converts = 0;
        GUIGlobalEventHandler.Instance().OnSetCrystalConvertRequest += () => converts++;
        // The request event is only expected once the screen has had time to announce itself, so
        // the count is read after half a second.
        ComponentSingleton<JumpSystemManager>.Ins.JumpSystem(7, null);
        Assert.NotNull(View<CrystalConvertUI>());
        Wait(0.5f);
        Assert.Equal(1, converts);
    }

    /// <summary>
    /// The key is held for one frame and released in the next, so each call is one press, seen
    /// once.
    /// </summary>
    internal static void PressBack()
    {
        Input.SetKey(KeyCode.Escape, true);
        EngineLoop.RunFrame();
        Input.SetKey(KeyCode.Escape, false);
        EngineLoop.RunFrame();
    }
}

public class UiCommonMenuTests : EngineTest
{
    [Fact]
    public void CommonMenuSwitchesSubSystemsAndItsEndLeavesNoneListening()
    {
        EnterTown();
        Helper.QuickOpenMenu(E_COMMON_UI.BAG);
        Assert.NotNull(View<CommonUI>());
        Assert.NotNull(View<BagUI>());
        Assert.Equal(E_COMMON_UI.BAG, CommonUIManager.Instance().CurCommonType);

        // Opening the skill page from the bag swaps the shown sub-screen and makes SkillManager
        // the common menu's current manager.
        GUIGlobalEventHandler.Instance().OpenSkillMenu();
        Assert.False(ComponentSingleton<BagUI>.Ins.IsShow);
        Assert.NotNull(View<SkillUI>());
        Assert.Same(SkillManager.Instance(), CommonUIManager.Instance().CurManager);

        // Going to the main menu hides the common menu and clears its current manager; skill and
        // equip calls made after that must not bring it back.
        GUIGlobalEventHandler.Instance().OpenMainMenu();
        Assert.False(ComponentSingleton<SkillUI>.Ins.IsShow);
        Assert.False(ComponentSingleton<CommonUI>.Ins.IsShow);
        Assert.Null(CommonUIManager.Instance().CurManager);
        GUIGlobalEventHandler.Instance().OpenSkillMenu();
        GUIGlobalEventHandler.Instance().OpenEquipTemple();
        Assert.False(ComponentSingleton<SkillUI>.Ins.IsShow);
        Assert.Null(CommonUIManager.Instance().CurManager);

        // Leaving the town with the menu open ends its session too.
        Helper.QuickOpenMenu(E_COMMON_UI.BAG);
        // SwitchTo(1001) leaves the town with the bag open; the calls after it must find no
        // current manager.
        SwitchTo(1001);
        GUIGlobalEventHandler.Instance().OpenSkillMenu();
        GUIGlobalEventHandler.Instance().OpenArtifactUI();
        GUIGlobalEventHandler.Instance().OpenRoleTitleUI();
        Assert.Null(CommonUIManager.Instance().CurManager);
    }
}

public class UiGuideTests : EngineTest
{
    [Fact]
    public void ANewRolesFirstGuidePointsAtEachStepInTurnAndEndsSaved()
    {
        EnterTown();
        // The arrow text is polled over frames because the guide screen comes up some frames after
        // the town does.
        Assert.True(RunUntil(() => View<NewbieUI>() != null && Label(View<NewbieUI>(), "m_arrowlabel") == "Tap your task to go to the one who gives it."));
        Tap(View<MainUI>(), "MissionBtn");
        Assert.True(RunUntil(() => View<NewbieUI>() != null && Label(View<NewbieUI>(), "m_arrowlabel") == "Tap your hero to see your bag and skills."));
        Tap(View<MainUI>(), "HeroBtn");

        // Finishing the last step reports guide 1 to the server and saves 1 in the client space
        // slot for achieved guides.
        Assert.Equal(1u, Sent<CGMobileGuideFinish>().guideID);
        Assert.Equal(1, Sent<CGClientSpaceSaveReq>().cliData.cliSpace[(int)EClientSpacePos.GuideAchieved]);
        Assert.False(TSingleton<GuideHandler>.Instance().InGuide);
        Assert.Null(View<NewbieUI>());
    }

    [Fact]
    public void WithTheGuidesDoneTheBackKeyClosesEachScreenOpenedFromTheTownBackToItsMainScreen()
    {
        EnterTown(20);
        FeedGuidesAchieved(3);
        // Each button must open something beyond the main screen, and one back press must return
        // to MenuMainUI alone; the failure message names the button and what was still shown.
        foreach (string button in new[] { "HeroBtn", "AddActionPointBtn", "ChatBtn", "ActivityBtn", "RoutineTasksBtn", "SettingBtn", "VipBtn", "AchievementBtn", "ExchangeBtn", "GoldTreeBtn", "QualifyBtn" })
        {
            Tap(View<MainUI>(), button);
            Assert.NotEqual(new[] { "MenuMainUI" }, Shown());
            UiFrameworkTests.PressBack();
            Assert.True(RunUntil(() => Shown().Count == 1 && View<MainUI>() != null), button + ": " + string.Join(",", Shown()));
        }
        // With only the main screen left, back asks to quit.
        UiFrameworkTests.PressBack();
        Assert.NotNull(View<MSGBoxUI>());
    }

    // The screens showing, besides the wait screen.
    static List<string> Shown()
    {
        List<string> names = new List<string>();
        // Only GUIRoot's direct children are walked, in sibling order, and each one counts by its
        // own active flag.
        foreach (Transform t in MenuPlatform.Ins.GUIRoot)
        {
            if (t.gameObject.activeSelf && t.name != "MenuUILoading")
            {
                names.Add(t.name);
            }
        }
        return names;
    }
}
