/*
 * Relays item, bag, shop and equipment requests from UI code to subscribers without acting on them
 * itself. Each public method is the only way for outside code to fire its matching event, because
 * a C# event can be invoked only inside its declaring class. The method checks for subscribers
 * and, if there are any, calls them in the order they were added, passing its arguments through
 * untouched. Nothing is stored between calls, so a listener that subscribes after a raise never
 * sees it, and a raise with no listeners is dropped silently.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEventHandler
{
    /// <summary>
    /// Does nothing when no handler is attached, and the caller gets no signal either way, so code
    /// that must know the request was handled needs its own reply path.
    /// </summary>
    public void BuyLimitUseRMBReq()
    {
        if (OnBuyLimitUseRMBReq != null)
        {
            OnBuyLimitUseRMBReq();
        }
    }

    public delegate void BuyLimitUseRMBReqHandler();

    /// <summary>
    /// Subscribers attach with += and detach with -=. Adding the same handler twice makes it run
    /// twice per raise, and a listener that never detaches stays referenced by this instance and
    /// keeps being called.
    /// </summary>
    public event BuyLimitUseRMBReqHandler OnBuyLimitUseRMBReq;

    public void OpenBagMenu()
    {
        if (OnOpenBagMenu != null)
        {
            OnOpenBagMenu();
        }
    }

    public delegate void OpenBagMenuHandler();

    public event OpenBagMenuHandler OnOpenBagMenu;

    public void OpenConsignment()
    {
        if (OnOpenConsignment != null)
        {
            OnOpenConsignment();
        }
    }

    public delegate void OpenConsignmentHandler();

    public event OpenConsignmentHandler OnOpenConsignment;

    public void OpenEquipTemple()
    {
        if (OnOpenEquipTemple != null)
        {
            OnOpenEquipTemple();
        }
    }

    public delegate void OpenEquipTempleHandler();

    public event OpenEquipTempleHandler OnOpenEquipTemple;

    public void OpenForgingMenu()
    {
        if (OnOpenForgingMenu != null)
        {
            OnOpenForgingMenu();
        }
    }

    public delegate void OpenForgingMenuHandler();

    public event OpenForgingMenuHandler OnOpenForgingMenu;

    public void OpenStoreMenu()
    {
        if (OnOpenStoreMenu != null)
        {
            OnOpenStoreMenu();
        }
    }

    public delegate void OpenStoreMenuHandler();

    public event OpenStoreMenuHandler OnOpenStoreMenu;

    /// <summary>
    /// All five values go out exactly as given, with no range or consistency check here. The narrow
    /// types set their limits: itemIndex is 0 to 255, and itemType and itemNum are 0 to 65535, so a
    /// caller holding an int must convert before calling. If a handler throws, the exception
    /// reaches this caller and handlers added after it do not run.
    /// </summary>
    public void RequestBuyItem(uint shopId, byte itemIndex, ushort itemType, ushort itemNum, uint totalCrystal)
    {
        if (OnRequestBuyItem != null)
        {
            OnRequestBuyItem(shopId, itemIndex, itemType, itemNum, totalCrystal);
        }
    }

    public delegate void RequestBuyItemHandler(uint shopId, byte itemIndex, ushort itemType, ushort itemNum, uint totalCrystal);

    public event RequestBuyItemHandler OnRequestBuyItem;

    public void RequestEquipDisplay()
    {
        if (OnRequestEquipDisplay != null)
        {
            OnRequestEquipDisplay();
        }
    }

    public delegate void RequestEquipDisplayHandler();

    public event RequestEquipDisplayHandler OnRequestEquipDisplay;

    public void RequestRefreshOtherShop(bool isSearch)
    {
        if (OnRequestRefreshOtherShop != null)
        {
            OnRequestRefreshOtherShop(isSearch);
        }
    }

    public delegate void RequestRefreshOtherShopHandler(bool isSearch);

    public event RequestRefreshOtherShopHandler OnRequestRefreshOtherShop;

    public void RequestRenameShop(string shopName)
    {
        if (OnRequestRenameShop != null)
        {
            OnRequestRenameShop(shopName);
        }
    }

    public delegate void RequestRenameShopHandler(string shopName);

    public event RequestRenameShopHandler OnRequestRenameShop;

    /// <summary>
    /// Takes the bag as a BagType value, while RequestShopItemOn below takes it as an int, so a
    /// caller moving an item on and off must convert between the two forms.
    /// </summary>
    public void RequestShopItemOff(bool isOn, byte slot, byte shopIdx, BagType bagType)
    {
        if (OnRequestShopItemOff != null)
        {
            OnRequestShopItemOff(isOn, slot, shopIdx, bagType);
        }
    }

    public delegate void RequestShopItemOffHandler(bool isOn, byte slot, byte shopIdx, BagType bagType);

    public event RequestShopItemOffHandler OnRequestShopItemOff;

    public void RequestShopItemOn(bool isOn, int bagType, byte slot, ushort itemCount, byte shopIdx, uint price)
    {
        if (OnRequestShopItemOn != null)
        {
            OnRequestShopItemOn(isOn, bagType, slot, itemCount, shopIdx, price);
        }
    }

    public delegate void RequestShopItemOnHandler(bool isOn, int bagType, byte slot, ushort itemCount, byte shopIdx, uint price);

    public event RequestShopItemOnHandler OnRequestShopItemOn;

    public void RequestShopItemRestart(byte itemIndex, uint price)
    {
        if (OnRequestShopItemRestart != null)
        {
            OnRequestShopItemRestart(itemIndex, price);
        }
    }

    public delegate void RequestShopItemRestartHandler(byte itemIndex, uint price);

    public event RequestShopItemRestartHandler OnRequestShopItemRestart;

    /// <summary>
    /// Passes the array reference itself, so every subscriber sees the same array, and a change one
    /// of them makes is visible to the others and to the caller. A null array is forwarded as null.
    /// </summary>
    public void RefreshLastPetEquipDatas(PetEquipItem[] list)
    {
        if (OnRefreshLastPetEquipDatas != null)
        {
            OnRefreshLastPetEquipDatas(list);
        }
    }

    public delegate void RefreshLastPetEquipDatasHandler(PetEquipItem[] list);
    public event RefreshLastPetEquipDatasHandler OnRefreshLastPetEquipDatas;
}
