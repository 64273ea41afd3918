// NGUI stand-in: UIPanel, UIRoot, UIAnchor and UIStretch. A panel holds its depth, alpha and render
// queue, and the area it shows (the screen, shifted by what its scroll view has moved), against which
// content is kept in view.
using UnityEngine;

public class UIPanel : UIRect
{
    public enum RenderQueue { Automatic, StartAt }

    public delegate void OnClippingMoved(UIPanel panel);

    public int depth;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;
    public OnClippingMoved onClipMove;

    [SerializeField] float m_Alpha = 1f;
    Vector2 m_ClipOffset = Vector2.zero;

    public override float alpha
    {
        get { return m_Alpha; }
        set { m_Alpha = Mathf.Clamp01(value); }
    }

    // Moves the panel's content by the offset while the shown area stays where it is on the screen.
    internal void MoveContent(Vector3 offset)
    {
        transform.localPosition += offset;
        m_ClipOffset -= new Vector2(offset.x, offset.y);
        if (onClipMove != null)
        {
            onClipMove(this);
        }
    }

    // The offset that brings a box of content (in the panel's space) into the shown area, or, when it
    // is larger than the area, makes it cover the area.
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector2 areaMin = AreaMin;
        Vector2 areaMax = areaMin + new Vector2(Screen.width, Screen.height);
        return new Vector3(Constrain(min.x, max.x, areaMin.x, areaMax.x), Constrain(min.y, max.y, areaMin.y, areaMax.y), 0f);
    }

    // The bottom left corner of the shown area in the panel's space.
    internal Vector2 AreaMin
    {
        get { return m_ClipOffset - new Vector2(Screen.width * 0.5f, Screen.height * 0.5f); }
    }

    static float Constrain(float min, float max, float areaMin, float areaMax)
    {
        bool fits = max - min <= areaMax - areaMin;
        if (fits ? min < areaMin : min > areaMin)
        {
            return areaMin - min;
        }
        if (fits ? max > areaMax : max < areaMax)
        {
            return areaMax - max;
        }
        return 0f;
    }

    // Moves the target so that its widgets lie within the shown area; true when it had to move.
    public bool ConstrainTargetToBounds(Transform target, bool immediate)
    {
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, target);
        Vector3 offset = CalculateConstrainOffset(b.min, b.max);
        if (offset.sqrMagnitude == 0f)
        {
            return false;
        }
        if (immediate)
        {
            target.localPosition += offset;
        }
        else
        {
            SpringPosition.Begin(target.gameObject, target.localPosition + offset, 13f);
        }
        return true;
    }
}

public class UIRoot : MonoBehaviour
{
}

// Holds the camera against which a widget is anchored; the stand-in lays nothing out.
public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
}

// Holds the part of the screen a widget is sized to; the stand-in lays nothing out.
public class UIStretch : MonoBehaviour
{
    public Vector2 relativeSize = Vector2.one;
}
