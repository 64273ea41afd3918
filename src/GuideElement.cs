using UnityEngine;

/// <summary>
/// A place in the UI that the guide can point at by name (MenuPlatform.GetGuideElement): it is
/// listed while it exists.
/// </summary>
public class GuideElement : MonoBehaviour
{
    public string m_name;

    private Transform m_trans;

    public Transform mTrans
    {
        get
        {
            if (m_trans == null)
            {
                m_trans = transform;
            }
            return m_trans;
        }
    }

    /// <summary>
    /// Where the element's parent sits in the UI (GUIHelper.GetOffset).
    /// </summary>
    public Vector3 GetOffset()
    {
        return GUIHelper.GetOffset(mTrans);
    }

    private void Start()
    {
        MenuPlatform.Ins.AddGuideElement(this);
    }

    private void OnDestroy()
    {
        MenuPlatform.Ins.RemoveGuideElement(this);
    }
}
