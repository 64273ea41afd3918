using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The union screen, opened by its manager, fed by the union events.
public class UiBUnionTests : UiBTest
{
    static GameObject Open(bool hasUnion)
    {
        // The manager opens it on the no-union tabs (it knows of no union here).
        UnionManager.Instance().OnEnter();
        if (hasUnion)
        {
            GUIGlobalEvent.Instance().SetUnionType(true);
        }
        return ComponentSingleton<UnionUI>.Ins.GetWinObj();
    }

    [Fact]
    public void WithoutAUnionItJoinsCreatesWithoutForbiddenWordsAndSearches()
    {
        List<string> asks = new List<string>();
        GUIGlobalEventHandler.Instance().OnRequestUnionJoinDatas += page => asks.Add("page " + page);
        GUIGlobalEventHandler.Instance().OnRequestJoinUnion += id => asks.Add("join " + id);
        GUIGlobalEventHandler.Instance().OnRequestCreateUnion += name => asks.Add("create " + name);
        GUIGlobalEventHandler.Instance().OnRequestFindUnion += name => asks.Add("find " + name);
        GameObject view = Open(false);
        Assert.Equal(3, Cells<UIVisitor>(Find(view, "Tabs")).Length);
        GUIGlobalEvent.Instance().RefreshUnionJoinDatas(0, new[] { new UnionInfoData { unionID = 4, name = "Wolves", memberCount = 3, LimitCount = 20 } });
        UnionCommon row = Assert.Single(Cells<UnionCommon>(Find(view, "Unions")));
        Assert.Equal("(3/20)", row.m_memberCount.text);
        Click(row.m_btn);

        Click(view, "NotUnion_1");
        UnionCreateCom create = view.GetComponentInChildren<UnionCreateCom>();
        create.m_create_input.value = "gm club";
        Click(view, "CreateUnionBtn");
        create.m_create_input.value = "Bears";
        Click(view, "CreateUnionBtn");
        Click(view, "NotUnion_2");
        view.GetComponentInChildren<UnionFindCom>().m_find_input.value = "Owls";
        Click(view, "FindUnionBtn");
        Assert.Equal(new[] { "page 0", "join 4", "create Bears", "find Owls" }, asks.ToArray());
    }

