using UnityEngine;

/// <summary>
/// The full-screen sprite the fading screen colours and fades.
/// </summary>
public class FadingAccessor : UIAccessorBase
{
    public UISprite m_Mask;
}
