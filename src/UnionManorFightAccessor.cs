using UnityEngine;

/// <summary>
/// The widgets of the manor fight screen: both unions' names and scores, the fights (a row's labels
/// are site, state, members joined and time to start; its button 0 enters the fight) and the result.
/// </summary>
public class UnionManorFightAccessor : UIAccessorBase
{
    public UILabel m_MyUnionLabel;
    public UILabel m_MyScoreLabel;
    public UILabel m_OppUnionLabel;
    public UILabel m_OppScoreLabel;
    public UITableEX m_FightTable;
    public Transform m_ResultRoot;
    public UILabel m_ResultLabel;
    public Transform m_WinMark;
}
