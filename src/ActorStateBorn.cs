/*
 * Runs the spawn state. Entry plays a spawn clip taken from the actor, else from its config, else
 * an idle clip, and records how long the state must last. Update adds the actor's delta time and
 * moves to Move once that length is reached, and CanChangeToState blocks any earlier switch to
 * Move. Entry also plays the spawn effect and sound and makes bosses unbeatable for the spawn
 * length. It enables the nav agent unless the monster is marked Special.
 */
using UnityEngine;
using Games.GlobeDefine;

public class ActorStateBorn : ActorStateBase
{
    
    private float m_fStateElapsed;
    private float m_fSpawnAnimLen;

    public ActorStateBorn(Actor owner):base(owner)
    {

    }

    public override EActorState GetActorState()
    {
        return EActorState.Born;
    }

    public override bool CanChangeToState(EActorState eState, object param)
    {
        // Records the requested state even when the change is refused below.
        m_eFromState = eState;

        if (eState == EActorState.Move)
        {
            // Only Move waits for the spawn length; any other state may interrupt at once.
            return m_fStateElapsed >= m_fSpawnAnimLen;
        }
        return true;
    }

    public override void OnEnter(object param)
    {
        if (!string.IsNullOrEmpty(m_OwnerActor.SpawnAnim))
        {
            m_AnimProxy.PlayAnimation(m_OwnerActor.SpawnAnim, true);
            // The clip's length becomes the minimum time spent in Born.
            m_fSpawnAnimLen = m_AnimProxy.GetAnimLength();
        }
        else if (!string.IsNullOrEmpty(m_ActorCfg.SpawnAnim))
        {
            m_AnimProxy.PlayAnimation(m_ActorCfg.SpawnAnim, true);
            m_fSpawnAnimLen = m_AnimProxy.GetAnimLength();   
        }
        else
        {
            // With no spawn clip, a fixed wait is used instead: 1 second for pets and 0.1 second
            // otherwise. This branch needs IdleAnims to have at least one entry.
            m_AnimProxy.PlayAnimation(m_ActorCfg.IdleAnims[0], false, 0.3f);
            if (m_OwnerActor.ActorType == EActorType.Pet)
            {
                m_fSpawnAnimLen = 1.0f;
            }
            else
            {
                m_fSpawnAnimLen = 0.1f;
            }
        }

        if (!string.IsNullOrEmpty(m_ActorCfg.SpawnEffect))
        {
            VFX vfx = BattleHelper.PlayVFX(m_OwnerActor.ActorCfg.SpawnEffect, 3f, m_OwnerActor.Position, m_OwnerActor.Rotation);
            if (vfx != null)
            {
                //设置实例化特效的名称和指向为player  vfx是用来作为标示 是否为特效的 唯一标示
                vfx.gameObject.name = "vfx";
                vfx.Transform.parent = m_OwnerActor.Transform;
            }
        }

        // The spawn sound plays in every level type except City.
        if (!string.IsNullOrEmpty(m_OwnerActor.ActorCfg.SpawnSFX) && GameInfo.Instance().LevelType != ELevelType.City)
        {
            BattleHelper.PlaySFX(m_OwnerActor.ActorCfg.SpawnSFX, m_OwnerActor.Position, null,m_OwnerActor.PlayerType);
        }

        // Reset after setup, so the countdown starts from entry.
        m_fStateElapsed = 0;

        bool haveSpawnExitAnim = false;

        if (m_OwnerActor.ActorType == EActorType.Monster)
        {
            Monster monster = m_OwnerActor as Monster;
            if (monster.MonsterType == EMonsterType.Boss || monster.MonsterType == EMonsterType.WorldBoss)
            {
                m_OwnerActor.Unbeatable = true;
                // Boss invulnerability lasts as long as the spawn wait.
                m_OwnerActor.UnbeatableElapsed = m_fSpawnAnimLen;
            }
            else
            {
                m_OwnerActor.Unbeatable = false;
            }
            // Special monsters leave the nav agent as it is and get a shadow instead.
            haveSpawnExitAnim = monster.Special;
        }

        NavMeshAgent pAgent = m_OwnerActor.GetComponent("NavMeshAgent") as NavMeshAgent;
        if (pAgent != null && !haveSpawnExitAnim)
        {
            pAgent.enabled = true;
        }

        if (haveSpawnExitAnim)
        {
            ActorHelper.OpenShadow(m_OwnerActor.Transform);
            if (m_OwnerActor.ActorType == EActorType.Pet)
            {
                Reactor[] reactors = m_OwnerActor.GetComponents<Reactor>();
                foreach (var reactor in reactors)
                {
                    reactor.logicPause = false;
                }
            }
        }
    }

    public override void OnExit()
    {
        m_fStateElapsed = 0;
        // Both are cleared on exit; the next OnEnter sets the length again.
        m_fSpawnAnimLen = 0;
    }

    public override void Update()
    {
        m_fStateElapsed += m_OwnerActor.DeltaTime;
        if (m_fStateElapsed >= m_fSpawnAnimLen)
        {
            ChangeState(EActorState.Move);
        }
    }
}
