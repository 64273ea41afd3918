// FingerGestures stand-in: the events its detectors raise. A motion event tells where the finger is on
// the screen; a hover event tells that the finger came onto or left the screen.
using UnityEngine;

public class FingerMotionEvent
{
    public Vector2 Position;
}

public class FingerHoverEvent
{
}
