/*
 * Lifetime and pool hook for an effect object. OnEnable schedules a release after fLifetime,
 * FixedUpdate counts the lifetime down as a backstop, and both return the object through VFXPool,
 * which destroys it instead when bUsePool is false.
 */
using UnityEngine;

/// <summary>
/// 挂载到vfx的脚本。
/// </summary>
public class VFX : MonoBehaviour
{
    /// <summary>
    /// 生命周期。
    /// </summary>
    public float fLifetime;
    //设置不使用池化技术
    public bool bUsePool = true;

    void OnEnable()
    {
        if (fLifetime > 0)
        {
            Invoke("ReleaseMe", fLifetime);
        }
    }

    void Start()
    {
        if (null == m_Transform)
        {
            m_Transform = transform;
        }
    }

    void FixedUpdate()
    {
        fLifetime -= Time.fixedDeltaTime;
        // Fires about 0.1 s after the lifetime runs out, so an effect left at fLifetime 0 is
        // released shortly after it activates.
        if (fLifetime < -0.1f)
        {
            ReleaseMe();
        }
    }

    void ReleaseMe()
    {
        VFXPool.Instance().ReleaseVFX(this,!bUsePool);
    }

    void OnDestroy()
    {
        if (InUse)
        {
            VFXPool.Instance().OnInUseVFXDestroyed(this);
        }
    }

    Transform m_Transform;
    public Transform Transform
    {
        get
        {
            if (null==m_Transform)
            {
                m_Transform = transform;
            }
            return m_Transform;
        }
    }

    public bool InUse
    {
        get;
        set;
    }

    public string VFXPath
    {
        get;
        set;
    }
}
