/*
 * Runs an actor's idle and free movement in one of two modes. OnRequestMove stores a direction and
 * speed that Update applies every frame. OnRequestMoveTarget starts navigation to a point and, on
 * arrival, fires a GamePlayEvent custom event with the given id unless that id is -1. Update also
 * changes to Die once the owner is no longer alive. Skill requests pass through to the base
 * handler, and subclasses can override the skill handling and which idle and move animations are
 * used.
 */
using UnityEngine;

public class ActorStateMove : ActorStateBase
{
    protected Vector3 m_MoveDirection;
    protected Vector3 m_MoveTarget;
    protected float m_fSpeed;
    /// <summary>
    /// Selects the mode. When this is true, Update ignores m_MoveDirection and only watches for
    /// arrival.
    /// </summary>
    protected bool m_bMoveTarget;
    /// <summary>
    /// -1 means no event is fired on arrival.
    /// </summary>
    protected int m_iAchieveTargetEventID;



    public ActorStateMove(Actor owner)
        :base(owner)
    {
        m_ActorEvent.OnRequestMove += HandleOnRequestMove;
        m_ActorEvent.OnRequestMoveTarget += HandleOnRequestMoveTarget;
        m_ActorEvent.OnRequestUseSkill += HandleOnRequestUseSkill;
    }

    public override EActorState GetActorState()
    {
        return EActorState.Move;
    }

    public override bool CanChangeToState(EActorState eState, object param)
    {
        m_eFromState = eState;
        return true;
    }

    public override void OnEnter(object param)
    {
        m_AnimProxy.PlayAnimation(GetIdleAnim(),false,0.3F);
    }

    public override void Update()
    {
        // In direction mode a zero vector plays idle. Otherwise the actor navigates by direction
        // times speed and turns to face the direction.
        if(!m_bMoveTarget)
        {
            if (m_MoveDirection == Vector3.zero)
            {
                m_AnimProxy.PlayAnimation(GetIdleAnim(), false, 0.3f);
            }
            else
            {
                m_AnimProxy.PlayAnimation(GetMoveAnim(), false, 0.3f, m_OwnerActor.MoveAnimSpeed);
                m_Locomotion.NavigationMove(m_MoveDirection * m_fSpeed);
                Quaternion rot = Quaternion.LookRotation(m_MoveDirection);
                m_OwnerActor.TargetRotation = rot;
            }
        }
        else if (m_Locomotion.IsAchieveTarget())
        {
            m_bMoveTarget = false;
            m_MoveDirection = Vector3.zero;
            m_Locomotion.ClearNavTarget();
            if (m_iAchieveTargetEventID != -1)
            {
                GamePlayEvent.Instance().CustomEvnet(m_OwnerActor, m_iAchieveTargetEventID);
            }
            m_AnimProxy.PlayAnimation(GetIdleAnim(), false, 0.3f);
        }

        // Checked every frame after movement, whichever mode is active.
        if (!m_OwnerActor.IsAlive)
        {
            ChangeState(EActorState.Die);
        }
    }

    public override void OnExit()
    {
        Reset();
    }

    /// <summary>
    /// Idle is played only when no direction is set, and then both modes are cleared, so the next
    /// OnEnter starts standing still.
    /// </summary>
    public void Reset()
    {
        if (m_MoveDirection == Vector3.zero)
        {
            m_AnimProxy.PlayAnimation(GetIdleAnim(), false, 0.3F);
        }

        m_bMoveTarget = false;
        m_Locomotion.ClearNavTarget();
        m_MoveDirection = Vector3.zero;
    }

    protected void HandleOnRequestMove(Vector3 direction, float fSpeed)
    {
        if (!IsActived)
        {
            return;
        }
        // These are stored before the early return. A zero direction with positive speed stops
        // direction movement but leaves a running navigation target in place.
        m_MoveDirection = direction;
        m_fSpeed = fSpeed;

        if(direction == Vector3.zero && fSpeed > 0)
        {
            return;
        }
        // Any other request takes over direction mode and cancels navigation. A zero direction
        // with zero speed therefore stops both modes.
        if (m_bMoveTarget)
        {
            m_Locomotion.ClearNavTarget();
        }
        m_bMoveTarget = false;
        // An actor that cannot move keeps direction mode with zero direction and speed, so Update
        // plays idle.
        if (!m_OwnerActor.ActorData.CanMove)
        {
            m_fSpeed = 0.0F;
            m_MoveDirection = Vector3.zero;
        }
    }

    private void HandleOnRequestMoveTarget(Vector3 target, float fSpeed, int iEventID)
    {
        if (!IsActived)
        {
            return;
        }
        // Starts navigation at once and plays the move animation here, because Update in target
        // mode only checks for arrival.
        if (m_OwnerActor.ActorData.CanMove)
        {
            m_MoveTarget = target;
            m_fSpeed = fSpeed;
            m_bMoveTarget = true;
            m_iAchieveTargetEventID = iEventID;
            m_Locomotion.NavigationTargetMove(target, fSpeed);
            m_AnimProxy.PlayAnimation(GetMoveAnim(), false, 0.3f, m_OwnerActor.MoveAnimSpeed);
            m_OwnerActor.RotateToTarget = false;
        }
        else
        {
            // When the actor cannot move, any running target is dropped and it idles.
            if (m_bMoveTarget)
            {
                m_Locomotion.ClearNavTarget();
            }
            m_bMoveTarget = false;
            if (!m_OwnerActor.ActorData.CanMove)
            {
                m_fSpeed = 0;
                m_MoveDirection = Vector3.zero;
            }
            m_AnimProxy.PlayAnimation(GetIdleAnim(), false, 0.3F);
        }       
    }

    virtual protected void HandleOnRequestUseSkill(UseSkillParam param)
    {
        if (!IsActived)
        {
            return;
        }
        _HandleOnRequestUseSkill(param);
    }

    virtual protected string GetIdleAnim()
    {
        // Requires at least one idle animation in the config.
        return m_ActorCfg.IdleAnims[0];
    }

    virtual protected string GetMoveAnim()
    {
        return m_ActorCfg.MoveAnim;
    }
}
