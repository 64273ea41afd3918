using UnityEngine;

/// <summary>
/// A slot of a screen that holds an item (null when empty).
/// </summary>
public class GUIItemSlotBase : MonoBehaviour
{
    public UIItem m_item;
}
