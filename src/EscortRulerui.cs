using UnityEngine;

/// <summary>
/// The escort's progress bar.
/// </summary>
public class EscortRulerui : MonoBehaviour
{
}
