using UnityEngine;

/// <summary>
/// The bubbles' view: the text and icon bubble templates, the power counter (its arrow follows the
/// number) and the text notice.
/// </summary>
public class GetItemAccessor : UIAccessorBase
{
    public UIPanel m_panel;
    public Transform m_element;
    public Transform m_iconElement;
    public UIVisitor m_forceElement;
    public UISpriteFollowLabel m_forceFollow;
    public UIVisitor m_textElement;
}
