using UnityEngine;

/// <summary>
/// The spot of a view where a 3D model is shown (GUIHelper.CreateUIModleView puts the picture of the
/// model's camera there).
/// </summary>
public class UIModleView : MonoBehaviour
{
    /// <summary>
    /// The model's picture is already placed here.
    /// </summary>
    public bool IsHasUITex()
    {
        return GetComponentInChildren<UITexture>() != null;
    }
}
