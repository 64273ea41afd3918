using System;
using UnityEngine;

/// <summary>
/// A union's row (or the found union) on the union screen's join pages: name, members, declaration
/// and the button, whose click passes the union's id (Index) to BtnClickEvent.
/// </summary>
public class UnionCommon : MonoBehaviour
{
    public UILabel m_nameLabel;
    public UILabel m_memberCount;
    public UILabel m_declarationLabel;
    public UILabel m_btnLabel;
    public UIButton m_btn;

    /// <summary>
    /// The union's id.
    /// </summary>
    public int Index;
    public Action<int> BtnClickEvent;

    void Awake()
    {
        GUIHelper.RegistButtonEvent(m_btn.gameObject, BtnOnClick);
    }

    private void BtnOnClick(GameObject go)
    {
        if (BtnClickEvent != null)
        {
            BtnClickEvent(Index);
        }
    }
}
