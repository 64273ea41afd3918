using UnityEngine;

/// <summary>
/// The touch input of the main camera; the free (god look) camera is used only where it is present.
/// </summary>
public class MUPhoneInput : MonoBehaviour
{
}
