/*
 * Drives one NPC's overhead UI. SetCameras hands both cameras and the target to UIFollowTarget so
 * the element tracks the NPC on screen. SetBillborad and SetName fill the element's roots.
 */
using UnityEngine;
using Protocol;

public class NPCBillboardElement : MonoBehaviour 
{
    public UIFollowTarget m_UIFollowTarget;
    public Transform m_billboardRoot;
    public Transform m_NpcnameRoot;
    public Transform root;

    private Transform target;
    private Transform gameCamera;
    private Vector3 minScale = new Vector3(0.5f, 0.5f, 1f);
    private Vector3 maxScale = Vector3.one;
    public int NpcID = 0;

    /// <summary>
    /// _gameCamera must be non-null; its transform is read directly.
    /// </summary>
    public void SetCameras(Camera _gameCamera, Camera uiCamera, Transform target)
    {
        m_UIFollowTarget.gameCamera = _gameCamera;
        m_UIFollowTarget.uiCamera = uiCamera;
        m_UIFollowTarget.target = target;
        this.target = target;
        gameCamera = _gameCamera.transform;
    }

    public void SetBillborad(Transform billboard, Vector3 mScale)
    {
        // Reparents first, then resets rotation and position, so the billboard sits exactly at
        // m_billboardRoot with the given scale.
        billboard.parent = m_billboardRoot;
        billboard.localRotation = Quaternion.identity;
        billboard.localPosition = Vector3.zero;
        billboard.localScale = mScale;
    }

    public void SetName(string name, Vector3 _color, float posOffset)
    {
		GUIHelper.AttachMeshFontBillboard(name, m_NpcnameRoot, 0f, 16);
        // The offset adds up across calls; two calls with 0.5 raise root by 1.
        root.localPosition += Vector3.up * posOffset;
    }
}
