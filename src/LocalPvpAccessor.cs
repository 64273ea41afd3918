using UnityEngine;

/// <summary>
/// The widgets of the local PVP screen: the player's wins and fights left, the matching panel and
/// the rival found.
/// </summary>
public class LocalPvpAccessor : UIAccessorBase
{
    public UILabel m_WinTimesLabel;
    public UILabel m_LeftTimesLabel;
    public Transform m_StartMatchBtn;
    public Transform m_MatchingRoot;
    public UILabel m_RivalNameLabel;
    public UILabel m_RivalLevelLabel;
    public UILabel m_RivalForceLabel;
    public UILabel m_RivalWinLabel;
    public UILabel m_RivalLoseLabel;
}
