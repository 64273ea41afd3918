using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A carousel of pages that goes round: moving left slides the pages one place left, and the page
/// that leaves at the front goes to the back (moving right the other way). Slot 0 holds the page
/// shown. Members left null (pages that were not made) are skipped. A bar under the pages, if given,
/// has one cell per page and its thumb stands at the shown page's cell.
/// </summary>
public class LoopSliderPage : MonoBehaviour
{
    public delegate void MoveDelegate();

    public MoveDelegate OnMoveLeftBefore;
    public MoveDelegate OnMoveLeftEnd;
    public MoveDelegate OnMoveRightBefore;
    public MoveDelegate OnMoveRightEnd;

    public float dur = 0.5f;

    private Transform[] m_members;
    /// <summary>
    /// The member index in each slot, from the shown page on.
    /// </summary>
    private List<int> m_order = new List<int>();
    private Transform[] m_barCells;
    private Transform m_barThumb;
    private Vector3 m_orPosition;
    private bool m_moving;

    public static LoopSliderPage InitSliderPage(GameObject go, Transform[] members, UITableEX barEX, Transform barThumb, Transform barBGRoot)
    {
        LoopSliderPage page = go.GetComponent<LoopSliderPage>();
        if (page == null)
        {
            page = go.AddComponent<LoopSliderPage>();
        }
        page.Init(members, barEX, barThumb);
        return page;
    }

    private void Init(Transform[] members, UITableEX barEX, Transform barThumb)
    {
        m_members = members;
        m_orPosition = transform.localPosition;
        m_moving = false;
        m_order.Clear();
        for (int i = 0; i < members.Length; i++)
        {
            if (members[i] != null)
            {
                m_order.Add(i);
            }
        }
        m_barThumb = barThumb;
        m_barCells = null;
        if (barEX != null && barThumb != null)
        {
            m_barCells = new Transform[members.Length];
            foreach (int i in m_order)
            {
                m_barCells[i] = barEX.Add(i.ToString());
            }
            barEX.Reposition();
            barThumb.gameObject.SetActive(m_order.Count > 1);
        }
        Place();
    }

    /// <summary>
    /// The member index of the page in the slot (-1: none).
    /// </summary>
    public int GetMemberIndex(int slot)
    {
        return slot >= 0 && slot < m_order.Count ? m_order[slot] : -1;
    }

    public void MoveLeft()
    {
        Move(true);
    }

    public void OnSliderPageDragEvent(GameObject go, Vector2 delta)
    {
        if (delta.x < -2f)
        {
            Move(true);
        }
        else if (delta.x > 2f)
        {
            Move(false);
        }
    }

    private void Move(bool left)
    {
        if (m_moving || m_order.Count < 2)
        {
            return;
        }
        m_moving = true;
        if (left && OnMoveLeftBefore != null)
        {
            OnMoveLeftBefore();
        }
        if (!left && OnMoveRightBefore != null)
        {
            OnMoveRightBefore();
        }
        float step = m_members[m_order[1]].localPosition.x - m_members[m_order[0]].localPosition.x;
        if (!left)
        {
            // The last page first goes to the front, then everything slides right into place.
            m_order.Insert(0, m_order[m_order.Count - 1]);
            m_order.RemoveAt(m_order.Count - 1);
            Place();
            transform.localPosition = m_orPosition - new Vector3(step, 0f, 0f);
        }
        Vector3 to = left ? m_orPosition - new Vector3(step, 0f, 0f) : m_orPosition;
        TweenPosition tp = TweenPosition.Begin(gameObject, dur, to);
        EventDelegate.Add(tp.onFinished, () => MoveEnd(left), true);
    }

    private void MoveEnd(bool left)
    {
        if (left)
        {
            m_order.Add(m_order[0]);
            m_order.RemoveAt(0);
        }
        Place();
        m_moving = false;
        if (left && OnMoveLeftEnd != null)
        {
            OnMoveLeftEnd();
        }
        if (!left && OnMoveRightEnd != null)
        {
            OnMoveRightEnd();
        }
    }

    /// <summary>
    /// Lays the pages out in slot order from the start position, and puts the bar's thumb on the
    /// shown page's cell.
    /// </summary>
    private void Place()
    {
        transform.localPosition = m_orPosition;
        for (int slot = 0; slot < m_order.Count; slot++)
        {
            m_members[m_order[slot]].SetSiblingIndex(slot);
        }
        UIGrid grid = GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
        if (m_barCells != null && m_order.Count > 0)
        {
            Vector3 cell = m_barCells[m_order[0]].localPosition;
            m_barThumb.localPosition = new Vector3(cell.x, cell.y, m_barThumb.localPosition.z);
        }
    }
}
