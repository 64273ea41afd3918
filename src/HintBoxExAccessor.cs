using UnityEngine;

/// <summary>
/// The widgets of the two-button hint box.
/// </summary>
public class HintBoxExAccessor : UIAccessorBase
{
    public UIPanel m_Panel;
    public UILabel m_MSGLabel;
    public Transform m_OkBtn;
    public UILabel m_OkLabel;
    public Transform m_CancelBtn;
    public UILabel m_CancelLabel;
}
