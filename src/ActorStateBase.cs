/*
 * Shared base for the actor's states. The constructor caches the owner's event hub, transform,
 * animation proxy and locomotion, and subclasses override the enter, update, exit and
 * transition-check hooks. ChangeState hands every transition back to the owner actor.
 * _HandleOnRequestUseSkill is the common skill-request path: it resolves the skill ID and checks
 * rage, permissions, cooldown and MP. It moves to the Skill state only when every check passes.
 */
using Games.LogicObj;
using UnityEngine;

/// <summary>
/// 角色状态基类
/// </summary>
public abstract class ActorStateBase : IState
{
    protected Actor m_OwnerActor;
    protected ActorEvent m_ActorEvent;
    protected Transform m_Transform;
    protected AnimationProxy m_AnimProxy;
    protected Locomotion m_Locomotion;
    /// <summary>
    /// Subclasses write the state passed to CanChangeToState here, and ActorStateDisplay reads it
    /// in OnEnter to choose how to start its animation.
    /// </summary>
    protected EActorState m_eFromState = EActorState.Unknow;

    public ActorStateBase(Actor owner)
    {
        m_OwnerActor = owner;
        m_ActorEvent = owner.ActorEvent;
        m_Transform = owner.transform;
        m_AnimProxy = owner.AnimationProxy;
        m_Locomotion = owner.Locomotion;

        IsActived = false;
    }

    protected ActorConfig m_ActorCfg
    {
        get { return m_OwnerActor.ActorCfg; }
    }

    public EActorState FromState
    {
        set { m_eFromState = value; }
    }

    public bool IsActived
    {
        get;
        set;
    }

    public abstract EActorState GetActorState();

    /// <summary>
    /// The default accepts any transition; subclasses narrow it.
    /// </summary>
    public virtual bool CanChangeToState(EActorState eTargetState, object param = null)
    {
        return true;
    }

    protected void ChangeState(EActorState eStaet, object param = null)
    {
        m_OwnerActor.ChangeState(eStaet, param);
    }

    public virtual void OnEnter(object param)
    {
    }
    public virtual void Update()
    {
    }
    public virtual void LateUpdate()
    {
    }
    public virtual void OnExit()
    {
    }

    /// <summary>
    /// Returns early when this state is not the active one; ActorStateGather calls this from event
    /// handlers subscribed in its constructor, which fire whatever state is running.
    /// </summary>
    protected void _HandleOnRequestUseSkill(UseSkillParam param)
    {
        if (!IsActived) 
        {
            return;
        }

        uint uiSkillID = 0;
        // An iSlotID of -1 means the skill is named directly by iSkillID. Otherwise the ID comes
        // from the slot table, and the extremity slot also needs at least 100 rage.
        if (param.iSlotID != -1)
        {
            uiSkillID = m_OwnerActor.ActorData.SkillSlots[param.iSlotID];

            if (param.iSlotID == (int)ESkillSlot.EXTREMITY)
            {
                if (m_OwnerActor.ActorData.Rage < 100)
                {
                    return;
                }
            }
        }
        else 
        {
            uiSkillID = (uint)param.iSkillID;
        }

        ReactSkillConfig cfg = SkillConfigManager.Instance().GetSkillConfig(uiSkillID);
        if (cfg == null)
        {
            Logger.LogWarning("Failed to find skill:" + uiSkillID);
            return;
        }

        if (cfg.IsNormalAttack && !m_OwnerActor.ActorData.CanNormalAttack)
        {
            return;
        }

        if (!cfg.IsNormalAttack && !cfg.NativeSkill && !m_OwnerActor.ActorData.CanUseSkill)
        {
            return;
        }

        // Slot requests need enough MP for that slot and a cooldown at or below zero. When MP is
        // short, only the local player gets a low-MP warning, and a slot past the cooldown table
        // is only logged.
        if (param.iSlotID >= 0 && param.iSlotID < m_OwnerActor.ActorData.SkillCD.Length)
        {
            // Check MP
            if (m_OwnerActor.HaveEnoughMp(param.iSlotID))
            {
                if (m_OwnerActor.ActorData.SkillCD[param.iSlotID] <= 0)
                {
                    ChangeState(EActorState.Skill, param);
                }
            }
            //当MP不足时报警
            else if (m_OwnerActor.PlayerType == EPlayerType.Local)
            {
                GUIGlobalEvent.Instance().SetPlayerLowMp(Camera.main, m_OwnerActor.Transform);
            }
        }
        else if (param.iSlotID >= 0)
        {
            Logger.LogWarning("Skill Slot out of range:" + param.iSlotID, GetType());
        }
        else if (param.iSkillID > 0)
        {
            // Direct skill IDs skip the cooldown and compare MP with the skill's cost times the
            // final MP_CONSUME multiplier; for example, a cost of 40 with a multiplier of 0.5
            // needs 20 MP.
            float fMpConsume = m_OwnerActor.GetFinalProperty(E_PROPERTY.MP_CONSUME);
            // Check MP
            if (m_OwnerActor.ActorData.MP >= cfg.MP * fMpConsume)
            {
                ChangeState(EActorState.Skill, param);
            }
        }
    }
}
