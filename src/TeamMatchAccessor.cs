using UnityEngine;

/// <summary>
/// The widgets of the team match screen: the copy's name, the panel shown while matching (the
/// teammate slots, the wait time, the cancel button) and the list of teams inviting to join. A slot
/// or invite row's label 0 is its text; an invite row's button 0 joins.
/// </summary>
public class TeamMatchAccessor : UIAccessorBase
{
    public UILabel m_CopyNameLabel;
    public Transform m_MatchingRoot;
    public UILabel[] m_TeammateLabels;
    public UILabel m_WaitTimeLabel;
    public UIButton m_CancelBtn;
    public UITableEX m_InviteTable;
}