    [Fact]
    public void MembersShowTheirOfficeAndOfflineTimeFromTheStringTable()
    {
        int asks = 0;
        ulong picked = 0;
        GUIGlobalEventHandler.Instance().OnRequestMyUnionMemebers += () => asks++;
        GUIGlobalEventHandler.Instance().OnUnionOpenMemberOption += (uid, trans) => picked = uid;
        GameObject view = Open(true);
        GUIGlobalEvent.Instance().ClickUnionMenu(0);
        Assert.Equal(1, asks);
        uint twoHoursAgo = (uint)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 7300);
        GUIGlobalEvent.Instance().AddMyUnionMember(new[] {
            new UnionMemberData { uid = 5, name = "Ann", unionJob = UnionMemberData.Union_Job.CDR, isOnline = true },
            new UnionMemberData { uid = 6, name = "Bob", unionJob = UnionMemberData.Union_Job.NORMAL, offlineTime = twoHoursAgo } },
            UnionMemberData.Union_Job.CDR, 2, 20);
        UIVisitor[] rows = Cells<UIVisitor>(Find(view, "List"));
        Assert.Equal(new[] { "Leader", "Member" }, Array.ConvertAll(rows, r => r.labels[3].text));
        Assert.Equal("2 hours ago", rows[1].labels[4].text);
        Assert.True(rows[0].sprites[1].enabled);
        Click(rows[1]);
        Assert.Equal(6ul, picked);
    }

    static UnionManorUIData Manor(int id)
    {
        return new UnionManorUIData { id = id, name = "M" + id };
    }

    [Fact]
    public void TerritoryWarShowsTheMapTheScheduleAndBidsInSteps()
    {
        List<string> asks = new List<string>();
        GUIGlobalEventHandler.Instance().OnRequestUnoinManorDetailInfo += id => asks.Add("detail " + id);
        GUIGlobalEventHandler.Instance().OnUnionBidManor += (id, money) => asks.Add("bid " + id + " " + money);
        GameObject view = Open(true);
        GUIGlobalEvent.Instance().InitUnionManorDatas(new[] { Manor(1), Manor(2) });
        UnionManorCom manor = view.GetComponentInChildren<UnionManorCom>();
        Assert.True(manor.gameObject.activeSelf);
        EngineLoop.RunFrame();
        Assert.NotEmpty(manor.m_manorTimeScaleTrans.GetComponent<UILabel>().text);
        Click(manor.MapLevelVisitors[0]);
        GUIGlobalEvent.Instance().RefreshUnionManorInfo(1, "M1", EMobileUnionManorState.MUMS_BID_STATE, false, false, string.Empty, null, 0);
        Assert.Equal("Fights Sat 20:00-20:30, Sun 20:00-20:30", manor.m_leftTimeExplain.text);
        Assert.Equal("Bids Sat 10:00-Sat 12:00, Sun 10:00-Sun 12:00", manor.m_rightTimeExplain.text);

        GUIGlobalEvent.Instance().RefreshUnionBidBox(1234);
        Click(view, "AddBtn");
        Click(view, "AddBtn");
        Click(view, "MinusBtn");
        Assert.Equal("50", manor.m_bidBox_Count.text);
        Click(view, "BidButton");
        Assert.Equal(new[] { "detail 1", "bid 1 50" }, asks.ToArray());
    }

    [Fact]
    public void TerritoryTimelineWithoutAScheduleStopsInsteadOfRecursing()
    {
        GameObject view = Open(true);
        GUIGlobalEvent.Instance().InitUnionManorDatas(new[] { Manor(2), Manor(1) });
        UnionManorCom manor = view.GetComponentInChildren<UnionManorCom>();
        Assert.True(manor.gameObject.activeSelf);
        Assert.Null(manor.m_manorTimeScaleTrans.GetComponent<TimeCoolDown>());
        Click(view, "CloseUIBtn");
        Assert.False(ComponentSingleton<UnionUI>.Ins.IsShow);
    }

    [Fact]
    public void DonationTiersFollowTheTodayMaskAndTheShopSellsItsGoods()
    {
        MyPlayerInfo.Instance().MyAssetProperty = new AssetProperty(new DetailRoleInfo_CSharp());
        List<string> asks = new List<string>();
        GUIGlobalEventHandler.Instance().OnRequestRefreshDonateMenu += () => asks.Add("donations");
        GUIGlobalEventHandler.Instance().OnUnionDonate += tier => asks.Add("donate " + tier);
        GUIGlobalEventHandler.Instance().OnBuyUnionItem += slot => asks.Add("buy " + slot);
        GameObject view = Open(true);
        Click(view, "HasUnion_1");
        GUIGlobalEvent.Instance().RefreshUnionDonateResInfo(500, 5, 3, 40);
        GUIGlobalEvent.Instance().RefreshUnionDonateCFGInfo(1, 100, 10, 2000, 1);
        UnionDonateCom donate = view.GetComponentInChildren<UnionDonateCom>();
        Assert.Equal(new[] { false, true, false }, Array.ConvertAll(donate.m_btnDonate, b => b.isEnabled));
        Assert.Equal("2000", donate.m_donate_middle_visitor.labels[2].text);
        Assert.Equal("500", Find(view, "BotRes").GetComponent<UIVisitor>().labels[2].text);
        Click(view, "DonateMiddleBtn");

        GUIGlobalEvent.Instance().ClickUnionMenu(5);
        GUIGlobalEvent.Instance().RefreshUnionShopItem(new UnionItem { uiIndex = 3, cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(5003u), count = 2, cost = 30 });
        UnionShopCom shop = view.GetComponentInChildren<UnionShopCom>();
        UIVisitor goods = Assert.Single(Cells<UIVisitor>(shop.gameObject));
        Assert.Equal("30", goods.labels[1].text);
        Click(goods);
        GUIGlobalEvent.Instance().RefreshUnionShopItem(new UnionItem { uiIndex = 3, cfg = new ItemConfig() });
        EngineLoop.RunFrame();
        Assert.Empty(Cells<UIVisitor>(shop.gameObject));
        Assert.Equal(new[] { "donations", "donate 2", "buy 3" }, asks.ToArray());
    }

    [Fact]
    public void ManagementOffersAMembersOrTheLeadersButtons()
    {
        List<string> asks = new List<string>();
        GUIGlobalEventHandler.Instance().OnRequestExitUnion += () => asks.Add("quit");
        GUIGlobalEventHandler.Instance().OnRequestImpeachUnionDCR += () => asks.Add("impeach");
        GUIGlobalEventHandler.Instance().OnRequestDissolveUnion += () => asks.Add("dissolve");
        GameObject view = Open(true);
        UnionMemberData[] members = { new UnionMemberData { uid = 5, name = "Ann" } };
        GUIGlobalEvent.Instance().AddMyUnionMember(members, UnionMemberData.Union_Job.NORMAL, 1, 20);
        Click(view, "UnionManagerBtn");
        GameObject list = Find(view, "SecondList");
        Assert.Equal(2, Cells<UIVisitor>(list).Length);
        Click(list, "1");
        Click(list, "0");
        Assert.False(Cells<UIVisitor>(list)[0].GetComponent<BoxCollider>().enabled);
        EngineLoop.RunFrames(160);
        Assert.True(Cells<UIVisitor>(list)[0].GetComponent<BoxCollider>().enabled);

        GUIGlobalEvent.Instance().SetUnionType(true);
        GUIGlobalEvent.Instance().AddMyUnionMember(members, UnionMemberData.Union_Job.CDR, 1, 20);
        Click(view, "UnionManagerBtn");
        Assert.Equal(8, Cells<UIVisitor>(list).Length);
        Click(list, "3");
        Assert.Equal(new[] { "quit", "impeach", "dissolve" }, asks.ToArray());
    }

    [Fact]
    public void BossesOpenForTheLeaderAndBlessingsCountDown()
    {
        List<string> asks = new List<string>();
        GUIGlobalEventHandler.Instance().OnRequestUnionBossMenu += () => asks.Add("bosses");
        GUIGlobalEventHandler.Instance().OnOpenUnionBoss += id => asks.Add("open " + id);
        GUIGlobalEventHandler.Instance().OnBuffInfoOfUnionReq += () => asks.Add("blessings");
        GameObject view = Open(true);
        Click(view, "HasUnion_2");
        UnionBossUI first = new UnionBossUI { id = 1, name = "Golem" };
        GUIGlobalEvent.Instance().SetUnionBossList(new[] { first, new UnionBossUI { id = 2, name = "Dragon", m_lock = true } }, UnionMemberData.Union_Job.CDR, false);
        UnionBossElement[] bosses = Cells<UnionBossElement>(Find(view, "Bosses"));
        Assert.Equal("Golem", bosses[1].m_lockLabel.text);
        Assert.False(bosses[1].m_openBtn.isEnabled);
        Click(bosses[0].m_openBtn);
        GUIGlobalEvent.Instance().RefreshUnionBossFighting(first, 3600);
        EngineLoop.RunFrame();
        Assert.Equal("00:59:59", Find(view, "Left").GetComponent<UILabel>().text);

        Click(view, "HasUnion_4");
        GUIGlobalEvent.Instance().RefreshUnionBlessingData(new List<UnionBlessingData> { new UnionBlessingData { buffType = EBuffTypeInUnion.EBuffType_SingleCopy_EXP, leftTime = 90 } });
        GUIGlobalEvent.Instance().SetUnionBuffEffect(EBuffTypeInUnion.EBuffType_SingleCopy_EXP, 30);
        EngineLoop.RunFrame();
        Assert.Equal("00:00:29", Assert.Single(Cells<UIVisitor>(Find(view, "Blessings"))).labels[1].text);
        Assert.Equal(new[] { "bosses", "open 1", "blessings" }, asks.ToArray());
    }
}

