using UnityEngine;

/// <summary>
/// The spot of a view where a 3D model is shown (GUIHelper.CreateUIModleView renders into it).
/// </summary>
public class UIModleView : MonoBehaviour
{
}
