/*
 * Drives the union screen in two ways. UiUnionTests opens it from UnionManager and feeds it
 * through GUIGlobalEvent. UiUnionJoinTests reaches it from the town's hero menu and talks through
 * messages, checking each request the screen sends and feeding the server's answers back. Builders
 * such as MyUnion, FeedMembers and FeedList make those answers, Find and Cells read the view, and
 * OpenAsLeader opens the management list as the leader. The checks cover having no union (listing,
 * applying, searching, founding) and each job: member, vice leader and leader, with donations,
 * shop, manor bids, bosses, firing, applicants, jobs, handover, settings and dissolving.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The union screen, opened by its manager, fed by the union events.
public class UiUnionTests : UiTest
{
    static GameObject Open(bool hasUnion)
    {
        // The manager opens it on the no-union tabs (it knows of no union here).
        UnionManager.Instance().OnEnter();
        // SetUnionType(true) switches the open screen to the union tabs, where the manor page
        // below is shown.
        if (hasUnion)
        {
            GUIGlobalEvent.Instance().SetUnionType(true);
        }
        return ComponentSingleton<UnionUI>.Ins.GetWinObj();
    }

    static UnionManorUIData Manor(int id)
    {
        // The name is "M" followed by the id, so Manor(2) is named M2.
        return new UnionManorUIData { id = id, name = "M" + id };
    }

    [Fact]
    public void TerritoryTimelineWithoutAScheduleStopsInsteadOfRecursing()
    {
        GameObject view = Open(true);
        // The manors are given out of id order, 2 then 1, and with no schedule; the page must
        // still show, and no TimeCoolDown may be added to the time scale.
        GUIGlobalEvent.Instance().InitUnionManorDatas(new[] { Manor(2), Manor(1) });
        UnionManorCom manor = view.GetComponentInChildren<UnionManorCom>();
        Assert.True(manor.gameObject.activeSelf);
        Assert.Null(manor.m_manorTimeScaleTrans.GetComponent<TimeCoolDown>());
        // The close button must still hide the screen afterwards.
        Click(view, "CloseUIBtn");
        Assert.False(ComponentSingleton<UnionUI>.Ins.IsShow);
    }
}

// The union screen opened as the town opens it, with the game server stand-in: its asks reach the
// server, the answers pushed to it fill the screen.
public class UiUnionJoinTests : EngineTest
{
    static GameObject Find(GameObject root, string name)
    {
        // Searches every descendant, inactive ones too, and returns the first with that name in
        // GetComponentsInChildren order; a missing name ends the test with a
        // NullReferenceException.
        return Array.Find(root.GetComponentsInChildren<Transform>(true), t => t.name == name).gameObject;
    }

    static T[] Cells<T>(GameObject root) where T : Component
    {
        // Inactive components are searched too, then only those whose own active flag is on are
        // kept, so rows switched off drop out while the order of the others stays.
        return Array.FindAll(root.GetComponentsInChildren<T>(true), c => c.gameObject.activeSelf);
    }

    static GameObject Open()
    {
        // The screen is reached as a player reaches it, from MainUI's hero button to the common
        // menu's Common_8 entry, so it opens inside CommonUI.
        Tap(View<MainUI>(), "HeroBtn");
        Tap(View<CommonUI>(), "List/Common_8");
        return View<UnionUI>().gameObject;
    }

    // The player's union 7 "Lions", the player its leader.
    static GCMobileSelfUnionInfoRst MyUnion()
    {
        GCMobileSelfUnionInfoRst msg = new GCMobileSelfUnionInfoRst();
        // Union 7 is the id the quit and fire tests expect back in unionID. The money of 500 is
        // what the donation page shows, and a contribution of 40 covers the shop item costing 30.
        msg.selfUnionInfo.simpleInfo.unionID = 7;
        msg.selfUnionInfo.simpleInfo.unionName = "Lions";
        msg.selfUnionInfo.unionMoney = 500;
        msg.selfMemberInfo.simpleInfo.roleUID = MyPlayerInfo.Instance().RoleID;
        // infoFlag 1 shows as Leader; tests that need a member or a vice leader set 0 or 2 on a
        // copy.
        msg.selfMemberInfo.simpleInfo.infoFlag = 1;
        msg.selfMemberInfo.roleContribution = 40;
        return msg;
    }

    // The union's members as the server lists them: the player (of the job's flag) and Bob, offline
    // for two hours.
    static void FeedMembers(uint myFlag)
    {
        // Only two entries are filled and counted; Bob's flag stays 0, which shows as Member.
        GCMobileUnionMemberList list = new GCMobileUnionMemberList { validEleNum = 2 };
        list.unionMemberList[0].roleUID = MyPlayerInfo.Instance().RoleID;
        list.unionMemberList[0].roleName = "Me";
        list.unionMemberList[0].infoFlag = myFlag;
        list.unionMemberList[1].roleUID = 6;
        list.unionMemberList[1].roleName = "Bob";
        Feed(list);
        GCMobileUnionMemberListExtInfo ext = new GCMobileUnionMemberListExtInfo { validEleNum = 1 };
        ext.unionMemberExtList[0].roleUID = 6;
        // 7300 seconds back is two hours and 100 seconds, which the row is expected to show as 2
        // hours ago; the player has no extended entry.
        ext.unionMemberExtList[0].lastOfflineTime = (uint)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 7300);
        Feed(ext);
    }

    [Fact]
    public void WithoutAUnionThePlayerPagesJoinsSearchesAndFoundsOne()
    {
        EnterTown();
        GameObject view = Open();
        // Opening without a union asks for the first page of unions, index 0.
        Assert.Equal(0u, Sent<CGMobileUnionGetUnionListReq>().pageIndex);
        GCMobileUnionGetUnionListRst page = new GCMobileUnionGetUnionListRst { isListStart = true, validEleNum = 1 };
        page.unionList[0].unionID = 4;
        page.unionList[0].unionName = "Wolves";
        page.unionList[0].displayMemberNum = 3;
        // The one filled entry must give exactly one active row under Unions.
        Feed(page);
        UnionCommon row = Assert.Single(Cells<UnionCommon>(Find(view, "Unions")));
        Assert.Equal("Wolves", row.m_nameLabel.text);
        Assert.True(view.GetComponentInChildren<UnionJionCom>().m_TransBackUnionInfo.isEnabled);
        // Tapping the row applies to that union, so its id 4 goes out as unionToApply.
        Tap(row.m_btn.gameObject);
        Assert.Equal(4u, Sent<CGMobileUnionApplyReq>().unionToApply);

        // NotUnion_2 is the search tab: the typed name goes out, and the answer fills the found
        // entry.
        Tap(Find(view, "NotUnion_2"));
        view.GetComponentInChildren<UnionFindCom>().m_find_input.value = "Owls";
        Tap(Find(view, "FindUnionBtn"));
        Assert.Equal("Owls", Sent<CGMobileUnionSearchReq>().unionName);
        GCMobileUnionSearchRst found = new GCMobileUnionSearchRst { memberNum = 9 };
        found.unionSearched.unionName = "Owls";
        Feed(found);
        Assert.Equal("Owls", view.GetComponentInChildren<UnionFindCom>().m_find_info.m_nameLabel.text);

        // NotUnion_1 is the founding tab.
        Tap(Find(view, "NotUnion_1"));
        view.GetComponentInChildren<UnionCreateCom>().m_create_input.value = "Bears";
        Tap(Find(view, "CreateUnionBtn"));
        Assert.Equal("Bears", Sent<CGMobileCreateUnionReq>().unionName);
        // The self-info request is taken before the create answer and passed to Sent again after
        // it, so the answer must make the screen ask for its union's info anew; that info then
        // brings a member list request and the union page.
        CGMobileSelfUnionInfoReq asked = Sent<CGMobileSelfUnionInfoReq>();
        Feed(new GCMobileCreateUnionRst());
        Sent(asked);
        Feed(MyUnion());
        Sent<CGMobileUnionMemberListReq>();
        Assert.True(view.GetComponent<UnionAccessor>().m_root_unionInfo.gameObject.activeSelf);
    }

    [Fact]
    public void WithAUnionItShowsTheUnionItsMembersAndApplicants()
    {
        EnterTown();
        // The player's union is fed before opening, so the screen opens on the union tabs and asks
        // for members; the second feed fills the info after opening.
        Feed(MyUnion());
        GameObject view = Open();
        Sent<CGMobileUnionMemberListReq>();
        Feed(MyUnion());
        Assert.Equal("Lions", view.GetComponent<UnionAccessor>().m_union_info.labels[0].text);
        FeedMembers(1);
        UIVisitor[] rows = Cells<UIVisitor>(Find(view, "List"));
        // Rows keep the server's order, and the jobs come from infoFlag: 1 is Leader, 0 is Member.
        Assert.Equal(new[] { "Me", "Bob" }, Array.ConvertAll(rows, r => r.labels[0].text));
        Assert.Equal(new[] { "Leader", "Member" }, Array.ConvertAll(rows, r => r.labels[3].text));
        Assert.True(rows[0].sprites[1].enabled);
        Assert.Equal("2 hours ago", rows[1].labels[4].text);
        // Tapping a member row opens the chat options for that member.
        Tap(rows[1].gameObject);
        Assert.Equal("Bob", view.GetComponentInChildren<ChatOption>().m_nameLabel.text);

        // SecondList children are named by index: 0 opens the applicant list and asks the server
        // for it, 5 opens the fire list without the player, and 3 sends op 3.
        Tap(Find(view, "UnionManagerBtn"));
        Tap(Find(Find(view, "SecondList"), "0"));
        Sent<CGMobileUnionApplyListReq>();
        GCMobileUnionApplyListRst applicants = new GCMobileUnionApplyListRst { validEleNum = 1 };
        applicants.applyList[0].applyerInfo.roleUID = 9;
        applicants.applyList[0].applyerInfo.roleName = "Cid";
        Feed(applicants);
        Assert.Equal("Cid", Assert.Single(Cells<UIVisitor>(Find(view, "Applicants"))).labels[0].text);
        // SecondBackBtn closes the sub-page, so the management list is reopened before each entry.
        Tap(Find(view, "SecondBackBtn"));
        Tap(Find(view, "UnionManagerBtn"));
        Tap(Find(Find(view, "SecondList"), "5"));
        Assert.Equal("Bob", Assert.Single(Cells<UIVisitor>(Find(view, "FiredList"))).labels[0].text);
        Tap(Find(view, "SecondBackBtn"));
        Tap(Find(view, "UnionManagerBtn"));
        Tap(Find(Find(view, "SecondList"), "3"));
        Assert.Equal(3u, Sent<CGMobileUnionOpReq>().unionOpType);
    }

    [Fact]
    public void TheUnionsDonationsShopAndBlessingsAnswerTheirAsksAndTheCloseGoesBackToTown()
    {
        EnterTown();
        Feed(MyUnion());
        GameObject view = Open();
        // Opening with a union asks for the shop; the info fed next is what the donation page
        // shows.
        Sent<CGMobileUnionShopInfoReq>();
        Feed(MyUnion());
        GCMobileUnionShopInfoRst shop = new GCMobileUnionShopInfoRst();
        shop.unionShopInfo.unionShopItems[0].itemTypeID = 5003;
        shop.unionShopInfo.unionShopItems[0].itemNum = 2;
        shop.unionShopInfo.unionShopItems[0].needContribution = 30;
        Feed(shop);

        // HasUnion_1 is the donation tab; the middle donation shows 20, and the union money shows
        // 500 from MyUnion.
        Tap(Find(view, "HasUnion_1"));
        UnionDonateCom donate = view.GetComponentInChildren<UnionDonateCom>();
        Assert.Equal("20", donate.m_donate_middle_visitor.labels[2].text);
        Assert.Equal("500", donate.m_donate_UnionMoney.text);
        // The middle button sends donation id 2; once the answer says two donations were made
        // today, that button is disabled.
        Tap(Find(view, "DonateMiddleBtn"));
        Assert.Equal(2u, Sent<CGMobileUnionDonateReq>().donateId);
        GCMobileUnionDonateRst donated = new GCMobileUnionDonateRst();
        donated.selfMemberInfo.donateTimeOfToday = 2;
        Feed(donated);
        Assert.False(donate.m_btnDonate[1].isEnabled);

        // The item costs 30 contribution, under the player's 40. Buying sends its index 0, and
        // after the answer and one frame no item cell stays active.
        Tap(Find(view, "UnionShopBtn"));
        UIVisitor goods = Assert.Single(Cells<UIVisitor>(view.GetComponentInChildren<UnionShopCom>().gameObject));
        Assert.Equal("30", goods.labels[1].text);
        Tap(goods.gameObject);
        Assert.Equal(0u, Sent<CGMobileUnionShopBuyReq>().itemIndex);
        Feed(new GCMobileUnionShopBuyRst());
        EngineLoop.RunFrame();
        Assert.Empty(Cells<UIVisitor>(view.GetComponentInChildren<UnionShopCom>().gameObject));

        // HasUnion_4 asks for the union's blessings; an empty answer still lists 7.
        Tap(Find(view, "HasUnion_4"));
        Sent<CGBuffInfoOfUnionReq>();
        Feed(new GCBuffInfoOfUnionRes());
        Assert.Equal(7, Cells<UIVisitor>(Find(view, "Blessings")).Length);

        // Closing from the union screen closes the common menu too and leaves MainUI.
        Tap(Find(view, "CloseUIBtn"));
        Assert.Null(View<UnionUI>());
        Assert.Null(View<CommonUI>());
        Assert.NotNull(View<MainUI>());
    }

    [Fact]
    public void TheManorPageShowsTheTablesManorFromTheTownsManorListAndTheLeaderBidsForIt()
    {
        EnterTown();
        // The union's money is past the bidding's minimum (world parameter 444: 100000).
        GCMobileSelfUnionInfoRst rich = MyUnion();
        rich.selfUnionInfo.unionMoney = 120000;
        Feed(rich);
        GameObject view = Open();
        // The members are fed with the player as leader (flag 1).
        FeedMembers(1);
        // HasUnion_3 is the manor tab; it asks the server for the manors.
        Tap(Find(view, "HasUnion_3"));
        Sent<CGMobileUnionGetManorInfoReq>();
        // The manor, open, in its bidding.
        GCMobileUnionGetManorInfoRst manors = new GCMobileUnionGetManorInfoRst { realCount = 1, isEnd = true };
        manors.manors[0].manorId = 1;
        manors.manors[0].openState = 2;
        manors.manors[0].manorState = (uint)EMobileUnionManorState.MUMS_BID_STATE;
        // Manor 1's name, Lorencia Keep, comes from the game's tables, since the message sets no
        // name. The time scale label is only filled one frame on.
        Feed(manors);
        UnionManorCom manor = view.GetComponentInChildren<UnionManorCom>();
        Assert.True(manor.gameObject.activeSelf);
        Assert.Contains("Lorencia Keep", Assert.Single(manor.MapLevelVisitors).labels[0].text);
        EngineLoop.RunFrame();
        Assert.NotEmpty(manor.m_manorTimeScaleTrans.GetComponent<UILabel>().text);

        // Bid on (the union's info names the manor), the bid button is disabled; with no bid, enabled.
        rich.bidManorId = 1;
        Feed(rich);
        // bidManorId is read on each tap of the manor: 1, the tapped manor, disables the bid
        // button, and 0 enables it.
        Tap(manor.MapLevelVisitors[0].gameObject);
        Assert.False(manor.m_btn.GetComponent<UIButton>().isEnabled);
        rich.bidManorId = 0;
        Feed(rich);

        // The leader bids the union's money in steps of 50.
        Tap(manor.MapLevelVisitors[0].gameObject);
        Assert.True(manor.m_btn.GetComponent<UIButton>().isEnabled);
        Assert.Equal("Fights Sat 20:00-20:30, Sun 20:00-20:30", manor.m_leftTimeExplain.text);
        Assert.Equal("Bids Sat 10:00-Sat 12:00, Sun 10:00-Sun 12:00", manor.m_rightTimeExplain.text);
        // The custom bid starts at 0, so two steps up and one down leave 50; the request carries
        // manor 1 and 50 money.
        Tap(Find(view, "ManorCustomBtn"));
        Tap(Find(view, "AddBtn"));
        Tap(Find(view, "AddBtn"));
        Tap(Find(view, "MinusBtn"));
        Assert.Equal("50", manor.m_bidBox_Count.text);
        Tap(Find(view, "BidButton"));
        CGMobileUnionBidReq bid = Sent<CGMobileUnionBidReq>();
        Assert.Equal(new uint[] { 1, 50 }, new[] { bid.manorId, bid.bidUnionMoney });
    }

    // Impeaching (9) and quitting (2) are asked of the server; its answer to the quit takes the
    // player out of the union, to the tabs of the unions to join.
    [Fact]
    public void AMemberImpeachesTheLeaderOnceAWhileOrQuits()
    {
        EnterTown();
        GCMobileSelfUnionInfoRst member = MyUnion();
        // With flag 0 the player is a plain member, whose management list has two entries: 0 to
        // impeach and 1 to quit.
        member.selfMemberInfo.simpleInfo.infoFlag = 0;
        Feed(member);
        GameObject view = Open();
        FeedMembers(0);
        Tap(Find(view, "UnionManagerBtn"));
        GameObject list = Find(view, "SecondList");
        Assert.Equal(2, Cells<UIVisitor>(list).Length);
        Tap(Find(list, "0"));
        // Entry 0 is the impeachment, sent as op 9.
        CGMobileUnionOpReq impeach = Sent<CGMobileUnionOpReq>();
        Tap(Find(view, "SecondBackBtn"));
        Tap(Find(view, "UnionManagerBtn"));
        // After an impeachment the entry's collider is off until the wait passes; 160 frames are
        // enough for it to come back.
        Assert.False(Find(list, "0").GetComponent<BoxCollider>().enabled);
        EngineLoop.RunFrames(160);
        Assert.True(Find(list, "0").GetComponent<BoxCollider>().enabled);
        Tap(Find(list, "1"));
        // The quit must follow the impeachment, and it carries the union's id 7.
        CGMobileUnionOpReq quit = Sent(impeach);
        Assert.Equal(new uint[] { 9, 2, 7 }, new[] { impeach.unionOpType, quit.unionOpType, quit.unionID });
        // The quit answer drops the player to the no-union tabs, which ask for the union list
        // again.
        Feed(new GCMobileUnionOpRst { unionOpType = 2 });
        Sent<CGMobileUnionGetUnionListReq>();
        Assert.False(view.GetComponent<UnionAccessor>().m_root_unionInfo.gameObject.activeSelf);
    }

    // A vice leader (2) is shown the members to fire but the other vice leader, each time the list
    // opens; it quits (3 is its quit) and founds a union: the menu is rebuilt as its leader's.
    [Fact]
    public void AViceLeaderManagesTheUnionThenQuitsAndFoundsOneAsItsLeader()
    {
        EnterTown();
        GCMobileSelfUnionInfoRst vice = MyUnion();
        vice.selfMemberInfo.simpleInfo.infoFlag = 2;
        Feed(vice);
        GameObject view = Open();
        // The player, Bob (6) the other vice leader, Cid (7) a member.
        GCMobileUnionMemberList list = new GCMobileUnionMemberList { validEleNum = 3 };
        list.unionMemberList[0].roleUID = MyPlayerInfo.Instance().RoleID;
        list.unionMemberList[0].infoFlag = 2;
        list.unionMemberList[1].roleUID = 6;
        list.unionMemberList[1].infoFlag = 2;
        list.unionMemberList[2].roleUID = 7;
        list.unionMemberList[2].roleName = "Cid";
        Feed(list);
        // An empty extended list leaves no offline times.
        Feed(new GCMobileUnionMemberListExtInfo());
        // The fire list is opened twice, so a second opening must rebuild it and still leave out
        // both the player and Bob, the other vice leader.
        Tap(Find(view, "UnionManagerBtn"));
        Tap(Find(Find(view, "SecondList"), "5"));
        Tap(Find(view, "SecondBackBtn"));
        Tap(Find(view, "UnionManagerBtn"));
        Tap(Find(Find(view, "SecondList"), "5"));
        Assert.Equal(new[] { "Cid" }, Names(Find(view, "FiredList")));
        Tap(Find(view, "SecondBackBtn"));
        Tap(Find(view, "UnionManagerBtn"));
        // A vice leader sees 7 entries, against 2 for a member and 8 for a leader; entry 3 here
        // sends op 2.
        Assert.Equal(7, Cells<UIVisitor>(Find(view, "SecondList")).Length);
        Tap(Find(Find(view, "SecondList"), "3"));
        Assert.Equal(2u, Sent<CGMobileUnionOpReq>().unionOpType);
        Feed(new GCMobileUnionOpRst { unionOpType = 2 });
        // Fed back as the leader of a union, the player gets the leader's list of 8 entries.
        Feed(MyUnion());
        FeedMembers(1);
        Tap(Find(view, "UnionManagerBtn"));
        Assert.Equal(8, Cells<UIVisitor>(Find(view, "SecondList")).Length);
    }

    [Fact]
    public void TheLeaderOpensTheUnlockedBossAndItsFightCountsDown()
    {
        EnterTown();
        Feed(MyUnion());
        GameObject view = Open();
        Tap(Find(view, "HasUnion_2"));
        Sent<CGMobileUnionBossInfoReq>();
        // The union's boss of the table (the Union Dragon, 300 union money) opens past boss 2.
        GCMobileUnionBossInfoRst bosses = new GCMobileUnionBossInfoRst();
        bosses.unionBossInfo.passedBossIndex = 2;
        Feed(bosses);
        UnionBossElement boss = Assert.Single(Cells<UnionBossElement>(Find(view, "Bosses")));
        Assert.True(boss.m_openBtn.isEnabled);
        // Opening asks for boss index 3, the one after the passed 2.
        Tap(boss.m_openBtn.gameObject);
        Assert.Equal(3u, Sent<CGMobileUnionBossFightingReq>().bossIndex);

        bosses.unionBossInfo.currentFightingBossIndex = 3;
        // 3600 * 1000 is one hour in milliseconds; one frame later the label must read 00:59:59.
        bosses.unionBossInfo.currentBossFightingLeftTime = 3600 * 1000;
        Feed(bosses);
        EngineLoop.RunFrame();
        Assert.Equal("00:59:59", Find(view, "Left").GetComponent<UILabel>().text);
    }

    [Fact]
    public void AForbiddenUnionNameIsRefusedOnTheScreenAndAServerRefusalIsShown()
    {
        EnterTown();
        GameObject view = Open();
        Tap(Find(view, "NotUnion_1"));
        UnionCreateCom create = view.GetComponentInChildren<UnionCreateCom>();
        // gm club is refused before sending: only the Bears request reaches the server, and no
        // message box shows until the server's answer with result 5.
        create.m_create_input.value = "gm club";
        Tap(Find(view, "CreateUnionBtn"));
        create.m_create_input.value = "Bears";
        Tap(Find(view, "CreateUnionBtn"));
        Assert.Equal("Bears", Sent<CGMobileCreateUnionReq>().unionName);
        Assert.Single(Got<CGMobileCreateUnionReq>());
        Assert.Null(View<MSGBoxUI>());
        Feed(new GCMobileCreateUnionRst { unionCreateRst = 5 });
        Assert.NotNull(View<MSGBoxUI>());
    }

    // The leader's operations on members and settings (unionOpType, README) go to the server as
    // CGMobileUnionOpReq; the screen changes on the server's answer.
    static GameObject OpenAsLeader(string page)
    {
        Feed(MyUnion());
        GameObject view = Open();
        FeedMembers(1);
        Tap(Find(view, "UnionManagerBtn"));
        // page names the SecondList child to tap, such as 5 for the fire list.
        Tap(Find(Find(view, "SecondList"), page));
        return view;
    }

    static string[] Names(GameObject list)
    {
        // Reads the first label of each active row, in row order.
        return Array.ConvertAll(Cells<UIVisitor>(list), r => r.labels[0].text);
    }

    [Fact]
    public void AFiredMemberStaysWhenTheServerRefusesAndLeavesTheListsWhenItAgrees()
    {
        EnterTown();
        GameObject view = OpenAsLeader("5");
        Tap(Assert.Single(Cells<UIVisitor>(Find(view, "FiredList"))).buttons[0].gameObject);
        CGMobileUnionOpReq fire = Sent<CGMobileUnionOpReq>();
        // Firing sends op 1 with Bob's role 6 and union 7.
        Assert.Equal(new ulong[] { 1, 6, 7 }, new ulong[] { fire.unionOpType, fire.tgtRoleInfo.roleUID, fire.unionID });
        // A result of 5 brings a message box and leaves Bob listed; an answer with no result
        // removes him from the fire list and, after a frame, from the members.
        Feed(new GCMobileUnionOpRst { unionOpRst = 5, unionOpType = 1, tgtRoleInfo = { roleUID = 6 } });
        Assert.NotNull(View<MSGBoxUI>());
        Assert.Equal(new[] { "Bob" }, Names(Find(view, "FiredList")));
        Feed(new GCMobileUnionOpRst { unionOpType = 1, tgtRoleInfo = { roleUID = 6 } });
        EngineLoop.RunFrame();
        Assert.Empty(Names(Find(view, "FiredList")));
        Assert.Equal(new[] { "Me" }, Names(Find(view, "List")));
    }

    [Fact]
    public void AnApplicantAgreedToAndOneRefusedLeaveTheApplicantList()
    {
        EnterTown();
        GameObject view = OpenAsLeader("0");
        Sent<CGMobileUnionApplyListReq>();
        GCMobileUnionApplyListRst applicants = new GCMobileUnionApplyListRst { validEleNum = 2 };
        // The first applicant has no name, and rows follow the list's order.
        applicants.applyList[0].applyRequestID = 31;
        applicants.applyList[0].applyerInfo.roleUID = 9;
        applicants.applyList[1].applyRequestID = 32;
        applicants.applyList[1].applyerInfo.roleUID = 10;
        applicants.applyList[1].applyerInfo.roleName = "Dan";
        Feed(applicants);
        UIVisitor[] rows = Cells<UIVisitor>(Find(view, "Applicants"));
        // The first button agrees (cond 1) and the second refuses (cond 0); both send op 5 with
        // the applicant's request id and role.
        Tap(rows[0].buttons[0].gameObject);
        CGMobileUnionOpReq agree = Sent<CGMobileUnionOpReq>();
        Tap(rows[1].buttons[1].gameObject);
        CGMobileUnionOpReq refuse = Sent(agree);
        Assert.Equal(new ulong[] { 5, 31, 9, 1 }, new ulong[] { agree.unionOpType, agree.applyRequestID, agree.tgtRoleInfo.roleUID, agree.unionApplyCond });
        Assert.Equal(new ulong[] { 5, 32, 10, 0 }, new ulong[] { refuse.unionOpType, refuse.applyRequestID, refuse.tgtRoleInfo.roleUID, refuse.unionApplyCond });
        // Each answer removes, after a frame, the row of the role it names: role 9 first, then 10,
        // Dan.
        Feed(new GCMobileUnionOpRst { unionOpType = 5, tgtRoleInfo = { roleUID = 9 } });
        EngineLoop.RunFrame();
        Assert.Equal(new[] { "Dan" }, Names(Find(view, "Applicants")));
        Feed(new GCMobileUnionOpRst { unionOpType = 5, tgtRoleInfo = { roleUID = 10 } });
        EngineLoop.RunFrame();
        Assert.Empty(Names(Find(view, "Applicants")));
    }

    [Fact]
    public void AMemberMarkedEliteOrViceShowsTheJobTheServerGives()
    {
        EnterTown();
        GameObject view = OpenAsLeader("6");
        // Bob is the only member besides the leader, so the elite list has one row. Its first
        // button asks for job 3 and its second for job 2, both with op 4.
        UIVisitor bob = Assert.Single(Cells<UIVisitor>(Find(view, "EliteList")));
        Tap(bob.buttons[0].gameObject);
        CGMobileUnionOpReq elite = Sent<CGMobileUnionOpReq>();
        Tap(bob.buttons[1].gameObject);
        CGMobileUnionOpReq vice = Sent(elite);
        Assert.Equal(new ulong[] { 4, 6, 3, 4, 6, 2 }, new ulong[] { elite.unionOpType, elite.tgtRoleInfo.roleUID, elite.tgtRoleInfo.infoFlag,
            vice.unionOpType, vice.tgtRoleInfo.roleUID, vice.tgtRoleInfo.infoFlag });
        // Once the server gives job 3, the row names it Elite, its button turns to Remove elite,
        // and the member list shows Elite too.
        Feed(new GCMobileUnionOpRst { unionOpType = 4, tgtRoleInfo = { roleUID = 6, infoFlag = 3 } });
        Assert.Equal(new[] { "Elite", "Remove elite" }, new[] { bob.labels[4].text, bob.labels[3].text });
        Assert.Equal("Elite", Cells<UIVisitor>(Find(view, "List"))[1].labels[3].text);
    }

    [Fact]
    public void HandingOverTheLeadRebuildsTheScreenForTheMemberThePlayerBecomes()
    {
        EnterTown();
        GameObject view = OpenAsLeader("4");
        // The info and member requests taken before the handover are passed to Sent after it, so
        // the answer must ask for both again.
        CGMobileSelfUnionInfoReq asked = Sent<CGMobileSelfUnionInfoReq>();
        CGMobileUnionMemberListReq listed = Sent<CGMobileUnionMemberListReq>();
        Tap(Assert.Single(Cells<UIVisitor>(Find(view, "TransferList"))).buttons[0].gameObject);
        CGMobileUnionOpReq transfer = Sent<CGMobileUnionOpReq>();
        Assert.Equal(new ulong[] { 6, 6 }, new ulong[] { transfer.unionOpType, transfer.tgtRoleInfo.roleUID });
        Feed(new GCMobileUnionOpRst { unionOpType = 6, tgtRoleInfo = { roleUID = 6 } });
        Sent(asked);
        Sent(listed);
        GCMobileSelfUnionInfoRst member = MyUnion();
        member.selfMemberInfo.simpleInfo.infoFlag = 0;
        // Fed back as a member, the player's row reads Member and the management list shrinks to
        // 2.
        Feed(member);
        FeedMembers(0);
        Assert.Equal("Member", Cells<UIVisitor>(Find(view, "List"))[0].labels[3].text);
        Tap(Find(view, "UnionManagerBtn"));
        Assert.Equal(2, Cells<UIVisitor>(Find(view, "SecondList")).Length);
    }

    [Fact]
    public void TheJoiningSettingAndTheDeclarationShowOnceTheServerAnswers()
    {
        EnterTown();
        GameObject view = OpenAsLeader("2");
        UnionSecSetting setting = view.GetComponentInChildren<UnionSecSetting>();
        // Free and then Approval are ticked, and Approval is what is sent: cond 1 with op 7.
        Tap(Find(view, "Free"));
        Tap(Find(view, "Approval"));
        Tap(Find(view, "UnionSettingOKBtn"));
        CGMobileUnionOpReq set = Sent<CGMobileUnionOpReq>();
        Assert.Equal(new uint[] { 7, 1 }, new[] { set.unionOpType, set.unionApplyCond });
        // The answer closes the setting panel; reopened, the Approval toggle at index 1 is on.
        Feed(new GCMobileUnionOpRst { unionOpType = 7, unionApplyCond = 1 });
        Assert.False(setting.gameObject.activeSelf);
        Tap(Find(Find(view, "SecondList"), "2"));
        Assert.True(setting.m_settingToggles[1].value);

        Tap(Find(view, "SecondBackBtn"));
        Tap(Find(view, "UnionManagerBtn"));
        Tap(Find(Find(view, "SecondList"), "1"));
        // Op 8 carries the typed declaration; its answer writes it to the info labels and closes
        // the editing panel.
        view.GetComponent<UnionAccessor>().m_union_fixDec_input.value = "Roar";
        Tap(Find(view, "FixDecOKBtn"));
        CGMobileUnionOpReq desc = Sent(set);
        Assert.Equal(8u, desc.unionOpType);
        Assert.Equal("Roar", desc.unionDesc);
        Feed(new GCMobileUnionOpRst { unionOpType = 8, unionDesc = "Roar" });
        Assert.Equal("Roar", view.GetComponent<UnionAccessor>().m_union_info.labels[3].text);
        Assert.False(Find(view, "FixDec").activeSelf);
        // A later info refresh leaves a declaration being typed alone.
        Tap(Find(Find(view, "SecondList"), "1"));
        view.GetComponent<UnionAccessor>().m_union_fixDec_input.value = "Purr";
        Feed(MyUnion());
        Assert.True(Find(view, "FixDec").activeSelf);
        Assert.Equal("Purr", view.GetComponent<UnionAccessor>().m_union_fixDec_input.value);
    }

    [Fact]
    public void ApprovalTickedOverFreeIsTheSettingSent()
    {
        EnterTown();
        GameObject view = OpenAsLeader("2");
        // With Approval tapped alone, the setting sent is still cond 1.
        Tap(Find(view, "Approval"));
        Tap(Find(view, "UnionSettingOKBtn"));
        Assert.Equal(1u, Sent<CGMobileUnionOpReq>().unionApplyCond);
    }

    [Fact]
    public void DissolvingTheUnionClosesTheManagementPanel()
    {
        EnterTown();
        GameObject view = OpenAsLeader("3");
        // The dissolve answer, op 3, hides the management panel.
        Feed(new GCMobileUnionOpRst { unionOpType = 3 });
        Assert.False(view.GetComponent<UnionAccessor>().m_root_secondMenu.gameObject.activeSelf);
    }

    // The server's member list: the player, its leader, and the others named (roles 6, 7...).
    static void FeedList(params string[] others)
    {
        // validEleNum counts the player plus the names. The player is leader and the others get
        // roles 6, 7 and on, so FeedList("Bob", "Cid") gives Bob 6 and Cid 7.
        GCMobileUnionMemberList list = new GCMobileUnionMemberList { validEleNum = (uint)others.Length + 1 };
        list.unionMemberList[0].roleUID = MyPlayerInfo.Instance().RoleID;
        list.unionMemberList[0].roleName = "Me";
        list.unionMemberList[0].infoFlag = 1;
        for (int i = 0; i < others.Length; i++)
        {
            list.unionMemberList[i + 1].roleUID = (ulong)(6 + i);
            list.unionMemberList[i + 1].roleName = others[i];
        }
        Feed(list);
        // An empty extended list follows, so no offline times are set.
        Feed(new GCMobileUnionMemberListExtInfo());
    }

    // After dissolving Lions, the player's new union Bears (8) asks for its members: the player alone.
    [Fact]
    public void AUnionJoinedAfterLeavingShowsItsOwnMembers()
    {
        EnterTown();
        GameObject view = OpenAsLeader("3");
        // The member request taken before dissolving is passed to Sent after the new union's info,
        // which must ask for members again.
        CGMobileUnionMemberListReq listed = Sent<CGMobileUnionMemberListReq>();
        Feed(new GCMobileUnionOpRst { unionOpType = 3 });
        GCMobileSelfUnionInfoRst bears = MyUnion();
        bears.selfUnionInfo.simpleInfo.unionID = 8;
        Feed(bears);
        Sent(listed);
        // With no names only the player is listed, so Bob from Lions no longer shows.
        FeedList();
        Assert.Equal(new[] { "Me" }, Names(Find(view, "List")));
    }

    [Fact]
    public void AnAgreedApplicantJoinsTheMemberList()
    {
        EnterTown();
        GameObject view = OpenAsLeader("0");
        CGMobileUnionMemberListReq listed = Sent<CGMobileUnionMemberListReq>();
        // An agreed applicant (op 5 with cond 1) makes the screen ask for members again; the list
        // fed then has three names.
        Feed(new GCMobileUnionOpRst { unionOpType = 5, unionApplyCond = 1, tgtRoleInfo = { roleUID = 7 } });
        Sent(listed);
        FeedList("Bob", "Cid");
        Assert.Equal(new[] { "Me", "Bob", "Cid" }, Names(Find(view, "List")));
    }
}
