using UnityEngine;

/// <summary>
/// The widgets of the reborn box: the buttons of a paid rebirth, or the countdown of a timed one.
/// </summary>
public class RebornAccessor : UIAccessorBase
{
    public Transform m_ButtonsRoot;
    public UILabel m_ReviveCoinLabel;
    public UILabel m_TimeLabel;
}
