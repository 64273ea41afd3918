/*
 * Keeps the gem slots of the equipment being strengthened, keyed by slot index, and decides what a
 * drag into a slot may do. Slots register through AddItemSlot, which also links each slot back to
 * this handler. StrengthenGemSlot then calls Replace and CanReplace during drag and drop, and
 * calls RemoveGem when a gem is dragged out. OnInlayGem and OnRemoveGem pass those actions to
 * subscribers with the slot index. m_maxCount bounds Replace and AddItemToStorage; it is set by
 * Set, Add, Reduce and Clear, separately from how many slots are registered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StrengthenGemHandler
{
    //插槽的个数
    private int m_column;
    //当前最大插槽开启数量
    private int m_maxCount;
    //最后添加的插槽索引
    private int m_lastIndex;
    //装备的职业
    private int m_jobID;
    //装备的等级
    private int m_level;
    //最后一次替换进来的宝石
    private UIItem m_lastReplaceItem;

    //当前装备上存储的宝石
    private Dictionary<int, StrengthenGemSlot> m_ItemSlotDict = new Dictionary<int, StrengthenGemSlot>();

    public StrengthenGemHandler(int jobID, int level)
    {
        this.m_jobID = jobID;
        this.m_level = level;
    }

    public StrengthenGemHandler()
    {

    }

    //宝石镶嵌的消息委派
    public delegate void InlayGemDelegate(int slotID, UIItem item);
    public event InlayGemDelegate OnInlayGem;
    public event InlayGemDelegate OnRemoveGem;

    public int Column { get { return this.m_column; } }
    public int MaxSlotCount { get { return this.m_maxCount; } }
    public int LastIndex { get { return this.m_lastIndex; } }

    /// <summary>
    /// _row is stored as m_column and is read back through Column.
    /// </summary>
    public void Set(int _row, int _maxCount)
    {
        m_column = _row;
        this.m_maxCount = _maxCount;
    }

    /// <summary>
    /// The first registration for an index wins. A duplicate index returns false and leaves the
    /// slot unlinked. On success the slot is tied back to this handler, and its index becomes
    /// LastIndex.
    /// </summary>
    public bool AddItemSlot(int index, StrengthenGemSlot _ItemSlot)
    {
        if (null == _ItemSlot)
            return false;

        if (!this.m_ItemSlotDict.ContainsKey(index))
        {
            _ItemSlot.m_storageHandler = this;
            _ItemSlot.m_slotIndex = index;
            m_ItemSlotDict[index] = _ItemSlot;
            m_lastIndex = index;
            return true;
        }

        return false;
    }

    //把slot从handler里清掉
    public void RemoveSlot(int index)
    {
        this.m_ItemSlotDict.Remove(index);
    }

    // 获取指定索引位置的 item
    public UIItem GetItem(int slotIndex)
    {
        StrengthenGemSlot slot = GetSlot(slotIndex);
        if (null != slot)
            return slot.RealItem;

        return null;
    }

    // 获取指定索引位置的 ItemSlot
    public StrengthenGemSlot GetSlot(int _index)
    {
        StrengthenGemSlot _StrengthenGemSlot;
        if (m_ItemSlotDict.TryGetValue(_index, out _StrengthenGemSlot))
        {
            return _StrengthenGemSlot;
        }

        return null;
    }

    /// <summary>
    /// The index must be below m_maxCount and already registered. An index at or above m_maxCount
    /// is logged as an out-of-range exception and nothing is stored. m_item is written directly
    /// here, so OnInlayGem is not raised.
    /// </summary>
    public void AddItemToStorage(int index, UIItem item)
    {
        int row = index;
        if (row < m_maxCount)
        {
            m_ItemSlotDict[row].m_item = item;
        }
        else
        {
            Logger.LogException(new IndexOutOfRangeException("UI Items storage index"));
        }
    }

    /// <summary>
    /// When a gem is put in, OnInlayGem is raised before the swap; a null item raises nothing. The
    /// new item is then placed in the slot, and the previous RealItem is returned to the caller. An
    /// index outside 0 to m_maxCount-1 touches no slot and returns the incoming item unchanged.
    /// </summary>
    public UIItem Replace(int slotIndex, UIItem item)
    {
        if (slotIndex < this.m_maxCount && slotIndex >= 0)
        {
            StrengthenGemSlot existSlot = this.m_ItemSlotDict[slotIndex];
            StrengthenGemSlot newSlot = existSlot;
            if (item != null && OnInlayGem != null)
            {
                OnInlayGem(slotIndex, item);
            }
            UIItem lastItem = existSlot.RealItem;
            if (existSlot.m_item != null)
            {
                existSlot.m_item = null;
            }

            newSlot.m_item = item;
            this.m_lastReplaceItem = item;
            return lastItem;
        }

        return item;
    }

    // 判断是否能替换
    public bool CanReplace(int slotIndex, UIItem item)
    {
        // A null item (taking a gem out) is allowed only if the slot holds something. An empty
        // slot accepts only a gem whose sub_type equals GemType. A filled slot accepts anything
        // except the same item object. For example, an empty slot with GemType 3 refuses a gem
        // with sub_type 4.
        StrengthenGemSlot existSlot = this.m_ItemSlotDict[slotIndex];
        if (item == null)
        {
            if (existSlot.RealItem == null)
                return false;

            return true;
        }

        UIItem sourceItem = existSlot.RealItem;
        if (sourceItem == null)
        {
            if (existSlot.GemType != item.Cfg.sub_type)
                return false;

            return true;
        }
        else
        {
            if (object.ReferenceEquals(sourceItem, item))
                return false;
            return true;
        }
    }

    /// <summary>
    /// Adjusts by one the range of indexes that Replace and AddItemToStorage accept.
    /// </summary>
    public void Add()
    {
        m_maxCount++;
    }

    public void Reduce()
    {
        m_maxCount--;
    }

    /// <summary>
    /// Forgets the slots without destroying their GameObjects; DestroyAllSlots destroys them as
    /// well. Event subscribers and LastIndex are kept.
    /// </summary>
    public void Clear()
    {
        m_ItemSlotDict.Clear();
        m_lastReplaceItem = null;
        m_column = 0;
        m_maxCount = 0;
    }

    public bool Contains(int slotID)
    {
        return m_ItemSlotDict.ContainsKey(slotID);
    }

    public void DestroyAllSlots()
    {
        if (m_ItemSlotDict.Count > 0)
        {
            foreach (var one in m_ItemSlotDict)
            {
                UnityEngine.Object.Destroy(one.Value.gameObject);
            }
            m_ItemSlotDict.Clear();
        }
    }

    /// <summary>
    /// Only raises OnRemoveGem with a null item; the slot's contents are not changed here.
    /// </summary>
    public void RemoveGem(int slotID)
    {
        if (OnRemoveGem != null)
        {
            OnRemoveGem(slotID, null);
        }
    }

    /// <summary>
    /// Only a gem from the bag can fit. The equipment's gem type list is searched for the gem's
    /// sub_type, and the first match position is used as the slot index. For example, list [2,5,5]
    /// with sub_type 5 gives slot 1. Returns null if nothing matches or that slot is not
    /// registered.
    /// </summary>
    public StrengthenGemSlot GetFitGemSlot(UIItem gem, UIItem curSeletedEquip)
    {
        if (gem != null && curSeletedEquip != null && gem.itemRegion == E_ITEMOP_REGION_CSharp.BAG)
        {
            uint[] typeList = GUIHelper.GetGemTypeList(curSeletedEquip);
            for (int i = 0, count = typeList.Length; i < count; i++)
            {
                if (typeList[i] == gem.Cfg.sub_type)
                {
                    return GetSlot(i);
                }
            }
        }

        return null;
    }
}
