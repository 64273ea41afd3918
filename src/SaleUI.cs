using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stall screen. The player's stall shows its slots: an item on sale with its price and time
/// left, an expired item to put on sale again, or an empty slot to fill with the bag item picked at
/// the price typed. The other stalls are listed; one stall's goods, or a search's, can be bought.
/// </summary>
public class SaleUI : UILogicBase<SaleUI>
{
    public SaleUIAccessor m_accessor;

    List<UIVisitor> m_myRows = new List<UIVisitor>();
    List<UIVisitor> m_bagRows = new List<UIVisitor>();
    List<UIVisitor> m_shopRows = new List<UIVisitor>();
    List<UIVisitor> m_goodsRows = new List<UIVisitor>();

    SaleItemData[] m_mySlots;
    List<UIItem> m_bagItems;
    UIItem m_picked;
    SaleShopData[] m_shops;
    List<SaleItemData> m_goods = new List<SaleItemData>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuSale; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<SaleUIAccessor>();
        m_accessor.m_btnConfirmRename.gameObject.SetActive(false);
        GUIGlobalEvent.Instance().OnGetPlayerShopDetailInfo += SetMyShop;
        GUIGlobalEvent.Instance().OnGetOtherShopInfoes += SetShops;
        GUIGlobalEvent.Instance().OnGetShopDetailInfo += SetShopGoods;
        GUIGlobalEvent.Instance().OnGetShopListDetailInfo += SetGoods;
        GUIGlobalEvent.Instance().OnModifyShopName += SetShopName;
        GUIGlobalEvent.Instance().OnShopItemOnOffRst += SetSlotOnOff;
        GUIGlobalEvent.Instance().OnShopItemRestartRst += SetSlotRestart;
        GUIGlobalEvent.Instance().OnSaleNotifyChangInBag += RefreshBag;
        RefreshBag();
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnGetPlayerShopDetailInfo -= SetMyShop;
        GUIGlobalEvent.Instance().OnGetOtherShopInfoes -= SetShops;
        GUIGlobalEvent.Instance().OnGetShopDetailInfo -= SetShopGoods;
        GUIGlobalEvent.Instance().OnGetShopListDetailInfo -= SetGoods;
        GUIGlobalEvent.Instance().OnModifyShopName -= SetShopName;
        GUIGlobalEvent.Instance().OnShopItemOnOffRst -= SetSlotOnOff;
        GUIGlobalEvent.Instance().OnShopItemRestartRst -= SetSlotRestart;
        GUIGlobalEvent.Instance().OnSaleNotifyChangInBag -= RefreshBag;
        m_myRows.Clear();
        m_bagRows.Clear();
        m_shopRows.Clear();
        m_goodsRows.Clear();
        m_goods.Clear();
        m_mySlots = null;
        m_picked = null;
        base.DestroyMenuProc();
    }

    #region the player's stall

    void SetMyShop(SaleShopData shop)
    {
        m_accessor.m_shopName.text = shop.shopName;
        m_mySlots = shop.saleItemDatas;
        GUIHelper.SetRowCount(m_accessor.m_myShop, m_myRows, m_mySlots.Length);
        for (int i = 0; i < m_mySlots.Length; i++)
        {
            SetMySlot(i);
        }
    }

    /// <summary>
    /// A slot on sale waits (its on button hidden) until its time is up; then, or when the slot is
    /// empty, the on button puts an item on sale. The off button takes an item back.
    /// </summary>
    void SetMySlot(int index)
    {
        SaleItemData slot = m_mySlots[index];
        UIVisitor row = m_myRows[index];
        bool hasItem = slot.Cfg != null;
        row.labels[0].text = hasItem ? GUIHelper.ItemCountText(slot.Cfg.id, slot.item.Count) : string.Empty;
        row.labels[1].text = hasItem ? slot.itemPrice.ToString() : string.Empty;
        GUIHelper.ShowActive(row.buttons[1].transform, hasItem);
        UIEventListener.Get(row.buttons[1].gameObject).onClick = BtnItemOffOnClick;
        UIEventListener.Get(row.buttons[0].gameObject).onClick = null;
        ItemUpCountDown countDown = row.GetComponent<ItemUpCountDown>();
        if (countDown != null)
        {
            Destroy(countDown);
        }
        if (hasItem && slot.itemOnTime > 0)
        {
            GUIHelper.ShowActive(row.buttons[0].transform, false);
            countDown = row.gameObject.AddComponent<ItemUpCountDown>();
            countDown.visitor = row;
            countDown.leftTime = slot.itemOnTime;
            countDown.onFinished = SaleManager.Instance().CountDownFinished;
        }
        else
        {
            GUIHelper.ShowActive(row.buttons[0].transform, true);
            UIEventListener.Get(row.buttons[0].gameObject).onClick += BtnItemOn6OnClick;
        }
    }

    /// <summary>
    /// Puts the picked bag item in the slot at the price typed, or, for an expired item, puts it on
    /// sale again at that price.
    /// </summary>
    public void BtnItemOn6OnClick(GameObject go)
    {
        int index = GUIHelper.RowIndex(go);
        uint price;
        if (m_mySlots == null || !uint.TryParse(m_accessor.m_priceInput.value, out price) || price == 0)
        {
            return;
        }
        if (m_mySlots[index].Cfg != null)
        {
            GUIGlobalEventHandler.Instance().RequestShopItemRestart((byte)index, price);
            m_mySlots[index].itemPrice = price;
        }
        else if (m_picked != null)
        {
            GUIGlobalEventHandler.Instance().RequestShopItemOn(true, (int)m_picked.bagType, (byte)m_picked.Index, (ushort)m_picked.Count, (byte)index, price);
            m_mySlots[index] = new SaleItemData(m_picked, 0, m_accessor.m_shopName.text);
            m_mySlots[index].itemPrice = price;
        }
    }

    /// <summary>
    /// Takes the slot's item back into the first empty bag slot.
    /// </summary>
    void BtnItemOffOnClick(GameObject go)
    {
        int emptySlot = BagManager.Instance().getEmptySlot();
        if (emptySlot < 0)
        {
            return;
        }
        GUIGlobalEventHandler.Instance().RequestShopItemOff(false, (byte)emptySlot, (byte)GUIHelper.RowIndex(go), BagType.Bag_Normal);
    }

    /// <summary>
    /// The server's answer: an item put on sale for leftTime seconds, or taken off.
    /// </summary>
    void SetSlotOnOff(bool isOn, int bagType, byte slot, byte shopIdx, uint leftTime)
    {
        if (m_mySlots == null || shopIdx >= m_mySlots.Length)
        {
            return;
        }
        if (isOn)
        {
            m_mySlots[shopIdx].itemOnTime = leftTime;
            m_picked = null;
        }
        else
        {
            m_mySlots[shopIdx] = new SaleItemData(new UIItem(), 0, m_accessor.m_shopName.text);
        }
        SetMySlot(shopIdx);
    }

    void SetSlotRestart(byte itemIndex, uint leftTime)
    {
        if (m_mySlots == null || itemIndex >= m_mySlots.Length)
        {
            return;
        }
        m_mySlots[itemIndex].itemOnTime = leftTime;
        SetMySlot(itemIndex);
    }

    void BtnRenameOnClick()
    {
        m_accessor.m_btnRename.gameObject.SetActive(false);
        m_accessor.m_btnConfirmRename.gameObject.SetActive(true);
        m_accessor.m_nameInput.value = m_accessor.m_shopName.text;
    }

    void BtnConfirmRenameOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestRenameShop(m_accessor.m_nameInput.value.Trim());
    }

    void SetShopName(bool ok, string newName)
    {
        if (ok)
        {
            m_accessor.m_shopName.text = newName;
        }
    }

    #endregion

    #region the bag

    /// <summary>
    /// The bag's equipment that can be put on sale; a click picks it.
    /// </summary>
    void RefreshBag()
    {
        m_bagItems = BagManager.Instance().getAllBagEquipList();
        GUIHelper.SetRowCount(m_accessor.m_bag, m_bagRows, m_bagItems.Count);
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            m_bagRows[i].labels[0].text = GUIHelper.ItemCountText(m_bagItems[i].Cfg.id, m_bagItems[i].Count);
            UIEventListener.Get(m_bagRows[i].gameObject).onClick = PickOnClick;
        }
        m_picked = null;
    }

    void PickOnClick(GameObject go)
    {
        m_picked = m_bagItems[GUIHelper.RowIndex(go)];
    }

    #endregion

    #region the other stalls

    void SetShops(SaleShopData[] shops)
    {
        m_shops = shops;
        GUIHelper.SetRowCount(m_accessor.m_shops, m_shopRows, shops.Length);
        for (int i = 0; i < shops.Length; i++)
        {
            m_shopRows[i].labels[0].text = shops[i].shopName;
            UIEventListener.Get(m_shopRows[i].gameObject).onClick = ShopOnClick;
        }
    }

    void ShopOnClick(GameObject go)
    {
        GUIGlobalEventHandler.Instance().RequestShopDetailInfo(m_shops[GUIHelper.RowIndex(go)].shopId);
    }

    void RefreshBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestRefreshOtherShop(false);
    }

    void SearchBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestRefreshOtherShop(true);
    }

    void SetShopGoods(SaleShopData shop)
    {
        SetGoods(new List<SaleItemData>(shop.saleItemDatas));
    }

    /// <summary>
    /// The goods on sale (empty slots left out), each with its price and a buy button.
    /// </summary>
    void SetGoods(List<SaleItemData> goods)
    {
        m_goods = goods.FindAll(x => x.Cfg != null);
        GUIHelper.SetRowCount(m_accessor.m_goods, m_goodsRows, m_goods.Count);
        for (int i = 0; i < m_goods.Count; i++)
        {
            UIVisitor row = m_goodsRows[i];
            row.labels[0].text = GUIHelper.ItemCountText(m_goods[i].Cfg.id, m_goods[i].item.Count);
            row.labels[1].text = m_goods[i].itemPrice.ToString();
            row.labels[2].text = m_goods[i].shopName;
            UIEventListener.Get(row.buttons[0].gameObject).onClick = BuyOnClick;
        }
    }

    void BuyOnClick(GameObject go)
    {
        SaleItemData goods = m_goods[GUIHelper.RowIndex(go)];
        GUIGlobalEventHandler.Instance().RequestBuyItem(goods.shopId, goods.itemIndex, (ushort)goods.Cfg.id, (ushort)goods.item.Count, goods.itemPrice);
    }

    #endregion

    void CloseBtnOnClick()
    {
        SaleManager.Instance().OnExit();
    }
}
