using UnityEngine;

/// <summary>
/// The widgets of the action point purchase box.
/// </summary>
public class ActionPointAccessor : UIAccessorBase
{
    public UILabel m_ContentLabel;
    public UILabel m_BuyTimesLabel;
    public UILabel m_NextPointTimeLabel;
    public UILabel m_FullTimeLabel;
}
