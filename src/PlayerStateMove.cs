/*
 * Runs an actor's Move state in one of two modes: direction-driven walking through the sub-states
 * MoveBegin, Idle, Move and MoveEnd, or navigation toward a target point. Requests arrive as actor
 * events (move, move to target, stop, use skill) and take effect only while the state is active,
 * except that a move request always records the latest direction and speed. Update advances the
 * sub-state from the stored direction and elapsed time, and each sub-state change picks a ground,
 * city or flying clip. Flying clips apply only when the actor has a Wing and no enemy.
 */
using UnityEngine;

/// <summary>
/// Parameter for entering Move with an initial direction and speed.
/// </summary>
public class PlayerMoveParam
{
    public Vector3 m_Direction;
    public float   m_fSpeed;

    public PlayerMoveParam(Vector3 direction, float fSpeed)
    {
        m_Direction = direction;
        m_fSpeed    = fSpeed;
    }
}

public class PlayerStateMove : ActorStateBase
{
    private AudioObject m_Footstep;

    // 移动方向
    protected Vector3 m_MoveDirection;
    // 移动目的
    protected Vector3 m_MoveTarget;
    // 移动速度
    protected float m_fSpeed;
    // 寻路移动
    protected bool m_bMoveTarget;
    /// <summary>
    /// Event raised through GamePlayEvent on reaching a navigation target; -1 means none.
    /// </summary>
    protected int  m_iAchieveTargetEventID;
    // 在主城
    protected bool m_isInCity;

    // 子状态机
    protected enum ESubState : int
    {
        Unknow    = 0,
        MoveBegin = 1,
        Idle      = 2,
        Move      = 3,
        MoveEnd   = 4,

        Max       = 5,
    }
    /// <summary>
    /// Unknow marks being outside Move; because _SetSubState ignores a repeat of the current value,
    /// this lets the next entry start fresh.
    /// </summary>
    protected ESubState m_eSubState  = ESubState.Unknow;
    /// <summary>
    /// Seconds spent in the current sub-state, reset to 0 on every change.
    /// </summary>
    protected float m_fSubStateElapsed;

    protected bool m_bForce;
    public PlayerStateMove(Actor owner) : base(owner)
    {
        m_ActorEvent.OnRequestMove          += HandleOnRequestMove;
        m_ActorEvent.OnRequestMoveTarget    += HandleOnRequestMoveTarget;
        m_ActorEvent.OnRequestStop          += HandleOnRequestStop;
        m_ActorEvent.OnRequestUseSkill      += HandleOnRequestUseSkill;
    }

    public bool IsInCity
    {
        get
        {
            return m_isInCity;
        }
        set
        {
            m_isInCity = value;
        }
    }

    public override EActorState GetActorState() { return EActorState.Move; }

    public override bool CanChangeToState(EActorState eState, object param)
    {
        // Never blocks a transition; leaving Move clears the sub-state so that the next entry is
        // not taken as a continuation.
        if (eState != EActorState.Move)
        {
            m_eSubState = ESubState.Unknow;
        }

        return true;
    }

    public void Reset()
    {
        // Plays idle only when no direction is held and the state is active, then drops any
        // navigation target and direction; LocalMonster also calls this when it switches control
        // type.
        if (m_MoveDirection == Vector3.zero && IsActived)
        {
            _PlayIdleAnim(false, 0.3f);
        }

        m_bMoveTarget = false;
        m_Locomotion.ClearNavTarget();

        m_MoveDirection = Vector3.zero;
    }

    public override void OnEnter(object param)
    {
        if (m_Footstep == null && string.IsNullOrEmpty(GameInfo.Instance().FootstepSFX) == false)
        {
            _PlayFootstep();
        }

        m_bForce = false;
        // The parameter must be null, a PlayerMoveParam or a boxed bool; any other type throws
        // InvalidCastException at the cast.
        if (param != null)
        {
            PlayerMoveParam moveParam = param as PlayerMoveParam;
            if (moveParam != null)
            {
                m_MoveDirection = moveParam.m_Direction;
                m_fSpeed = moveParam.m_fSpeed;
            }
            else
            {
                m_bForce = (bool)param;
            }
        }
        // A forced entry breaks straight into idle; otherwise entering from another state starts
        // with MoveBegin.
        if (m_bForce)
        {
            _PlayIdleAnim(true, 0f);
        }
        else
        {
            if (m_eFromState != EActorState.Move)
            {
                _SetSubState(ESubState.MoveBegin);
            }
        }
        // Entering from a different state asks for a movement sync.
        if (m_eFromState != EActorState.Move)
        {
            m_ActorEvent.RequestSyncMove();
        }
    }

    public void _PlayFootstep()
    {
    }

