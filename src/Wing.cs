/*
 * On Start, wraps this object's Animation in an AnimationProxy and sets it as the follower of the
 * owner's animation proxy, so Owner must be set before Start runs.
 */
using UnityEngine;

public class Wing : MonoBehaviour
{
    public Wing()
    {

    }

    public Actor Owner
    {
        get
        {
            return m_OwnerActor;
        }
        set
        {
            m_OwnerActor = value;
        }
    }

    private Actor m_OwnerActor = null;
    private AnimationProxy m_AnimProxy = null;
    private bool m_bIsAlive = true;

    void Start()
    {
        Animation an = GetComponent( typeof( Animation ) ) as Animation;
        m_AnimProxy = new AnimationProxy( an, null );
        m_OwnerActor.AnimationProxy.m_AnimFollower = m_AnimProxy;
    }
}
