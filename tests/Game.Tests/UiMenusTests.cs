/*
 * Drives the town's menus with taps and fed server messages, then checks what each screen shows
 * and which requests it sends. The LevelTest helpers do the work. EnterTown and EnterLevel bring
 * the game to a state, and Feed hands in a server message. Tap presses a child by its path, and
 * View<T> gives an open screen or null. Sent<T> reads back a request the client has sent, and
 * RunUntil steps frames until a condition holds or its frame limit runs out.
 */
using UnityEngine;
using Xunit;

// Leaving screens and won levels: each way out comes back to the town's main screen, which shows the
// player as he is.
public class UiMenusTests : LevelTest
{
    /// <summary>
    /// Builds a VIP message with only its level set and daily rewards starting from level 1; every
    /// other field keeps its default.
    /// </summary>
    static GCMobileVipInfo Vip(byte level)
    {
        GCMobileVipInfo info = new GCMobileVipInfo();
        info.vipData.vipLevel = level;
        info.vipData.startVipLevelOfDailyRewards = 1;
        return info;
    }

    // The victory screen's hint shows once its counts end: a tap on its background takes the rewards.
    static void TapOnceTheRewardsCanBeTaken()
    {
        // The hint is looked up once and then polled: RunUntil steps up to 400 frames waiting for
        // it to turn active, so the assert fails if the counts never end.
        Transform hint = View<LevelClearingUI>().Find("m_hit_Hint_Root");
        Assert.True(RunUntil(() => hint.gameObject.activeSelf, 400));
        // The tap goes to the menu platform's modal background, not to a button on the victory
        // screen.
        Tap(MenuPlatform.Ins.ModalGO);
    }

    [Fact]
    public void TheCommonMenusButtonsOpenItsSubSystemsAndItsBackButtonReturnsToTheTown()
    {
        EnterTown();
        // Two remaining skill points are fed before the common menu opens, so the skill button's
        // tip has points to show once the menu is drawn.
        Feed(new GCGetPlayerAllSkillInfo() { remainPoint = 2 });
        Tap(View<MainUI>(), "HeroBtn");
        // The hero button opens the common menu with the bag as its first page.
        Transform common = View<CommonUI>();
        Assert.NotNull(View<BagUI>());
        // The skill button's tip shows the points left.
        Assert.True(common.Find("List/Common_3/Tip").gameObject.activeSelf);
        // Each page button closes the page shown before it: Common_11 swaps the bag for the role
        // title page.
        Tap(common, "List/Common_11");
        Assert.Null(View<BagUI>());
        Assert.NotNull(View<RoleTitleUI>());
        // Leaving the title page through Common_12 sends a CGTransInfoReq, read back before the
        // sale page's button is tapped.
        Tap(common, "List/Common_12");
        Assert.Null(View<RoleTitleUI>());
        Sent<CGTransInfoReq>();
        Tap(common, "List/Common_13");
        Assert.NotNull(View<SaleUI>());
        // Each turn of the menu's page keeps its handlers subscribed once, so the way back runs once.
        Tap(common, "List/Common_1");
        Assert.NotNull(View<PetUI>());
        // The counter subscribes only after the page turns, so it counts just the main screen
        // openings that the back button causes.
        int mainOpened = 0;
        GUIGlobalEventHandler.Instance().OnRevieceOpenMenuEnum += menu => mainOpened += menu == GUIMenuConfig.E_UINameType.MenuMainUI ? 1 : 0;

        Tap(common, "BackBtn");
        Assert.Null(View<CommonUI>());
        Assert.Null(View<PetUI>());
        Assert.NotNull(View<MainUI>());
        // Exactly one opening: if a handler had been subscribed again by each page turn, the way
        // back would open the main screen more than once.
        Assert.Equal(1, mainOpened);
    }

