/*
 * Moves an actor through either a NavMeshAgent or a CharacterController, one mode at a time. Each
 * frame a caller picks the mode by calling NavigationMove or CCTMove, which store a velocity.
 * Update applies that velocity scaled by the actor's delta time, and PreUpdate zeroes it, so a
 * velocity lasts only until the next PreUpdate. Destination moves go straight to the agent through
 * NavigationTargetMove, ClearNavTarget, IsAchieveTarget and GetDestination. NavigationMove and
 * those methods do nothing while the agent is disabled, so after a CCT move they stay inert until
 * the agent is enabled again from outside.
 */
using UnityEngine;


public class Locomotion
{
    // Members ================================================
    protected UnityEngine.NavMeshAgent m_NavMeshAgent = null;
    protected CharacterController m_CCT = null;

    /// <summary>
    /// Unknow is never assigned here; before any move call the mode is Navigation, the enum's zero
    /// value.
    /// </summary>
    protected enum EMoveMode
    {
        Unknow = -1,
        Navigation = 0,
        CCT = 1,
    }

    protected EMoveMode m_MoveMode;
    /// <summary>
    /// Velocity for the current frame in units per second, set by NavigationMove or CCTMove and
    /// cleared by PreUpdate.
    /// </summary>
    protected Vector3 m_Velocity = Vector3.zero;

    protected Actor m_OwnerActor = null;

    public Locomotion(Actor actor, UnityEngine.NavMeshAgent navAgent, CharacterController cct)
    {
        m_OwnerActor = actor;
        m_NavMeshAgent = navAgent;
        m_CCT = cct;

        Pause = false;
    }

    public UnityEngine.NavMeshAgent Agent
    {
        get
        {
            return m_NavMeshAgent;
        }
    }

    /// <summary>
    /// While true, Update, Move, MoveWithOffset and CCTMove do nothing; NavigationMove and the
    /// destination methods ignore this flag.
    /// </summary>
    public bool Pause
    {
        get;
        set;
    }

    public void NavigationMove(Vector3 velocity)
    {
        if( m_NavMeshAgent == null || !m_NavMeshAgent.enabled )
            return;

        m_MoveMode = EMoveMode.Navigation;
        m_Velocity = velocity;

        m_NavMeshAgent.enabled = true;
    }

    /// <summary>
    /// Sets the destination and speed, then resumes the agent in case ClearNavTarget stopped it.
    /// </summary>
    public void NavigationTargetMove(Vector3 target, float fSpeed)
    {
        if (m_NavMeshAgent == null)
            return;

        if (!m_NavMeshAgent.enabled || !m_NavMeshAgent.enabled)
            return;

        m_NavMeshAgent.SetDestination(target);
        m_NavMeshAgent.speed = fSpeed;
        m_NavMeshAgent.Resume();
    }

    public void ClearNavTarget()
    {
        if (m_NavMeshAgent == null || !m_NavMeshAgent.enabled)
            return;

        m_NavMeshAgent.Stop();
        m_NavMeshAgent.ResetPath();
    }

    /// <summary>
    /// Counts as arrived when less than 0.2 units remain; with no agent, or a disabled one, it
    /// returns false rather than true.
    /// </summary>
    public bool IsAchieveTarget()
    {
        if (m_NavMeshAgent == null || !m_NavMeshAgent.enabled)
            return false;

        return m_NavMeshAgent.remainingDistance < 0.2f;
    }

    public Vector3 GetDestination()
    {
        // A missing or disabled agent returns Vector3.zero, which cannot be told apart from a real
        // destination at the origin.
        if (m_NavMeshAgent == null || !m_NavMeshAgent.enabled)
            return Vector3.zero;

        return m_NavMeshAgent.destination;
    }

    public void CCTMove(Vector3 velocity)
    {
        // This sets the agent disabled, so the guard here and in Update still let CCT moves through
        // while it is disabled.
        if( m_NavMeshAgent == null || Pause )
            return;

        m_MoveMode = EMoveMode.CCT;
        m_Velocity = velocity;

        m_NavMeshAgent.enabled = false;//因為 CCT 的和 NavMeshAgent 有衝突，故 CCT 移動時，要關掉 NavigationMeshAgent
    }

    /// <summary>
    /// Must run before this frame's move calls; otherwise a velocity from an earlier frame would be
    /// applied again.
    /// </summary>
    public void PreUpdate()
    {
        m_Velocity = Vector3.zero;
    }

    public void Update()
    {
        if(m_OwnerActor == null || !m_OwnerActor.IsAlive || Pause )
            return;

        if( m_NavMeshAgent == null || (!m_NavMeshAgent.enabled && m_MoveMode != EMoveMode.CCT) )
            return;

        if( m_Velocity != Vector3.zero )
        {
            if( m_MoveMode == EMoveMode.Navigation )
            {
                _DoNavigationMove();

                // After each steering step a complete or partial path is cleared, so a velocity
                // move overrides a destination set with NavigationTargetMove.
                if (m_NavMeshAgent.pathStatus == UnityEngine.NavMeshPathStatus.PathComplete 
                    || m_NavMeshAgent.pathStatus == UnityEngine.NavMeshPathStatus.PathPartial)
                    ClearNavTarget();
            }
            else
                if( m_MoveMode == EMoveMode.CCT )
                {
                    _DoCCTMove();
                }
        }
        else
        if( m_NavMeshAgent.enabled && m_NavMeshAgent.pathStatus == NavMeshPathStatus.PathPartial && IsAchieveTarget() )
            ClearNavTarget();
    }

    /// <summary>
    /// Moves by velocity times the actor's delta time, e.g. (2,0,0) at 0.5 s moves 1 unit;
    /// MoveWithOffset applies its offset unscaled.
    /// </summary>
    public void Move(Vector3 velocity)
    {
        if(m_NavMeshAgent == null || !m_NavMeshAgent.enabled || Pause )
            return;

        if( m_NavMeshAgent.enabled )
        {
            m_NavMeshAgent.Move( velocity * m_OwnerActor.DeltaTime );
        }
    }

    public void MoveWithOffset( Vector3 offset )
    {
        if( m_NavMeshAgent == null || !m_NavMeshAgent.enabled || Pause )
            return;

        if (m_NavMeshAgent.enabled)
        {
            m_NavMeshAgent.Move(offset);
        }
    }

    protected void _DoNavigationMove()
    {
        try
        {
            Move(m_Velocity);
        }
        catch( System.Exception ex )
        {
            // A failing agent move is only logged as a warning, so Update continues with its
            // path-clearing checks.
            Logger.LogWarning( ex );
        }
    }

    protected void _DoCCTMove()
    {
        // Only the agent is null-checked on the way here, so the CharacterController must have
        // been supplied for CCT mode.
        m_CCT.Move( m_Velocity * m_OwnerActor.DeltaTime );
    }

}
