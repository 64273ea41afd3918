using UnityEngine;

/// <summary>
/// The union screen's search page: the name or id to look for and the union found.
/// </summary>
public class UnionFindCom : MonoBehaviour
{
    public UIInput m_find_input;
    public Transform m_find_Trans;
    public UnionCommon m_find_info;
    public UIButton m_find_apply;
}
