using UnityEngine;

/// <summary>
/// A slot reel: its children are cells cellHeight apart, rolling down past the window while it rolls
/// and wrapping round; a stop brings the reel to rest at a place and calls back. With
/// enableUpdateEvent on, each change of the cell in the window is told by its index.
/// </summary>
public class UIRolling : MonoBehaviour
{
    public delegate void OnUpdateCurIndex(int index);

    public float cellHeight = 100f;
    public float speed = 1500f;
    public bool enableUpdateEvent;
    public OnUpdateCurIndex onSendUpdateCurIndex;

    private bool m_rolling;
    private bool m_stopping;
    private float m_stopY;
    private System.Action m_onStopped;
    private float m_offset;
    private int m_curIndex = -1;

    private float Height
    {
        get { return transform.childCount * cellHeight; }
    }

    public void Reset()
    {
        m_rolling = false;
        m_stopping = false;
        m_onStopped = null;
        m_offset = 0f;
        m_curIndex = -1;
        Place();
    }

    public void StartRolling()
    {
        m_rolling = true;
        m_stopping = false;
    }

    /// <summary>
    /// Rolls on to the place stopPos (its y) within one turn, then rests there and calls onStopped.
    /// </summary>
    public void StopRolling(System.Action onStopped, Vector3 stopPos)
    {
        m_onStopped = onStopped;
        m_stopY = Mathf.Repeat(stopPos.y, Mathf.Max(Height, cellHeight));
        m_stopping = true;
    }

    private void Update()
    {
        if (!m_rolling || Height <= 0f)
        {
            return;
        }
        float step = speed * Time.deltaTime;
        if (m_stopping)
        {
            float left = Mathf.Repeat(m_stopY - m_offset, Height);
            if (left <= step)
            {
                m_offset = m_stopY;
                m_rolling = false;
                m_stopping = false;
                Place();
                System.Action onStopped = m_onStopped;
                m_onStopped = null;
                if (onStopped != null)
                {
                    onStopped();
                }
                return;
            }
        }
        m_offset = Mathf.Repeat(m_offset + step, Height);
        Place();
    }

    private void Place()
    {
        float height = Height;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform cell = transform.GetChild(i);
            float y = height <= 0f ? 0f : Mathf.Repeat(-i * cellHeight + m_offset + height * 0.5f, height) - height * 0.5f;
            cell.localPosition = new Vector3(cell.localPosition.x, y, cell.localPosition.z);
        }
        int index = transform.childCount == 0 ? -1 : Mathf.RoundToInt(m_offset / cellHeight) % transform.childCount;
        if (index != m_curIndex)
        {
            m_curIndex = index;
            if (enableUpdateEvent && index >= 0 && onSendUpdateCurIndex != null)
            {
                onSendUpdateCurIndex(index);
            }
        }
    }
}
