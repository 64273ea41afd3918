using UnityEngine;

/// <summary>
/// The virtual screen that the UI is laid out on; MenuPlatform keeps its object across scene loads.
/// </summary>
public class VirtualScreen : MonoBehaviour
{
}
