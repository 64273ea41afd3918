// HUD Text stand-in: HUDText, a component that shows floating texts over an object. The game only places
// it (its combo text); nothing is added to it.
using UnityEngine;

public class HUDText : MonoBehaviour
{
}
