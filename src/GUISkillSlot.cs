using UnityEngine;

/// <summary>
/// A slot of the skill bar, by its number (m_slotID), with the skill set in it (0 for none).
/// </summary>
public class GUISkillSlot : MonoBehaviour
{
    public int m_slotID;
    public uint m_skillID;
}
