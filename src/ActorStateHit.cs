/*
 * Handles an actor that has been hit. OnEnter reads a HitParam, notes the attacker's
 * ReactSkillState skill config, plays the owner's hit effect and an animation chosen by hit state
 * and skill direction, and sets how long the state lasts. Update counts that time, pushes the
 * actor along the hit direction for the hit-back duration, and then changes to Move. The move and
 * skill request handlers let a player break out early, but only from a plain Hit or NotEffected.
 */
using UnityEngine;
public class ActorStateHit : ActorStateBase
{

    /// <summary>
    /// Set in OnEnter. PlayHitAnimAndVFX adopts its argument only while this is null, and the
    /// direction helpers read this field rather than their own parameters.
    /// </summary>
    private HitParam m_Param;

    /// <summary>
    /// Copied in OnEnter only when the attacker is another actor with a ReactSkillState. Otherwise
    /// it keeps the value from an earlier entry.
    /// </summary>
    private ReactSkillConfig m_Skill;

    /// <summary>
    /// For Hit and HitDown this is the animation length, and for HitBack it is fHitDuration. Any
    /// other hit state leaves the previous value in place.
    /// </summary>
    private float m_fDuration;
    private float m_fStateElapsed;

    /// <summary>
    /// Copied from the param on each entry. Update applies the push for whatever hit state was
    /// entered, as long as elapsed time is below m_fHitBackDuration.
    /// </summary>
    private float m_fHitBackSpeed;
    private float m_fHitBackDuration;

    public ActorStateHit(Actor owner)
        :base(owner)
    {
        // The subscriptions are made once, here, rather than in OnEnter, so each handler returns
        // early unless IsActived.
        m_ActorEvent.OnRequestUseSkill += HandleOnRequestUseSkill;
        m_ActorEvent.OnRequestMove += HandleOnRequestMove;
    }

    public override EActorState GetActorState()
    {
        return EActorState.Hit;
    }

    /// <summary>
    /// A new Hit is always accepted, and every state other than Move is too. Move is allowed at
    /// once with no param, with bSycn set, or when m_eFromState is Hit. Otherwise it waits until
    /// elapsed time reaches the duration, so at 0.25 of a 0.4 second HitBack, Move is refused.
    /// </summary>
    public override bool CanChangeToState(EActorState eState, object param)
    {
        base.CanChangeToState(eState, param);
        if (eState == EActorState.Hit)
        {
            return true;
        }
        else if (eState == EActorState.Move)
        {
            if (m_Param == null || m_Param.bSycn)
            {
                return true;
            }
            if (m_eFromState == EActorState.Hit)
            {
                return true;
            }
            return m_fStateElapsed >= m_fDuration;
        }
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
        // Self-hits and attackers without a ReactSkillState leave m_Skill untouched.
        if (m_Param.attacker != null && m_Param.attacker != m_OwnerActor && m_Param.attacker.ReactSkillState != null)
        {
            m_Skill = m_Param.attacker.ReactSkillState.SkillConfig;
        }      
        // This runs before the duration is read, so GetAnimLength in the Hit/HitDown branch is
        // taken after the hit animation has started.
        PlayHitAnimAndVFX(m_Param);

        m_fHitBackSpeed = m_Param.fHitSpeed;
        m_fHitBackDuration = m_Param.fHitDuration;

        if(m_Param.eHitState == EHitState.Hit || m_Param.eHitState == EHitState.HitDown)
        {
            m_fDuration = m_AnimProxy.GetAnimLength();
        }
        else if(m_Param.eHitState == EHitState.HitBack)
        {
            m_fDuration = m_fHitBackDuration;
        }
        // Re-entering Hit while already hit restarts the timing from zero.
        m_fStateElapsed = 0;
       
    }

    /// <summary>
    /// Plays the configured HitEffect regardless of bAnim and bVFX, then dispatches on the
    /// argument's eHitState. States other than Hit, HitBack and HitDown get only the effect.
    /// </summary>
    public void PlayHitAnimAndVFX(HitParam param, bool bAnim = true, bool bVFX = true)
    {
        if(m_Param == null)
        {
            m_Param = param;
        }      
        if (!string.IsNullOrEmpty(m_OwnerActor.ActorCfg.HitEffect))
        {
            VFX mVFX = BattleHelper.PlayVFX(m_OwnerActor.ActorCfg.HitEffect, 2, m_OwnerActor.Position, m_OwnerActor.Rotation);
        }

        if (param.eHitState == EHitState.Hit)
        {
            _PlayHitAnimation(bAnim, bVFX);
        }
        else if (param.eHitState == EHitState.HitBack)
        {
            _PlayHitBackAnim(bAnim, bVFX);
        }
        else if (param.eHitState == EHitState.HitDown)
        {
            _PlayHitDownAnim(bAnim, bVFX);
        }
    }