// The union screen opened as the town opens it, with the game server stand-in: its asks reach the
// server, the answers pushed to it fill the screen.
public class UiBUnionJoinTests : EngineTest
{
    static GameObject Find(GameObject root, string name)
    {
        return Array.Find(root.GetComponentsInChildren<Transform>(true), t => t.name == name).gameObject;
    }

    static T[] Cells<T>(GameObject root) where T : Component
    {
        return Array.FindAll(root.GetComponentsInChildren<T>(true), c => c.gameObject.activeSelf);
    }

    static GameObject Open()
    {
        Tap(View<MainUI>(), "HeroBtn");
        Tap(View<CommonUI>(), "List/Common_8");
        return View<UnionUI>().gameObject;
    }

    // The player's union 7 "Lions", the player its leader.
    static GCMobileSelfUnionInfoRst MyUnion()
    {
        GCMobileSelfUnionInfoRst msg = new GCMobileSelfUnionInfoRst();
        msg.selfUnionInfo.simpleInfo.unionID = 7;
        msg.selfUnionInfo.simpleInfo.unionName = "Lions";
        msg.selfUnionInfo.unionMoney = 500;
        msg.selfMemberInfo.simpleInfo.roleUID = MyPlayerInfo.Instance().RoleID;
        msg.selfMemberInfo.simpleInfo.infoFlag = 1;
        msg.selfMemberInfo.roleContribution = 40;
        return msg;
    }

