/*
 * Passes notifications from callers to whatever handlers are attached, and keeps no state of its
 * own. Each public method reads its matching event and, if any handler is attached, invokes it
 * with the arguments exactly as received. The events use the event keyword, so outside code can
 * only attach or detach handlers, and calling these methods is the only way it can fire them. With
 * no handler attached a call does nothing. Otherwise every attached handler runs in the order it
 * was added, synchronously, before the method returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEvent
{
    public void HandleCloseUIWhenGotoCleanBag()
    {
        // An event with no handlers is null. Without this check the invocation would throw
        // NullReferenceException, so with no listener the call is simply dropped and nothing is
        // queued for later.
        if (OnHandleCloseUIWhenGotoCleanBag != null)
        {
            OnHandleCloseUIWhenGotoCleanBag();
        }
    }

    public delegate void HandleCloseUIWhenGotoCleanBagHandler();

    /// <summary>
    /// A handler stays attached until it is removed with -=, so a subscriber keeps receiving every
    /// call until it detaches itself.
    /// </summary>
    public event HandleCloseUIWhenGotoCleanBagHandler OnHandleCloseUIWhenGotoCleanBag;

    public void BuyMonthCardSuccess()
    {
        if (OnBuyMonthCardSuccess != null)
        {
            OnBuyMonthCardSuccess();
        }
    }

    public delegate void BuyMonthCardSuccessHandler();
    public event BuyMonthCardSuccessHandler OnBuyMonthCardSuccess;

    public void GainItemDispNoti(uint gainReason, uint itemNum, ItemNotiInfo[] gainedItems)
    {
        // If a handler throws, the handlers after it in the list do not run and the exception
        // reaches the caller of GainItemDispNoti.
        if (OnGainItemDispNoti != null)
        {
            // The same gainedItems array instance reaches every handler in turn. An element one
            // handler changes is seen by later handlers and by the caller, and itemNum is not
            // compared against the array length here.
            OnGainItemDispNoti(gainReason, itemNum, gainedItems);
        }
    }

    public delegate void GainItemDispNotiHandler(uint gainReason, uint itemNum, ItemNotiInfo[] gainedItems);
    public event GainItemDispNotiHandler OnGainItemDispNoti;

    public void GetOtherShopInfoes(SaleShopData[] shopListInfo)
    {
        if (OnGetOtherShopInfoes != null)
        {
            OnGetOtherShopInfoes(shopListInfo);
        }
    }

    public delegate void GetOtherShopInfoesHandler(SaleShopData[] shopListInfo);
    public event GetOtherShopInfoesHandler OnGetOtherShopInfoes;

    public void InitEquipDisplay(UIItem[] arg0)
    {
        if (OnInitEquipDisplay != null)
        {
            OnInitEquipDisplay(arg0);
        }
    }

    public delegate void InitEquipDisplayHandler(UIItem[] arg0);
    public event InitEquipDisplayHandler OnInitEquipDisplay;

    public void ModifyShopName(bool rst, string newName)
    {
        if (OnModifyShopName != null)
        {
            OnModifyShopName(rst, newName);
        }
    }

    public delegate void ModifyShopNameHandler(bool rst, string newName);
    public event ModifyShopNameHandler OnModifyShopName;

    public void RapidEquipSetButtonActive(bool arg0)
    {
        if (OnRapidEquipSetButtonActive != null)
        {
            OnRapidEquipSetButtonActive(arg0);
        }
    }

    public delegate void RapidEquipSetButtonActiveHandler(bool arg0);
    public event RapidEquipSetButtonActiveHandler OnRapidEquipSetButtonActive;

    public void RefreshBuyLimitData(UIItem[] items, int percent, int price, uint unitType, uint needBlueCrystal)
    {
        // Nothing here checks percent, price, unitType or needBlueCrystal: a zero, a negative
        // percent or a price above any limit is forwarded to handlers unchanged.
        if (OnRefreshBuyLimitData != null)
        {
            OnRefreshBuyLimitData(items, percent, price, unitType, needBlueCrystal);
        }
    }

    public delegate void RefreshBuyLimitDataHandler(UIItem[] items, int percent, int price, uint unitType, uint needBlueCrystal);
    public event RefreshBuyLimitDataHandler OnRefreshBuyLimitData;

    public void RefreshDialogRewardItems(UIItem[] rewardItems, Action getRewardCallback)
    {
        if (OnRefreshDialogRewardItems != null)
        {
            // getRewardCallback is only handed on and never called here. With no handler attached
            // it never runs, and with two handlers attached each receives the same delegate and
            // could invoke it.
            OnRefreshDialogRewardItems(rewardItems, getRewardCallback);
        }
    }

    public delegate void RefreshDialogRewardItemsHandler(UIItem[] rewardItems, Action getRewardCallback);
    public event RefreshDialogRewardItemsHandler OnRefreshDialogRewardItems;

    public void SaleNotifyChangInBag()
    {
        if (OnSaleNotifyChangInBag != null)
        {
            OnSaleNotifyChangInBag();
        }
    }

    public delegate void SaleNotifyChangInBagHandler();
    public event SaleNotifyChangInBagHandler OnSaleNotifyChangInBag;

    public void ShopBuyItemRst()
    {
        if (OnShopBuyItemRst != null)
        {
            OnShopBuyItemRst();
        }
    }

    public delegate void ShopBuyItemRstHandler();
    public event ShopBuyItemRstHandler OnShopBuyItemRst;

    public void ShopItemOnOffRst(bool isOn, int bagType, byte slot, byte shopIdx, uint leftTime)
    {
        if (OnShopItemOnOffRst != null)
        {
            // slot and shopIdx are bytes, so only 0 to 255 can be carried; a caller holding an int
            // must narrow it before calling, while bagType stays a full int.
            OnShopItemOnOffRst(isOn, bagType, slot, shopIdx, leftTime);
        }
    }

    public delegate void ShopItemOnOffRstHandler(bool isOn, int bagType, byte slot, byte shopIdx, uint leftTime);
    public event ShopItemOnOffRstHandler OnShopItemOnOffRst;

    public void ShopItemRestartRst(byte itemIndex, uint leftTime)
    {
        if (OnShopItemRestartRst != null)
        {
            // itemIndex is a byte and leftTime a uint, so neither can carry a negative value into
            // the handlers.
            OnShopItemRestartRst(itemIndex, leftTime);
        }
    }

    public delegate void ShopItemRestartRstHandler(byte itemIndex, uint leftTime);
    public event ShopItemRestartRstHandler OnShopItemRestartRst;

    public void ShowBuyLimitBtnInMainUI(bool showBtnInMainUI)
    {
        if (OnShowBuyLimitBtnInMainUI != null)
        {
            OnShowBuyLimitBtnInMainUI(showBtnInMainUI);
        }
    }

    public delegate void ShowBuyLimitBtnInMainUIHandler(bool showBtnInMainUI);
    public event ShowBuyLimitBtnInMainUIHandler OnShowBuyLimitBtnInMainUI;
}
