using UnityEngine;

/// <summary>
/// The astrology screen of the common menu: its bag of star items and the slots they are set in.
/// </summary>
public class AstrologyUI : UILogicBase<AstrologyUI>
{
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuAstrology; }
    }

    /// <summary>
    /// The first bag slot with an item that can be set.
    /// </summary>
    public GameObject GetValidAstrologyBagSlot()
    {
        GUIBagItemSlot slot = System.Array.Find(new GUISlotField<GUIBagItemSlot>(uiCtrlObj).Slots, x => x.m_item != null);
        return slot == null ? null : slot.gameObject;
    }

    /// <summary>
    /// The first slot with nothing set in it.
    /// </summary>
    public GameObject GetEmptyEquipSlot()
    {
        GUIEquipmentSlot slot = System.Array.Find(new GUISlotField<GUIEquipmentSlot>(uiCtrlObj).Slots, x => x.m_item == null);
        return slot == null ? null : slot.gameObject;
    }
}