    [Fact]
    public void WithoutAUnionThePlayerPagesJoinsSearchesAndFoundsOne()
    {
        EnterTown();
        GameObject view = Open();
        Assert.Equal(0u, Sent<CGMobileUnionGetUnionListReq>().pageIndex);
        GCMobileUnionGetUnionListRst page = new GCMobileUnionGetUnionListRst { isListStart = true, validEleNum = 1 };
        page.unionList[0].unionID = 4;
        page.unionList[0].unionName = "Wolves";
        page.unionList[0].displayMemberNum = 3;
        Feed(page);
        UnionCommon row = Assert.Single(Cells<UnionCommon>(Find(view, "Unions")));
        Assert.Equal("Wolves", row.m_nameLabel.text);
        Assert.True(view.GetComponentInChildren<UnionJionCom>().m_TransBackUnionInfo.isEnabled);
        Click(row.m_btn);
        Assert.Equal(4u, Sent<CGMobileUnionApplyReq>().unionToApply);

        Click(Find(view, "NotUnion_2"));
        view.GetComponentInChildren<UnionFindCom>().m_find_input.value = "Owls";
        Click(Find(view, "FindUnionBtn"));
        Assert.Equal("Owls", Sent<CGMobileUnionSearchReq>().unionName);
        GCMobileUnionSearchRst found = new GCMobileUnionSearchRst { memberNum = 9 };
        found.unionSearched.unionName = "Owls";
        Feed(found);
        Assert.Equal("Owls", view.GetComponentInChildren<UnionFindCom>().m_find_info.m_nameLabel.text);

        Click(Find(view, "NotUnion_1"));
        view.GetComponentInChildren<UnionCreateCom>().m_create_input.value = "Bears";
        Click(Find(view, "CreateUnionBtn"));
        Assert.Equal("Bears", Sent<CGMobileCreateUnionReq>().unionName);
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
        Feed(MyUnion());
        GameObject view = Open();
        Sent<CGMobileUnionMemberListReq>();
        Feed(MyUnion());
        Assert.Equal("Lions", view.GetComponent<UnionAccessor>().m_union_info.labels[0].text);
        GCMobileUnionMemberList list = new GCMobileUnionMemberList { validEleNum = 2 };
        list.unionMemberList[0].roleUID = MyPlayerInfo.Instance().RoleID;
        list.unionMemberList[0].roleName = "Me";
        list.unionMemberList[0].infoFlag = 1;
        list.unionMemberList[1].roleUID = 6;
        list.unionMemberList[1].roleName = "Bob";
        Feed(list);
        Assert.Empty(Cells<UIVisitor>(Find(view, "List")));
        GCMobileUnionMemberListExtInfo ext = new GCMobileUnionMemberListExtInfo { validEleNum = 1 };
        ext.unionMemberExtList[0].roleUID = 6;
        ext.unionMemberExtList[0].lastOfflineTime = (uint)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 7300);
        Feed(ext);
        UIVisitor[] rows = Cells<UIVisitor>(Find(view, "List"));
        Assert.Equal(new[] { "Me", "Bob" }, Array.ConvertAll(rows, r => r.labels[0].text));
        Assert.Equal(new[] { "Leader", "Member" }, Array.ConvertAll(rows, r => r.labels[3].text));
        Assert.True(rows[0].sprites[1].enabled);
        Assert.Equal("2 hours ago", rows[1].labels[4].text);
        Click(rows[1]);
        Assert.Equal("Bob", view.GetComponentInChildren<ChatOption>().m_nameLabel.text);

