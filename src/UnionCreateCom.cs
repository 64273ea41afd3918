using UnityEngine;

/// <summary>
/// The union screen's create page: what creating takes and the name to create.
/// </summary>
public class UnionCreateCom : MonoBehaviour
{
    public UILabel m_create_vip;
    public UILabel m_create_crystal;
    public UIInput m_create_input;
    public UILabel m_warnLable;
}