    [Fact]
    public void TheMainScreenShowsThePlayerAsHeIsAfterAMenuRoundTripAVipRiseAndALevelUp()
    {
        // The player starts at level 17, so the level-up fed at the end is a single step to 18.
        EnterTown(17);
        Feed(Vip(3));
        Feed(new GCUpdatePlayerFightNum() { curDisplayFightNum = 12345 });
        // An empty branch task answer leaves the routine task mark with nothing due.
        Feed(new GCGetBranchTaskRst());
        Tap(View<MainUI>(), "HeroBtn");
        Tap(View<CommonUI>(), "BackBtn");
        // The labels are read only after the round trip, so they must survive the main screen
        // being left and shown again.
        Transform main = View<MainUI>();
        Assert.Equal("3", Label(main, "m_VipLabel"));
        Assert.Equal("12345", Label(main, "m_FightForceLabel"));
        Assert.True(main.Find("QualifyBtn").gameObject.activeSelf);
        // No routine task is due: no mark.
        Assert.False(main.Find("m_RoutineTaskRedTip").gameObject.activeSelf);

        // Later messages update the screen already held in main, with no new lookup.
        Feed(Vip(4));
        Assert.Equal("4", Label(main, "m_VipLabel"));
        // The level-up carries the local player's own ID from MyPlayerInfo, so the main screen
        // takes it as this player's.
        Feed(new GCPlayerLevelUp() { playerID = MyPlayerInfo.Instance().ID, curLevel = 18 });
        Assert.Equal("18", Label(main, "m_LevelLabel"));
    }

