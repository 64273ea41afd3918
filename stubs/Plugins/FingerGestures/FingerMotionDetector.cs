// FingerGestures stand-in: FingerMotionDetector. While enabled and the finger (the engine's mouse button 0)
// is down, it raises OnFingerMove on each frame the finger has moved and OnFingerStationary on each frame
// it has not.
using UnityEngine;

public class FingerMotionDetector : MonoBehaviour
{
    public event System.Action<FingerMotionEvent> OnFingerMove;
    public event System.Action<FingerMotionEvent> OnFingerStationary;

    Vector2 m_LastPos;

    void Update()
    {
        Vector2 pos = Input.mousePosition;
        if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0))
        {
            FingerMotionEvent e = new FingerMotionEvent();
            e.Position = pos;
            System.Action<FingerMotionEvent> handler = pos != m_LastPos ? OnFingerMove : OnFingerStationary;
            if (handler != null)
            {
                handler(e);
            }
        }
        m_LastPos = pos;
    }
}
