using UnityEngine;

/// <summary>
/// The widgets of the hint box.
/// </summary>
public class HintBoxAccessor : UIAccessorBase
{
    public UIPanel m_Panel;
    public UILabel m_MSGLabel;
}
