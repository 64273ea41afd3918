/*
 * Drives the shop screens end to end with EngineTest's helpers: Feed pushes a server message into
 * the client, Sent<T> takes a request the client sent, and Click presses a UI object. Each test
 * enters the town first. It feeds the recharge list from Cards before any limited offer, because
 * the offer screen takes its crystal row and its price from the card its rechargeID points to. The
 * tests cover the limited offer screen, the receipt path through IAPHelper and PlayerPrefs, and
 * the main screen's exchange list.
 */
using UnityEngine;
using Xunit;

public class ManagersShopTests : EngineTest
{
    // The server's recharge list: card 1 gives 300 crystal for 30.
    static GCGetRechargeListRst Cards()
    {
        // validEleNum 2 makes entries 0 and 1 of the list valid. The screen's 300 and 30 come from
        // entry 1, and card 5 falls outside the list.
        GCGetRechargeListRst list = new GCGetRechargeListRst { validEleNum = 2 };
        list.rechargeList[1].getCrystal = 300;
        list.rechargeList[1].needMoney = 30;
        return list;
    }

    static GCGetPurcharseLimitItem Offer(int rechargeID)
    {
        // tagName "80" becomes the discount label "80%". activityID 7 is what the crystal purchase
        // sends back. needBlueCrystal 50 is the crystal price label.
        GCGetPurcharseLimitItem offer = new GCGetPurcharseLimitItem { tagName = "80" };
        offer.item.activityID = 7;
        offer.item.rechargeID = rechargeID;
        offer.item.needBlueCrystal = 50;
        // One item row, item 5003 times 2, which the screen lists after the card's crystal row.
        offer.item.itemList[0].itemID = 5003;
        offer.item.itemList[0].itemNum = 2;
        return offer;
    }

    [Fact]
    public void MainScreenButtonOpensTheOfferWhichBuysWithCrystalOrAsksTheStore()
    {
        EnterTown();
        Feed(Cards());
        // The town asks for the offer once the hero is in; the main screen's button asks again.
        CGGetPurcharseLimitItem first = Sent<CGGetPurcharseLimitItem>();
        Click(MainUI.Ins.GetWinObj().transform.Find("BuyLimitBtn"));
        Sent(first);
        Feed(Offer(1));

        Transform offer = BuyLimitUI.Ins.GetWinObj().transform;
        // The button stays visible once an offer whose card is in the list has arrived.
        Assert.True(MainUI.Ins.GetWinObj().transform.Find("BuyLimitBtn").gameObject.activeSelf);
        BuyLimitAccessor screen = offer.GetComponent<BuyLimitAccessor>();
        Assert.Equal("80%", screen.m_percent.text);
        Assert.Equal("30", screen.m_price.text);
        Assert.Equal("50", screen.m_blueCrystal.text);
        UIVisitor[] rows = screen.m_items.GetComponentsInChildren<UIVisitor>();
        // Rows follow child order: the card's crystal, 300, then the item count, 2.
        Assert.Equal(new[] { "300", "2" }, System.Array.ConvertAll(rows, r => r.labels[0].text));

        Click(offer.Find("BuyCrystalBtn"));
        Assert.Equal(7, Sent<CGRevPurcharseItem>().activityID);
        Feed(new GCRevPurcharseItem { result = 0 });
        // The result is shown by its enum name, so the box text is value 0 of
        // EMobilePurcharseLimitRst turned into a string.
        Assert.Equal(((EMobilePurcharseLimitRst)0).ToString(), MSGBoxUI.Ins.GetWinObj().GetComponent<MSGBoxUIAccessor>().m_MSGLabel.text);

        Click(offer.Find("BuyRMBBtn"));
        // Paying with money first tells the server the card bought, which is cardID 1 from the
        // offer's rechargeID.
        Assert.Equal(1, Sent<CGBeforeRechargeNoti>().cardID);
        // The store stand-in is unpaid: no receipt goes to the server.
        EngineLoop.RunFrames(10);
        Assert.Null(m_Server.Received<CGAppStorePayReceipt>());
    }

    [Fact]
    public void AnOfferWaitsForTheMainScreenAndAnOfferWithoutCardTakesTheButtonAway()
    {
        EnterTown();
        Feed(Cards());
        // Counts OnRefreshBuyLimitData events, one for each time the offer screen is filled.
        int refreshed = 0;
        GUIGlobalEvent.Instance().OnRefreshBuyLimitData += (items, percent, price, unit, crystal) => refreshed++;
        Transform button = MainUI.Ins.GetWinObj().transform.Find("BuyLimitBtn");

        // The player asks for the offer; the main screen is gone (a story) when the answer comes.
        BuyLimitManager.Instance().OnEnter();
        MainUI.Ins.Hide();
        Feed(Offer(1));
        // With the main screen hidden, the answer is held and the offer screen is not filled.
        Assert.Equal(0, refreshed);
        GUIHelper.OpenAndRefreshMainUI(false);
        // Reopening the main screen fills the held offer exactly once, opens the offer screen and
        // keeps the button shown.
        Assert.Equal(1, refreshed);
        Assert.True(BuyLimitUI.Ins.IsShowAndActive());
        Assert.True(button.gameObject.activeSelf);

        // A card missing from the recharge list changes nothing.
        Feed(Offer(5));
        Assert.Equal(1, refreshed);

        // rechargeID 0 hides the button and closes the offer screen. Reopening the main screen
        // then fills nothing, so the count stays at 1.
        Feed(Offer(0));
        Assert.False(button.gameObject.activeSelf);
        Assert.False(BuyLimitUI.Ins.IsShowAndActive());
        GUIHelper.OpenAndRefreshMainUI(false);
        Assert.Equal(1, refreshed);
    }

