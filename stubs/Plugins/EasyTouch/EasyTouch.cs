// EasyTouch stand-in: EasyTouch, the touch reader. Each frame it reads the engine's input (the mouse is
// finger 0) and raises its static touch events.
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    public delegate void TouchStartHandler(Gesture gesture);
    public delegate void TouchUpHandler(Gesture gesture);

    public static event TouchStartHandler On_TouchStart;
    public static event TouchUpHandler On_TouchUp;

    void Update()
    {
        Gesture gesture = new Gesture();
        gesture.fingerIndex = 0;
        gesture.position = Input.mousePosition;
        if (Input.GetMouseButtonDown(0) && On_TouchStart != null)
        {
            On_TouchStart(gesture);
        }
        if (Input.GetMouseButtonUp(0) && On_TouchUp != null)
        {
            On_TouchUp(gesture);
        }
    }
}
