/// <summary>
/// A slot where an equipment is worn, by its position (m_pos).
/// </summary>
public class GUIEquipmentSlot : GUIItemSlotBase
{
    public int m_pos;
}
