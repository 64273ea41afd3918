using UnityEngine;

/// <summary>
/// Another player in the level, as the server reports it: made from its PlayerInfo (job,
/// properties, skills), moved and made to cast by the network (SynchronizerReceiver). Its team
/// comes from the level's rules when it is created.
/// </summary>
[RequireComponent(typeof(NavMeshAgent))]
public class RemotePlayer : Actor
{
    public RemotePlayer()
    {
        m_eActorType = EActorType.Player;
        m_ePlayerType = EPlayerType.Remote;
    }

    /// <summary>
    /// The info of the player; a clone uses its master's.
    /// </summary>
    private PlayerInfo Info
    {
        get { return PlayerInfoManager.Instance().GetPlayerInfo(CloneMaster != null ? CloneMaster.ID : ID); }
    }

    protected override void _Init()
    {
        PlayerInfo info = Info;
        if (info != null)
        {
            if (m_JobCfg == null)
            {
                m_JobCfg = JobConfigManager.Instance().GetJobConfigFromCSV(info.JobID);
            }
            RoleID = info.RoleID;
            isBeFromTrans = info.isBeFromTrans;
        }
        if (m_ActorConfig == null && m_JobCfg != null)
        {
            m_ActorConfig = ActorConfigManager.Instance().GetActorConfig(m_JobCfg.ActorCfgID);
        }
        base._Init();
    }

    protected override void _InitProperty()
    {
        PlayerInfo info = Info;
        if (info == null)
        {
            m_Property = new PlayerProperty(m_JobCfg);
            return;
        }
        if (info.Property == null)
        {
            info.UpdateActorProperty();
        }
        m_Property = info.Property;
    }

    protected override void _InitActorData()
    {
        base._InitActorData();
        PlayerInfo info = Info;
        if (info != null)
        {
            m_ActorData.Level = (uint)info.Level;
            ActorHelper.FillSkillSlots(m_ActorData, m_JobCfg, info.Skills);
        }
    }

    protected override InputHandler _CreateInputHandler()
    {
        return new SynchronizerReceiver(this, transform);
    }

    /// <summary>
    /// Its bar: a friend's or an enemy's by team, named after the player.
    /// </summary>
    private void _ShowBattleHUD()
    {
        PlayerInfo info = Info;
        bool bFriend = m_ActorData.TeamID == MyPlayerInfo.Instance().TeamID;
        GUIGlobalEvent.Instance().AddBattleHUD(Camera.main, HeadTransform, ID,
            bFriend ? BattleHUDUI.E_HUDColor_Type.Friend : BattleHUDUI.E_HUDColor_Type.Enemy,
            GameInfo.Instance().LevelType == ELevelType.AutoPVP ? BattleHUDUI.E_HUDFrame_Type.AutoPVPOtherPlayer : BattleHUDUI.E_HUDFrame_Type.Player,
            info != null ? info.Name : string.Empty);
    }

    protected void Start()
    {
        _Init();
        ChangeState(EActorState.Born);
        _ShowBattleHUD();
        GamePlayEvent.Instance().PlayerInited(this);
    }

    protected void Update()
    {
        _Update();
    }

    protected void FixedUpdate()
    {
        _FixedUpdate();
    }
}
