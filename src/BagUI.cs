using UnityEngine;

/// <summary>
/// The bag screen of the common menu: the bag's slots and the equipment worn.
/// </summary>
public class BagUI : UILogicBase<BagUI>
{
    /// <summary>
    /// The equipment position of the weapon.
    /// </summary>
    private const int WEAPON_POS = 0;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuBag; }
    }

    public GUISlotField<GUIBagItemSlot> NormalBag
    {
        get { return new GUISlotField<GUIBagItemSlot>(uiCtrlObj); }
    }

    public GUISlotField<GUIEquipmentSlot> EquipmentField
    {
        get { return new GUISlotField<GUIEquipmentSlot>(uiCtrlObj); }
    }

    /// <summary>
    /// The bag slot of the item with this id (the guide asks for the newbie weapon by its id).
    /// </summary>
    public GameObject GetEquipByUID(uint id)
    {
        GUIBagItemSlot slot = System.Array.Find(NormalBag.Slots, x => x.m_item != null && x.m_item.Cfg.id == id);
        return slot == null ? null : slot.gameObject;
    }

    /// <summary>
    /// The equipment slot where a weapon is worn.
    /// </summary>
    public GameObject GetWeaponEquipPos()
    {
        GUIEquipmentSlot slot = System.Array.Find(EquipmentField.Slots, x => x.m_pos == WEAPON_POS);
        return slot == null ? null : slot.gameObject;
    }
}
