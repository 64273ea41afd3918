using UnityEngine;

/// <summary>
/// One element of a list in a view (a row, a slot, a cell) with its labels, sprites and buttons. Setting
/// Index names the element indexStr + Index, so its buttons' clicks tell which element they belong to.
/// </summary>
public class UIVisitor : MonoBehaviour
{
    public UILabel[] labels;
    public UISprite[] sprites;
    public UIButton[] buttons;
    public string indexStr = string.Empty;
    /// <summary>
    /// Where the element's VIP effect plays.
    /// </summary>
    public Transform vipParentTs;
    public ulong roleId;

    [SerializeField]
    private int m_index;

    private Transform m_trans;

    public int Index
    {
        get { return m_index; }
        set
        {
            m_index = value;
            name = indexStr + value;
        }
    }

    public Transform mTrans
    {
        get
        {
            if (m_trans == null)
            {
                m_trans = transform;
            }
            return m_trans;
        }
    }

    public void DestroyMe()
    {
        Destroy(gameObject);
    }
}
