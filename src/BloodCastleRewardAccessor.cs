using UnityEngine;

/// <summary>
/// The widgets of the blood castle reward screen: the five goal counts (normal kills, gate, elite
/// kills, coffin, boss), the exp, credits and grade, and one label per flip card.
/// </summary>
public class BloodCastleRewardAccessor : UIAccessorBase
{
    public UILabel[] m_GoalCountLabels;
    public UILabel m_ExpLabel;
    public UILabel m_CreditsLabel;
    public UILabel m_GradeLabel;
    public UILabel[] m_CardLabels;
}
