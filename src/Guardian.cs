/*
 * Makes a companion object trail an actor's head transform and keeps one per actor in a static
 * registry, where a newer guardian for the same actor destroys the older. Each frame it either
 * moves toward the head or bobs in place, with the stop distance smaller than the restart distance
 * so it does not flip between the two. Master must be set before Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class Guardian : MonoBehaviour
{
    public Actor Master
    {
        get;
        set;
    }

    public GuardianConfig Config
    {
        get;
        set;
    }

    private void Start()
    {
        m_FollowTarget  = Master.HeadTransform;
        m_Transform     = transform;

        // A second guardian for the same master destroys the first at once and takes its place in
        // the registry.
        if (m_dictGuardians.ContainsKey(Master))
        {
            DestroyImmediate(m_dictGuardians[Master].gameObject);
            m_dictGuardians.Remove(Master);
        }
        m_dictGuardians[Master] = this;
    }

    private void OnDestroy()
    {
        if (m_dictGuardians.ContainsKey(Master))
        {
            m_dictGuardians.Remove(Master);
        }
    }

    /// <summary>
    /// Returns null when the actor has no registered guardian.
    /// </summary>
    public static Guardian FindByMaster(Actor actor)
    {
        Guardian guardian = null;
        m_dictGuardians.TryGetValue(actor, out guardian);
        return guardian;
    }

    private void Update()
    {
        // Unity reports a destroyed Transform as null, so losing the master's head ends the
        // guardian too.
        if (m_FollowTarget == null)
        {
            Destroy(gameObject);
            return;
        }

        if (m_bInMove)
        {
            _UpdateMove();
        }
        else
        {
            _UpdateIdle();
        }
    }

    private void _UpdateMove()
    {
        Vector3 diff        = m_FollowTarget.position - m_Transform.position;
        float fDist         = diff.magnitude;
        // Stops inside 1.1 but restarts only beyond 2.5 (see _UpdateIdle); beyond 8 it snaps onto
        // the head instead of travelling.
        if (fDist < 1.1f)
        {
            m_bInMove       = false;
            m_IdlePos       = m_Transform.position;
            m_fIdleElapsed  = 0f;
        }
        else if (fDist > 8f)
        {
            m_Transform.position = m_FollowTarget.position;
        }
        else
        {
            diff            /= fDist;
            float fSpeed    = Master.ActorData.Speed;
            // Slows linearly inside 3 units: the factor is (3-1)/2 = 1 at 3, 0.5 at 2 and 0.05 at
            // 1.1, so it matches full speed at the boundary.
            if (fDist < 3f)
            {
                fSpeed      = fSpeed * (fDist - 1f) / 2f;
            }
            Quaternion wishRotation = Quaternion.LookRotation(diff);
            // Turns at most 360 degrees per second toward the travel direction.
            m_Transform.rotation = Quaternion.RotateTowards(m_Transform.rotation,
                                                            wishRotation,
                                                            360f * Time.deltaTime);
            diff            *= fSpeed * Time.deltaTime;
            m_Transform.position += diff;
        }
    }

    private void _UpdateIdle()
    {
        m_fIdleElapsed  += Time.deltaTime;

        float dist  = ActorHelper.SimpleVec3Distance(m_Transform.position, m_FollowTarget.position);
        if (dist > 2.5f)
        {
            m_bInMove = true;
        }
        else
        {
            Vector3 pos = m_Transform.position;
            // Bobs only on y, around the height captured when it stopped, with amplitude 0.25 and
            // a period of π seconds because the phase advances 2 radians per second.
            pos.y       = m_IdlePos.y + Mathf.Sin(m_fIdleElapsed * 2f) * 0.25f;
            m_Transform.position = pos;
        }
    }

    protected Transform m_FollowTarget;
    protected Transform m_Transform;

    protected Vector3   m_IdlePos;
    protected bool      m_bInMove;
    protected float     m_fIdleElapsed;

    private static Dictionary<Actor, Guardian> m_dictGuardians = new Dictionary<Actor, Guardian>();
}
