using System.Collections.Generic;

/// <summary>
/// The player's items: the normal bag and the equipment worn, slot by slot, as the server lists them
/// (a bag mark, then pages of items) and as single moves, removals and picks change them. The bag
/// screen is one of the common menus.
/// </summary>
public class BagManager : ICommonManager
{
    /// <summary>
    /// Items come in pages of this many slots; page n starts at slot n * ITEMS_PER_PAGE.
    /// </summary>
    const int ITEMS_PER_PAGE = 13;

    /// <summary>
    /// The server's result code of a successful move.
    /// </summary>
    const uint MOVE_OK = 37000;

    /// <summary>
    /// How many equipment slots the avatar shows: weapon, head, chest, gloves and shoes.
    /// </summary>
    const int AVATAR_SLOTS = 5;

    static BagManager ms_instance;

    Dictionary<BagType, Dictionary<int, UIItem>> m_bags = new Dictionary<BagType, Dictionary<int, UIItem>>();

    /// <summary>
    /// The unlocked slots of the normal bag.
    /// </summary>
    int m_normalGrids;

    bool m_equipReady;

    /// <summary>
    /// The item type of the last prop used; 0 once a new use is sent.
    /// </summary>
    public int lastUsePropsID;

    BagManager()
    {
        m_bags[BagType.Bag_Normal] = new Dictionary<int, UIItem>();
        m_bags[BagType.EquipBlob] = new Dictionary<int, UIItem>();
        GlobalEvent.Instance().OnReceiveBagMark += HandleOnReceiveBagMark;
        GlobalEvent.Instance().OnReceiveBagItemList += HandleOnReceiveBagItemList;
        GlobalEvent.Instance().OnMoveItemRes += HandleOnMoveItemRes;
        GlobalEvent.Instance().OnBagRemoveItem += HandleOnBagRemoveItem;
    }

