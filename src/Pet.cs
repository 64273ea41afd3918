using UnityEngine;

/// <summary>
/// A player's pet in a level: its model and stats come from its PetConfig (stats grown by its
/// evolution, plus what its master's gear gives pets); it fights on its master's team with its
/// basic attack and its config's skills, and follows its master when there is nothing to fight.
/// </summary>
[RequireComponent(typeof(NavMeshAgent))]
public class Pet : Actor
{
    public Pet()
    {
        m_eActorType = EActorType.Pet;
    }

    public Actor Master { get; set; }

    public PetConfig PetCfg { get; set; }

    /// <summary>
    /// The pet's evolution step, which picks the growth of its stats.
    /// </summary>
    public PetEvolutionConfig EvolutionCfg { get; set; }

    protected override void _Init()
    {
        if (m_ActorConfig == null && PetCfg != null)
        {
            m_ActorConfig = ActorConfigManager.Instance().GetActorConfig(PetCfg.actorCfgId);
        }
        base._Init();
    }

    protected override void _InitProperty()
    {
        m_Property = new PetProperty(PetCfg, EvolutionCfg, Master != null ? Master.Property : null);
    }

    protected override void _InitActorData()
    {
        base._InitActorData();
        if (Master != null)
        {
            m_ActorData.TeamID = Master.ActorData.TeamID;
        }
        if (PetCfg != null)
        {
            m_ActorData.SkillSlots[0] = PetCfg.attack_id;
            for (int i = 0; PetCfg.skillIdList != null && i < PetCfg.skillIdList.Length && i + 1 < ActorData.SKILL_SLOT_NUM; ++i)
            {
                m_ActorData.SkillSlots[i + 1] = PetCfg.skillIdList[i];
            }
        }
    }

    protected override InputHandler _CreateInputHandler()
    {
        return new AIInputHandler(this, m_ActorEvent);
    }

    private void Start()
    {
        _Init();
        ChangeState(EActorState.Born);
        GamePlayEvent.Instance().PetInited(this);
    }

    private void Update()
    {
        _Update();
    }

    private void FixedUpdate()
    {
        _FixedUpdate();
    }
}