    private int number = 1;
    public override void Update()
    {
        if (number++ % 10 == 0)
        {
            number = 1;
        }

        // In direction mode a zero direction winds down: Idle stays put, MoveBegin and MoveEnd
        // wait for their clip to end, Move goes to MoveEnd, and Unknow does nothing.
        if (!m_bMoveTarget)
        {
            if (m_MoveDirection == Vector3.zero)
            {
                if (m_eSubState == ESubState.Idle)
                {
                    _SetSubState(ESubState.Idle);
                }
                else if (m_eSubState == ESubState.MoveBegin)
                {
                    if (m_fSubStateElapsed >= m_AnimProxy.GetAnimLength())
                    {
                        _SetSubState(ESubState.Idle);
                    }
                }
                else if (m_eSubState == ESubState.Move)
                {
                    _SetSubState(ESubState.MoveEnd);
                }
                else if (m_eSubState == ESubState.MoveEnd)
                {
                    if (m_fSubStateElapsed >= m_AnimProxy.GetAnimLength())
                    {
                        _SetSubState(ESubState.Idle);
                    }
                    // During MoveEnd the actor keeps gliding along its facing at MoveEndSpeed.
                    m_Locomotion.NavigationMove(m_OwnerActor.Transform.forward * m_ActorCfg.MoveEndSpeed);
                }
            }
            else
            {
                if (m_eSubState == ESubState.Idle)
                {
                    _SetSubState(ESubState.Move);
                }
                else if (m_eSubState == ESubState.MoveBegin)
                {
                    // Walking starts 0.5 seconds before the begin clip ends.
                    if (m_fSubStateElapsed >= m_AnimProxy.GetAnimLength() - 0.5f)
                    {
                        _SetSubState(ESubState.Move);
                    }
                }
                else
                {
                    // MoveEnd and Unknow switch straight to Move when a direction returns.
                    _SetSubState(ESubState.Move);
                }

                // Velocity is direction times speed, and the actor is set to face the direction of
                // travel.
                m_Locomotion.NavigationMove(m_MoveDirection * m_fSpeed);

                Quaternion wishRotation = Quaternion.LookRotation(m_MoveDirection);
                m_OwnerActor.TargetRotation = wishRotation;				
            }
            m_fSubStateElapsed += Time.deltaTime;
        }
        else if (m_Locomotion.IsAchieveTarget())
        {
            Vector3 destination = m_Locomotion.GetDestination();
            Vector3 sub         = m_OwnerActor.Position - destination;

            // Arrival is judged by x–z Manhattan distance with height ignored: offsets of 0.1 in x
            // and 0.1 in z sum to 0.2 and count as arrived. Until then the state keeps waiting.
            if (Mathf.Abs(sub.x) + Mathf.Abs(sub.z) < 0.25f)
            {
                m_bMoveTarget           = false;
                m_MoveDirection         = Vector3.zero;
                m_Locomotion.ClearNavTarget();

                if (m_iAchieveTargetEventID != -1)
                {
                    GamePlayEvent.Instance().CustomEvnet(m_OwnerActor, m_iAchieveTargetEventID);
                }

                _SetSubState(ESubState.Idle);
                _PlayIdleAnim(false, 0.3f);
            }
        }
    }

    public override void OnExit()
    {
        Reset();
    }

    protected void _SetSubState(ESubState eSubState)
    {
        // A repeat of the current sub-state does nothing, so neither the clip nor the timer
        // restarts.
        if (m_eSubState == eSubState)
        {
            return;
        }

        m_eSubState = eSubState;
        if (m_eSubState == ESubState.Idle)
        {
            _PlayIdleAnim(false, 0.3f);
        }
        else if (m_eSubState == ESubState.MoveBegin)
        {
            // The begin clip exists only for flying; other actors skip MoveBegin and go to Move or
            // Idle by the current direction.
            if (m_OwnerActor.Wing != null && m_OwnerActor.ActorData.Enemy == null)
            {
                _PlayMoveBeginAnim();
            }
            else
            {
                if (m_MoveDirection == Vector3.zero)
                {
                    _SetSubState(ESubState.Idle);
                }
                else
                {
                    _SetSubState(ESubState.Move);
                }
            }
        }
        else if (m_eSubState == ESubState.Move)
        {
            _PlayMoveAnim();
        }
        else if (m_eSubState == ESubState.MoveEnd)
        {
            // m_fSubStateElapsed still holds the time spent in Move here, so a move shorter than
            // 0.5 seconds, or any move in the city, stops without the end clip.
            if (m_fSubStateElapsed < 0.5f || m_isInCity)
            {
                _SetSubState(ESubState.Idle);
            }
            else
            {
                _PlayMoveEndAnim();
            }
        }
        // Also runs after a redirecting call, so the timer starts at 0 for whichever sub-state is
        // finally set.
        m_fSubStateElapsed = 0f;
    }

