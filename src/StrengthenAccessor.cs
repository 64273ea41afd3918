using UnityEngine;

/// <summary>
/// The widgets of the strengthen screen: its pages (strengthen, inlay, gem synthesis, reforge), the
/// equipment table, where item tips show, and the selected equipment's gem slots.
/// </summary>
public class StrengthenAccessor : UIAccessorBase
{
    public Transform[] m_Pages;
    public StrengthenEquipmentController m_EquipController;
    public Transform m_ShowRoot;
    public StrengthenGemSlot[] m_GemSlots;
}
