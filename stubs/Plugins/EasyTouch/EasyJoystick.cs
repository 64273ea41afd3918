// EasyTouch stand-in: EasyJoystick, the on-screen move stick. While enabled, a press on the left half of
// the screen anchors the stick where it lands, and dragging sets its axis (-1..1 across the zone radius);
// release, or a reset, returns it to rest.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public bool enable = true;
    public bool visible = true;
    public float ZoneRadius = 100f;
    public Vector2 JoystickAxis;

    bool m_bTouched;
    Vector2 m_Anchor;

    // Takes the stick's anchor back to where a new touch will put it.
    public void ReComputePos()
    {
        m_bTouched = false;
    }

    public void ResetJoystick()
    {
        m_bTouched = false;
        JoystickAxis = Vector2.zero;
    }

    void Update()
    {
        if (!enable)
        {
            return;
        }
        Vector2 pos = Input.mousePosition;
        if (Input.GetMouseButtonDown(0) && pos.x < Screen.width * 0.5f)
        {
            m_bTouched = true;
            m_Anchor = pos;
        }
        if (!Input.GetMouseButton(0))
        {
            ResetJoystick();
        }
        else if (m_bTouched)
        {
            JoystickAxis = (pos - m_Anchor) / ZoneRadius;
            if (JoystickAxis.magnitude > 1f)
            {
                JoystickAxis = JoystickAxis.normalized;
            }
        }
    }
}
