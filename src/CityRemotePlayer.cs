/*
 * Represents another player in the main city, driven by a SynchronizerReceiver rather than local
 * input. Setup looks up the player's record in CityRemotePlayerInfoManager by actor ID for the
 * billboard, the property object, the level and the skill slots. Its Move state is flagged as
 * in-city, which switches it to city animations.
 */
using UnityEngine;


[RequireComponent(typeof(NavMeshAgent))]
public class CityRemotePlayer : Actor
{
    public bool IsTeammate
    {
        get;
        set;
    }
    /// <summary>
    /// Marks the actor as not locally controlled before initialising, then enters Move with no
    /// parameter.
    /// </summary>
    private void Start()
    {
        m_bIsLocalControl = false;
        m_bIsLocalControlDead = false;
        _Init();
        ChangeState(EActorState.Move, null);
    }

    protected override void _Init()
    {
        base._Init();
        m_eActorType = EActorType.Player;
        m_ePlayerType = EPlayerType.Remote;

        CityRemotePlayerInfo playerInfo = CityRemotePlayerInfoManager.Instance().GetPlayerInfo(base.ID);
        // A missing record only skips the name billboard here.
        if(playerInfo!=null)
        {
            GUIGlobalEvent.Instance().AddPlayerBillboard(Camera.main, HeadTransform,
                                                         playerInfo.unionName, playerInfo.Name, GUIHelper.ConvertVipSpriteNames(playerInfo.vipLv),
                                                         playerInfo.TitleId);  
        }

        NavMeshAgent agent = GetComponent("NavMeshAgent") as NavMeshAgent;
        if (agent != null)
        {
            agent.avoidancePriority = 99;//让自动寻路代理相互间优先级最低
            agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;//不躲避障碍物
        }
    }

    /// <summary>
    /// Rebuilds the billboard from the current record so that changes to name, union, VIP level or
    /// title show up; does nothing if the record is gone.
    /// </summary>
    public void updatePlayerBillboard()
    {
        CityRemotePlayerInfo playerInfo = CityRemotePlayerInfoManager.Instance().GetPlayerInfo(base.ID);
        if (playerInfo != null)
        {
            GUIGlobalEvent.Instance().AddPlayerBillboard(Camera.main, HeadTransform,
                                                         playerInfo.unionName, playerInfo.Name, GUIHelper.ConvertVipSpriteNames(playerInfo.vipLv),
                                                         playerInfo.TitleId);  
        }
    }

    protected override InputHandler _CreateInputHandler()
    {
        return new SynchronizerReceiver(this, transform);
    }

    protected override void _InitStates()
    {
        AddState(EActorState.Move, new PlayerStateMove(this));
        m_ReactSkillState = new ActorStateReactSkill(this);
        AddState(EActorState.Skill, m_ReactSkillState);
        AddState(EActorState.Hit, new ActorStateHit(this));
        AddState(EActorState.HitFly, new ActorStateHitFly(this));
        AddState(EActorState.Die, new ActorStateDie(this));
        AddState(EActorState.Born, new ActorStateBorn(this));
        // The Move state is fetched back after registration so that its city flag can be set,
        // which makes PlayerStateMove use city idle and move clips and skip the move-end clip.
        PlayerStateMove moveState = m_dictStates[EActorState.Move] as PlayerStateMove;
        moveState.IsInCity = true;
    }

    protected override void _InitProperty()
    {
        CityRemotePlayerInfo playerInfo = CityRemotePlayerInfoManager.Instance().GetPlayerInfo(base.ID);
        // Requires the record to exist; the actor takes the record's Property object as its own.
        m_Property = playerInfo.Property;
    }

    protected override void _InitActorData()
    {
        CityRemotePlayerInfo playerInfo = CityRemotePlayerInfoManager.Instance().GetPlayerInfo(base.ID);

        m_ActorData.Level = playerInfo.Level;
        if (ActorCfg != null)
        {
            // Dereferences m_Property, so the property object must already be assigned; base speed
            // comes from the actor config only when one exists.
            m_Property.setProperty(E_PROPERTY_ITEM_TYPE.BASE, E_PROPERTY.SPEED, ActorCfg.Speed, true);
        }
        // Slot 0 always holds the job's normal attack and the record's skills fill the following
        // slots, so three skills land in slots 1 to 3; SkillSlots must have room for Skills.Length
        // + 1 entries.
        m_ActorData.SkillSlots[0] = GamePlayConfig.GetNormalAktSkill(m_JobCfg.JobType);

        for (int i = 0; i < playerInfo.Skills.Length; i++)
        {
            m_ActorData.SkillSlots[i + 1] = playerInfo.Skills[i];
        }

        base._InitActorData();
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
