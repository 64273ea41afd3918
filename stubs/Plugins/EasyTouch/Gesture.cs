// EasyTouch stand-in: Gesture, what a touch event tells: the finger and its screen position.
using UnityEngine;

public class Gesture
{
    public int fingerIndex;
    public Vector2 position;
}
