using UnityEngine;

/// <summary>
/// The root under which the model cameras of the UI (UIModleCameraController) stand, away from the
/// scene.
/// </summary>
public class UIModleRoot : MonoBehaviour
{
    private static UIModleRoot ms_ins;

    public static UIModleRoot Ins
    {
        get
        {
            if (ms_ins == null)
            {
                GameObject go = new GameObject("UIModleRoot");
                go.transform.position = new Vector3(0f, -10000f, 0f);
                DontDestroyOnLoad(go);
                ms_ins = go.AddComponent<UIModleRoot>();
            }
            return ms_ins;
        }
    }

    /// <summary>
    /// Destroys every model camera and the models they show.
    /// </summary>
    public void DestroyAllCameraCtrs()
    {
        foreach (UIModleCameraController ctr in GetComponentsInChildren<UIModleCameraController>(true))
        {
            ctr.transform.parent = null;
            Destroy(ctr.gameObject);
        }
    }
}
