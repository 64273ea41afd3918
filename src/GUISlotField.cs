using UnityEngine;

/// <summary>
/// The slots of one kind (T) in a screen's view.
/// </summary>
public class GUISlotField<T> where T : GUIItemSlotBase
{
    /// <summary>
    /// An equipment of this quality is green.
    /// </summary>
    private const uint GREEN_QUALITY = 1;

    private GameObject m_view;

    public GUISlotField(GameObject view)
    {
        m_view = view;
    }

    public T[] Slots
    {
        get { return m_view == null ? new T[0] : m_view.GetComponentsInChildren<T>(); }
    }

    /// <summary>
    /// The first slot that holds a green equipment.
    /// </summary>
    public T GetGreenEquipment()
    {
        return System.Array.Find(Slots, x => x.m_item != null && x.m_item.isEquip() && x.m_item.Cfg.quality == GREEN_QUALITY);
    }
}
