// NGUI stand-in: UIScrollView and SpringPosition. A scroll view moves the content of its panel (the panel
// on its object); it can go back to where it started, to the end of the content, or back within the
// panel's area. A spring moves an object towards a target over the frames and stops there.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragFinished;
    Vector3 m_StartPosition;
    UIPanel m_Panel;

    public UIPanel panel
    {
        get
        {
            if (m_Panel == null)
            {
                m_Panel = GetComponent<UIPanel>();
            }
            return m_Panel;
        }
    }

    // The content's box in the panel's space.
    public Bounds bounds
    {
        get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
    }

    void Awake()
    {
        m_StartPosition = transform.localPosition;
    }

    public void ResetPosition()
    {
        panel.MoveContent(m_StartPosition - transform.localPosition);
    }

    // Scrolls so that the bottom of the content sits at the bottom of the area.
    public void ResetEndPosition()
    {
        panel.MoveContent(new Vector3(0f, panel.AreaMin.y - bounds.min.y, 0f));
    }

    // A turn of the mouse wheel: moves the content along y by delta times the area's height.
    public void Scroll(float delta)
    {
        if (enabled && gameObject.activeInHierarchy)
        {
            panel.MoveContent(new Vector3(0f, delta * Screen.height, 0f));
        }
    }

    // Brings the content back within the area along y; true when it had to move.
    public bool KengDieRestrictVertical()
    {
        Bounds b = bounds;
        float y = panel.CalculateConstrainOffset(b.min, b.max).y;
        if (y == 0f)
        {
            return false;
        }
        panel.MoveContent(new Vector3(0f, y, 0f));
        return true;
    }
}

public class SpringPosition : MonoBehaviour
{
    Vector3 m_Target;
    float m_Strength;

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPosition>();
        }
        sp.m_Target = pos;
        sp.m_Strength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Vector3 pos = Vector3.Lerp(transform.localPosition, m_Target, 1f - Mathf.Exp(-m_Strength * Time.deltaTime));
        if ((m_Target - pos).sqrMagnitude < 0.01f)
        {
            pos = m_Target;
            enabled = false;
        }
        transform.localPosition = pos;
    }
}
