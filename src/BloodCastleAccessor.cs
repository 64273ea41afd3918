using UnityEngine;

/// <summary>
/// The widgets of the blood castle screen: the player, the entries left and best score, and the
/// matching panel with one label per matched player.
/// </summary>
public class BloodCastleAccessor : UIAccessorBase
{
    public UILabel m_HeroNameLabel;
    public UILabel m_HeroLevelLabel;
    public UILabel m_FightForceLabel;
    public UILabel m_LeftTimesLabel;
    public UILabel m_MaxScoreLabel;
    public Transform m_MatchingRoot;
    public UILabel[] m_MatchPlayerLabels;
}
