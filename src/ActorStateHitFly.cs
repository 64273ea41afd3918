/*
 * Plays a launched-into-the-air sequence as timed sub-phases In, Loop, Out and Up, then Done. Each
 * phase plays the matching entry of HitFlyAnims and lasts that animation's length, except Loop,
 * which lasts the param's fHitDuration. Update advances the phase when its time runs out and moves
 * the actor each frame: at the hit speed during Loop, at a fixed slow speed during In and Out, and
 * not at all otherwise. On reaching Done, a HitFly param returns the actor to Move, and any other
 * hit state sends it to Die with bHitFlyDie set.
 */
using UnityEngine;

public class ActorStateHitFly : ActorStateBase
{
    /// <summary>
    /// The order matters because the next phase is the current value plus one, and the value
    /// indexes HitFlyAnims. In through Up are 0 to 3, so the array needs four entries, while Done
    /// (4) is never used as an index.
    /// </summary>
    private enum ESubPhase
    {
        Unknow = -1,
        In,
        Loop,
        Out,
        Up,
        Done,
    };

    private const float m_fHitFlyOutSpeed = 1.0F;
    private HitParam m_Param;

    /// <summary>
    /// These defaults are overwritten from the HitParam in OnEnter.
    /// </summary>
    private float m_fHitFlySpeed = 20.0F;
    private float m_fHitFlyTime = 0.1F;
    private ESubPhase m_eSubPhase;
    private float m_fPhaseDuration;
    private float m_fPhaseElapsed;

    public ActorStateHitFly(Actor owner)
        :base(owner)
    {

    }


    public override EActorState GetActorState()
    {
        return EActorState.HitFly;
    }

    public override bool CanChangeToState(EActorState eState, object param)
    {
        // Stores the requested state in m_eFromState and allows every change.
        m_eFromState = eState;
        return true;
    }

    public override void OnEnter(object param)
    {
        m_Param = param as HitParam;
        if(m_Param == null)
        {
            Logger.LogError("Error in parameter.", this.GetType());
            return;
        }
        m_fHitFlySpeed = m_Param.fHitSpeed;
        m_fHitFlyTime = m_Param.fHitDuration;

        _DoSubPhase(ESubPhase.In);
    }

    public override void Update()
    {
        m_fPhaseElapsed += Time.deltaTime;

        // Done gets a duration of float.MaxValue and is excluded here, so the sequence stops
        // advancing once it arrives.
        if (m_eSubPhase != ESubPhase.Done && m_fPhaseElapsed >= m_fPhaseDuration)
        {
            _DoNextSubPhase();
        }

        if (m_eSubPhase == ESubPhase.Loop)
        {
            m_Locomotion.NavigationMove(m_Param.direction * m_fHitFlySpeed);
        }
        else if(m_eSubPhase == ESubPhase.Out || m_eSubPhase == ESubPhase.In)
        {

            m_Locomotion.NavigationMove(m_Param.direction * m_fHitFlyOutSpeed);
        }
        else
        {
            m_Locomotion.NavigationMove(Vector3.zero);
        }
    }

    private void _DoNextSubPhase()
    {
        // For example, Out (2) plus one gives Up (3).
        _DoSubPhase(m_eSubPhase + 1);
    }

    private void _DoSubPhase(ESubPhase ePhase)
    {
        m_eSubPhase = ePhase;
        if (m_eSubPhase != ESubPhase.Done)
        {
            if (m_ActorCfg.HitFlyAnims != null)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.HitFlyAnims[(int)m_eSubPhase], false, 0.3f);
                // The phase lasts as long as the animation just started.
                m_fPhaseDuration = m_AnimProxy.GetAnimLength();
            }
            else
            {
                Logger.LogWarning("Can not find HitFlyAnim:" + m_ActorCfg.Name);
                // With no animations, In, Out and Up each last a single frame. Loop still lasts
                // fHitDuration, because _OnEnterSubPhase sets it afterwards.
                m_fPhaseDuration = 0F;
            }
        }
        else
        {
            m_fPhaseDuration = float.MaxValue;
        }
        m_fPhaseElapsed = 0.0F;

        // Called after the general duration is set, so Loop's override of that duration takes
        // effect.
        _OnEnterSubPhase(m_eSubPhase);
    }

    private void _OnEnterSubPhase(ESubPhase ePhase)
    {
        if(ePhase == ESubPhase.Loop)
        {
            m_fPhaseDuration = m_fHitFlyTime;
        }else if(ePhase == ESubPhase.Done)
        {
            if (m_Param.eHitState == EHitState.HitFly)
            {
                ChangeState(EActorState.Move);
            }
            else
            {
                m_Locomotion.NavigationMove(Vector3.zero);
                DieParam dieParam = new DieParam();
                dieParam.bHitFlyDie = true;
                ChangeState(EActorState.Die, dieParam);
            }
        }
    }

    public override void OnExit()
    {

    }

    
}
