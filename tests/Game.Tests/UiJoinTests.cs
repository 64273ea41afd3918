/*
 * Checks that server messages reach the screens and that screen actions reach the server. Messages
 * are fed the way MComm delivers them, and requests are read back from what the server received:
 * the latest of a type through Sent, or a count through SentCount. Small helpers find view
 * children by name, build union answers and open the popup with its activities loaded. Tests open
 * a screen, feed an answer, and assert on the accessor fields, labels or child counts it changes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The joins between the screens and their managers: the town entered through the game server
// stand-in, server messages fed where MComm feeds them, requests read back at the server.
public class UiJoinTests : EngineTest
{
    static T Shown<T>() where T : UILogicBase<T>
    {
        return ComponentSingleton<T>.Ins;
    }

    // How many requests of type T reached the server, once there are as many as expected.
    int SentCount<T>(int expected) where T : MsgBase
    {
        // Each message type keeps its command in a static wCmd field, and received bytes are
        // matched on the two bytes at offset 2. The count is returned whether or not it reached
        // expected, so asking past the real count waits out RunUntil's limit of 300 and reports
        // the smaller number.
        ushort cmd = (ushort)typeof(T).GetField("wCmd").GetValue(null);
        Func<int> count = () => Array.FindAll(m_Server.AllReceived.ToArray(), b => BitConverter.ToUInt16(b, 2) == cmd).Length;
        RunUntil(() => count() >= expected, 300);
        return count();
    }

    static GameObject Find(GameObject root, string name)
    {
        // Inactive children are searched too; when no name matches, Array.Find returns null and
        // the .gameObject access throws.
        return Array.Find(root.GetComponentsInChildren<Transform>(true), t => t.name == name).gameObject;
    }

    static GCMobileSelfUnionInfoRst SelfUnion(uint rst, uint unionID)
    {
        // The tests feed result 0 with union 7 for a player in union 7, and result 1 with union 0
        // once the player has left.
        GCMobileSelfUnionInfoRst msg = new GCMobileSelfUnionInfoRst { selfUnionQryRst = rst };
        msg.selfUnionInfo.simpleInfo.unionID = unionID;
        return msg;
    }

    [Fact]
    public void UnionScreenOpensOnTheKnownUnionsMembersAndTurnsWhenThePlayerLeaves()
    {
        EnterTown();
        int memberAsks = 0, joinAsks = 0;
        GUIGlobalEventHandler.Instance().OnRequestMyUnionMemebers += () => memberAsks++;
        GUIGlobalEventHandler.Instance().OnRequestUnionJoinDatas += page => joinAsks++;
        // The union answer arrives before the screen opens, so opening must ask once for members,
        // never for join data, and show the union info root.
        Feed(SelfUnion(0, 7));

        Helper.QuickOpenMenu(E_COMMON_UI.UNION);
        UnionAccessor acc = Shown<UnionUI>().GetWinObj().GetComponent<UnionAccessor>();
        Assert.Equal(1, memberAsks);
        Assert.Equal(0, joinAsks);
        Assert.True(acc.m_root_unionInfo.gameObject.activeSelf);
        Sent<CGMobileSelfUnionInfoReq>();
        // The town picks a tab right after opening (the union boss's quick entry).
        GUIGlobalEvent.Instance().ClickUnionMenu(2);
        Assert.Equal(7u, Sent<CGMobileUnionBossInfoReq>().selfUnionID);

        // A repeat of the same union asks for nothing new. The answer with result 1 and union 0
        // switches to the join list, asking for it once, and hides the info root.
        Feed(SelfUnion(0, 7));
        Assert.Equal(0, joinAsks);
        Feed(SelfUnion(1, 0));
        Assert.Equal(1, joinAsks);
        Assert.Equal(1, memberAsks);
        Assert.False(acc.m_root_unionInfo.gameObject.activeSelf);
    }

    [Fact]
    public void PetFeedingAndSoulCraftingResultsReachThePetScreen()
    {
        EnterTown();
        GCMobilePetInfo info = new GCMobilePetInfo();
        // Pet type 101 must read as level 1, and type 102, which the feeding answer reports, as
        // level 2.
        info.petInfo.pets[0].petType = 101;
        Feed(info);
        Assert.Equal(1u, PetManager.Instance().ActivePet.cfg.level);
        Tap(View<MainUI>(), "HeroBtn");
        Tap(View<CommonUI>(), "List/Common_1");
        GameObject view = View<PetUI>().gameObject;
        Tap(Find(view, "EvolutionBtn_0"));

        // OnPress true holds the feeding button: it sends one request and waits for the answer
        // before the next, so ten frames after each answer add exactly one request.
        Find(view, "Middle").SendMessage("OnPress", true);
        EngineLoop.RunFrames(10);
        CGMobilePetLevelupReq ask = Sent<CGMobilePetLevelupReq>();
        Assert.Equal(1u, ask.soulType);
        Assert.Equal(1, SentCount<CGMobilePetLevelupReq>(1));
        Feed(new GCMobilePetLevelupRst { petIndex = 0, soulType = 1, rst = 0, newPetType = 102, newExp = 5 });
        PetInfoElement row = Find(view, "Pets").GetComponentInChildren<PetInfoElement>();
        Assert.Equal("Lv2", row.m_levelLabel.text);
        Assert.True(row.m_battleFlag.enabled);
        Assert.Equal(2u, PetManager.Instance().ActivePet.cfg.level);
        EngineLoop.RunFrames(10);
        Assert.Equal(2, SentCount<CGMobilePetLevelupReq>(2));
        // A refused feeding lets the held button ask again; without an answer it waits.
        Feed(new GCMobilePetLevelupRst { petIndex = 0, rst = 1 });
        EngineLoop.RunFrames(10);
        Assert.Equal(3, SentCount<CGMobilePetLevelupReq>(3));
        EngineLoop.RunFrames(10);
        // Asking for 4 with no answer fed waits out the limit and still finds 3, so the held
        // button sent nothing without a reply.
        Assert.Equal(3, SentCount<CGMobilePetLevelupReq>(4));
        Find(view, "Middle").SendMessage("OnPress", false);

        GUIGlobalEvent.Instance().ClickPetUIBtn(PetUI.EButtonType.Soul);
        Transform soul = Find(view, "Soul").transform;
        int before = soul.childCount;
        // A failed composite (rst 1) leaves the Soul list unchanged; a successful one adds four
        // children.
        Feed(new GCMobilePetSoulCompositeRst { rst = 1, soulType = 1 });
        Assert.Equal(before, soul.childCount);
        Feed(new GCMobilePetSoulCompositeRst { rst = 0, soulType = 1 });
        Assert.Equal(before + 4, soul.childCount);
    }

    // The resource server stand-in's activities (the second pinned) and their picture 101 (system 5),
    // read once the hero is in the town, shown by the popup menu's request.
    GameObject OpenActivities()
    {
        // The listener is attached before EnterTown so a red tip raised during entry is not
        // missed; RunUntil then waits for the mark after the bag list is fed.
        bool news = false;
        GUIGlobalEvent.Instance().OnPopupRedTip += on => news = on;
        EnterTown();
        Feed(new GCReceiveBagItemList { bagType = 1 });
        Assert.True(RunUntil(() => news, 100));
        GUIGlobalEventHandler.Instance().OpenPopupMenu();
        return Shown<PopupUI>().GetWinObj();
    }

    [Fact]
    public void ActivitiesReadAtTheStartBecomeThePopupsNoticesThePinnedOneFirst()
    {
        GameObject view = OpenActivities();
        PopupUIAccessor acc = view.GetComponent<PopupUIAccessor>();
        UIVisitor[] notices = Array.FindAll(Find(view, "Buttons").GetComponentsInChildren<UIVisitor>(), v => v.gameObject.activeSelf);
        // Only active notice buttons count, and the pinned activity must come first; each row's
        // first label holds the title.
        Assert.Equal(new[] { "Tower race", "Double gold" }, Array.ConvertAll(notices, v => v.labels[0].text));
        Assert.Equal(new[] { "zuixin", "cuxiao" }, Array.ConvertAll(notices, v => v.sprites[1].spriteName));
        notices[1].gameObject.SendMessage("OnClick");
        Assert.Equal("Double gold all week", acc.m_lblTitle.text);
        Assert.Equal("All week", acc.m_lblActivityTime.text);
        Assert.Equal("Every gold drop counts twice.", acc.m_lblContent.text);
        Assert.Equal("From level 10.", acc.m_lblFeedback.text);
    }

    [Fact]
    public void EachBannerPageKeepsItsPictureAndSystemWhichAClickOpensPastItsLevelGate()
    {
        GameObject view = OpenActivities();
        GameObject page = Find(Find(view, "Banners"), "0");
        PopupDataTexture picture = page.GetComponent<TextureDataVisitor>().m_textData;
        Assert.Equal((int)POPUP_OPENSYS_ID.POS_MALL, picture.m_ID);
        Assert.Same(picture.m_texture, page.GetComponent<UITexture>().mainTexture);
        Assert.Equal("picture 101", System.Text.Encoding.ASCII.GetString(picture.m_texture.EncodeToPNG()));

        // Not while the player is in the first guide; past it, the mall opens from level 5 (world
        // parameter 59).
        MyPlayerInfo.Instance().Level = 4;
        // At level 4 during the first guide the click does nothing. With guide 3 achieved, level 4
        // brings up a message and keeps the popup; at level 5 the click goes through and the popup
        // closes.
        page.SendMessage("OnClick");
        Assert.False(Shown<MSGBoxUI>().IsShow);
        TSingleton<GuideHandler>.Instance().HandleOnLoadGuideAchieved(3);
        page.SendMessage("OnClick");
        Assert.True(Shown<MSGBoxUI>().IsShow);
        Assert.True(Shown<PopupUI>().IsShow);
        MyPlayerInfo.Instance().Level = 5;
        page.SendMessage("OnClick");
        Assert.False(Shown<PopupUI>().IsShow);
    }

    [Fact]
    public void GrowthRewardsFromTheirBannerAskForTheLevelGiftsAndSendEachClaim()
    {
        EnterTown(15);
        TapPopupBanner(POPUP_OPENSYS_ID.POS_DAYLINE);
        Assert.Equal(1, SentCount<CGGetRewardToReachLevelInfo>(1));

        // The warrior's gifts in table order: level 10 (gift 1) and, for every job, level 20 (gift 3).
        Feed(new GCGetRewardToReachLevelInfo());
        Transform view = Shown<DailyMissionUI>().GetWinObj().transform;
        // The first level row is claimable, and the second row's button is disabled.
        DailyMissionItem due = view.Find("Lists/Level").GetChild(0).GetComponent<DailyMissionItem>();
        Assert.False(view.Find("Lists/Level").GetChild(1).GetComponent<DailyMissionItem>().rewardButton.isEnabled);
        // A bag with no slot unlocked: the claim is refused with a message.
        Feed(new GCReceiveBagMark { bagType = (int)BagType.Bag_Normal });
        // A claim refused for lack of bag room sends nothing: its message is confirmed away, and
        // after the second tap Assert.Single finds exactly one claim request.
        Tap(due.rewardButton.gameObject);
        Tap(View<MSGBoxUI>(), "ConfirmBtn");
        Feed(new GCReceiveBagMark { bagType = (int)BagType.Bag_Normal, unlockEndGrid_Normal = 40 });
        Tap(due.rewardButton.gameObject);
        Assert.Equal(1u, Sent<CGReceiveReachLevelGiftReq>().giftID);
        Assert.Single(Got<CGReceiveReachLevelGiftReq>());
        // A successful claim (result 0) makes the screen ask for the level info a second time. The
        // refreshed info, with entry 0 marked received, hides the button and shows the label.
        Feed(new GCReceiveReachLevelGiftRes { result = 0 });
        Assert.Equal(2, SentCount<CGGetRewardToReachLevelInfo>(2));
        GCGetRewardToReachLevelInfo received = new GCGetRewardToReachLevelInfo();
        received.info[0].hasReceiveGift = true;
        Feed(received);
        Assert.False(due.rewardButton.gameObject.activeSelf);
        Assert.True(due.rewardLabel.enabled);

        Click(view.Find("Tabs/StrengthReward"));
        // After the tab switch the strength list is filled directly, and its row's button must
        // send that config's ID, 4.
        GUIGlobalEvent.Instance().SetStrengthReward(new List<ForgingEquipConfig> { new ForgingEquipConfig { ID = 4, ForgingGrade = 5, Item1ID = 5001, Item1Num = 1 } }, 5);
        Click(view.Find("Lists/StrengthReward").GetChild(0).GetComponent<DailyMissionItem>().rewardButton);
        Assert.Equal(4u, Sent<CGMobilePickItemUpRewardReq>().rewardId);
        Click(view.Find("Tabs/ActionPoint"));
        // The action-point list is filled the same way, and claiming its single row must send one
        // timing request.
        GUIGlobalEvent.Instance().SetDailyMissionActionPoint(new List<DailyMissionActionPoint> { new DailyMissionActionPoint { index = 2, ap = 50, des = "Dinner" } });
        Click(view.Find("Lists/ActionPoint").GetChild(0).GetComponent<DailyMissionItem>().rewardButton);
        Assert.Equal(1, SentCount<CGAddActionPointTiming>(1));
        Click(view.Find("Close"));
        Assert.False(Shown<DailyMissionUI>().IsShow);
    }

    [Fact]
    public void ThePopupsNewActivityMarkStaysOverAMenuRoundTripUntilThePopupOpens()
    {
        EnterTown();
        Feed(new GCReceiveBagItemList { bagType = 1 });
        Assert.True(RunUntil(() => View<MainUI>().Find("PopupBtn/RedTip").gameObject.activeSelf, 100));
        Tap(View<MainUI>(), "HeroBtn");
        Tap(View<CommonUI>(), "BackBtn");
        Assert.True(View<MainUI>().Find("PopupBtn/RedTip").gameObject.activeSelf);
        Tap(View<MainUI>(), "PopupBtn");
        Assert.False(View<MainUI>().Find("PopupBtn/RedTip").gameObject.activeSelf);
    }

    [Fact]
    public void AClosedSweepFromTheDailyBoardLeadsBackToItAndTheNextCommonMenuBackToTheTown()
    {
        EnterTown(30);
        Feed(new GCGetPlayerLevelState());
        // Task 2 kills monsters in an open level: its GoTo offers the level's sweep.
        GCGetDailyTaskListRes list = OpenDailyKillTask();
        Tap(View<DailyTasksUI>(), "Mission/GoToMissionBtn");
        // The board is asked for again (the town's entry and the board's button asked before).
        Tap(View<SpeedySweepUI>(), "CloseDialogBtn");
        Assert.Equal(3, SentCount<CGGetDailyTaskListReq>(3));
        Feed(list);
        Assert.NotNull(View<DailyTasksUI>());
        // The frames let the reopened board settle before it is left. The hero menu's back must
        // then return to the main screen, not to the board the sweep came from.
        EngineLoop.RunFrames(60);
        Tap(View<DailyTasksUI>(), "ExitMenuBtn");
        Tap(View<MainUI>(), "HeroBtn");
        Tap(View<CommonUI>(), "BackBtn");
        Assert.NotNull(View<MainUI>());
    }
}
