using UnityEngine;

/// <summary>
/// The widgets of the escort result screen.
/// </summary>
public class EscortResultAccessor : UIAccessorBase
{
    public Transform m_WinRoot;
    public Transform m_LoseRoot;
    public UILabel m_RivalNameLabel;
    public Transform m_ExitBtn;
}
