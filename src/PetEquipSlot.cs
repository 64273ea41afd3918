using UnityEngine;

/// <summary>
/// A battle slot of the pet screen (or the virtual slot a dragged pet row stands in). Drops are
/// handled by its PetEquipSlotHandler.
/// </summary>
public class PetEquipSlot : GUIDragSlotBase
{
    public E_PetEquipSlotType m_slotIndex;
    /// <summary>
    /// What shows the pet in the slot (hidden while the slot is empty).
    /// </summary>
    public Transform m_petInfoRoot;
    public PetEquipSlotHandler m_handler;

    public PetEquipItem RealItem
    {
        get { return m_item as PetEquipItem; }
    }

    public override int SlotIndex
    {
        get { return (int)m_slotIndex; }
    }

    protected override bool CanReplace(DragItemBase item)
    {
        return item is PetEquipItem;
    }

    protected override DragItemBase Replace(DragItemBase item)
    {
        DragItemBase last = m_item;
        m_item = item;
        return last;
    }

    public override bool Drop(GUIDragSlotBase _dropSlot)
    {
        PetEquipSlot from = _dropSlot as PetEquipSlot;
        return from != null && m_handler != null && m_handler.Drop(from, this);
    }

    protected override void OnSlotUpdate()
    {
        GUIHelper.ShowActive(m_petInfoRoot, m_item != null);
        if (m_Icon != null && m_item != null)
        {
            m_Icon.atlas = m_item.IconAtlas;
            m_Icon.spriteName = m_item.IconName;
        }
    }
}
