using UnityEngine;

/// <summary>
/// The widgets of the manor fight waiting room: each union's name and members, and the time to the
/// fight's start.
/// </summary>
public class UnionManorWaitingAccessor : UIAccessorBase
{
    public UILabel m_FirstUnionLabel;
    public UILabel m_SecondUnionLabel;
    public UILabel m_FirstMembersLabel;
    public UILabel m_SecondMembersLabel;
    public UILabel m_CountdownLabel;
}
