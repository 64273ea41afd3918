/*
 * Drives the consignment stall screen by turning GUI requests into network messages and server
 * replies into GUI events. OnEnter hides the main UI, sets m_inited, sends the open request,
 * subscribes every reply and request handler and shows the sale UI. OnExit removes them all and
 * calls GUIHelper.OpenAndRefreshMainUI. A successful open asks for the other-shop list. A search
 * list reply then asks for the details of the listed shops, and each detail reply is routed by
 * m_inited, isSingleShop and isEnd. Buy requests are hooked once in the constructor instead.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

public class SaleManager : ICommonManager
{
    #region private fileds

    private static SaleManager m_instance;
    /// <summary>
    /// Private, so Instance is the only way to create it. The buy-request subscription made here
    /// lasts for the singleton's lifetime, so buy requests are sent even while the screen is
    /// closed.
    /// </summary>
    private SaleManager()
    {
        GUIGlobalEventHandler.Instance().OnRequestBuyItem += HandlerOnRequestBuyItem;
    }

    /// <summary>
    /// True means the next shop detail reply is the player's own shop. OnEnter sets it again and
    /// the first detail reply clears it.
    /// </summary>
    private bool m_inited = true;
    /// <summary>
    /// Items gathered from shop detail replies for a search. Every detail reply appends to it, and
    /// only HandlerOnRequstShopListDetailInfo clears it.
    /// </summary>
    private List<SaleItemData> m_searchSaleItemList = new List<SaleItemData>();
    #endregion

    public static SaleManager Instance()
    {
        if (m_instance == null)
            m_instance = new SaleManager();
        return m_instance;
    }

    public void OnEnter()
    {
        ComponentSingleton<MainUI>.Ins.Hide();

        // Set before the open request so that the first detail reply after entering is treated as
        // the player's own shop.
        m_inited = true;
        CGMobileOpenConsignmentReq req = new CGMobileOpenConsignmentReq();
        NetworkProxy.SendMsg(req,true,false);

        GlobalEvent.Instance().OnOpenConsignment += HandlerOpenConsignment;
        GlobalEvent.Instance().OnGetShopDetailInfo += HandlerGetShopDetailInfo;
        GlobalEvent.Instance().OnModifyShopName += HandlerModifyShopName;
        GlobalEvent.Instance().OnGetOtherShopList += HandlerGetOtherShopList;
        GlobalEvent.Instance().OnShopItemOnOff += HandlerShopItemOnOff;
        GlobalEvent.Instance().OnShopItemRestart += HandlerShopItemRestart;
        GlobalEvent.Instance().OnShopBuyItem += HandlerShopBuyItem;
        GlobalEvent.Instance().OnNotifyChangeInBag += HandlerChangeInBag;

        GUIGlobalEventHandler.Instance().OnRequestRefreshOtherShop += HandlerOnRequestRefreshOtherShop;
        GUIGlobalEventHandler.Instance().OnRequestShopDetailInfo += HandlerOnRequestShopDetailInfo;
        GUIGlobalEventHandler.Instance().OnRequestShopListDetailInfo += HandlerOnRequstShopListDetailInfo;
        GUIGlobalEventHandler.Instance().OnRequestShopItemOn += HandlerOnRequestShopItemOn;
        GUIGlobalEventHandler.Instance().OnRequestShopItemOff += HandlerOnRequestShopItemOff;
        GUIGlobalEventHandler.Instance().OnRequestShopItemRestart += HandlerOnRequestShopItemRestart;
        GUIGlobalEventHandler.Instance().OnRequestRenameShop += HandlerOnRequestRenameShop;

        ComponentSingleton<SaleUI>.Ins.Show();
    }

    

    public void OnExit()
    {
        GlobalEvent.Instance().OnOpenConsignment -= HandlerOpenConsignment;
        GlobalEvent.Instance().OnGetShopDetailInfo -= HandlerGetShopDetailInfo;
        GlobalEvent.Instance().OnModifyShopName -= HandlerModifyShopName;
        GlobalEvent.Instance().OnGetOtherShopList -= HandlerGetOtherShopList;
        GlobalEvent.Instance().OnShopItemOnOff -= HandlerShopItemOnOff;
        GlobalEvent.Instance().OnShopItemRestart -= HandlerShopItemRestart;
        GlobalEvent.Instance().OnShopBuyItem -= HandlerShopBuyItem;
        GlobalEvent.Instance().OnNotifyChangeInBag -= HandlerChangeInBag;

        GUIGlobalEventHandler.Instance().OnRequestRefreshOtherShop -= HandlerOnRequestRefreshOtherShop;
        GUIGlobalEventHandler.Instance().OnRequestShopDetailInfo -= HandlerOnRequestShopDetailInfo;
        GUIGlobalEventHandler.Instance().OnRequestShopListDetailInfo -= HandlerOnRequstShopListDetailInfo;
        GUIGlobalEventHandler.Instance().OnRequestShopItemOn -= HandlerOnRequestShopItemOn;
        GUIGlobalEventHandler.Instance().OnRequestShopItemOff -= HandlerOnRequestShopItemOff;
        GUIGlobalEventHandler.Instance().OnRequestShopItemRestart -= HandlerOnRequestShopItemRestart;
        GUIGlobalEventHandler.Instance().OnRequestRenameShop -= HandlerOnRequestRenameShop;

        ComponentSingleton<SaleUI>.Ins.Hide();
        GUIHelper.OpenAndRefreshMainUI(false);
    }

    public void OnReset()
    {

    }

    #region GlobalEvent Handlers

    /// <summary>
    /// An OK result at once requests the other-shop list as a non-search, so the list goes straight
    /// to the UI. Any other code only shows feedback.
    /// </summary>
    private void HandlerOpenConsignment(int rst)
    {
        EMobileOpenConSignmentRst code = (EMobileOpenConSignmentRst)rst;
        switch (code)
        {
            case EMobileOpenConSignmentRst.E_CONSIGNMENT_OPEN_OK:
                HandlerOnRequestRefreshOtherShop(false);
                break;
            default:
                Helper.ShowOpFeedback(rst);
                break;
        }
    }

    /// <summary>
    /// Turns one detail reply into SaleShopData. item, itemPrice and itemOnTime are read as
    /// parallel arrays at the same index, so the price and time arrays must be at least as long as
    /// item.
    /// </summary>
    private void HandlerGetShopDetailInfo(uint nShopId,
                                          string shopName, 
                                          ConsignmentShopDetailInfo detailInfo,
                                          bool isSingleShop,
                                          bool isEnd)
    {
        SaleShopData shopData = new SaleShopData();
        shopData.shopId = nShopId;
        shopData.shopName = shopName;
        var count = detailInfo.item.Length;
        SaleItemData[] itemDatas = new SaleItemData[count];
        for (int i = 0; i < count; i++)
        {
            Logger.Log(string.Format("<SaleManager> HandlerGetShopDetailInfo detailInfo.item[{0}].itemType", i, detailInfo.item[i].itemType));
            UIItem lastBagItem = null;
            // Entries with itemType 0 bypass BagManager and get a bare UIItem that only references
            // the message.
            if (detailInfo.item[i].itemType != 0)
                lastBagItem = BagManager.Instance().genUIItem(detailInfo.item[i]);
            else
            {
                lastBagItem = new UIItem();
                lastBagItem.itemMsgRef = detailInfo.item[i];
            }
            lastBagItem.Type = 0;
            itemDatas[i] = new SaleItemData(lastBagItem,nShopId,shopName);
            // The index is stored as a byte, so indices above 255 wrap; 256 becomes 0.
            itemDatas[i].itemIndex = (byte)i;

            itemDatas[i].itemPrice = detailInfo.itemPrice[i];
            itemDatas[i].itemOnTime = detailInfo.itemOnTime[i];
            // 解决服务器重启问题
            if (itemDatas[i].Cfg != null)
            {
                // Only items with a config join the search results. The shop's own array still
                // keeps items without one, and those are only logged.
                m_searchSaleItemList.Add(itemDatas[i]);
            }
            else
            {
                GameDebuger.Log("空LastBagItem.Cfg:" + lastBagItem.SampleId);
            }
        }
        shopData.saleItemDatas = itemDatas;

        // m_inited is checked first, then isSingleShop, then isEnd. In a search over three shops,
        // the first two replies only add items; the third, with isEnd set, sends all gathered
        // items to the UI and clears the loading end time. A non-single reply without isEnd sends
        // nothing to the UI.
        if (m_inited)
        {
            GUIGlobalEvent.Instance().GetPlayerShopDetailInfo(shopData);
            m_inited = false;
        }
        else if(isSingleShop)
        {
            GUIGlobalEvent.Instance().GetShopDetailInfo(shopData);
        }
        else if(isEnd)
        {
            GUIGlobalEvent.Instance().GetShopListDetailInfo(m_searchSaleItemList);
            ComponentSingleton<UILoadingUI>.Ins.ClearEndTime();
        }
    }

    private void HandlerModifyShopName(int rst,string newName)
    {
        // The rename buttons are reset before the result is checked. Feedback is shown for every
        // code, success included.
        ComponentSingleton<SaleUI>.Ins.m_accessor.m_btnRename.gameObject.SetActive(true);
        ComponentSingleton<SaleUI>.Ins.m_accessor.m_btnConfirmRename.gameObject.SetActive(false);
        EMobileModifyShopNameRst code = (EMobileModifyShopNameRst)rst;
        switch (code)
        {
            case EMobileModifyShopNameRst.E_SHOP_NAME_MODIFY_OK:
                GUIGlobalEvent.Instance().ModifyShopName(true,newName);
                break;
            default:
                GUIGlobalEvent.Instance().ModifyShopName(false, newName);
                break;
        }
        Helper.ShowOpFeedback(rst);
    }

    /// <summary>
    /// Copies each brief entry into SaleShopData and collects the ids. isShopExist becomes true
    /// once any id is non-zero.
    /// </summary>
    private void HandlerGetOtherShopList(ConsignmentShopBriefInfo[] shopList,bool isSearch)
    {

        SaleShopData[] shopListInfo = new SaleShopData[shopList.Length];
        bool isShopExist = false;
        uint[] shopIds = new uint[shopList.Length];
        for (int i = 0; i < shopListInfo.Length; i++)
        {
            shopListInfo[i] = new SaleShopData();
            shopListInfo[i].shopId = shopList[i].nId;
            shopListInfo[i].shopName = shopList[i].shopName;
            shopIds[i] = shopList[i].nId;
            if (shopList[i].nId != 0)
            {
                isShopExist = true;
            }
        }

        for(int i=0;i<shopList.Length;i++)
        {
            // Each id is saved under shopID plus its index, cast to int; for example, three shops
            // give shopID0 to shopID2. Keys left from a longer earlier list are not removed.
            PlayerPrefs.SetInt("shopID" + i.ToString(), (int)shopList[i].nId);
        }

        // A search asks for the details of all listed ids, zeros included, and sets the loading
        // end time to 5, but only when some id is non-zero. A search with only zero ids does
        // nothing further. A normal list goes straight to the UI.
        if (isSearch)
        {
            if (isShopExist)
            {
                HandlerOnRequstShopListDetailInfo(shopIds);
                ComponentSingleton<UILoadingUI>.Ins.SetEndTime(5);
            }      
        }
        else
        {
            GUIGlobalEvent.Instance().GetOtherShopInfoes(shopListInfo);
        }
    }

    private void HandlerShopItemOnOff(int rst,bool isOn,int bagType,byte slot,byte shopIdx,uint leftTime)
    {
        // Only an OK result is forwarded to the UI, but feedback is shown for every code. The
        // restart and buy handlers below work the same way.
        EMobileShopItemOnOffRst code = (EMobileShopItemOnOffRst)rst;
        switch (code)
        {
            case EMobileShopItemOnOffRst.E_SHOP_ONOFF_ITEM_OK:
                GUIGlobalEvent.Instance().ShopItemOnOffRst(isOn,bagType,slot,shopIdx, leftTime);
                break;
            default:
                break;
        }
        Helper.ShowOpFeedback(rst);
    }

    private void HandlerShopItemRestart(int rst, byte itemIndex, uint leftTime)
    {
        EMobileShopRestartRst code = (EMobileShopRestartRst)rst;
        switch (code)
        {
            case EMobileShopRestartRst.E_SHOP_RESTART_ITEM_OK:
                GUIGlobalEvent.Instance().ShopItemRestartRst(itemIndex, leftTime);
                break;
            default:
                break;
        }
        Helper.ShowOpFeedback(rst);
    }

    private void HandlerShopBuyItem(int rst, uint shopId, byte itemIndex, ushort itemType,ushort itemNewNum)
    {
        EMobileShopBuyItemRst code = (EMobileShopBuyItemRst)rst;
        switch (code)
        {
            case EMobileShopBuyItemRst.E_SHOP_BUY_ITEM_OK:
                // The UI only learns that a purchase succeeded. Shop id, index, type and new count
                // are not passed on.
                GUIGlobalEvent.Instance().ShopBuyItemRst();
                break;
            default:
                break;
        }
        Helper.ShowOpFeedback(rst);
    }

    private void HandlerChangeInBag(UIItem uItem)
    {
        // The changed item is not forwarded; the UI only gets a refresh signal.
        GUIGlobalEvent.Instance().SaleNotifyChangInBag();
    }
    #endregion

    #region private methods
    /// <summary>
    /// 是否存在摊位信息
    /// </summary>
    /// <param name="shopList"></param>
    /// <returns></returns>
    private bool isShopExist(uint[] shopList)
    {
        for(int i=0;i<shopList.Length;++i)
        {
            if (shopList[i] != 0) return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// 倒计时结束时通知界面刷新按钮
    /// </summary>
    /// <param name="actionbase"></param>
    public void CountDownFinished(ActionBase actionbase)
    {
        // A non-null action of another type makes the cast throw, and the catch logs the message.
        // A null action passes the cast and is skipped by the check. Only the visitor's first
        // button is shown again and given the click handler.
        try
        {
            ItemUpCountDown countDownAction = (ItemUpCountDown)actionbase;
            if (countDownAction != null && countDownAction.visitor!=null)
            {
                Transform itemBtn = countDownAction.visitor.buttons[0].transform;
                itemBtn.gameObject.SetActive(true);
                itemBtn.GetComponent<UIEventListener>().onClick += ComponentSingleton<SaleUI>.Ins.BtnItemOn6OnClick;
            }
        }
        catch (Exception e)
        {
            Logger.Log("倒计时出现错误：" + e.Message);
        }
    }

    #region Request Events Handlers
    private void HandlerOnRequestOpenConsignment(bool isSearch)
    {
        CGMobileGetOtherShopListReq req = new CGMobileGetOtherShopListReq();
        req.clientFlag = isSearch;
        NetworkProxy.SendMsg(req,true,false);
    }

    private void HandlerOnRequestShopDetailInfo(uint shopId)
    {
        // Asks for one shop. The reply reaches the single-shop branch unless m_inited is still
        // set.
        CGMobileGetShopDetailInfoReq req = new CGMobileGetShopDetailInfoReq();
        req.nShopId = shopId;
        req.singleShop = true;
        NetworkProxy.SendMsg(req,true,false);
    }
    private void HandlerOnRequstShopListDetailInfo(uint[] shopIds)
    {
        // Clears earlier results so a new search starts empty before its replies arrive.
        m_searchSaleItemList.Clear();
        CGMobileGetShopDetailInfoReq req = new CGMobileGetShopDetailInfoReq();
        req.shopList = shopIds;
        req.singleShop = false;
        NetworkProxy.SendMsg(req,true,false);
    }

    private void HandlerOnRequestShopItemOn(bool isOn,int bagType,byte slot,ushort itemCount, byte shopIdx, uint price)
    {
        // Carries every field of the listing: bag, slot, count, stall position and price.
        CGMobileShopItemOnOffReq req = new CGMobileShopItemOnOffReq();
        req.isOn = isOn;
        req.bagType = bagType;
        req.slot = slot;
        req.itemCount = itemCount;
        req.shopIdx = shopIdx;
        req.price = price;

        NetworkProxy.SendMsg(req, true,false);
    }

    private void HandlerOnRequestShopItemOff(bool isOn,byte slot,byte shopIdx, BagType bagType)
    {
        // Only shopIdx, slot and bagType are set here; the other request fields keep their
        // defaults.
        CGMobileShopItemOnOffReq req = new CGMobileShopItemOnOffReq();
        req.shopIdx = shopIdx;
        req.slot = slot;
        req.bagType = (int)bagType;

        NetworkProxy.SendMsg(req, true,false);
    }

    private void HandlerOnRequestShopItemRestart(byte itemIndex,uint price)
    {
        // Re-lists the item at the given stall index and price. The result arrives in
        // HandlerShopItemRestart.
        CGMobileShopItemRestartReq req = new CGMobileShopItemRestartReq();
        req.itemIndex = itemIndex;
        req.price = price;
        NetworkProxy.SendMsg(req, true, false);
    }

    private void HandlerOnRequestRefreshOtherShop(bool isSearch)
    {
        CGMobileGetOtherShopListReq req = new CGMobileGetOtherShopListReq();
        // clientFlag carries the isSearch flag of this list request.
        req.clientFlag = isSearch;
        NetworkProxy.SendMsg(req,true,false);
    }


    private void HandlerOnRequestRenameShop(string shopName)
    {
        CGMobileModifyShopNameReq req = new CGMobileModifyShopNameReq();
        req.newName = shopName;
        // The new name is logged before sending. The result comes back through
        // HandlerModifyShopName.
        Logger.Log(req.newName);
        NetworkProxy.SendMsg(req,true,false);
    }

    private void HandlerOnRequestBuyItem(uint shopId,byte itemIndex,ushort itemType,ushort itemNum, uint totalCrystal)
    {
        // Copies all purchase details, including the total crystal cost, into one buy request. The
        // result arrives in HandlerShopBuyItem.
        CGMobileShopBuyItemReq req = new CGMobileShopBuyItemReq();
        req.shopId = shopId;
        req.itemIndex = itemIndex;
        req.itemType = itemType;
        req.itemNum = itemNum;
        req.totalCrystal = totalCrystal;
        NetworkProxy.SendMsg(req, true, false);
    }

    #endregion

}
