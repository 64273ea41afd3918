using UnityEngine;

/// <summary>
/// The widgets of the loading screen.
/// </summary>
public class LoadingAccessor : UIAccessorBase
{
    public UISlider m_Slider;
}
