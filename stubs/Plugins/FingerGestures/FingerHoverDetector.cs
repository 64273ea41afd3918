// FingerGestures stand-in: FingerHoverDetector. While enabled it raises OnFingerHover when the finger (the
// engine's mouse button 0) comes down onto the screen and when it leaves it.
using UnityEngine;

public class FingerHoverDetector : MonoBehaviour
{
    public event System.Action<FingerHoverEvent> OnFingerHover;

    void Update()
    {
        if ((Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0)) && OnFingerHover != null)
        {
            OnFingerHover(new FingerHoverEvent());
        }
    }
}
