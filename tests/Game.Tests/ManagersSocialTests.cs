/*
 * Covers guide jumps, chat and role titles, driven by EngineTest's Feed, Sent and Click. The chat
 * tests feed GCChat messages built by Chat. They read the chat screen's message label, which
 * prints each line as name, colon and space, text, then a newline. The title tests feed the list
 * between its Begin and End messages. They check the list screen, the wear request and its attack
 * bonus, and the boxes shown for new and expired titles, both in town and after coming back from a
 * level.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ManagersSocialTests : EngineTest
{
    [Fact]
    public void GuideJumpsOpenTheConfiguredFeatureAndCallItsScreenOnceOpen()
    {
        EnterTown();
        GCMobileVipInfo vip = new GCMobileVipInfo();
        // VIP level 1 makes the VIP screen open on page VIP1.
        vip.vipData.vipLevel = 1;
        Feed(vip);

        // Jump 4 opens the VIP screen, then turns its page (NextBtnOnClick) once the screen is open.
        GUIGlobalEventHandler.Instance().PlayGuideJumpSystem(4);
        VipAccessor screen = VipUI.Ins.GetWinObj().GetComponent<VipAccessor>();
        Assert.Equal("VIP1", screen.m_pageLevel.text);
        // The page turn runs only once the screen is open, so VIP2 shows only after frames have
        // run.
        EngineLoop.RunFrames(10);
        Assert.Equal("VIP2", screen.m_pageLevel.text);

        // Jump 5 needs level 99: nothing happens.
        GUIGlobalEventHandler.Instance().PlayGuideJumpSystem(5);
        EngineLoop.RunFrames(10);
        // Jump 5 is refused, so the VIP screen stays open and achievements never open.
        Assert.True(VipUI.Ins.IsShowAndActive());
        Assert.False(AChievementUI.Ins.IsShow);

        // Jump 6 closes every menu and opens the achievements.
        GUIGlobalEventHandler.Instance().PlayGuideJumpSystem(6);
        Assert.False(VipUI.Ins.IsShowAndActive());
        Assert.True(AChievementUI.Ins.IsShowAndActive());
    }

    static GCChat Chat(string from, EChatTypeMobile channel, string text)
    {
        // Every fed chat carries sender ID 9 and errorCode 31000. The channel enum is cast to uint
        // for chatType.
        return new GCChat { sourcePlayerName = from, sourcePlayerID = 9, chatType = (uint)channel, chatCont = text, errorCode = 31000 };
    }

    [Fact]
    public void ChatKeepsWhatCameWhileClosedSendsOnItsChannelAndAnnouncesBroadcasts()
    {
        EnterTown();
        // Messages that arrive while the chat is closed are kept for each channel.
        Feed(Chat("Ann", EChatTypeMobile.E_CHAT_TYPE_WORLD, "hello"));
        Feed(Chat("Bob", EChatTypeMobile.E_CHAT_TYPE_UNION, "guild"));
        Click(MainUI.Ins.GetWinObj().transform.Find("ChatBtn"));
        Transform chat = ChatUI.Ins.GetWinObj().transform;
        ChatAccessor screen = chat.GetComponent<ChatAccessor>();
        // The world channel is shown first, so only Ann's line appears and Bob's union line waits
        // on its own tab.
        Assert.Equal("Ann: hello\n", screen.m_MessagesLabel.text);

        screen.m_Input.value = "hi all";
        Click(chat.Find("ChatPanel/SendBtn"));
        CGChat sent = Sent<CGChat>();
        Assert.Equal("hi all", sent.chatCont);
        // A send uses the channel on display, world at first, and signs with the player's own
        // name.
        Assert.Equal((int)EChatTypeMobile.E_CHAT_TYPE_WORLD, sent.chatType);
        Assert.Equal(MyPlayerInfo.Instance().Name, sent.srcName);

        Click(chat.Find("ChatPanel/UnionBtn"));
        Assert.Equal("Bob: guild\n", screen.m_MessagesLabel.text);
        screen.m_Input.value = "union hi";
        Click(chat.Find("ChatPanel/SendBtn"));
        // After switching to the union tab, the next send goes out on union.
        Assert.Equal((int)EChatTypeMobile.E_CHAT_TYPE_UNION, Sent(sent).chatType);

        // Broadcast 1 of mail_mobile: "{0} reached level {1}!" goes on the bar after the world
        // message it shows, and into the chat.
        Feed(new GC_Mobile_SystemBroadcast { reasonType = 1, arg0 = "Ann", arg1 = "30" });
        // The bar is still on the queued world message, "hello".
        Assert.Equal("hello", AnnouncementUI.Ins.GetWinObj().GetComponentInChildren<UILabel>().text);
        // 151 frames let the bar move on from the world message to the broadcast.
        EngineLoop.RunFrames(151);
        Assert.Equal("Ann reached level 30!", AnnouncementUI.Ins.GetWinObj().GetComponentInChildren<UILabel>().text);
        // The same text also ends the chat screen's messages.
        Assert.EndsWith("Ann reached level 30!\n", screen.m_MessagesLabel.text);
    }

    [Fact]
    public void ALockedChatHoldsPlainMessagesUntilItEndsAndAChannelKeepsItsLastTen()
    {
        EnterTown();
        // leftTime 1 locks chat, so a plain world message sends nothing within ten frames.
        Feed(new GCMobileLockChatLeftTimeRst { leftTime = 1 });
        GUIGlobalEventHandler.Instance().SendChatInfo(new ChatData { type = E_ChatType.World, context = "spam" });
        EngineLoop.RunFrames(10);
        Assert.Null(m_Server.Received<CGChat>());
        // A message with the join-copy addition type still goes out during the lock.
        ChatData join = new ChatData { type = E_ChatType.World, chatAdditionType = EChatAdditionTypeMobile.E_ADDITION_JOIN_COPY, cci = new CliChatInfo() };
        GUIGlobalEventHandler.Instance().SendChatInfo(join);
        CGChat sent = Sent<CGChat>();
        // Thirty more frames let the lock run out, so plain messages are sent again.
        EngineLoop.RunFrames(30);
        GUIGlobalEventHandler.Instance().SendChatInfo(new ChatData { type = E_ChatType.World, context = "free" });
        Assert.Equal("free", Sent(sent).chatCont);

        // Twelve world messages arrive, but a channel keeps its last ten, so 1 and 2 are dropped
        // and the text starts at 3.
        for (int i = 1; i <= 12; i++)
        {
            Feed(Chat("Ann", EChatTypeMobile.E_CHAT_TYPE_WORLD, i.ToString()));
        }
        GUIGlobalEventHandler.Instance().OpenChatMenu();
        Assert.StartsWith("Ann: 3\n", ChatUI.Ins.GetWinObj().GetComponent<ChatAccessor>().m_MessagesLabel.text);
    }

    [Fact]
    public void TitlesAreListedOwnedFirstOneIsWornWithItsBonusAndNewAndExpiredOnesAreNoticed()
    {
        EnterTown();
        // Opening the titles menu asks the server for the list.
        Helper.QuickOpenMenu(E_COMMON_UI.ROLETITLE);
        Sent<CGMobileRoleTitleListReq>();
        // Title 2 is not owned and title 1 is owned. Owned titles sort first, so Novice (1) comes
        // before Champion (2).
        GCMobileRoleTitleListRst list = new GCMobileRoleTitleListRst { validNum = 2 };
        list.titleList[0].titleID = 2;
        list.titleList[1].titleID = 1;
        list.titleList[1].isHave = 1;
        Feed(new GCMobileRoleTitleListRstBegin());
        Feed(list);
        Feed(new GCMobileRoleTitleListRstEnd());

        RoleTitleAccessor screen = RoleTitleUI.Ins.GetWinObj().GetComponent<RoleTitleAccessor>();
        UIVisitor[] rows = screen.m_list.GetComponentsInChildren<UIVisitor>();
        Assert.Equal(new[] { "Novice", "Champion" }, System.Array.ConvertAll(rows, r => r.labels[0].text));
        Assert.True(rows[0].buttons[0].gameObject.activeSelf);
        // Only the owned title's wear button is shown.
        Assert.False(rows[1].buttons[0].gameObject.activeSelf);

        Click(rows[0].buttons[0]);
        CGMobileRoleActiveTitleReq wear = Sent<CGMobileRoleActiveTitleReq>();
        Assert.Equal(1, wear.titleID);
        // isActive 1 asks to wear the title.
        Assert.Equal(1, wear.isActive);
        Feed(new GCMobileRoleActiveTitleRst { curTitleID = 1 });
        Assert.Equal("Novice", screen.m_curTitle.text);
        Assert.True(rows[0].sprites[1].enabled);
        PlayerProperty property = MyPlayerInfo.Instance().Property;
        // The worn title adds 10 to the role-title scale of ATK.
        Assert.Equal(10f, property.getScaleProperty(E_PROPERTY_ITEM_TYPE.SCALE_ROLE_TITLE, E_PROPERTY.ATK));

        // In the town, with the newbie guides done, a new title is shown at once; an expired worn one is
        // taken off with its bonus.
        TSingleton<GuideHandler>.Instance().HandleOnLoadGuideAchieved(3);
        // With guide 3 achieved the newbie guides count as done, so a new title's box shows at
        // once.
        Feed(new GCMobileRoleNewTitleNoti { titleID = 2 });
        Assert.Equal("Champion", RoleTitleBoxUI.Ins.GetWinObj().GetComponentInChildren<UILabel>().text);
        Feed(new GCTitleInvalidNoti { titleID = 1 });
        Assert.Equal("Novice", RoleTitleHintUI.Ins.GetWinObj().GetComponentInChildren<UILabel>().text);
        // The expired worn title resets TitleId to 0 and takes the 10 ATK bonus away.
        Assert.Equal(0, MyPlayerInfo.Instance().TitleId);
        Assert.Equal(0f, property.getScaleProperty(E_PROPERTY_ITEM_TYPE.SCALE_ROLE_TITLE, E_PROPERTY.ATK));
    }

    [Fact]
    public void TitlesWonInALevelAreAnnouncedBackInTheTown()
    {
        EnterTown();
        Feed(new GCReceiveBagItemList { bagType = 1 });
        // Map 1001 leads into a level, where new titles are held and not shown.
        Feed(new GCMobileSwitchMap { switchRst = 30000, tgtMapID = 1001 });
        Assert.True(RunUntil(() => GameDirector.Instance().CurGameState is GameStatePlay));
        Feed(new GCMobileRoleNewTitleNoti { titleID = 1 });
        Feed(new GCMobileRoleNewTitleNoti { titleID = 2 });
        Assert.False(RoleTitleBoxUI.Ins.IsShow);

        // Map 1401 brings the player back to town, where both held titles show in one box, one per
        // line in arrival order.
        Feed(new GCMobileSwitchMap { switchRst = 30000, tgtMapID = 1401 });
        Assert.True(RunUntil(() => RoleTitleBoxUI.Ins.IsShow));
        Assert.Equal("Novice\nChampion", RoleTitleBoxUI.Ins.GetWinObj().GetComponentInChildren<UILabel>().text);
    }
}