    private void _PlayHitBackAnim(bool bAnim = true, bool bVFX = true)
    {
        // Plays nothing when the config has no hit-back animation or when bAnim is false.
        if (!string.IsNullOrEmpty(m_ActorCfg.HitBackAnim) && bAnim)
        {
            m_AnimProxy.PlayAnimation(m_ActorCfg.HitBackAnim, true, 0.3F);
        }
    }

    private void _PlayHitDownAnim(bool bAnim = true, bool bVFX = true)
    {
        if (!string.IsNullOrEmpty(m_ActorCfg.HitDownAnim) && bAnim)
        {
            m_AnimProxy.PlayAnimation(m_ActorCfg.HitDownAnim, true, 0.3F);
        }
    }

    /// <summary>
    /// Picks a variant from the stored param's eSkillDirection. A missing attacker or a direction
    /// of None falls back to the default hit animation.
    /// </summary>
    private void _PlayHitAnimation(bool bAnim = true, bool bVFX = true)
    {
        if(m_Param.attacker == null || m_Param.eSkillDirection == ESkillDirection.None)
        {
            _PlayDefaultHitAnimAndEffect(bAnim, bVFX);
            return;
        }
        if(m_Param.eSkillDirection == ESkillDirection.Forward)
        {
            // The y sign of this cross product tells which side the hit direction lies on. For an
            // attacker facing (0,0,1) and a direction of (1,0,0) the cross is (0,1,0), so y is 1
            // and the right-hand animation plays.
            Vector3 vCross = Vector3.Cross(m_Param.attacker.Transform.forward, m_Param.direction);
            Vector3 vMyPos = m_OwnerActor.Position - m_Param.attacker.Position;
            // Projects the owner's offset onto the attacker's facing. An owner less than 0.5 units
            // in front of the attacker, or behind it, gets the default animation.
            float fVdot = Vector3.Dot(vMyPos, m_Param.attacker.Transform.forward);
            if(fVdot < 0.5F)
            {
                _PlayDefaultHitAnimAndEffect(bAnim, bVFX);
            }
            else if (vCross.y >= 0)
            {
                _PlayToRightHitAnimAndEffect(bAnim, bVFX);
            }
            else
            {
                _PlayToLeftHitAnimAndEffect(bAnim, bVFX);
            }
        }else if(m_Param.eSkillDirection == ESkillDirection.LeftToRight)
        {
            _PlayToLeftHitAnimAndEffect(bAnim, bVFX);
        }
        else if (m_Param.eSkillDirection == ESkillDirection.RightToLeft)
        {
            _PlayToRightHitAnimAndEffect(bAnim, bVFX);
        }
        else if (m_Param.eSkillDirection == ESkillDirection.Quake)
        {
            float fDistance = ActorHelper.SimpleDistance(m_Param.attacker, m_OwnerActor);
            // Under 3 units of SimpleDistance plays the near quake animation, and 3 or more plays
            // the far one.
            if(fDistance < 3)
            {
                _PlayNearQuakeHitAnimAndEffect(bAnim, bVFX);
            }
            else
            {
                _PlayFarQuakeHitAnimAndEffect(bAnim, bVFX);
            }
        }
        else if (m_Param.eSkillDirection == ESkillDirection.Rand)
        {
            // The integer overload excludes its upper bound, so this draws 0 to 100. The first
            // four buckets hold 20 values each and the far quake bucket holds 21 (80 to 100).
            int rand = Random.Range(0, 101);
            if(rand < 20)
            {
                _PlayDefaultHitAnimAndEffect(bAnim, bVFX);
            }else if(rand < 40)
            {
                _PlayToRightHitAnimAndEffect(bAnim, bVFX);
            }
            else if (rand < 60)
            {
                _PlayToLeftHitAnimAndEffect(bAnim, bVFX);
            }
            else if (rand < 80)
            {
                _PlayNearQuakeHitAnimAndEffect(bAnim, bVFX);
            }
            else
            {
                _PlayFarQuakeHitAnimAndEffect(bAnim, bVFX);
            }
        }       
    }

