// HUD Text stand-in: UIFollowTarget. After each frame's Update it puts its UI object where the target
// shows: the target's viewport point on the game camera, taken to the same viewport point of the UI
// camera. While the target is off screen its children are turned off.
using UnityEngine;

public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
    public Camera gameCamera;
    public Camera uiCamera;

    bool m_bVisible = true;

    void LateUpdate()
    {
        if (target == null || gameCamera == null || uiCamera == null)
        {
            return;
        }
        Vector3 vp = gameCamera.WorldToViewportPoint(target.position);
        bool visible = vp.z > 0f && vp.x >= 0f && vp.x <= 1f && vp.y >= 0f && vp.y <= 1f;
        if (visible)
        {
            Vector3 pos = uiCamera.ViewportToWorldPoint(vp);
            pos.z = transform.position.z;
            transform.position = pos;
        }
        if (visible != m_bVisible)
        {
            m_bVisible = visible;
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(visible);
            }
        }
    }
}
