using UnityEngine;

/// <summary>
/// A scroll list of many rows drawn with a few: the pooled rows are placed itemSize apart down the
/// list and, as the list scrolls (its parent moves up), they are reused for the rows coming into
/// view; each use tells onInitializeItem which row of the data it now shows.
/// </summary>
public class UIWrapContentAssist : MonoBehaviour
{
    public delegate void OnInitializeItem(Transform item, int realIndex);

    public float itemSize = 100f;

    private Transform[] m_rows = new Transform[0];
    private int m_dataCount;
    private int m_first = -1;
    private OnInitializeItem m_onInitializeItem;

    /// <summary>
    /// Makes poolCount rows from element for a list of dataCount rows.
    /// </summary>
    public void Create(int poolCount, int dataCount, GameObject element, OnInitializeItem onInitializeItem)
    {
        foreach (Transform row in m_rows)
        {
            Destroy(row.gameObject);
        }
        m_rows = new Transform[poolCount];
        for (int i = 0; i < poolCount; i++)
        {
            GameObject go = NGUITools.AddChild(gameObject, element);
            go.SetActive(true);
            m_rows[i] = go.transform;
        }
        m_dataCount = dataCount;
        m_onInitializeItem = onInitializeItem;
        m_first = -1;
    }

    /// <summary>
    /// Places the rows for where the list is scrolled to now.
    /// </summary>
    public void Reposition()
    {
        int first = Mathf.Clamp(Mathf.FloorToInt(transform.parent.localPosition.y / itemSize), 0, Mathf.Max(0, m_dataCount - m_rows.Length));
        if (first == m_first)
        {
            return;
        }
        m_first = first;
        for (int i = 0; i < m_rows.Length; i++)
        {
            int realIndex = first + i;
            m_rows[i].localPosition = new Vector3(0f, -realIndex * itemSize, 0f);
            if (m_onInitializeItem != null)
            {
                m_onInitializeItem(m_rows[i], realIndex);
            }
        }
    }

    private void LateUpdate()
    {
        if (m_rows.Length > 0)
        {
            Reposition();
        }
    }
}