    /// <summary>
    /// Acts only when the stored param's state is Hit. HitAnim is played without an emptiness
    /// check.
    /// </summary>
    private void _PlayDefaultHitAnimAndEffect(bool bAnim = true, bool bVFX = true)
    {
        if (m_Param.eHitState == EHitState.Hit)
        {
            if(bAnim)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.HitAnim, true, 0.3F);
            }
            if (bVFX)
            {
            }

        }
    }

    /// <summary>
    /// Plays LeftToRigthHitAnim when it is configured and bAnim is set. An empty config falls back
    /// to the default hit. The left, near-quake and far-quake helpers below follow the same pattern
    /// with their own config fields.
    /// </summary>
    private void _PlayToRightHitAnimAndEffect(bool bAnim = true, bool bVFX = true)
    {
        if (!string.IsNullOrEmpty(m_ActorCfg.LeftToRigthHitAnim))
        {
            if (bAnim)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.LeftToRigthHitAnim, true, 0.3F);
            }
            else if (bAnim)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.HitAnim, true, 0.3F);
            }
        }
        else
        {
            _PlayDefaultHitAnimAndEffect(bAnim, bVFX);
        }
    }

    private void _PlayToLeftHitAnimAndEffect(bool bAnim = true, bool bVFX = true)
    {
        if (!string.IsNullOrEmpty(m_ActorCfg.RightToLeftHitAnim))
        {
            if (bAnim)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.RightToLeftHitAnim, true, 0.3F);
            }
            else if (bAnim)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.HitAnim, true, 0.3F);
            }
        }
        else
        {
            _PlayDefaultHitAnimAndEffect(bAnim, bVFX);
        }
    }

    private void _PlayNearQuakeHitAnimAndEffect(bool bAnim = true, bool bVFX = true)
    {
        if (!string.IsNullOrEmpty(m_ActorCfg.QuakeNearHitAnim))
        {
            if (bAnim)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.QuakeNearHitAnim, true, 0.3F);
            }
            else if (bAnim)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.HitAnim, true, 0.3F);
            }
        }
        else
        {
            _PlayDefaultHitAnimAndEffect(bAnim, bVFX);
        }
    }

    private void _PlayFarQuakeHitAnimAndEffect(bool bAnim = true, bool bVFX = true)
    {
        if (!string.IsNullOrEmpty(m_ActorCfg.QuakeFarHitAnim))
        {
            if (bAnim)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.QuakeFarHitAnim, true, 0.3F);
            }
            else if (bAnim)
            {
                m_AnimProxy.PlayAnimation(m_ActorCfg.HitAnim, true, 0.3F);
            }
        }
        else
        {
            _PlayDefaultHitAnimAndEffect(bAnim, bVFX);
        }
    }

    /// <summary>
    /// The duration check comes first, so on the frame the time runs out the actor changes to Move
    /// and is not pushed again. With a duration of 0.5 and a hit-back of 0.2, it is pushed for the
    /// first 0.2 seconds, stands still until 0.5, and then changes to Move.
    /// </summary>
    public override void Update()
    {
        m_fStateElapsed += Time.deltaTime;
        
        if (m_fStateElapsed >= m_fDuration)
        {
            ChangeState(EActorState.Move);
        }
        else if(m_fStateElapsed < m_fHitBackDuration)
        {           
            m_Locomotion.Move(m_Param.direction * m_fHitBackSpeed); 
        }
    }

    public override void OnExit()
    {
        
    }

    /// <summary>
    /// Only a player whose current hit is Hit or NotEffected can start a skill from here. HitBack
    /// and HitDown swallow the request.
    /// </summary>
    protected void HandleOnRequestUseSkill(UseSkillParam param)
    {
        if (!IsActived)
        {
            return;
        }
        if (m_Param.eHitState == EHitState.Hit || m_Param.eHitState == EHitState.NotEffected)
        {
            if (m_OwnerActor.ActorType == EActorType.Player)
            {
                _HandleOnRequestUseSkill(param);
            }
        }
    }

    private void HandleOnRequestMove(Vector3 direction, float fSpeed)
    {
        if (!IsActived)
        {
            return;
        }
        // A zero direction is not a move request and keeps the actor in the hit state.
        if (direction == Vector3.zero)
        {
            return;
        }
        if (m_Param.eHitState == EHitState.Hit || m_Param.eHitState == EHitState.NotEffected)
        {
            if (m_OwnerActor.ActorType == EActorType.Player)
            {
                // The direction and speed travel to the Move state inside a PlayerMoveParam.
                ChangeState(EActorState.Move, new PlayerMoveParam(direction, fSpeed));
            }
        }
    }

}
