using UnityEngine;

/// <summary>
/// The widgets of the crystal land screen: one button per channel line (its label the line's name),
/// the chosen line and the gatherings left today.
/// </summary>
public class CrystalLandAccessor : UIAccessorBase
{
    public UIButton[] m_LineBtns;
    public UILabel[] m_LineLabels;
    public UILabel m_SelectedLineLabel;
    public UILabel m_LeftTimesLabel;
}
