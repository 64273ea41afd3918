// NGUI stand-in: SpinWithMouse (NGUI's example script). Dragging on the object turns the target (or
// the object itself) about the up axis by the drag's horizontal distance times speed.
using UnityEngine;

public class SpinWithMouse : MonoBehaviour
{
    public Transform target;
    public float speed = 1f;

    void OnDrag(Vector2 delta)
    {
        Transform t = target != null ? target : transform;
        t.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * t.localRotation;
    }
}
