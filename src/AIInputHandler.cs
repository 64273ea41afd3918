using UnityEngine;

/// <summary>
/// The fighting AI of a monster, an AI-driven player clone, or the player's own pet or monster on
/// auto-fight: every think time it keeps its enemy (or picks the nearest one), walks up to it until
/// the chosen skill reaches, then casts; a pet with no enemy follows its master. It casts the highest ready skill of slots 1 to
/// iSkillSlots it can pay for, else the basic attack of slot 0.
/// </summary>
public class AIInputHandler : InputHandler
{
    /// <summary>
    /// A pet with nothing to fight walks back once this far from its master.
    /// </summary>
    private const float FOLLOW_DISTANCE = 3.0f;

    private Actor m_OwnerActor;
    private float m_fThinkTime;
    private int m_iSkillSlots;
    private float m_fThinkElapsed;
    private bool m_bPaused;
    private Vector3 m_Direction = Vector3.zero;

    public AIInputHandler(Actor owner, ActorEvent actorEvent, float fThinkTime = 0.5f, int iSkillSlots = 3)
        : base(actorEvent)
    {
        m_OwnerActor = owner;
        m_fThinkTime = fThinkTime;
        m_iSkillSlots = iSkillSlots;
    }

    public override void Update()
    {
        Monster monster = m_OwnerActor as Monster;
        if (m_bPaused || (monster != null && monster.AIPaused))
        {
            _Stop();
            return;
        }
        m_fThinkElapsed += m_OwnerActor.DeltaTime;
        if (m_fThinkElapsed < m_fThinkTime)
        {
            return;
        }
        m_fThinkElapsed = 0;

        Actor enemy = m_OwnerActor.ActorData.Enemy;
        if (!BattleHelper.CanBeEnemy(m_OwnerActor, enemy))
        {
            enemy = BattleHelper.SelectEnemy(m_OwnerActor);
            m_OwnerActor.ActorData.Enemy = enemy;
        }
        if (enemy == null)
        {
            _FollowMaster();
            return;
        }

        int iSlot = _ReadySlot();
        ReactSkillConfig cfg = iSlot >= 0 ? SkillConfigManager.Instance().GetSkillConfig(m_OwnerActor.ActorData.SkillSlots[iSlot]) : null;
        Vector3 toEnemy = enemy.Position - m_OwnerActor.Position;
        toEnemy.y = 0;
        float fReach = cfg != null ? cfg.Range : 0f;
        if (toEnemy.magnitude - enemy.HurtRadius > fReach)
        {
            m_Direction = toEnemy.normalized;
            m_ActorEvent.RequestMove(m_Direction, m_OwnerActor.ActorData.Speed);
            return;
        }
        _Stop();
        if (cfg != null)
        {
            m_ActorEvent.RequestUseSkill(new UseSkillParam(iSlot, enemy));
        }
    }

    /// <summary>
    /// With nothing to fight a pet keeps near its master; anyone else stands.
    /// </summary>
    private void _FollowMaster()
    {
        Pet pet = m_OwnerActor as Pet;
        if (pet == null || pet.Master == null)
        {
            _Stop();
            return;
        }
        Vector3 toMaster = pet.Master.Position - pet.Position;
        toMaster.y = 0;
        if (toMaster.magnitude <= FOLLOW_DISTANCE)
        {
            _Stop();
            return;
        }
        m_Direction = toMaster.normalized;
        m_ActorEvent.RequestMove(m_Direction, m_OwnerActor.ActorData.Speed);
    }

    private void _Stop()
    {
        if (m_Direction != Vector3.zero)
        {
            m_Direction = Vector3.zero;
            m_ActorEvent.RequestMove(Vector3.zero, 0);
        }
    }

    /// <summary>
    /// The slot to cast next: -1 when not even the basic attack is there.
    /// </summary>
    private int _ReadySlot()
    {
        ActorData data = m_OwnerActor.ActorData;
        for (int i = Mathf.Min(m_iSkillSlots, data.SkillSlots.Length - 1); i > 0; --i)
        {
            if (data.SkillSlots[i] != 0 && data.SkillCD[i] <= 0 && m_OwnerActor.HaveEnoughMp(i))
            {
                return i;
            }
        }
        return data.SkillSlots[0] != 0 ? 0 : -1;
    }

    public override Vector3 GetInputDirection()
    {
        return m_Direction;
    }

    public override void SetPause(bool bPause)
    {
        m_bPaused = bPause;
    }

    public override bool IsPaused()
    {
        return m_bPaused;
    }

    public override void Reset()
    {
        m_fThinkElapsed = 0;
        _Stop();
    }
}