    [Fact]
    public void AWonLevelsRewardsAreTakenByATapThatLeavesItForTheTownsMainScreen()
    {
        GameDirector director = EnterTown(30);
        EnterLevel(1001);
        // The score's stars, money, exp and time only fill the victory screen; none of them is
        // checked here.
        Feed(new GCMobileCopyScore() { starNum = 3, moneyNum = 300, expNum = 80, timeUsed = 95 });
        TapOnceTheRewardsCanBeTaken();
        // The leave request names the level's own map, 1001.
        Assert.Equal(1001u, Sent<CGMobileLeaveCopyReq>().curMapID);

        // The map switch answer is what brings the game back; RunUntil waits up to 200 frames for
        // the director to reach the city state.
        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = 1401 });
        Assert.True(RunUntil(() => director.CurGameState is GameStateCity, 200));
        // The level given to EnterTown, 30, must still show after the trip through the level.
        Assert.Equal("30", Label(View<MainUI>(), "m_LevelLabel"));
    }

    [Fact]
    public void AWonDevilSquareListsItsRewardsAndATapLeavesIt()
    {
        EnterTown(20);
        EnterLevel(2012);
        // The region end comes first, then the reward list that the victory screen's rows are
        // built from.
        Feed(new GCMobileRegionEndRst() { isSucceed = true, rgnID = 0 });
        GCMobileDevilSquareFightRewardRst rewards = new GCMobileDevilSquareFightRewardRst { defeatWaves = 1 };
        // Two reward entries are filled, so two rows show; the second row's count, "3", comes from
        // the second entry's rewardNum.
        rewards.rewards[0] = new DevilSquareRewardInfo { reward = 65535, rewardNum = 5000 };
        rewards.rewards[1] = new DevilSquareRewardInfo { reward = 5003, rewardNum = 3 };
        Feed(rewards);
        TapOnceTheRewardsCanBeTaken();
        Transform rows = View<LevelClearingUI>().Find("DevilSquare/Rows");
        Assert.Equal(2, rows.childCount);
        Assert.Equal("3", rows.GetChild(1).Find("Count").GetComponent<UILabel>().text);
        Assert.Equal(2012u, Sent<CGMobileLeaveCopyReq>().curMapID);
    }

    [Fact]
    public void TheActionPointDialogOpensAgainAfterItsCancel()
    {
        EnterTown();
        Tap(View<MainUI>(), "AddActionPointBtn");
        Tap(View<ActionPointUI>(), "CancelBtn");
        Assert.Null(View<ActionPointUI>());
        // A second tap after the cancel must open the dialog again, so the cancel leaves the
        // button usable.
        Tap(View<MainUI>(), "AddActionPointBtn");
        Assert.NotNull(View<ActionPointUI>());
    }

    [Fact]
    public void TheTownKeepsTheActionPointCountdownOverALevel()
    {
        GameDirector director = EnterTown(30);
        // The countdown is set before the level; the label is checked only after the city state
        // returns, so the value must outlive the level.
        Feed(new GCMobileGetActionPointUpdateTime() { nextAddOnePointTime = 200 });
        EnterLevel(1001);
        Feed(new GCMobileSwitchMap() { switchRst = 30000, tgtMapID = 1401 });
        Assert.True(RunUntil(() => director.CurGameState is GameStateCity, 200));
        // The label is read after one more frame, not at the state change itself.
        EngineLoop.RunFrame();
        Assert.StartsWith("01:", Label(View<MainUI>(), "m_ActionPointTimeLabel"));
    }

    [Fact]
    public void TheCrystalConvertsCloseReturnsToTheTownsMainScreen()
    {
        EnterTown();
        // JumpSystem is called directly with 7 and a null argument, not through a button; it
        // replaces the main screen with the crystal convert screen.
        ComponentSingleton<JumpSystemManager>.Ins.JumpSystem(7, null);
        Assert.Null(View<MainUI>());
        Tap(View<CrystalConvertUI>(), "Close");
        Assert.NotNull(View<MainUI>());
    }

    // The common menu's strengthen and astrology pages open from its buttons and give way to the bag.
    [Fact]
    public void TheCommonMenusStrengthenPageListsTheBagsEquipmentAndClosesForTheBag()
    {
        EnterTown();
        // The iron sword in the bag is what the strengthen page's first equipment cell must show
        // as its icon.
        FeedSwordInBag();
        Tap(View<MainUI>(), "HeroBtn");
        Transform common = View<CommonUI>();
        Tap(common, "List/Common_2");
        Assert.Equal("sword_iron", View<StrengthenUI>().Find("Equips/Table/0/Icon").GetComponent<UISprite>().spriteName);
        // Common_0 is the bag page's button: from the strengthen page it closes that page and
        // opens the bag.
        Tap(common, "List/Common_0");
        Assert.Null(View<StrengthenUI>());
        Assert.NotNull(View<BagUI>());
    }

    [Fact]
    public void TheCommonMenusAstrologyPageShowsItsBagAndSlotsAndClosesForTheBag()
    {
        EnterTown();
        Tap(View<MainUI>(), "HeroBtn");
        Transform common = View<CommonUI>();
        Tap(common, "List/Common_6");
        // Only active slots are counted, because GetComponentsInChildren without its true argument
        // skips inactive objects.
        Assert.Equal(20, View<AstrologyUI>().GetComponentsInChildren<GUIBagItemSlot>().Length);
        Assert.Equal(12, View<AstrologyUI>().GetComponentsInChildren<GUIEquipmentSlot>().Length);
        Tap(common, "List/Common_0");
        Assert.Null(View<AstrologyUI>());
        Assert.NotNull(View<BagUI>());
    }

    [Fact]
    public void TheTownsStickWalksTheHeroAfterTheActionPointDialogsCancel()
    {
        EnterTown();
        FeedGuidesAchieved(3);
        // The hero is waited for until it exists and is moving, before the dialog is opened.
        Assert.True(RunUntil(() => ActorManager.Instance().LocalPlayer != null && ActorManager.Instance().LocalPlayer.State == EActorState.Move));
        Tap(View<MainUI>(), "AddActionPointBtn");
        Sent<CGGetAddActionPointStatusReq>();
        // The dialog's status request is answered with a default status before the cancel.
        Feed(new GCGetAddActionPointStatusRes());
        Tap(View<ActionPointUI>(), "CancelBtn");
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        // The position is taken after the cancel. The stick is pushed at 80, 0 for one second, and
        // the hero must end more than one unit away, so the cancel must leave the stick working.
        Vector3 from = hero.Position;
        WorldLevelTests.Stick(80, 0);
        Wait(1f);
        WorldLevelTests.Release();
        Assert.True(Vector3.Distance(from, hero.Position) > 1f);
    }
}
