/*
 * Publishes a set of notifications as public events, each paired with a public method of the same
 * base name that passes its arguments, unchanged, to whatever handlers are subscribed. Code
 * elsewhere calls the method, and listeners attach to or detach from the matching event with +=
 * and -=. The only state the class keeps is each event's handler list. A call made while an event
 * has no subscribers does nothing, so that notification is dropped rather than queued. Handlers
 * run synchronously on the caller's thread in subscription order, and an exception from one of
 * them skips the rest and surfaces in the caller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GlobalEvent
{
    /// <summary>
    /// The four values reach every subscriber exactly as given. Nothing here validates result or
    /// checks goodCount, so any interpretation of those values happens in the handlers.
    /// </summary>
    public void BuyMallGoodsRst(bool autoUse, int result, uint goodId, uint goodCount)
    {
        // An event with no handlers is a null delegate. Without this check, any call made before
        // the first += would throw NullReferenceException.
        if (OnBuyMallGoodsRst != null)
        {
            OnBuyMallGoodsRst(autoUse, result, goodId, goodCount);
        }
    }

    /// <summary>
    /// Subscribed methods must match this signature exactly. Changing it means changing the
    /// forwarder above and every handler attached anywhere.
    /// </summary>
    public delegate void BuyMallGoodsRstHandler(bool autoUse, int result, uint goodId, uint goodCount);

    /// <summary>
    /// Because this is an event, only this class can invoke it. Outside code can only add or remove
    /// handlers, so any other code must go through BuyMallGoodsRst to notify listeners.
    /// </summary>
    public event BuyMallGoodsRstHandler OnBuyMallGoodsRst;

    /// <summary>
    /// No payload travels with this notification, so subscribers must read any state they need from
    /// elsewhere when it fires.
    /// </summary>
    public void EquipReady()
    {
        if (OnEquipReady != null)
        {
            OnEquipReady();
        }
    }

    public delegate void EquipReadyHandler();

    public event EquipReadyHandler OnEquipReady;

    /// <summary>
    /// The method name starts with Set and the event name ends in Delegate, so a search for just
    /// one of those names will not turn up both halves of this pair.
    /// </summary>
    public void SetGetExchangeItemRst(OperationActionSysRst rst, ushort activityId, ushort rcvNum)
    {
        if (OnGetExchangeItemRstDelegate != null)
        {
            OnGetExchangeItemRstDelegate(rst, activityId, rcvNum);
        }
    }

    public delegate void GetExchangeItemRstDelegate(OperationActionSysRst rst, ushort activityId, ushort rcvNum);

    public event GetExchangeItemRstDelegate OnGetExchangeItemRstDelegate;

    /// <summary>
    /// Arrays are reference types, so every handler receives the same shopList instance. If one
    /// handler changes its elements, handlers that run later see the change.
    /// </summary>
    public void GetOtherShopList(ConsignmentShopBriefInfo[] shopList, bool isSearch)
    {
        if (OnGetOtherShopList != null)
        {
            OnGetOtherShopList(shopList, isSearch);
        }
    }

    public delegate void GetOtherShopListHandler(ConsignmentShopBriefInfo[] shopList, bool isSearch);

    public event GetOtherShopListHandler OnGetOtherShopList;

    /// <summary>
    /// tagName and msg are forwarded without a null check. Whether a null or empty tag is
    /// meaningful is left entirely to subscribers.
    /// </summary>
    public void GetPurcharseLimiItem(string tagName, OperateActionTaskPurcharse msg, bool isFirstDayLogIn)
    {
        if (OnGetPurcharseLimiItem != null)
        {
            OnGetPurcharseLimiItem(tagName, msg, isFirstDayLogIn);
        }
    }

    public delegate void GetPurcharseLimiItemHandler(string tagName, OperateActionTaskPurcharse msg, bool isFirstDayLogIn);

    public event GetPurcharseLimiItemHandler OnGetPurcharseLimiItem;

    /// <summary>
    /// rst is an int here, while many result values further down are uint. Delegate parameters are
    /// not converted, so a handler must declare exactly int to be attached.
    /// </summary>
    public void ModifyShopName(int rst, string newName)
    {
        if (OnModifyShopName != null)
        {
            OnModifyShopName(rst, newName);
        }
    }

    public delegate void ModifyShopNameHandler(int rst, string newName);

    public event ModifyShopNameHandler OnModifyShopName;

    /// <summary>
    /// The UIItem reference itself is handed on, not a copy of it. Handlers observe, and can
    /// affect, the same object the caller holds.
    /// </summary>
    public void NotifyChangeInBag(UIItem uItem)
    {
        if (OnNotifyChangeInBag != null)
        {
            OnNotifyChangeInBag(uItem);
        }
    }

    public delegate void NotifyChangeInBagHandler(UIItem uItem);

    public event NotifyChangeInBagHandler OnNotifyChangeInBag;

    public void OpenConsignment(int rst)
    {
        if (OnOpenConsignment != null)
        {
            OnOpenConsignment(rst);
        }
    }

    public delegate void OpenConsignmentHandler(int rst);

    public event OpenConsignmentHandler OnOpenConsignment;

    /// <summary>
    /// The arguments keep the order rst, shopId, itemIndex, itemType, itemNewNum. itemIndex is a
    /// byte, so only indexes from 0 to 255 can travel through this event.
    /// </summary>
    public void ShopBuyItem(int rst, uint shopId, byte itemIndex, ushort itemType, ushort itemNewNum)
    {
        if (OnShopBuyItem != null)
        {
            OnShopBuyItem(rst, shopId, itemIndex, itemType, itemNewNum);
        }
    }

    public delegate void ShopBuyItemHandler(int rst, uint shopId, byte itemIndex, ushort itemType, ushort itemNewNum);

    public event ShopBuyItemHandler OnShopBuyItem;

    /// <summary>
    /// bagType is an int while slot and shopIdx are bytes. A handler written with uint or int for
    /// slot will not match the delegate.
    /// </summary>
    public void ShopItemOnOff(int rst, bool isOn, int bagType, byte slot, byte shopIdx, uint leftTime)
    {
        if (OnShopItemOnOff != null)
        {
            OnShopItemOnOff(rst, isOn, bagType, slot, shopIdx, leftTime);
        }
    }

    public delegate void ShopItemOnOffHandler(int rst, bool isOn, int bagType, byte slot, byte shopIdx, uint leftTime);

    public event ShopItemOnOffHandler OnShopItemOnOff;

    /// <summary>
    /// Like ShopBuyItem, this uses a byte itemIndex and an int rst. leftTime is forwarded as is,
    /// with no unit conversion.
    /// </summary>
    public void ShopItemRestart(int rst, byte itemIndex, uint leftTime)
    {
        if (OnShopItemRestart != null)
        {
            OnShopItemRestart(rst, itemIndex, leftTime);
        }
    }

    public delegate void ShopItemRestartHandler(int rst, byte itemIndex, uint leftTime);

    public event ShopItemRestartHandler OnShopItemRestart;

    /// <summary>
    /// From here on, each delegate and its event sit on adjacent lines, but the pattern is
    /// unchanged: one raiser, one delegate type, one event.
    /// </summary>
    public void AddEquipGridNumInAstrology(uint result, uint newLimit)
    {
        if (OnAddEquipGridNumInAstrology != null)
        {
            OnAddEquipGridNumInAstrology(result, newLimit);
        }
    }

    public delegate void AddEquipGridNumInAstrologyHandler(uint result, uint newLimit);
    public event AddEquipGridNumInAstrologyHandler OnAddEquipGridNumInAstrology;

    /// <summary>
    /// Unlike the int rst values in the shop events above, the error code is a uint named
    /// nErrorCode, and it comes first, ahead of equipItem, bagType and gridNum.
    /// </summary>
    public void BagRemoveItem(uint nErrorCode, uint equipItem, uint bagType, uint gridNum)
    {
        if (OnBagRemoveItem != null)
        {
            OnBagRemoveItem(nErrorCode, equipItem, bagType, gridNum);
        }
    }

    public delegate void BagRemoveItemHandler(uint nErrorCode, uint equipItem, uint bagType, uint gridNum);
    public event BagRemoveItemHandler OnBagRemoveItem;

    /// <summary>
    /// needBuyInterval is the only value delivered. Nothing here records or enforces an interval;
    /// it is simply passed through.
    /// </summary>
    public void BuyIntervalLimitMeet(uint needBuyInterval)
    {
        if (OnBuyIntervalLimitMeet != null)
        {
            OnBuyIntervalLimitMeet(needBuyInterval);
        }
    }

    public delegate void BuyIntervalLimitMeetHandler(uint needBuyInterval);
    public event BuyIntervalLimitMeetHandler OnBuyIntervalLimitMeet;

    /// <summary>
    /// CleanBag, CleanBagNewRes, ClearAstrologyBagRes and EndCleanBagRes all carry a single uint,
    /// yet each has its own delegate type. One handler method can be attached to several of them,
    /// but raising one never reaches the others' subscribers.
    /// </summary>
    public void CleanBag(uint result)
    {
        if (OnCleanBag != null)
        {
            OnCleanBag(result);
        }
    }

    public delegate void CleanBagHandler(uint result);
    public event CleanBagHandler OnCleanBag;

    public void CleanBagNewRes(uint result)
    {
        if (OnCleanBagNewRes != null)
        {
            OnCleanBagNewRes(result);
        }
    }

    public delegate void CleanBagNewResHandler(uint result);
    public event CleanBagNewResHandler OnCleanBagNewRes;

    public void ClearAstrologyBagRes(uint result)
    {
        if (OnClearAstrologyBagRes != null)
        {
            OnClearAstrologyBagRes(result);
        }
    }

    public delegate void ClearAstrologyBagResHandler(uint result);
    public event ClearAstrologyBagResHandler OnClearAstrologyBagRes;

    public void EndCleanBagRes(uint result)
    {
        if (OnEndCleanBagRes != null)
        {
            OnEndCleanBagRes(result);
        }
    }

    public delegate void EndCleanBagResHandler(uint result);
    public event EndCleanBagResHandler OnEndCleanBagRes;

    /// <summary>
    /// Nothing here keeps pages between calls. Collecting results across pageIndex values, and
    /// acting on isEnd, is the subscribers' job.
    /// </summary>
    public void EquipGatherBaseInfoRst(DBEquipGatherInfo baseInfo, uint pageIndex, bool isEnd)
    {
        if (OnEquipGatherBaseInfoRst != null)
        {
            OnEquipGatherBaseInfoRst(baseInfo, pageIndex, isEnd);
        }
    }

    public delegate void EquipGatherBaseInfoRstHandler(DBEquipGatherInfo baseInfo, uint pageIndex, bool isEnd);
    public event EquipGatherBaseInfoRstHandler OnEquipGatherBaseInfoRst;

    /// <summary>
    /// data goes to every handler as the same reference. It is not stored here, so a subscriber
    /// attached after the call never sees it.
    /// </summary>
    public void EquipGatherDataChangeRst(uint setIndex, SingleEquipGatherData data)
    {
        if (OnEquipGatherDataChangeRst != null)
        {
            OnEquipGatherDataChangeRst(setIndex, data);
        }
    }

    public delegate void EquipGatherDataChangeRstHandler(uint setIndex, SingleEquipGatherData data);
    public event EquipGatherDataChangeRstHandler OnEquipGatherDataChangeRst;

    /// <summary>
    /// setIndex and equipList are independent values, and nothing here checks equipList for null or
    /// empty before handing it on.
    /// </summary>
    public void EquipGatherEquipInfoRst(uint setIndex, ItemInMsg_CSharp[] equipList)
    {
        if (OnEquipGatherEquipInfoRst != null)
        {
            OnEquipGatherEquipInfoRst(setIndex, equipList);
        }
    }

    public delegate void EquipGatherEquipInfoRstHandler(uint setIndex, ItemInMsg_CSharp[] equipList);
    public event EquipGatherEquipInfoRstHandler OnEquipGatherEquipInfoRst;

    public void EquipGatherExerciseRst(uint rst, uint setIndex)
    {
        if (OnEquipGatherExerciseRst != null)
        {
            OnEquipGatherExerciseRst(rst, setIndex);
        }
    }

    public delegate void EquipGatherExerciseRstHandler(uint rst, uint setIndex);
    public event EquipGatherExerciseRstHandler OnEquipGatherExerciseRst;

    /// <summary>
    /// The two arrays are forwarded as separate references. Nothing here compares their lengths, so
    /// handlers that pair elements by index must check the lengths themselves.
    /// </summary>
    public void EquipMyAstrology(uint result, uint from_Astrology_Bag, uint from_Grid_Bag, uint[] to_Astrology_EquipList, uint[] to_Grid_EuqipList)
    {
        if (OnEquipMyAstrology != null)
        {
            OnEquipMyAstrology(result, from_Astrology_Bag, from_Grid_Bag, to_Astrology_EquipList, to_Grid_EuqipList);
        }
    }

    public delegate void EquipMyAstrologyHandler(uint result, uint from_Astrology_Bag, uint from_Grid_Bag, uint[] to_Astrology_EquipList, uint[] to_Grid_EuqipList);
    public event EquipMyAstrologyHandler OnEquipMyAstrology;

    public void FromCacheToBagInAstrology(uint result)
    {
        if (OnFromCacheToBagInAstrology != null)
        {
            OnFromCacheToBagInAstrology(result);
        }
    }

    public delegate void FromCacheToBagInAstrologyHandler(uint result);
    public event FromCacheToBagInAstrologyHandler OnFromCacheToBagInAstrology;

    /// <summary>
    /// The whole message object is handed on rather than unpacked into fields, so subscribers
    /// depend directly on its type.
    /// </summary>
    public void GCItemDressOnOffRst(GCMobileDressOnoffRst msg)
    {
        if (OnGCItemDressOnOffRst != null)
        {
            OnGCItemDressOnOffRst(msg);
        }
    }

    public delegate void GCItemDressOnOffRstHandler(GCMobileDressOnoffRst msg);
    public event GCItemDressOnOffRstHandler OnGCItemDressOnOffRst;

    /// <summary>
    /// When gainedItems is empty, handlers are still invoked with the empty array. Only a missing
    /// subscriber suppresses the call.
    /// </summary>
    public void GainItemDIspNotiInBag(ItemNotiInfo[] gainedItems)
    {
        if (OnGainItemDIspNotiInBag != null)
        {
            OnGainItemDIspNotiInBag(gainedItems);
        }
    }

    public delegate void GainItemDIspNotiInBagHandler(ItemNotiInfo[] gainedItems);
    public event GainItemDIspNotiInBagHandler OnGainItemDIspNotiInBag;

    /// <summary>
    /// The list arrives as a uint array reference shared by all handlers, with no copy made in
    /// between.
    /// </summary>
    public void GetEquipAstrology(uint[] equipAstrologyList)
    {
        if (OnGetEquipAstrology != null)
        {
            OnGetEquipAstrology(equipAstrologyList);
        }
    }

    public delegate void GetEquipAstrologyHandler(uint[] equipAstrologyList);
    public event GetEquipAstrologyHandler OnGetEquipAstrology;

    /// <summary>
    /// The argument order varies across the item result events and must be matched exactly. Here it
    /// is item, itemRst, region, slot; ItemStoneOperateRst uses the same order.
    /// </summary>
    public void ItemBaptizeRst(uint item, uint itemRst, uint region, uint slot)
    {
        if (OnItemBaptizeRst != null)
        {
            OnItemBaptizeRst(item, itemRst, region, slot);
        }
    }

    public delegate void ItemBaptizeRstHandler(uint item, uint itemRst, uint region, uint slot);
    public event ItemBaptizeRstHandler OnItemBaptizeRst;

    /// <summary>
    /// The save variant carries only item, region and slot. There is no result value, so
    /// subscribers can't tell success from failure through this event.
    /// </summary>
    public void ItemBaptizeSaveRst(uint item, uint region, uint slot)
    {
        if (OnItemBaptizeSaveRst != null)
        {
            OnItemBaptizeSaveRst(item, region, slot);
        }
    }

    public delegate void ItemBaptizeSaveRstHandler(uint item, uint region, uint slot);
    public event ItemBaptizeSaveRstHandler OnItemBaptizeSaveRst;

    /// <summary>
    /// This follows ItemBaptizeRst's order and appends detachedStoneType as a fifth value.
    /// </summary>
    public void ItemCastRst(uint item, uint itemRst, uint region, uint slot, uint detachedStoneType)
    {
        if (OnItemCastRst != null)
        {
            OnItemCastRst(item, itemRst, region, slot, detachedStoneType);
        }
    }

    public delegate void ItemCastRstHandler(uint item, uint itemRst, uint region, uint slot, uint detachedStoneType);
    public event ItemCastRstHandler OnItemCastRst;

    /// <summary>
    /// Only rst, region and slot are sent; no item value is included.
    /// </summary>
    public void ItemDecomposeRst(uint rst, uint region, uint slot)
    {
        if (OnItemDecomposeRst != null)
        {
            OnItemDecomposeRst(rst, region, slot);
        }
    }

    public delegate void ItemDecomposeRstHandler(uint rst, uint region, uint slot);
    public event ItemDecomposeRstHandler OnItemDecomposeRst;

    /// <summary>
    /// Here the region and slot are named destRegion and destSlot. They follow item and itemRst, in
    /// the same position as ItemBaptizeRst's region and slot.
    /// </summary>
    public void ItemInheritRst(uint item, uint itemRst, uint destRegion, uint destSlot)
    {
        if (OnItemInheritRst != null)
        {
            OnItemInheritRst(item, itemRst, destRegion, destSlot);
        }
    }

    public delegate void ItemInheritRstHandler(uint item, uint itemRst, uint destRegion, uint destSlot);
    public event ItemInheritRstHandler OnItemInheritRst;

    /// <summary>
    /// The result comes last here: item, region, slot, itemUpRst. A call ItemRefineRst(5, 1, 2, 0)
    /// delivers region 1, slot 2 and result 0.
    /// </summary>
    public void ItemRefineRst(uint item, uint region, uint slot, uint itemUpRst)
    {
        if (OnItemRefineRst != null)
        {
            OnItemRefineRst(item, region, slot, itemUpRst);
        }
    }

    public delegate void ItemRefineRstHandler(uint item, uint region, uint slot, uint itemUpRst);
    public event ItemRefineRstHandler OnItemRefineRst;

    public void ItemRefineSaveRst(uint item, uint region, uint slot)
    {
        if (OnItemRefineSaveRst != null)
        {
            OnItemRefineSaveRst(item, region, slot);
        }
    }

    public delegate void ItemRefineSaveRstHandler(uint item, uint region, uint slot);
    public event ItemRefineSaveRstHandler OnItemRefineSaveRst;

    /// <summary>
    /// The result also comes last here, after item, region and slot, the same layout as
    /// ItemRefineRst.
    /// </summary>
    public void ItemStoneCompositeRst(uint item, uint region, uint slot, uint itemRst)
    {
        if (OnItemStoneCompositeRst != null)
        {
            OnItemStoneCompositeRst(item, region, slot, itemRst);
        }
    }

    public delegate void ItemStoneCompositeRstHandler(uint item, uint region, uint slot, uint itemRst);
    public event ItemStoneCompositeRstHandler OnItemStoneCompositeRst;

    public void ItemStoneOperateRst(uint item, uint itemRst, uint region, uint slot)
    {
        if (OnItemStoneOperateRst != null)
        {
            OnItemStoneOperateRst(item, itemRst, region, slot);
        }
    }

    public delegate void ItemStoneOperateRstHandler(uint item, uint itemRst, uint region, uint slot);
    public event ItemStoneOperateRstHandler OnItemStoneOperateRst;

    /// <summary>
    /// Here the result comes first and slot comes before region. ItemUpRst(0, 5, 2, 1) delivers
    /// item 5, slot 2, region 1, so a handler copied from ItemRefineRst would swap region and slot.
    /// </summary>
    public void ItemUpRst(uint itemUpRst, uint item, uint slot, uint region)
    {
        if (OnItemUpRst != null)
        {
            OnItemUpRst(itemUpRst, item, slot, region);
        }
    }

    public delegate void ItemUpRstHandler(uint itemUpRst, uint item, uint slot, uint region);
    public event ItemUpRstHandler OnItemUpRst;

    /// <summary>
    /// fromGrid and toGrid are forwarded alongside the isUnEquip flag. How they combine is decided
    /// entirely by subscribers.
    /// </summary>
    public void MobileArtifactSignetEquipElementRst(uint fromGrid, uint toGrid, ArtifactSignetStruct signetInfo, bool isUnEquip)
    {
        if (OnMobileArtifactSignetEquipElementRst != null)
        {
            OnMobileArtifactSignetEquipElementRst(fromGrid, toGrid, signetInfo, isUnEquip);
        }
    }

    public delegate void MobileArtifactSignetEquipElementRstHandler(uint fromGrid, uint toGrid, ArtifactSignetStruct signetInfo, bool isUnEquip);
    public event MobileArtifactSignetEquipElementRstHandler OnMobileArtifactSignetEquipElementRst;

    /// <summary>
    /// validEleNum travels separately from elementList, and nothing here compares it with
    /// elementList.Length. The isBegin and isEnd flags are passed on without any buffering between
    /// calls.
    /// </summary>
    public void MobileElemenBagRst(bool isBegin, bool isEnd, uint validEleNum, ushort[] elementList)
    {
        if (OnMobileElemenBagRst != null)
        {
            OnMobileElemenBagRst(isBegin, isEnd, validEleNum, elementList);
        }
    }

    public delegate void MobileElemenBagRstHandler(bool isBegin, bool isEnd, uint validEleNum, ushort[] elementList);
    public event MobileElemenBagRstHandler OnMobileElemenBagRst;

    /// <summary>
    /// newItemType and newItemNum are forwarded as a pair, with no range check on the count.
    /// </summary>
    public void NewItemDecomposed(uint newItemType, uint newItemNum)
    {
        if (OnNewItemDecomposed != null)
        {
            OnNewItemDecomposed(newItemType, newItemNum);
        }
    }

    public delegate void NewItemDecomposedHandler(uint newItemType, uint newItemNum);
    public event NewItemDecomposedHandler OnNewItemDecomposed;

    /// <summary>
    /// arg2 and arg3 are passed through untouched in their positions. bagType is a uint here but an
    /// int in ReceiveBagMark, so a single handler method can't serve both events.
    /// </summary>
    public void ReceiveBagItemList(uint bagType, ItemInMsg_CSharp[] itemList, uint arg2, uint arg3, uint listNumber, uint mark)
    {
        if (OnReceiveBagItemList != null)
        {
            OnReceiveBagItemList(bagType, itemList, arg2, arg3, listNumber, mark);
        }
    }

    public delegate void ReceiveBagItemListHandler(uint bagType, ItemInMsg_CSharp[] itemList, uint arg2, uint arg3, uint listNumber, uint mark);
    public event ReceiveBagItemListHandler OnReceiveBagItemList;

    /// <summary>
    /// All four values are ints, and each reaches subscribers without any range check.
    /// </summary>
    public void ReceiveBagMark(int bagType, int listLen, int mark, int unlockEndGridNormal)
    {
        if (OnReceiveBagMark != null)
        {
            OnReceiveBagMark(bagType, listLen, mark, unlockEndGridNormal);
        }
    }

    public delegate void ReceiveBagMarkHandler(int bagType, int listLen, int mark, int unlockEndGridNormal);
    public event ReceiveBagMarkHandler OnReceiveBagMark;

    /// <summary>
    /// Despite the Set prefix, this method stores nothing. Like every other raiser here, it only
    /// invokes the event.
    /// </summary>
    public void SetCrstalConvertBuyRst(GCBlueBuyRedCrystalRst msg)
    {
        if (OnSetCrstalConvertBuyRst != null)
        {
            OnSetCrstalConvertBuyRst(msg);
        }
    }

    public delegate void SetCrstalConvertBuyRstHandler(GCBlueBuyRedCrystalRst msg);
    public event SetCrstalConvertBuyRstHandler OnSetCrstalConvertBuyRst;

    /// <summary>
    /// The method name ends in Delegate, and the delegate type name ends in DelegateHandler. The
    /// event is the method name with On in front.
    /// </summary>
    public void SetGetRechargePointExchangeItemRstDelegate(RechargePointPlayerInfo playerInfo)
    {
        if (OnSetGetRechargePointExchangeItemRstDelegate != null)
        {
            OnSetGetRechargePointExchangeItemRstDelegate(playerInfo);
        }
    }

    public delegate void SetGetRechargePointExchangeItemRstDelegateHandler(RechargePointPlayerInfo playerInfo);
    public event SetGetRechargePointExchangeItemRstDelegateHandler OnSetGetRechargePointExchangeItemRstDelegate;

    /// <summary>
    /// The message object is forwarded whole, with no null check, to every subscriber.
    /// </summary>
    public void SetGoldTreeBuyRst(GCMobileGoldTreeBuyRst msg)
    {
        if (OnSetGoldTreeBuyRst != null)
        {
            OnSetGoldTreeBuyRst(msg);
        }
    }

    public delegate void SetGoldTreeBuyRstHandler(GCMobileGoldTreeBuyRst msg);
    public event SetGoldTreeBuyRstHandler OnSetGoldTreeBuyRst;

    /// <summary>
    /// The single uint result is the only payload, and nothing is raised when no handler is
    /// attached.
    /// </summary>
    public void UnlockBagGrid(uint result)
    {
        if (OnUnlockBagGrid != null)
        {
            OnUnlockBagGrid(result);
        }
    }

    public delegate void UnlockBagGridHandler(uint result);
    public event UnlockBagGridHandler OnUnlockBagGrid;
}
