/// <summary>
/// A drag slot that holds a bag item.
/// </summary>
public abstract class ItemSlot : GUIDragSlotBase
{
    public UIItem RealItem
    {
        get { return m_item as UIItem; }
    }
}
