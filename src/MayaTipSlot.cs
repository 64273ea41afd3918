using UnityEngine;

/// <summary>
/// The tip of a Maya slot.
/// </summary>
public class MayaTipSlot : MonoBehaviour
{
}
