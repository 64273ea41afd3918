// NGUI stand-in: UIFollowTarget (NGUI's HUD text add-on), which keeps a UI object over a target in the
// game world: the target's place in the game camera's view becomes the same place in the UI camera's.
using UnityEngine;

public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
    public Camera gameCamera;
    public Camera uiCamera;

    void LateUpdate()
    {
        if (target == null || gameCamera == null || uiCamera == null)
        {
            return;
        }
        Vector3 vp = gameCamera.WorldToViewportPoint(target.position);
        transform.position = uiCamera.ViewportToWorldPoint(new Vector3(vp.x, vp.y, 0f));
        Vector3 local = transform.localPosition;
        transform.localPosition = new Vector3(local.x, local.y, 0f);
    }
}
