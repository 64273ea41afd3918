/*
 * Exercises whole screens by feeding server messages, tapping named children and advancing game
 * time, then reading labels, sprites, and which requests or global events came out. A manager is
 * entered or a singleton shown first, messages are fed to fill the screen, and View<T> then finds
 * the screen by type. Handlers added to GUIGlobalEventHandler and GUIGlobalEvent events count or
 * record what each tap asks for. StandardTime builds the gold tree's server times in the zone the
 * login sets. ItemGot, Bubbles, Marked and DailyTaskRequests build messages or read back state for
 * several tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class UiScreensTests : EngineTest
{
    // The server's standard time (seconds) of a moment from now, with the zone the login sets.
    static ulong StandardTime(TimeSpan fromNow)
    {
        // The zone is set from the local base offset before CurTimeZone is read, so the
        // subtraction below uses it; the int cast drops any half-hour part of the offset.
        GameInfo.Instance().UpdateTimeZone((int)TimeZoneInfo.Local.BaseUtcOffset.TotalHours);
        // Local now plus the span, minus the zone, in whole seconds; a negative span gives a
        // moment in the past.
        return (ulong)(DateTime.Now + fromNow - GameInfo.Instance().CurTimeZone).TotalSeconds;
    }

    [Fact]
    public void GoldTreeShowsItsOfferTimeLeftAndWinnersAndAShakeAsksTheServer()
    {
        GoldTreeManager.Instance().OnEnter();
        GCMobileGetGoldTreeInfoRst info = new GCMobileGetGoldTreeInfoRst();
        info.goldTreeID = 3;
        info.costItemID = 65534;
        info.costItemNum = 20;
        info.getItemID = 65529;
        info.getItemNumMin = 10;
        info.getItemNumMax = 50;
        info.startTime = StandardTime(TimeSpan.FromHours(-1));
        // The tree opened an hour ago and closes in 2 h 5 min 30 s, which the screen shows as
        // "2h5min", with the seconds dropped.
        info.endTime = StandardTime(new TimeSpan(2, 5, 30));
        // Only record 0 is filled, so winner row 1 has an empty name.
        info.records[0] = new GoldTreeRecord { roleName = "Ann", getItemID = 65529, getItemNum = 500, costItemNum = 20 };
        Feed(info);

        Transform view = View<GoldTreeUI>();
        Assert.Equal("blue_crystal", view.Find("CostSprite").GetComponent<UISprite>().spriteName);
        Assert.Equal("20", Label(view, "CostLabel"));
        Assert.Equal("Shake for \\ue998 10 to 50.", Label(view, "GetLabel"));
        Assert.Equal("Time left:2h5min", Label(view, "LeftTimeLabel"));
        Assert.StartsWith("Ann", Label(view, "Winners/0/NameLabel"));
        Assert.Equal("[2fff2d]20[-]\\ue998 for [2fa0ff]500[-]\\ue998", Label(view, "Winners/0/GemLabel"));
        Assert.Equal(string.Empty, Label(view, "Winners/1/NameLabel"));

        int shakes = 0;
        GUIGlobalEventHandler.Instance().OnSetGoldTreeClickEvent += () => shakes++;
        // A tap on GetButton raises the click event once; the buy result then adds an effect clone
        // under the view.
        Tap(view, "GetButton");
        Assert.Equal(1, shakes);
        Feed(new GCMobileGoldTreeBuyRst());
        Assert.NotNull(view.Find("ui_flash_17(Clone)"));

        Tap(view, "Close");
        Assert.False(ComponentSingleton<GoldTreeUI>.Ins.IsShow);
        // No assertion follows: feeding a closed tree while the screen is hidden only has to run
        // without throwing.
        info.goldTreeID = 0;
        Feed(info);
    }

    [Fact]
    public void GoldTreeOutsideItsHoursOrClosedTakesNoShake()
    {
        GoldTreeManager.Instance().OnEnter();
        GCMobileGetGoldTreeInfoRst info = new GCMobileGetGoldTreeInfoRst();
        info.goldTreeID = 3;
        info.costItemID = 65534;
        info.getItemID = 65529;
        // Both times lie in the future, so the tree has not opened yet and the button starts
        // disabled.
        info.startTime = StandardTime(TimeSpan.FromHours(1));
        info.endTime = StandardTime(TimeSpan.FromHours(2));
        Feed(info);
        Transform view = View<GoldTreeUI>();
        Assert.False(view.Find("GetButton").GetComponent<UIButton>().isEnabled);

        info.goldTreeID = 0;
        // Id 0 swaps the Canbe group for NotCanbe, and a tap then raises no event.
        Feed(info);
        Assert.False(view.Find("Canbe").gameObject.activeSelf);
        Assert.True(view.Find("NotCanbe").gameObject.activeSelf);
        int shakes = 0;
        GUIGlobalEventHandler.Instance().OnSetGoldTreeClickEvent += () => shakes++;
        Tap(view, "GetButton");
        Assert.Equal(0, shakes);
    }

    [Fact]
    public void CrystalConvertShowsTheOfferListsEachResultAndCloses()
    {
        CrystalConvertManager.Instance().OnEnter();
        Feed(new GCGetBlueBuyRedCrystalInfoRst { attID = 7, costBlueCrystal = 100, willGetRedCrystal = 30 });
        Transform view = View<CrystalConvertUI>();
        Assert.Equal("100", Label(view, "GemLabel"));
        Assert.Equal("30", Label(view, "GoldLabl"));
        // The description is built from the offer's cost of 100 and its gain of 30.
        Assert.Equal("Trade 100 blue crystals for 30 red crystals.", Label(view, "DesLabel"));
        Assert.False(view.Find("ShowInfo").gameObject.activeSelf);

        int converts = 0;
        GUIGlobalEventHandler.Instance().OnSetCrystalConvertRequest += () => converts++;
        Tap(view, "ConvertBtn");
        Assert.Equal(1, converts);
        Feed(new GCBlueBuyRedCrystalRst { getRedCrystal = 30, costBlueCrystal = 100 });
        // Two results arrive; after 0.5 s each has its own row under Results in arrival order, so
        // row 1 shows 60.
        Feed(new GCBlueBuyRedCrystalRst { getRedCrystal = 60, costBlueCrystal = 100 });
        Wait(0.5f);
        Transform results = view.Find("ShowInfo/Results");
        Assert.Equal(2, results.childCount);
        Assert.Equal("60", results.GetChild(1).GetComponent<GoldenHandTemplate>().goldLabel.text);

        // A default info message disables the button and changes the description; the tap that
        // follows raises nothing, so converts stays 1.
        Feed(new GCGetBlueBuyRedCrystalInfoRst());
        Assert.False(view.Find("ConvertBtn").GetComponent<UIButton>().isEnabled);
        Assert.Equal("No trade is open now.", Label(view, "DesLabel"));
        Tap(view, "ConvertBtn");
        Assert.Equal(1, converts);
        Tap(view, "Close");
        Assert.False(ComponentSingleton<CrystalConvertUI>.Ins.IsShow);
    }

    [Fact]
    public void MessageBoxShowsItsTextRunsTheChosenButtonAndRemembersDontAskAgain()
    {
        MSGBoxUI box = ComponentSingleton<MSGBoxUI>.Ins;
        int ok = 0, cancel = 0;
        box.CreateMsgBox(MSGBoxUI.MSGTYPE.OK_AND_CANCEL, "Leave?");
        // The delegates are set after CreateMsgBox, and the taps still run them.
        box.delegateOnOK = () => ok++;
        box.delegateOnCancel = () => cancel++;
        Transform view = View<MSGBoxUI>();
        Assert.Equal("Leave?", Label(view, "m_MSGLabel"));
        // With no key given, the don't-ask-again toggle stays hidden.
        Assert.False(view.Find("m_toggle").gameObject.activeSelf);
        Tap(view, "CancelBtn");
        Assert.Equal(new[] { 0, 1 }, new[] { ok, cancel });
        Assert.False(box.IsShow);

        box.delegateOnOK = () => ok++;
        // The third argument is the key that IsIgnore reports once the toggle was on when OK was
        // tapped.
        box.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, "Buy it?", "buy");
        view = View<MSGBoxUI>();
        Assert.False(view.Find("CancelBtn").gameObject.activeSelf);
        Tap(view, "m_toggle");
        Tap(view, "ConfirmBtn");
        Assert.Equal(1, ok);
        Assert.True(MSGBoxUI.IsIgnore("buy"));

        box.delegateOnOK = () => ok++;
        // With "buy" remembered, CreateMsgBox shows nothing and runs the OK delegate at once, so
        // ok reaches 2.
        box.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, "Buy it?", "buy");
        Assert.False(box.IsShow);
        Assert.Equal(2, ok);
    }

    // A move of an item got from a stall into the bag, as the server reports it.
    static GCMoveItemResponse ItemGot(ushort itemType, uint count)
    {
        GCMoveItemResponse msg = new GCMoveItemResponse();
        msg.response = 37000;
        msg.rgnSrc = 5;
        msg.itemSrc.itemType = itemType;
        // The count travels in itemDurableOrNum and appears in the bubble text after the name, as
        // "  x3".
        msg.itemSrc.itemDurableOrNum = count;
        return msg;
    }

    // The bubbles now showing, by their text.
    static List<string> Bubbles(Transform view)
    {
        List<string> shown = new List<string>();
        foreach (Transform t in view)
        {
            // A bubble counts only if it is an active child whose name starts with "Icon("; its
            // first label holds the text.
            UIVisitor v = t.GetComponent<UIVisitor>();
            if (t.name.StartsWith("Icon(") && t.gameObject.activeSelf)
            {
                shown.Add(v.labels[0].text);
            }
        }
        return shown;
    }

    [Fact]
    public void GetItemQueuesBubblesOfItemsGotAndPlaysThemOneAfterAnother()
    {
        // Two items queue and play one at a time: after 0.1 s only the first shows, 0.6 s later
        // only the second, and after another 0.6 s none.
        Feed(ItemGot(5001, 3));
        Feed(ItemGot(5002, 1));
        Transform view = View<GetItemUI>();
        Wait(0.1f);
        Assert.Equal(new[] { "Iron Sword  x3" }, Bubbles(view));
        Wait(0.6f);
        Assert.Equal(new[] { "Leather Armor  x1" }, Bubbles(view));
        Wait(0.6f);
        Assert.Empty(Bubbles(view));

        // With IsSkipQueue set, an item got produces no bubble.
        ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = true;
        Feed(ItemGot(5001, 1));
        Wait(0.2f);
        Assert.Empty(Bubbles(view));
    }

    [Fact]
    public void GetItemCountsAPowerChangeWithItsArrowThenShowsATextNotice()
    {
        GetItemUI ui = ComponentSingleton<GetItemUI>.Ins;
        // 1500 against 1200 is shown as a change of 300 with the hongsejiantou arrow; the second
        // entry carries no numbers, only a text.
        ui.AddForceQueue(1500, 1200);
        ui.AddForceQueue(0, 0, "Power sealed");
        Transform view = View<GetItemUI>();
        Wait(1f);
        Assert.Equal("300", Label(view, "Force/Number"));
        Assert.Equal("hongsejiantou", view.Find("Force/Arrow").GetComponent<UISprite>().spriteName);
        // The text notice waits until the power entry has finished, 2 s in.
        Assert.False(view.Find("Notice").gameObject.activeSelf);
        Wait(1f);
        Assert.True(view.Find("Notice").gameObject.activeSelf);
        Assert.Equal("Power sealed", Label(view, "Notice/Label"));
    }

    [Fact]
    public void AchievementPopupShowsEachAchievementReachedInTurnThenCloses()
    {
        // Instance() is called only to create the manager before the messages are fed.
        AchievementManager.Instance();
        // Two reached achievements queue: the popup shows the first, switches to the second after
        // 2.5 s, and hides after another 2.5 s.
        Feed(new GCMobileAchievementChangeRst { id = 3001, isEstablished = 1 });
        Feed(new GCMobileAchievementChangeRst { id = 3002, isEstablished = 1 });
        Transform view = View<ACPopupUI>();
        Assert.Equal("[ffd700]Abyss Walker[-]", Label(view, "m_lblName"));
        Assert.Equal("ac_abyss", view.Find("m_icon").GetComponent<UISprite>().spriteName);
        Wait(2.5f);
        Assert.Equal("[ffd700]Abyss Master[-]", Label(view, "m_lblName"));
        Wait(2.5f);
        Assert.False(ComponentSingleton<ACPopupUI>.Ins.IsShow);
    }

    [Fact]
    public void VictoryScreenCountsItsRowsListsTheDropsAndATapOnTheBackgroundTakesTheRewards()
    {
        int takes = 0;
        GUIGlobalEventHandler.Instance().OnLevelClearingGetRewards += () => takes++;
        UIItem drop = new UIItem();
        drop.Cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(5003);
        drop.Count = 2;
        ComponentSingleton<LevelClearingUI>.Ins.Show();
        GUIGlobalEvent.Instance().SetLevelClearingDatas(new LevelPVEClearingData
        {
            type = LevelClearingUI.E_LevelType.PVE, starCount = 2, clearedTime = 95, maxHit = 35, coin = 1200, exp = 300, dropItems = new[] { drop }
        });
        Wait(1f);
        // A tap one second in does not take the rewards; the same tap after 8 s in total does.
        Tap(MenuPlatform.Ins.ModalGO);
        Assert.Equal(0, takes);

        Wait(7f);
        Transform view = View<LevelClearingUI>();
        // starCount 2 lights the first two of three stars.
        Assert.Equal(new[] { true, true, false }, Array.ConvertAll(view.Find("Stars").GetComponentsInChildren<UIVisitor>(), v => v.sprites[0].gameObject.activeSelf));
        // clearedTime 95 is shown as minutes and seconds, 01:35.
        Assert.Equal("01:35", Label(view, "m_clearedTimeLabel"));
        Assert.Equal("35", Label(view, "m_maxHit_Label"));
        Assert.Equal("1200", Label(view, "m_rewards_coin_label"));
        Assert.Equal("300", Label(view, "m_rewards_exp_label"));
        Assert.Equal("Healing Potion", Label(view, "Box/Drops/0/Name"));
        Assert.Equal("2", Label(view, "Box/Drops/0/Count"));
        Tap(MenuPlatform.Ins.ModalGO);
        Assert.Equal(1, takes);
    }

    [Fact]
    public void PrepaidCardTopUpSendsTheCardAndOnlyTheServersAnswerEndsIt()
    {
        EnterTown();
        MenuPlatform.Ins.Show("MOLPayUI");
        Transform view = View<MOLPayUI>();
        // Channel i lists the cards of type i + 1.
        Tap(view, "Channels/0");
        Assert.Equal("60 diamonds", Label(view, "Items/List/0/MOLDesInfo"));
        Tap(view, "Channels/1");
        Assert.Equal("120 diamonds", Label(view, "Items/List/0/MOLDesInfo"));
        // Channel 1 lists the type-2 cards, and the first costs 100 THB; those values reach the
        // request as money 100 and molCardType 2.
        Assert.Equal("100 THB", Label(view, "Items/List/0/Money"));
        Assert.True(view.Find("Channels/1/Selected").gameObject.activeSelf);

        // This card has a password: neither its number nor its password may be left out.
        Tap(view, "Items/List/0/Button");
        Assert.True(view.Find("Inputs/AccountPSW").gameObject.activeSelf);
        // OK with both fields empty, and again with only the number, sends nothing, so RunUntil
        // reaches its limit of 30 with no CGMolRechargeReq seen.
        Tap(view, "Inputs/OkButton");
        view.Find("Inputs/AccountName").GetComponent<UIInput>().value = "MOL-0001";
        Tap(view, "Inputs/OkButton");
        RunUntil(() => Got<CGMolRechargeReq>().Count > 0, 30);
        Assert.Empty(Got<CGMolRechargeReq>());
        view.Find("Inputs/AccountPSW").GetComponent<UIInput>().value = "7788";
        Tap(view, "Inputs/OkButton");
        CGMolRechargeReq req = Sent<CGMolRechargeReq>();
        Assert.Equal("MOL-0001", req.molCardNo);
        Assert.Equal("7788", req.molCardPassword);
        Assert.Equal(100u, req.money);
        Assert.Equal(2, req.molCardType);
        Wait(1f);
        // The inputs stay open after the request has been sent; only the server's answer closes
        // them.
        Assert.True(view.Find("Inputs").gameObject.activeSelf);

        // An error code shows errorMsg in a message box and leaves the inputs open; a default
        // answer closes them.
        m_Server.Push(new GCMolRechargeRst { errorCode = 3, errorMsg = "The card was used." });
        Assert.True(RunUntil(() => View<MSGBoxUI>() != null, 200));
        Assert.Equal("The card was used.", Label(View<MSGBoxUI>(), "m_MSGLabel"));
        Assert.True(view.Find("Inputs").gameObject.activeSelf);
        m_Server.Push(new GCMolRechargeRst());
        Assert.True(RunUntil(() => !view.Find("Inputs").gameObject.activeSelf, 200));
        Tap(view, "ExitBtn");
        Assert.Null(View<MOLPayUI>());
    }

    [Fact]
    public void AutoDuelShowsBothPlayersPlaysTheFightAndCallsBackWithTheLoserDown()
    {
        int ends = 0;
        ComponentSingleton<AutoPVPUI>.Ins.Show();
        GUIGlobalEvent.Instance().InitPVPPlayerInfos(E_JOB_TYPE.MAGICIAN, "Me", E_JOB_TYPE.WARRIOR, "Foe");
        // With true, the callback fires between 2.5 s and 3.1 s; afterwards the right side is
        // hidden and the left side stays.
        GUIGlobalEvent.Instance().AutoPVPEnd(true, () => ends++);
        Transform view = View<AutoPVPUI>();
        Assert.Equal("Me", Label(view, "Left/Name"));
        Assert.Equal("Foe", Label(view, "Right/Name"));
        Assert.Equal("fashi", view.Find("Left/Icon").GetComponent<UISprite>().spriteName);
        Assert.Equal("zhanshi", view.Find("Right/Hit/Icon").GetComponent<UISprite>().spriteName);

        Wait(2.5f);
        Assert.Equal(0, ends);
        Wait(0.6f);
        Assert.Equal(1, ends);
        Assert.False(view.Find("Right").gameObject.activeSelf);
        Assert.True(view.Find("Left").gameObject.activeSelf);

        ComponentSingleton<AutoPVPUI>.Ins.Hide(true);
        // Setting the players again after the hide only has to run without throwing.
        GUIGlobalEvent.Instance().InitPVPPlayerInfos(E_JOB_TYPE.MAGICIAN, "Me", E_JOB_TYPE.WARRIOR, "Foe");
    }

    // The "won" marks on the wheel's slots.
    static List<int> Marked(Transform view)
    {
        List<int> marked = new List<int>();
        // The wheel has slots 0 to 15; a slot counts as won when it holds an IsGetTemplate clone.
        for (int i = 0; i < 16; i++)
        {
            if (view.Find("LotteryUI/Wheel/" + i + "/IsGetTemplate(Clone)") != null)
            {
                marked.Add(i);
            }
        }
        return marked;
    }

    [Fact]
    public void DevilSquareDrawSpinsToEachPrizeWonMarksItAndListsTheWinnings()
    {
        DevilSquareManager manager = TSingleton<DevilSquareManager>.Instance();
        manager.EnterLottery();
        // defeatWaves 2 gives two draws, shown in LotTimesLabel.
        GCMobileDevilSquareFightRewardRst rewards = new GCMobileDevilSquareFightRewardRst { defeatWaves = 2 };
        // Three rewards fill slots 0 to 2 and slot 3 stays hidden; 5000 is shown with a group
        // separator as "5,000".
        rewards.rewards[0] = new DevilSquareRewardInfo { reward = 65535, rewardNum = 5000 };
        rewards.rewards[1] = new DevilSquareRewardInfo { reward = 5003, rewardNum = 3 };
        rewards.rewards[2] = new DevilSquareRewardInfo { reward = 5001, rewardNum = 1 };
        manager.SetLotteryReward(rewards);
        Transform view = View<DevilSquareLotteryUI>();
        Assert.Equal("2", Label(view, "LotTimesLabel"));
        Assert.Equal("5,000", Label(view, "LotteryUI/Wheel/0/CountLabel"));
        Assert.True(view.Find("LotteryUI/Wheel/2").gameObject.activeSelf);
        Assert.False(view.Find("LotteryUI/Wheel/3").gameObject.activeSelf);

        Tap(view, "LotteryUI/OnceLottery");
        // While a single draw spins, the draw-all collider is off; after 5 s slot 0 is marked and
        // one draw is left.
        Assert.False(view.Find("LotteryUI/AllLottery").GetComponent<Collider>().enabled);
        Wait(5f);
        Assert.Equal(new[] { 0 }, Marked(view));
        Assert.Equal("1", Label(view, "LotTimesLabel"));

        // Draw-all uses the remaining draw: slot 1 is marked, and the result panel lists the two
        // prizes won, with its third row hidden.
        Tap(view, "LotteryUI/AllLottery");
        Wait(5f);
        Assert.Equal(new[] { 0, 1 }, Marked(view));
        Assert.True(view.Find("RstUI").gameObject.activeSelf);
        Assert.Equal("5,000", Label(view, "RstUI/Rows/0/textLabel"));
        Assert.Equal("3", Label(view, "RstUI/Rows/1/textLabel"));
        Assert.False(view.Find("RstUI/Rows/2").gameObject.activeSelf);

        Tap(view, "RstUI/ConfirmInRst");
        Assert.False(ComponentSingleton<DevilSquareLotteryUI>.Ins.IsShow);
    }

    [Fact]
    public void FightEvaluationRatesEachSystemAndARowOpensItsSystem()
    {
        EnterTown();
        E_FIGHTEVALUATION_TYPE opened = 0;
        GUIGlobalEvent.Instance().OnFightEvaluationOpenSystem += type => opened = type;
        MenuPlatform.Ins.Show("FightEvaluationUI");
        Transform view = View<FightEvaluationUI>();
        Transform rows = view.Find("List/Rows");
        Assert.Equal(new[] { "Strengthen", "Pet", "Wing" }, new[] { Label(rows, "0/Name"), Label(rows, "1/Name"), Label(rows, "2/Name") });
        Assert.Equal("Not active yet.", Label(rows, "1/Locked"));
        // The screen asks for the defeat rate when it opens; 87 is drawn as one sprite per digit,
        // "8" then "7".
        Sent<CGMobileFightingDefeatRateReq>();
        Feed(new GCMobileFightingDefeatRateRst() { defeatRate = 87 });
        Assert.Equal(new[] { "8", "7" }, Array.ConvertAll(view.Find("DefeatRate").GetComponentsInChildren<UISprite>(), d => d.spriteName));

        Wait(3f);
        // After 3 s, Go on the Wing row closes this screen, raises the open event with WING and
        // brings up the bag.
        Tap(rows, "2/Go");
        Assert.False(ComponentSingleton<FightEvaluationUI>.Ins.IsShow);
        Assert.Equal(E_FIGHTEVALUATION_TYPE.WING, opened);
        Assert.Equal(E_COMMON_UI.BAG, CommonUIManager.Instance().CurCommonType);
        Assert.NotNull(View<BagUI>());
    }

    [Fact]
    public void GrowthRewardsEachTabIsFilledFromTheServersAnswerAndEachClaimIsAskedAndShown()
    {
        // Level, bag grid and power are set before the banner opens the screen, so the tab badges
        // are worked out from them.
        EnterTown(15);
        Feed(new GCReceiveBagMark { bagType = (int)BagType.Bag_Normal, unlockEndGrid_Normal = 40 });
        Feed(new GCUpdatePlayerFightNum { curDisplayFightNum = 2500 });
        TapPopupBanner(POPUP_OPENSYS_ID.POS_DAYLINE);
        Transform view = View<DailyMissionUI>();
        // The requests sent on opening are taken in order; asked keeps the first so that a later
        // send can be compared with it.
        CGOperateOtherActionReq asked = Sent<CGOperateOtherActionReq>();
        Sent<CGMobileQueryGlobalEventReq>();
        Sent<CGMobileItemUpRewardInfoReq>();
        Feed(new GCMobileGlobalEventNtf { eventType = 1, globalEventId = 7 });
        Feed(new GCMobileItemUpRewardInfo { pickFlags = 1 });
        Feed(new GCOperateOtherActionRes());
        // The badges: the event's reward, the timed points, no strengthening gift (the first taken,
        // the second at grade 10), the power gift (2000), no tower gift (floor 5).
        string[] tabs = { "Rank", "ActionPoint", "StrengthReward", "FightNum", "TowerNum" };
        Assert.Equal(new[] { "1", "1", "0", "1", "0" }, Array.ConvertAll(tabs, t => view.Find("Tabs/" + t).GetComponent<DailyMissionRadio>().tipLabel.text));
        // Taps a tab, checks that its list is showing, and returns the first item in that list.
        Func<string, DailyMissionItem> row = tab =>
        {
            Tap(view, "Tabs/" + tab);
            Assert.True(view.Find("Lists/" + tab).gameObject.activeSelf);
            return view.Find("Lists/" + tab).GetChild(0).GetComponent<DailyMissionItem>();
        };

        DailyMissionItem rank = row("Rank");
        Assert.Equal("Champion", rank.titleLabel.text);
        Tap(rank.rewardButton.gameObject);
        Assert.Equal(7u, Sent<CGMobilePickGlobalRewardReq>().globalEventId);
        // The pick result for event 7 clears the Rank badge to "0".
        Feed(new GCMobilePickGlobalRewardRst { globalEventId = 7 });
        Assert.Equal("0", view.Find("Tabs/Rank").GetComponent<DailyMissionRadio>().tipLabel.text);

        DailyMissionItem ap = row("ActionPoint");
        Tap(ap.rewardButton.gameObject);
        Sent<CGAddActionPointTiming>();
        // An answer carrying a next time disables the action point button.
        Feed(new GCGetAddSixtyActionPointTime { nextAddSixtyPointTime = 3600 });
        Assert.False(ap.rewardButton.isEnabled);

        DailyMissionItem strength = row("StrengthReward");
        Assert.True(strength.rewardLabel.enabled);
        Assert.False(view.Find("Lists/StrengthReward").GetChild(1).GetComponent<DailyMissionItem>().rewardButton.gameObject.activeSelf);

        DailyMissionItem fight = row("FightNum");
        asked = Sent(asked);
        Tap(fight.rewardButton.gameObject);
        CGGetOperateOtherActionGiftReq claim = Sent<CGGetOperateOtherActionGiftReq>();
        // The claim for the power gift carries task 1 and config 3.
        Assert.Equal(new[] { 1, 3 }, new[] { claim.task, (int)claim.ID_Config });
        Feed(new GCGetOperateOtherActionGiftRes());
        Sent(asked);
        // With bit 2 (value 4) set in the list, the power row's button hides.
        Feed(new GCOperateOtherActionRes { operateOtherActionList = 1 << 2 });
        Assert.False(fight.rewardButton.gameObject.activeSelf);

        Assert.False(row("TowerNum").rewardButton.gameObject.activeSelf);
        Tap(view, "Close");
        // Closing the screen returns to the main screen.
        Assert.Null(View<DailyMissionUI>());
        Assert.NotNull(View<MainUI>());
    }

    // The board's requests and events as the town hears them.
    static List<string> DailyTaskRequests()
    {
        // Each handler appends a tag, so a test can compare the order in which the board raised
        // its events; handlers are only ever added.
        List<string> asked = new List<string>();
        GUIGlobalEventHandler h = GUIGlobalEventHandler.Instance();
        h.OnBeginDice += () => asked.Add("dice");
        h.OnEndDiceEndCallBack += () => asked.Add("walk");
        h.OnUseAddDiceItem += () => asked.Add("add dice");
        h.OnGetBoxAwardDailyTask += i => asked.Add("chest " + i);
        h.OnRequestGetTaskGiftByDailyTask += () => asked.Add("gift");
        h.OnRequestCompleteTaskRN += () => asked.Add("complete");
        h.OnRequestAbandonTask += () => asked.Add("abandon");
        h.OnCloseDailyTasksMenu += () => asked.Add("close");
        return asked;
    }

    [Fact]
    public void DailyTasksDialRollsToTheDiceAndADueChestIsTakenByATap()
    {
        List<string> asked = DailyTaskRequests();
        ComponentSingleton<DailyTasksUI>.Ins.Show();
        GUIGlobalEvent ev = GUIGlobalEvent.Instance();
        ev.RefreshExp(120, 400, false);
        ev.SetDailyTaskProgress(2, 6, null);
        ev.SetRewardBoxState(0, E_DailyTask_RewardBoxState.CanGet);
        ev.SetRewardBoxState(1, E_DailyTask_RewardBoxState.Close);
        ev.SetDailyTaskRemainCount(3, 5);
        Transform view = View<DailyTasksUI>();
        Assert.Equal("120/400", Label(view, "Mission/Exp/m_label"));
        // Progress 2 of 6 fills the slider to a third, compared to three decimals.
        Assert.Equal(2f / 6f, view.Find("m_leftSlider").GetComponent<UISlider>().value, 3);
        Assert.Equal("3/5", Label(view, "Dial/RemainCount"));
        Assert.Equal("ChestsGold_Open", view.Find("Chests/chests_0/Box").GetComponent<UISprite>().spriteName);
        // A tap on ExitMenuBtn before 2 s have passed raises nothing.
        Tap(view, "ExitMenuBtn");
        Assert.Empty(asked);

        Wait(2f);
        Tap(view, "Dial/BeginRollBtn");
        Tap(view, "Dial/UseAddDiceBtn");
        // DiceEnd(4) shows 4, and 3 s later the dial stands at 180 degrees.
        ev.DiceEnd(4);
        Wait(3f);
        Assert.Equal("4", Label(view, "m_point_NumLabel"));
        Assert.Equal(180f, view.Find("Dial/Roll").eulerAngles.z, 1);
        // chests_1 is closed, so its tap raises nothing; chests_0 can be taken and reports index
        // 0.
        Tap(view, "Chests/chests_1");
        Tap(view, "Chests/chests_0");
        // Pressing a chest opens the reward tip, which lists its items and counts.
        view.Find("Chests/chests_1").SendMessage("OnPress", true);
        Assert.Equal(new[] { "Healing Potion", "Iron Sword" }, new[] { Label(view, "m_RewardTip/Items/Award_0/Name"), Label(view, "m_RewardTip/Items/Award_1/Name") });
        Assert.Equal("3", Label(view, "m_RewardTip/Items/Award_0/Count"));
        Tap(view, "ExitMenuBtn");
        Assert.Equal(new[] { "dice", "add dice", "walk", "chest 0", "close" }, asked);
    }

    [Fact]
    public void DailyTasksTaskPanelShowsItsRewardsForTheCellAndTheRandomGridRollsToItsAward()
    {
        List<string> asked = DailyTaskRequests();
        // levelYesterday is set before the board shows, because the reward rows below are worked
        // out for level 20.
        DailyTaskInfo.Instance().levelYesterday = 20;
        ComponentSingleton<DailyTasksUI>.Ins.Show();
        GUIGlobalEvent ev = GUIGlobalEvent.Instance();
        ev.RefreshDailyTask_GetReward(new DailyTaskStruct { taskID = 1, challengeNum = 1 }, 3);
        Transform view = View<DailyTasksUI>();
        Transform awards = view.Find("Mission/Awards");
        Assert.Equal(new[] { "Experience 700", "Gold 1200", "Healing Potion 1" }, new[] { 0, 1, 2 }.Select(i => Label(awards, "DTAward_" + i + "/Name") + " " + Label(awards, "DTAward_" + i + "/Count")));
        Wait(2f);
        // The three taps raise gift, complete and abandon, in that order.
        Tap(view, "Mission/GoToMissionBtn");
        Tap(view, "Mission/CompleteMissionBtn");
        Tap(view, "Mission/AbandonMissionBtn");
        ev.RefreshDailyTasksStep("3");
        Assert.Equal("3", Label(view, "m_numLabel"));

        int done = 0;
        ev.RefreshDailyTasksFixedAward(520, 320);
        // The confirm collider stays off while the grid rolls; after 8 s the fixed coin and the
        // award text show, and only the first of two confirm taps calls back.
        ev.SetDailyTaskRadomAward(DailyTasksConfigManager.Instance().GetRandGridForDailyTaskConfigs()[1], 2, () => done++);
        Assert.False(view.Find("Random/ConfirmBtn").GetComponent<Collider>().enabled);
        Wait(8f);
        Assert.Equal("520", Label(view, "m_random_Coin"));
        Assert.Equal("Walk 2 steps", Label(view, "m_radomAwardMsg"));
        Tap(view, "Random/ConfirmBtn");
        Tap(view, "Random/ConfirmBtn");
        Assert.Equal(1, done);
        Assert.Equal(new[] { "gift", "complete", "abandon" }, asked);
    }

    [Fact]
    public void GuideStepPointsAtItsButtonAndTheButtonsTapAdvancesItOnce()
    {
        NewbieUI guide = ComponentSingleton<NewbieUI>.Ins;
        // With no screen holding the target, CreateArrowBox returns false, and 4.5 s later nothing
        // is shown.
        Assert.False(guide.CreateArrowBox(new NewbieParms { targetName = "ConvertBtn" }));
        Wait(4.5f);
        Assert.False(guide.IsShowAndActive());

        CrystalConvertManager.Instance().OnEnter();
        Feed(new GCGetBlueBuyRedCrystalInfoRst { attID = 7, costBlueCrystal = 100, willGetRedCrystal = 30 });
        int steps = 0, converts = 0;
        GUIGlobalEventHandler.Instance().OnSetCrystalConvertRequest += () => converts++;
        BoxCollider target = View<CrystalConvertUI>().Find("ConvertBtn").GetComponent<BoxCollider>();
        Assert.True(guide.CreateArrowBox(new NewbieParms
        {
            curMenuType = GUIMenuConfig.E_UINameType.MenuCrystalConvert, targetName = "ConvertBtn", clickType = NewbieUI.E_ClickType.Button,
            operaionMode = NewbieUI.E_OperationMode.Click, dir = NewbieUI.E_ArrowDir.LeftUp, msg = "Trade here", callback = () => steps++,
        }));
        EngineLoop.RunFrame();
        Transform view = View<NewbieUI>();
        Assert.Equal("Trade here", Label(view, "m_arrowlabel"));
        // While the step is up, the target collider's center z equals the guide's local z; Hide
        // puts it back to 0.
        Assert.Equal(view.localPosition.z, target.center.z);
        // A press on the backdrop does not advance a button step.
        view.Find("Modal").SendMessage("OnPress", true);
        Assert.Equal(0, steps);
        // The first tap advances the step and still converts; the second only converts, so the
        // step runs once.
        Tap(target.gameObject);
        Tap(target.gameObject);
        Assert.Equal(new[] { 1, 2 }, new[] { steps, converts });

        guide.Hide(true);
        Assert.Equal(0f, target.center.z);
        Tap(target.gameObject);
        Assert.Equal(new[] { 1, 3 }, new[] { steps, converts });
    }

    [Fact]
    public void AnywhereGuideStepAdvancesOnAPressAndTheNewFunctionBannerEndsWithItsCallback()
    {
        NewbieUI guide = ComponentSingleton<NewbieUI>.Ins;
        GameObject target = new GameObject("GuideTarget");
        int steps = 0, banners = 0;
        // With no menu type and a size of 100 by 50 the frame is 120 wide, and only the first
        // press on the backdrop advances the step.
        Assert.True(guide.CreateArrowBox(new NewbieParms { targetName = "GuideTarget", size = new Vector2(100f, 50f), msg = "Look", callback = () => steps++ }));
        EngineLoop.RunFrame();
        Transform view = View<NewbieUI>();
        Assert.Equal(120, view.Find("m_ButtonFrame").GetComponent<UISprite>().width);
        view.Find("Modal").SendMessage("OnPress", true);
        view.Find("Modal").SendMessage("OnPress", true);
        Assert.Equal(1, steps);

        guide.Hide(true);
        // Two banner requests give one banner: it shows its text after 0.7 s, and by 1.7 s its
        // callback has run once and the guide is gone.
        guide.PlayOpenFunctionAnim(() => banners++);
        guide.PlayOpenFunctionAnim(() => banners++);
        Wait(0.7f);
        Assert.Equal("New function open", Label(View<NewbieUI>(), "m_activeGNLabel"));
        Wait(1f);
        Assert.Equal(1, banners);
        Assert.Null(View<NewbieUI>());
    }

    [Fact]
    public void AButtonGuideWhoseScreenHidesAndComesBackPutsItsButtonBackWhenDone()
    {
        NewbieUI guide = ComponentSingleton<NewbieUI>.Ins;
        CrystalConvertManager.Instance().OnEnter();
        BoxCollider target = View<CrystalConvertUI>().Find("ConvertBtn").GetComponent<BoxCollider>();
        NewbieParms parms = new NewbieParms
        {
            curMenuType = GUIMenuConfig.E_UINameType.MenuCrystalConvert, targetName = "ConvertBtn", clickType = NewbieUI.E_ClickType.Button,
            operaionMode = NewbieUI.E_OperationMode.Click,
        };
        Assert.True(guide.CreateArrowBox(parms));
        EngineLoop.RunFrame();
        // Hiding the screen the step points into removes the guide, and showing it again lets the
        // same parms build the step anew.
        ComponentSingleton<CrystalConvertUI>.Ins.Hide();
        Assert.Null(View<NewbieUI>());
        ComponentSingleton<CrystalConvertUI>.Ins.Show();
        Assert.True(guide.CreateArrowBox(parms));
        EngineLoop.RunFrame();
        guide.Hide(true);
        // The last hide still puts the collider's z back to 0, even though the step was built
        // twice.
        Assert.Equal(0f, target.center.z);
    }
}
