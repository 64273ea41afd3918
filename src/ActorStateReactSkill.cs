using UnityEngine;

/// <summary>
/// Casting a skill (UseSkillParam: a slot, or a skill id with slot -1): the skill's MP is paid and
/// its slot cools down, the actor turns to its target and plays the skill's clip, the start is
/// announced (ActorEvent.SkillInUse, which the sync sender reports), and half way through the clip
/// the hit lands on the enemies in the skill's fan. A skill replayed from the server (bSync) only
/// shows; its damage comes from the server. Then the actor goes back to Move. A hit does not stop a
/// cast; a knock-up, death or the server's refusal (ActorEvent.BreakSkill) does.
/// </summary>
public class ActorStateReactSkill : ActorStateBase
{
    private UseSkillParam m_Param;
    private ReactSkillConfig m_SkillConfig;
    private float m_fStateElapsed;
    private float m_fDuration;
    private bool m_bHitDone;
    private bool m_bFinished;

    public ActorStateReactSkill(Actor owner)
        : base(owner)
    {
        m_ActorEvent.OnBreakSkill += HandleOnBreakSkill;
    }

    /// <summary>
    /// The skill being cast, or the last one cast.
    /// </summary>
    public ReactSkillConfig SkillConfig
    {
        get { return m_SkillConfig; }
    }

    public override EActorState GetActorState()
    {
        return EActorState.Skill;
    }

    public override bool CanChangeToState(EActorState eState, object param = null)
    {
        m_eFromState = eState;
        if (eState == EActorState.Hit || eState == EActorState.Skill || eState == EActorState.Move)
        {
            return m_bFinished;
        }
        return true;
    }

    public override void OnEnter(object param)
    {
        m_Param = param as UseSkillParam;
        m_fStateElapsed = 0;
        m_bHitDone = false;
        m_bFinished = false;
        m_SkillConfig = null;
        if (m_Param != null)
        {
            uint uiSkillID = m_Param.iSlotID >= 0 ? m_OwnerActor.ActorData.SkillSlots[m_Param.iSlotID] : (uint)m_Param.iSkillID;
            m_SkillConfig = SkillConfigManager.Instance().GetSkillConfig(uiSkillID);
        }
        if (m_SkillConfig == null)
        {
            Logger.LogWarning("No skill to cast.", GetType());
            m_bFinished = true;
            return;
        }

        if (!m_Param.bSync)
        {
            m_OwnerActor.SubtractMP((int)(m_SkillConfig.MP * m_OwnerActor.GetFinalProperty(E_PROPERTY.MP_CONSUME)));
            if (m_Param.iSlotID >= 0)
            {
                m_OwnerActor.ActorData.SkillCD[m_Param.iSlotID] = m_SkillConfig.CD;
            }
            if (m_Param.iSlotID == (int)ESkillSlot.EXTREMITY)
            {
                m_OwnerActor.BeginRage(0);
            }
            Actor target = m_Param.target != null ? m_Param.target : m_OwnerActor.ActorData.Enemy;
            if (target != null && target != m_OwnerActor)
            {
                Vector3 dir = target.Position - m_OwnerActor.Position;
                dir.y = 0;
                if (dir != Vector3.zero)
                {
                    m_OwnerActor.Transform.rotation = Quaternion.LookRotation(dir);
                    m_OwnerActor.TargetRotation = m_OwnerActor.Transform.rotation;
                }
            }
        }
        m_Locomotion.ClearNavTarget();
        m_AnimProxy.PlayAnimation(m_SkillConfig.Anim, true, 0.1f);
        m_fDuration = m_AnimProxy.GetAnimLength();
        m_ActorEvent.SkillInUse(m_SkillConfig.ID, (uint)m_Param.iSection);
    }

    public override void Update()
    {
        if (!m_bFinished)
        {
            m_fStateElapsed += m_OwnerActor.DeltaTime;
            if (!m_bHitDone && m_fStateElapsed >= m_fDuration * 0.5f)
            {
                m_bHitDone = true;
                if (!m_Param.bSync)
                {
                    SkillDamageRegionFan region = new SkillDamageRegionFan(m_OwnerActor.Position, m_OwnerActor.Transform.forward,
                        m_SkillConfig.Range, m_SkillConfig.Angle);
                    BattleHelper.DoCombatSkillEffect(m_OwnerActor, m_SkillConfig, region);
                }
            }
            m_bFinished = m_bHitDone && m_fStateElapsed >= m_fDuration;
        }
        if (m_bFinished)
        {
            ChangeState(m_OwnerActor.IsAlive ? EActorState.Move : EActorState.Die);
        }
    }

    private void HandleOnBreakSkill(uint uiSkillID)
    {
        if (IsActived && m_SkillConfig != null && m_SkillConfig.ID == uiSkillID)
        {
            m_bHitDone = true;
            m_bFinished = true;
        }
    }
}