        Click(Find(view, "UnionManagerBtn"));
        Click(Find(Find(view, "SecondList"), "0"));
        Sent<CGMobileUnionApplyListReq>();
        GCMobileUnionApplyListRst applicants = new GCMobileUnionApplyListRst { validEleNum = 1 };
        applicants.applyList[0].applyerInfo.roleUID = 9;
        applicants.applyList[0].applyerInfo.roleName = "Cid";
        Feed(applicants);
        Assert.Equal("Cid", Assert.Single(Cells<UIVisitor>(Find(view, "Applicants"))).labels[0].text);
        Click(Find(view, "SecondBackBtn"));
        Click(Find(view, "UnionManagerBtn"));
        Click(Find(Find(view, "SecondList"), "5"));
        Assert.Equal("Bob", Assert.Single(Cells<UIVisitor>(Find(view, "FiredList"))).labels[0].text);
    }

    [Fact]
    public void TheUnionsDonationsShopAndBlessingsAnswerTheirAsksAndTheCloseGoesBackToTown()
    {
        EnterTown();
        Feed(MyUnion());
        GameObject view = Open();
        Sent<CGMobileUnionShopInfoReq>();
        Feed(MyUnion());
        GCMobileUnionShopInfoRst shop = new GCMobileUnionShopInfoRst();
        shop.unionShopInfo.unionShopItems[0].itemTypeID = 5003;
        shop.unionShopInfo.unionShopItems[0].itemNum = 2;
        shop.unionShopInfo.unionShopItems[0].needContribution = 30;
        Feed(shop);

        Click(Find(view, "HasUnion_1"));
        UnionDonateCom donate = view.GetComponentInChildren<UnionDonateCom>();
        Assert.Equal("20", donate.m_donate_middle_visitor.labels[2].text);
        Assert.Equal("500", donate.m_donate_UnionMoney.text);
        Click(Find(view, "DonateMiddleBtn"));
        Assert.Equal(2u, Sent<CGMobileUnionDonateReq>().donateId);
        GCMobileUnionDonateRst donated = new GCMobileUnionDonateRst();
        donated.selfMemberInfo.donateTimeOfToday = 2;
        Feed(donated);
        Assert.False(donate.m_btnDonate[1].isEnabled);

        Click(Find(view, "UnionShopBtn"));
        UIVisitor goods = Assert.Single(Cells<UIVisitor>(view.GetComponentInChildren<UnionShopCom>().gameObject));
        Assert.Equal("30", goods.labels[1].text);
        Click(goods);
        Assert.Equal(0u, Sent<CGMobileUnionShopBuyReq>().itemIndex);
        Feed(new GCMobileUnionShopBuyRst());
        EngineLoop.RunFrame();
        Assert.Empty(Cells<UIVisitor>(view.GetComponentInChildren<UnionShopCom>().gameObject));

        Click(Find(view, "HasUnion_4"));
        Sent<CGBuffInfoOfUnionReq>();
        Feed(new GCBuffInfoOfUnionRes());
        Assert.Equal(6, Cells<UIVisitor>(Find(view, "Blessings")).Length);

        Click(Find(view, "CloseUIBtn"));
        Assert.Null(View<UnionUI>());
        Assert.Null(View<CommonUI>());
        Assert.NotNull(View<MainUI>());
    }

    [Fact]
    public void TheManorPageShowsTheTablesManorFromTheTownsManorList()
    {
        EnterTown();
        Feed(MyUnion());
        GameObject view = Open();
        Click(Find(view, "HasUnion_3"));
        Sent<CGMobileUnionGetManorInfoReq>();
        GCMobileUnionGetManorInfoRst manors = new GCMobileUnionGetManorInfoRst { realCount = 1, isEnd = true };
        manors.manors[0].manorId = 1;
        Feed(manors);
        UnionManorCom manor = view.GetComponentInChildren<UnionManorCom>();
        Assert.True(manor.gameObject.activeSelf);
        Assert.Contains("Lorencia Keep", Assert.Single(manor.MapLevelVisitors).labels[0].text);
    }

    [Fact]
    public void AForbiddenUnionNameIsRefusedOnTheScreenAndAServerRefusalIsShown()
    {
        EnterTown();
        GameObject view = Open();
        Click(Find(view, "NotUnion_1"));
        UnionCreateCom create = view.GetComponentInChildren<UnionCreateCom>();
        create.m_create_input.value = "gm club";
        Click(Find(view, "CreateUnionBtn"));
        create.m_create_input.value = "Bears";
        Click(Find(view, "CreateUnionBtn"));
        Assert.Equal("Bears", Sent<CGMobileCreateUnionReq>().unionName);
        Assert.Single(Got<CGMobileCreateUnionReq>());
        Assert.Null(View<MSGBoxUI>());
        Feed(new GCMobileCreateUnionRst { unionCreateRst = 5 });
        Assert.NotNull(View<MSGBoxUI>());
    }
}