    [Fact]
    public void APaidPurchaseForwardsItsReceiptUntilTheServerCreditsIt()
    {
        EnterTown();
        Feed(Cards());
        Feed(Offer(1));
        // SetPaid(true) lets the purchase complete at once. The finally puts it back so later
        // tests start unpaid.
        AppStoreBilling.SetPaid(true);
        try
        {
            // Calls the money purchase directly instead of through the button.
            GUIGlobalEventHandler.Instance().BuyLimitUseRMBReq();
        }
        finally
        {
            AppStoreBilling.SetPaid(false);
        }
        string receipt = Sent<CGAppStorePayReceipt>().receipt;
        // The receipt is Base64 of UTF-8 text naming the product as recharge plus the card number:
        // recharge1 here.
        Assert.Contains("\"product\":\"recharge1\"", System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(receipt)));
        CGRefreshBalanceReq refresh = Sent<CGRefreshBalanceReq>();
        // Each saved entry is the receipt, <order>, the refresh's order ID, then <span> as the
        // separator.
        Assert.Contains(receipt + "<order>" + refresh.orderID + "<span>", PlayerPrefs.GetString("receipts"));

        Feed(new GCRechargeSuccessInfoNoti());
        // The credit notice empties the saved receipts and makes the client ask for fresh recharge
        // info.
        Assert.Equal(string.Empty, PlayerPrefs.GetString("receipts"));
        Sent<CGGetRechargeSysInfoReq>();
    }

    [Fact]
    public void ALongReceiptGoesIn250ByteChunksAndEachSavedReceiptIsRemovedByItsOwnKey()
    {
        EnterTown();
        // 600 characters make three 250-byte chunks: 250 a's, 250 a's, then the 100 b's that Sent
        // returns as the last one.
        string longReceipt = new string('a', 500) + new string('b', 100);
        // The order ID, receipt and transaction are joined by <order>, and the third part, t1,
        // becomes the balance refresh's orderID.
        IAPHelper.Ins.sendAndSaveReceipt("o1<order>" + longReceipt + "<order>t1");
        Assert.Equal(new string('b', 100), Sent<CGAppStorePayReceipt>().receipt);
        Assert.Equal("t1", Sent<CGRefreshBalanceReq>().orderID);
        // A second entry with only two parts and no transaction ID.
        IAPHelper.Ins.sendAndSaveReceipt("o2<order>short");

        // o1x matches no order ID, yet the o1 entry goes, found by its t1 transaction key, which
        // leaves only o2's entry.
        IAPHelper.Ins.removeReceipt("o1x", "t1");
        Assert.Equal("o2<order>short<span>", PlayerPrefs.GetString("receipts"));
        // The o2 entry was saved without a transaction, so its order ID with an empty second key
        // removes it.
        IAPHelper.Ins.removeReceipt("o2", string.Empty);
        Assert.Equal(string.Empty, PlayerPrefs.GetString("receipts"));
    }

    [Fact]
    public void MainScreenExchangeListsTheTagsExchangesAndAClaimCountsUp()
    {
        EnterTown();
        // Reaching the exchange's level asks for the exchanges.
        Feed(new GCPlayerLevelUp { playerID = MyPlayerInfo.Instance().ID, curLevel = 25 });
        Sent<CGGetOperationActionTaskInfoReq>();
        // Bag type 2 holds three of item 5003. The row's name label ends with this count, "(3)".
        GCReceiveBagItemList bag = new GCReceiveBagItemList { bagType = 2 };
        bag.itemList[0].itemType = 5003;
        bag.itemList[0].itemDurableOrNum = 3;
        Feed(bag);
        // Activity 1 is of the main screen's tag, 2 of another; 99 has no exchange row.
        GCMobileExchangeItemRes settings = new GCMobileExchangeItemRes();
        settings.baseInfo[0].activityID = 1;
        settings.baseInfo[1].activityID = 2;
        settings.baseInfo[2].activityID = 99;
        Feed(settings);
        GCMobileExchangeInfoInPlayerRes progress = new GCMobileExchangeInfoInPlayerRes();
        progress.transitionItemInfoInPlayer[0].activityID = 1;
        // Two claims already made, so the row shows 2 over its limit of 5.
        progress.transitionItemInfoInPlayer[0].already_rev_num = 2;
        Feed(progress);
        // end = true closes the batch, so the exchange data is complete before the screen opens.
        Feed(new GCGetOperationActionTaskInfoEndRes { end = true });

        ExchangeInMainUIManager.Instance().OnEnter();
        UIVisitor[] rows = ExchangeInMainUI.Ins.GetWinObj().GetComponent<ExchangeInMainUIAccessor>().m_list.GetComponentsInChildren<UIVisitor>();
        Assert.Single(rows);
        Assert.EndsWith("(3)", rows[0].labels[0].text);
        Assert.Equal("2/5", rows[0].labels[2].text);
        Assert.True(rows[0].buttons[0].gameObject.activeSelf);

        Click(rows[0].buttons[0]);
        Assert.Equal(1, Sent<CGExeMobileExchangeItemReq>().activityID);
        // A successful claim takes its count from alreadyRevNum, which makes 3/5.
        Feed(new GCExeMobileExchangeItemRes { activityID = 1, alreadyRevNum = 3 });
        Assert.Equal("3/5", rows[0].labels[2].text);
        // A refused claim changes no count.
        Feed(new GCExeMobileExchangeItemRes { result = 1, activityID = 1, alreadyRevNum = 4 });
        Assert.Equal("3/5", rows[0].labels[2].text);
    }
}
