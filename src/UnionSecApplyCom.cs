using UnityEngine;

/// <summary>
/// The union management's applicant list.
/// </summary>
public class UnionSecApplyCom : MonoBehaviour
{
    public UITableEX m_unionApplyEX;
    public UILabel m_unionApply_memberCount;
}
