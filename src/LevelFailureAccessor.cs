using UnityEngine;

/// <summary>
/// The widgets of the boss fight failure screen.
/// </summary>
public class LevelFailureAccessor : UIAccessorBase
{
    public UILabel m_RankLabel;
    public UILabel m_HurtRewardLabel;
    public UILabel m_HurtExpRewardLabel;
    public Transform m_AnswerRewardRoot;
    public UISprite m_AnswerRewardIcon;
    public UISprite m_AnswerRewardBg;
    public UILabel m_AnswerRewardCount;
}