    protected void HandleOnRequestMove(Vector3 direction, float fSpeed)
    {
        // Stored before the IsActived check, so the direction is already in place if the state
        // becomes active later.
        m_MoveDirection = direction;
        m_fSpeed = fSpeed;
        if (!IsActived)
        {
            return;
        }

        // While following a target, a zero direction with nonzero speed is ignored so it does not
        // cancel the path; any other request takes over from navigation.
        if (m_bMoveTarget && direction == Vector3.zero && fSpeed != 0)
        {
            return;
        }
        
        m_MoveDirection = direction;
        m_fSpeed        = fSpeed;

        if (m_bMoveTarget)
        {
            m_Locomotion.ClearNavTarget();
            _PlayIdleAnim(false, 0.3f);
            _SetSubState(ESubState.Idle);
            m_bMoveTarget = false;
        }
        else if (IsInCity && m_MoveDirection == Vector3.zero)
        {
            _PlayIdleAnim(false, 0.3f);
            _SetSubState(ESubState.Idle);
        }

        // A blocked actor keeps no velocity, whatever was requested.
        if (m_OwnerActor.ActorData.CanMove == false)
        {
            m_fSpeed        = 0.0f;
            m_MoveDirection = Vector3.zero;
        }
    }

    private void HandleOnRequestMoveTarget(Vector3 target, float fSpeed, int iEventID)
    {
        if (!IsActived)
        {
            return;
        }

        // The event ID is kept so that Update can raise it on arrival; RotateToTarget is turned
        // off for the path.
        m_MoveTarget            = target;
        m_fSpeed                = fSpeed;
        m_bMoveTarget           = true;
        m_iAchieveTargetEventID = iEventID;

        m_Locomotion.NavigationTargetMove(target, fSpeed);
        _PlayMoveAnim();

        m_OwnerActor.RotateToTarget = false;
    }

    public bool IsMoveToTarget() 
    {
        return m_bMoveTarget;
    }

    private void HandleOnRequestStop()
    {
        if (!IsActived)
        {
            return;
        }

        // Stops navigation and plays idle but keeps the stored direction unless movement is
        // blocked, so a held direction resumes walking on the next Update.
        m_Locomotion.ClearNavTarget();
        _PlayIdleAnim(false, 0.3f);

        m_bMoveTarget = false;
        if (m_OwnerActor.ActorData.CanMove == false)
        {
            m_fSpeed        = 0.0f;
            m_MoveDirection = Vector3.zero;
        }
    }

    protected void HandleOnRequestUseSkill(UseSkillParam param)
    {
        if (!IsActived)
        {
            return;
        }
        _HandleOnRequestUseSkill(param);
    }

    private void _PlayMoveBeginAnim()
    {
        if (m_OwnerActor.Wing != null && m_OwnerActor.ActorData.Enemy == null)
        {
            m_AnimProxy.PlayAnimation(
                m_ActorCfg.FlyMoveBeginAnim,
                true,
                0.3f,
                m_OwnerActor.MoveAnimSpeed,
                false,
                false);
        }
    }

    private void _PlayIdleAnim(bool bBreak = false, float fFade = 0.3f)
    {
        // Ground clips apply when there is no Wing or an enemy is set; idle uses the first entry
        // of the city or normal idle list.
        if (m_OwnerActor.Wing == null || m_OwnerActor.ActorData.Enemy != null)
        {
            if (m_isInCity)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.CityIdleAnims[0],
                    bBreak,
                    fFade,
                    1.0f,
                    false,
                    false);
            }
            else
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.IdleAnims[0],
                    bBreak,
                    fFade,
                    1.0f,
                    false,
                    false);
            }

            // Footsteps fade out over 0.1 seconds when a ground actor goes idle.
            if (m_Footstep != null && m_Footstep.IsPlaying())
            {
                m_Footstep.FadeOut(0.1f);
            }
        }
        else
        {
            m_AnimProxy.PlayAnimation(m_ActorCfg.FlyIdleAnim, 
                bBreak,
                fFade,
                1.0f,
                false,
                false);
        }
        
    }

    private void _PlayMoveAnim()
    {
        if (m_OwnerActor.Wing == null || m_OwnerActor.ActorData.Enemy != null)
        {
            if (m_isInCity)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.CityMoveAnim,
                    false,
                    0.3f,
                    m_OwnerActor.MoveAnimSpeed,
                    false,
                    false);
            }
            else
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.MoveAnim,
                    false,
                    0.3f,
                    m_OwnerActor.MoveAnimSpeed,
                    false,
                    false);
            }
            if (m_Footstep != null && !m_Footstep.IsPlaying())
            {
                _PlayFootstep();
            }
        }
        else
        {
            m_AnimProxy.PlayAnimation(m_ActorCfg.FlyMoveAnim, false, 0.3f, 1.0f, false, false);
            // Flying movement stops footsteps outright.
            if (m_Footstep != null && m_Footstep.IsPlaying())
            {
                m_Footstep.Stop();
            }
        }
    }

    private void _PlayMoveEndAnim()
    {
        if (m_OwnerActor.Wing == null || m_OwnerActor.ActorData.Enemy != null)
        {
            // No end clip plays in the city; _SetSubState already diverts MoveEnd to Idle there.
            if (m_isInCity)
            {
            }
            else
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.MoveEndAnim,
                    false,
                    0.3f,
                    1.0f,
                    false,
                    false);
            }
        }
        else
        {
            m_AnimProxy.PlayAnimation(m_ActorCfg.FlyMoveEndAnim,
                false,
                0.3f,
                1.0f,
                false,
                false);
        }
    }
}
