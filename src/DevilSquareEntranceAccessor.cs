using UnityEngine;

/// <summary>
/// The widgets of the devil square entrance: the challenges left of the day's and the best wave
/// beaten, which the sweep needs.
/// </summary>
public class DevilSquareEntranceAccessor : UIAccessorBase
{
    public UILabel m_LeftTimesLabel;
    public UILabel m_DefeatWaveLabel;
    public UIButton m_WipeoutBtn;
}
