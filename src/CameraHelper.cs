/*
 * Gives an actor a small corner camera. If the actor has no child named PortraitCamera, one is
 * created in front of its bounds centre, facing back at the actor, and drawn into the top-left
 * corner of the screen.
 */
using UnityEngine;

public static class CameraHelper
{
    public static void CreatePortraitCamera(Actor actor, bool bLeft)
    {
        Vector3 extent = actor.gameObject.renderer.bounds.extents;
        Vector3 center = actor.gameObject.renderer.bounds.center;

        Transform t = actor.Transform.FindChild("PortraitCamera");
        if (t == null)
        {
            GameObject go = new GameObject("PortraitCamera",
                typeof(Camera));
            // The offset is extent.x, half the bounds width, along the actor's forward; e.g.
            // extent.x 0.5 puts the camera 0.5 units ahead of the centre.
            go.transform.position = center + actor.Transform.forward * extent.x;
            go.transform.rotation = Quaternion.LookRotation(-actor.Transform.forward);
            // Viewport rects start at the bottom-left, so y 0.75 with height 0.25 fills the top
            // quarter, and width 0.25 keeps it to the left quarter.
            go.camera.rect = new Rect(0, 0.75f, 0.25f, 0.25f);
            go.transform.parent = actor.Transform;
        }
        else
        {
        }
    }

}
