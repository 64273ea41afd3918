/*
 * Walks the stall screen through a full sale and purchase. It opens the consignment, puts a bag
 * item on sale at a typed price and sees the slot free again once its time runs out. It then lists
 * other stalls and buys from one. Each step checks the request the screen sends and what its
 * labels and buttons show after the server's answer.
 */
using UnityEngine;
using Xunit;

public class ManagersSaleTests : EngineTest
{
    [Fact]
    public void StallPutsABagItemOnSaleListsOtherStallsAndBuysTheirGoods()
    {
        EnterTown();
        FeedSwordInBag();
        // The common menu's stall tab.
        Helper.QuickOpenMenu(E_COMMON_UI.SELL);
        GUIGlobalEventHandler.Instance().OpenConsignment();
        Sent<CGMobileOpenConsignmentReq>();
        Feed(new GCMobileGetShopDetailInfoRst { nShopId = 7, shopName = "My stall" });
        Feed(new GCMobileOpenConsignmentRst());
        // Opening your own stall is followed by a request for the other stalls, with clientFlag
        // false.
        Assert.False(Sent<CGMobileGetOtherShopListReq>().clientFlag);

        Transform view = SaleUI.Ins.GetWinObj().transform;
        SaleUIAccessor screen = view.GetComponent<SaleUIAccessor>();
        Assert.Equal("My stall", screen.m_shopName.text);
        UIVisitor[] slots = screen.m_myShop.GetComponentsInChildren<UIVisitor>();
        Assert.Equal(5, slots.Length);
        Click(screen.m_bag.GetComponentInChildren<UIVisitor>());
        screen.m_priceInput.value = "100";
        // The slot's button puts on sale the bag item clicked before, at the typed price.
        Click(slots[0].buttons[0]);
        CGMobileShopItemOnOffReq on = Sent<CGMobileShopItemOnOffReq>();
        Assert.True(on.isOn);
        Assert.Equal(2, on.bagType);
        Assert.Equal(0, on.shopIdx);
        Assert.Equal(100u, on.price);
        // A leftTime of 1 is short enough to run out within the 40 frames below.
        Feed(new GCMobileShopItemOnOffRst { isOn = true, leftTime = 1 });
        Assert.Equal("100", slots[0].labels[1].text);
        Assert.False(slots[0].buttons[0].gameObject.activeSelf);
        // Once its time is up the item can be put on sale again.
        EngineLoop.RunFrames(40);
        Assert.True(slots[0].buttons[0].gameObject.activeSelf);

        GCMobileGetOtherShopListRst others = new GCMobileGetOtherShopListRst();
        others.shopList[0].nId = 9;
        others.shopList[0].shopName = "Bob's stall";
        Feed(others);
        Click(screen.m_shops.GetComponentInChildren<UIVisitor>());
        CGMobileGetShopDetailInfoReq look = Sent<CGMobileGetShopDetailInfoReq>();
        Assert.Equal(9u, look.nShopId);
        // Clicking a listed stall asks for that one stall's details only.
        Assert.True(look.singleShop);
        GCMobileGetShopDetailInfoRst goods = new GCMobileGetShopDetailInfoRst { nShopId = 9, shopName = "Bob's stall", singleShop = true };
        goods.detailInfo.item[1].itemType = 5003;
        goods.detailInfo.item[1].itemDurableOrNum = 2;
        goods.detailInfo.itemPrice[1] = 20;
        Feed(goods);
        UIVisitor row = screen.m_goods.GetComponentInChildren<UIVisitor>();
        Assert.Equal("20", row.labels[1].text);
        Click(row.buttons[0]);
        CGMobileShopBuyItemReq buy = Sent<CGMobileShopBuyItemReq>();
        Assert.Equal(9u, buy.shopId);
        Assert.Equal(1, buy.itemIndex);
        Assert.Equal(5003, buy.itemType);
        Assert.Equal(2, buy.itemNum);
        // The total is the listed price of 20 as it stands, not 20 times the count of 2.
        Assert.Equal(20u, buy.totalCrystal);
    }
}