    public static BagManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new BagManager();
        }
        return ms_instance;
    }

    /// <summary>
    /// The equipment list has arrived (GlobalEvent.EquipReady was raised).
    /// </summary>
    public bool equipReady
    {
        get { return m_equipReady; }
    }

    public void OnEnter()
    {
        ComponentSingleton<BagUI>.Ins.Show();
    }

    public void OnExit()
    {
        ComponentSingleton<BagUI>.Ins.Hide(true);
    }

    public void OnReset()
    {
        m_bags[BagType.Bag_Normal].Clear();
        m_bags[BagType.EquipBlob].Clear();
        m_equipReady = false;
    }

    /// <summary>
    /// A bag is about to be listed again: it is emptied. The normal bag's unlocked size comes with it.
    /// </summary>
    void HandleOnReceiveBagMark(int bagType, int listLen, int mark, int unlockEndGridNormal)
    {
        Dictionary<int, UIItem> bag;
        if (m_bags.TryGetValue((BagType)bagType, out bag))
        {
            bag.Clear();
        }
        m_normalGrids = unlockEndGridNormal;
    }

    /// <summary>
    /// One page of a bag's slots; an item type of 0 is an empty slot. The equipment's page makes the
    /// equipment ready.
    /// </summary>
    void HandleOnReceiveBagItemList(uint bagType, ItemInMsg_CSharp[] itemList, uint arg2, uint arg3, uint listNumber, uint mark)
    {
        for (int i = 0; i < itemList.Length; i++)
        {
            if (itemList[i] != null && itemList[i].itemType != 0)
            {
                SetSlot((BagType)bagType, (int)listNumber * ITEMS_PER_PAGE + i, itemList[i]);
            }
        }
        if ((BagType)bagType == BagType.EquipBlob && !m_equipReady)
        {
            m_equipReady = true;
            GlobalEvent.Instance().EquipReady();
        }
    }

    /// <summary>
    /// A successful move inside the bags leaves the source item at the source slot and the target
    /// item at the target slot (a swap, a merge or a split).
    /// </summary>
    void HandleOnMoveItemRes(uint response, uint bagType, ItemInMsg_CSharp itemSrc, ItemInMsg_CSharp itemTgt, int rgnSrc, int rgnTgt, int slotSrc, int slotTgt)
    {
        if (response != MOVE_OK)
        {
            return;
        }
        SetSlot(RegionBag(rgnSrc), slotSrc, itemSrc);
        SetSlot(RegionBag(rgnTgt), slotTgt, itemTgt);
    }

    void HandleOnBagRemoveItem(uint nErrorCode, uint equipItem, uint bagType, uint gridNum)
    {
        if (nErrorCode != 0)
        {
            return;
        }
        SetSlot((BagType)bagType, (int)gridNum, null);
    }

    /// <summary>
    /// The item regions and the bags are numbered alike (equipment 1, bag 2).
    /// </summary>
    static BagType RegionBag(int region)
    {
        return (BagType)region;
    }

    /// <summary>
    /// Puts the item at the slot (an empty or null item clears it) and tells the bag's listeners.
    /// </summary>
    void SetSlot(BagType bagType, int slot, ItemInMsg_CSharp item)
    {
        Dictionary<int, UIItem> bag;
        if (!m_bags.TryGetValue(bagType, out bag))
        {
            return;
        }
        UIItem uiItem = null;
        if (item == null || item.itemType == 0)
        {
            bag.Remove(slot);
        }
        else
        {
            uiItem = genUIItem(item, slot, slot, bagType);
            bag[slot] = uiItem;
        }
        GlobalEvent.Instance().NotifyChangeInBag(uiItem);
    }

    public void addItemToBag(BagType bagType, uint slot, ItemInMsg_CSharp item)
    {
        SetSlot(bagType, (int)slot, item);
    }

    /// <summary>
    /// Makes the UI item of a message item: its config, count, level, bind state and, when asked,
    /// its gem slots and attaches.
    /// </summary>
    public UIItem genUIItem(ItemInMsg_CSharp item, int index = 0, int gridPos = 0, BagType bagType = BagType.Bag_Normal, bool refreshDetail = true)
    {
        UIItem uiItem = new UIItem();
        uiItem.itemMsgRef = item;
        uiItem.Cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(item.itemType);
        uiItem.Count = (int)item.itemDurableOrNum;
        uiItem.Level = item.itemLev;
        uiItem.Index = index;
        uiItem.gridPos = gridPos;
        uiItem.bagType = bagType;
        uiItem.itemRegion = bagType == BagType.EquipBlob ? E_ITEMOP_REGION_CSharp.EQUIP : E_ITEMOP_REGION_CSharp.BAG;
        if (uiItem.Cfg == null)
        {
            return uiItem;
        }
        uiItem.EquipSlot = GetItemEquipSlot(uiItem.Cfg, (uint)index, bagType);
        uiItem.checkBind();
        if (refreshDetail)
        {
            uiItem.refreshStones();
            uiItem.refreshAttaches();
        }
        return uiItem;
    }

    /// <summary>
    /// A worn item's slot is its place in the equipment; a bag item goes to the slot of its kind (NONE
    /// for no equipment; a ring to the left hand).
    /// </summary>
    public static eEquipSlot GetItemEquipSlot(ItemConfig cfg, uint index, BagType bagType)
    {
        if (bagType == BagType.EquipBlob)
        {
            return (eEquipSlot)index;
        }
        switch ((E_ITEM_TYPE)cfg.type)
        {
            case E_ITEM_TYPE.WEAPON:
                return eEquipSlot.WEAPON;
            case E_ITEM_TYPE.EQUIP:
                switch ((E_ARMOR_SUBTYPE)cfg.sub_type)
                {
                    case E_ARMOR_SUBTYPE.HELMET:
                        return eEquipSlot.HELMET;
                    case E_ARMOR_SUBTYPE.CHEST:
                        return eEquipSlot.CHEST;
                    case E_ARMOR_SUBTYPE.GLOVE:
                        return eEquipSlot.GLOVE;
                    case E_ARMOR_SUBTYPE.SHOE:
                        return eEquipSlot.SHOE;
                }
                break;
            case E_ITEM_TYPE.ACCESSORY:
                return (E_ACCESSORY_SUBTYPE)cfg.sub_type == E_ACCESSORY_SUBTYPE.NECK ? eEquipSlot.NECK : eEquipSlot.RING_LEFT;
        }
        return eEquipSlot.NONE;
    }

    /// <summary>
    /// Finds where a picked item goes: a stack of its type with room, else the first empty slot.
    /// True when it has no place (the bag is full).
    /// </summary>
    public bool PreHandleItemBagPosition(ref ItemInMsg_CSharp item, ref int bagPosition, ref BagType bagType)
    {
        bagType = BagType.Bag_Normal;
        foreach (KeyValuePair<int, UIItem> slot in m_bags[BagType.Bag_Normal])
        {
            UIItem uiItem = slot.Value;
            if (uiItem.Cfg != null && uiItem.Cfg.id == item.itemType && uiItem.Cfg.stack > 1 && uiItem.Count + item.itemDurableOrNum <= uiItem.Cfg.stack)
            {
                bagPosition = slot.Key;
                return false;
            }
        }
        bagPosition = getEmptySlot();
        return bagPosition < 0;
    }

    /// <summary>
    /// The first empty unlocked slot of the normal bag, or -1 when it is full.
    /// </summary>
    public int getEmptySlot()
    {
        Dictionary<int, UIItem> bag = m_bags[BagType.Bag_Normal];
        for (int i = 0; i < m_normalGrids; i++)
        {
            if (!bag.ContainsKey(i))
            {
                return i;
            }
        }
        return -1;
    }

    public int getAllEmptySlot()
    {
        return m_normalGrids - m_bags[BagType.Bag_Normal].Count;
    }

    /// <summary>
    /// How many items of the type the normal bag holds, over all its stacks.
    /// </summary>
    public int getItemTotalNum(uint itemType)
    {
        return CountItems(m_bags[BagType.Bag_Normal], itemType);
    }

    public int getItemTotalNum(int itemType)
    {
        return getItemTotalNum((uint)itemType);
    }

    public int getItemNum(uint itemType)
    {
        return getItemTotalNum(itemType);
    }

    /// <summary>
    /// How many items of the type the player has, worn ones included.
    /// </summary>
    public int getItemAllNum(int itemType)
    {
        return getItemTotalNum(itemType) + CountItems(m_bags[BagType.EquipBlob], (uint)itemType);
    }

    static int CountItems(Dictionary<int, UIItem> bag, uint itemType)
    {
        int num = 0;
        foreach (UIItem item in bag.Values)
        {
            if (item.Cfg != null && item.Cfg.id == itemType)
            {
                num += item.Count;
            }
        }
        return num;
    }

    public bool checkHasItem(uint itemType, int num)
    {
        return getItemTotalNum(itemType) >= num;
    }

    /// <summary>
    /// The first stack of the type in the normal bag, or null.
    /// </summary>
    public UIItem getItem(int itemType)
    {
        foreach (UIItem item in m_bags[BagType.Bag_Normal].Values)
        {
            if (item.Cfg != null && item.Cfg.id == itemType)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// The pieces of equipment in the normal bag.
    /// </summary>
    public List<UIItem> getAllBagEquipList()
    {
        List<UIItem> list = new List<UIItem>();
        foreach (UIItem item in m_bags[BagType.Bag_Normal].Values)
        {
            if (item.isEquip())
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// The worn weapon, head, chest, gloves and shoes (the first five equipment slots) as message
    /// items; an empty slot gives an empty item.
    /// </summary>
    public ItemInMsg_CSharp[] getAllEquipAvatarInfo()
    {
        ItemInMsg_CSharp[] equips = new ItemInMsg_CSharp[AVATAR_SLOTS];
        Dictionary<int, UIItem> bag = m_bags[BagType.EquipBlob];
        for (int i = 0; i < AVATAR_SLOTS; i++)
        {
            UIItem item;
            equips[i] = bag.TryGetValue(i, out item) ? item.itemMsgRef : new ItemInMsg_CSharp();
        }
        return equips;
    }

    public UIItem getEquipByPos(eEquipSlot slot)
    {
        UIItem item;
        m_bags[BagType.EquipBlob].TryGetValue((int)slot, out item);
        return item;
    }

    /// <summary>
    /// The item's score: the power of its core value (raised by its level) and of its attaches.
    /// </summary>
    public void getEquipEvaluation(UIItem item)
    {
        if (item.Cfg == null)
        {
            return;
        }
        ActorPropertyItemForEvaluation prop = new ActorPropertyItemForEvaluation();
        float core = item.Cfg.core_value;
        EquipLevelupConfig levelup = EquipConfigManager.Instance().getLevelupConfig(item.Cfg.quality, item.Cfg.level_limit, (uint)(item.Level - 1));
        if (levelup != null)
        {
            core *= 1 + levelup.base_attr_add;
        }
        prop.setProperty(item.Cfg.core_type, core);
        if (item.Attaches != null)
        {
            foreach (ItemAttach attach in item.Attaches)
            {
                if (attach == null)
                {
                    continue;
                }
                prop.setProperty(attach.attachType, prop.getProperty(attach.attachType) + UIItem.PropertyReal(item.Cfg, item.itemMsgRef, attach));
            }
        }
        item.Evaluation = (int)PowerCalculator.CalculateEvaluationPower(prop);
    }

    /// <summary>
    /// Uses one of the item from where it lies. The flag is not read.
    /// </summary>
    public void HandleOnUsePros(UIItem item, bool flag)
    {
        if (item == null)
        {
            return;
        }
        NetworkProxy.SendUseItemRequest(item.itemMsgRef, (byte)item.Index, item.bagType);
        lastUsePropsID = (int)item.Cfg.id;
    }

    /// <summary>
    /// Asks the server to sort the normal bag; it lists the bag again.
    /// </summary>
    public void HandleOnCleanBagNew()
    {
        NetworkProxy.SendMsg(new CGCleanBagNewReq(), true, false);
    }
}
