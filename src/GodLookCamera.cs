using UnityEngine;

/// <summary>
/// The free (god look) camera: it looks from its place at the angle it is given, kept within the
/// limits of its GodLookParms.
/// </summary>
public class GodLookCamera : MonoBehaviour
{
    private bool m_bFreeMode;
    private Vector2 m_TargetAngle;
    private float m_fBlendTime;
    private GodLookParms m_Parms;

    /// <summary>
    /// Enters free mode, turning to the angle (pitch, yaw) over fBlendTime seconds.
    /// </summary>
    public void ToFreeMode(Vector2 angle, float fBlendTime)
    {
        m_bFreeMode = true;
        m_TargetAngle = angle;
        m_fBlendTime = fBlendTime;
        _Clamp();
    }

    public void SetParms(GodLookParms parms)
    {
        m_Parms = parms;
        _Clamp();
    }

    void _Clamp()
    {
        if (m_Parms != null)
        {
            m_TargetAngle.x = Mathf.Clamp(m_TargetAngle.x, m_Parms.m_focusXLimitMin, m_Parms.m_focusXLimitMax);
            m_TargetAngle.y = Mathf.Clamp(m_TargetAngle.y, m_Parms.m_focusYLimitMin, m_Parms.m_focusYLimitMax);
        }
    }

    void LateUpdate()
    {
        if (!m_bFreeMode)
        {
            return;
        }
        Quaternion target = Quaternion.Euler(m_TargetAngle.x, m_TargetAngle.y, 0f);
        float t = m_fBlendTime > 0f ? Mathf.Clamp01(Time.deltaTime / m_fBlendTime) : 1f;
        transform.rotation = Quaternion.Slerp(transform.rotation, target, t);
        m_fBlendTime = Mathf.Max(0f, m_fBlendTime - Time.deltaTime);
    }
}
