using UnityEngine;

/// <summary>
/// One model shown in the UI: a camera under UIModleRoot that sees only the model layer, looking at
/// the model attached in front of it. Each has an index, by which the screens find it again.
/// </summary>
public class UIModleCameraController : MonoBehaviour
{
    /// <summary>
    /// How far apart the controllers stand, so that no camera sees another's model.
    /// </summary>
    private const float SPACING = 100f;
    private static readonly Vector3 CAMERA_POS = new Vector3(0f, 1f, -5f);

    public Camera m_camera;
    public int m_index;

    private Transform m_modleTrans;

    /// <summary>
    /// The model shown (null if none).
    /// </summary>
    public Transform MModleTrans
    {
        get { return m_modleTrans; }
    }

    public static UIModleCameraController GetUIModleCameraCtr(int index)
    {
        foreach (UIModleCameraController ctr in UIModleRoot.Ins.GetComponentsInChildren<UIModleCameraController>(true))
        {
            if (ctr.m_index == index)
            {
                return ctr;
            }
        }
        return null;
    }

    public static void DestroyAllUIModleCamera()
    {
        UIModleRoot.Ins.DestroyAllCameraCtrs();
    }

    /// <summary>
    /// A new controller of that index, its camera drawing into target (or onto the screen if null).
    /// </summary>
    public static UIModleCameraController Create(int index, RenderTexture target, Color bgColor)
    {
        GameObject go = new GameObject("UIModleCamera" + index);
        go.transform.parent = UIModleRoot.Ins.transform;
        go.transform.localPosition = new Vector3(index * SPACING, 0f, 0f);
        UIModleCameraController ctr = go.AddComponent<UIModleCameraController>();
        ctr.m_index = index;
        GameObject camGo = new GameObject("Camera");
        camGo.transform.parent = go.transform;
        camGo.transform.localPosition = CAMERA_POS;
        ctr.m_camera = camGo.AddComponent<Camera>();
        ctr.m_camera.clearFlags = CameraClearFlags.SolidColor;
        ctr.m_camera.backgroundColor = bgColor;
        ctr.m_camera.cullingMask = 1 << (int)Games.GlobeDefine.GlobeVar.GAME_LAYER_NAME.ANIMATION_LAYER;
        ctr.m_camera.targetTexture = target;
        return ctr;
    }

    /// <summary>
    /// Puts the model in front of the camera (null: places the model already shown).
    /// </summary>
    public void AttachModle(GameObject modle, Vector3 pos, Vector3 rot, Vector3 scale)
    {
        if (modle != null)
        {
            m_modleTrans = modle.transform;
            m_modleTrans.parent = transform;
        }
        if (m_modleTrans == null)
        {
            return;
        }
        m_modleTrans.localPosition = pos;
        m_modleTrans.localEulerAngles = rot;
        m_modleTrans.localScale = scale;
    }

    public void ActiveUICamera(bool active)
    {
        m_camera.enabled = active;
    }
}
