using UnityEngine;

/// <summary>
/// The row of buff icons on the battle HUD (a place in the HUD's view; nothing in the game fills
/// it).
/// </summary>
public class MainUIBuffContainer : MonoBehaviour
{
}
