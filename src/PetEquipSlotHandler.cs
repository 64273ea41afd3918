using System;
using System.Collections.Generic;

/// <summary>
/// The battle slots of the pet screen. A pet dropped on a battle slot fights there (leaving the slot
/// it fought in before, and swapping with the slot's pet when it came from a battle slot); a battle
/// slot's pet dropped on the virtual slot (the pet list) stops fighting.
/// </summary>
public class PetEquipSlotHandler
{
    public delegate void ChangeActionDelegate(PetEquipSlot dropedSlot, PetEquipSlot dropSlot);

    /// <summary>
    /// A pet was dropped on a battle slot (the slot dropped on, the slot it came from).
    /// </summary>
    public ChangeActionDelegate OnChangeAction;
    /// <summary>
    /// A pet left the battle slot.
    /// </summary>
    public Action<E_PetEquipSlotType> OnTakeDownPetEvent;

    private Dictionary<E_PetEquipSlotType, PetEquipSlot> m_slots = new Dictionary<E_PetEquipSlotType, PetEquipSlot>();

    public void AddEquipSlot(E_PetEquipSlotType type, PetEquipSlot slot)
    {
        if (slot == null)
        {
            return;
        }
        slot.m_slotIndex = type;
        slot.m_handler = this;
        m_slots[type] = slot;
    }

    public PetEquipSlot GetSlot(E_PetEquipSlotType type)
    {
        PetEquipSlot slot;
        return m_slots.TryGetValue(type, out slot) ? slot : null;
    }

    /// <summary>
    /// The battle slot the pet of that list place fights in (null: none).
    /// </summary>
    public PetEquipSlot GetSlotByUIIndex(int uiIndex)
    {
        foreach (PetEquipSlot slot in m_slots.Values)
        {
            if (IsBattleSlot(slot) && slot.RealItem != null && slot.RealItem.uiIndex == uiIndex)
            {
                return slot;
            }
        }
        return null;
    }

    /// <summary>
    /// The pets of the battle slots One, Two and Three (null for an empty slot).
    /// </summary>
    public PetEquipItem[] GetBattleList()
    {
        E_PetEquipSlotType[] order = { E_PetEquipSlotType.One, E_PetEquipSlotType.Two, E_PetEquipSlotType.Three };
        PetEquipItem[] list = new PetEquipItem[order.Length];
        for (int i = 0; i < order.Length; i++)
        {
            PetEquipSlot slot = GetSlot(order[i]);
            list[i] = slot != null ? slot.RealItem : null;
        }
        return list;
    }

    /// <summary>
    /// The pet of the slot from was dropped on the slot to.
    /// </summary>
    public bool Drop(PetEquipSlot from, PetEquipSlot to)
    {
        PetEquipItem item = from.RealItem;
        if (item == null || from == to)
        {
            return false;
        }
        if (IsBattleSlot(to))
        {
            PetEquipSlot fought = GetSlotByUIIndex(item.uiIndex);
            if (fought != null && fought != from && fought != to)
            {
                fought.m_item = null;
            }
            PetEquipItem last = to.RealItem;
            to.m_item = item;
            if (IsBattleSlot(from))
            {
                from.m_item = last;
            }
            if (OnChangeAction != null)
            {
                OnChangeAction(to, from);
            }
            return true;
        }
        if (IsBattleSlot(from))
        {
            from.m_item = null;
            if (OnTakeDownPetEvent != null)
            {
                OnTakeDownPetEvent(from.m_slotIndex);
            }
            return true;
        }
        return false;
    }

    private static bool IsBattleSlot(PetEquipSlot slot)
    {
        return slot.m_slotIndex != E_PetEquipSlotType.Virtual && slot.m_slotIndex != E_PetEquipSlotType.Unknow;
    }
}
