using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The rules of one level type. GameStatePlay (and the town) make one per level from its config and
/// drive it: OnEnter, the spawns, Update, the actors' creation and death, the players coming and
/// going, and OnExit. The base spawns the players at the level's entry points, keeps their teams, shows
/// the main battle screen, and lets the local player rise again after death.
/// </summary>
public class GamePolicyBase
{
    protected LevelConfig m_LevelConfig;

    /// <summary>
    /// The players whose init has been seen in this level, by actor ID. A player inited again (after a
    /// rebirth or a variant) is already in it.
    /// </summary>
    protected Dictionary<uint, Actor> initplayerlist = new Dictionary<uint, Actor>();

    /// <summary>
    /// Seconds the local player waits before rising free after death; 0 lets the player choose to pay
    /// to rise or leave.
    /// </summary>
    protected uint m_uiRebornTime = 0;

    public GamePolicyBase(LevelConfig cfg)
    {
        m_LevelConfig = cfg;
    }

    public virtual void OnEnter()
    {
        GamePlayEvent.Instance().OnPlayerInited += OnPlayerInited;
        GamePlayEvent.Instance().OnPetInited += OnPetInited;
        _ShowMainUI();
    }

    public virtual void OnExit()
    {
        GamePlayEvent.Instance().OnPlayerInited -= OnPlayerInited;
        GamePlayEvent.Instance().OnPetInited -= OnPetInited;
        initplayerlist.Clear();
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Shows the level's main battle screen and HUD; called on entry.
    /// </summary>
    protected virtual void _ShowMainUI()
    {
        ComponentSingleton<MainBattleUI>.Ins.Show();
        ComponentSingleton<MainBattleUI>.Ins.SetCityOrBattle(MainBattleUI.E_MainUIType.BattleState);
        ComponentSingleton<BattleHUDUI>.Ins.Show();
        if (MyPlayerInfo.Instance().Level > 5)
        {
            GUIGlobalEvent.Instance().SetAutoBtnState(true, GameInfo.Instance().AutoFightType);
        }
    }

    public virtual void SpawnLoalPlayer()
    {
        ActorHelper.CreateLocalPlayer(MyPlayerInfo.Instance().ID, m_LevelConfig.Entry[0],
            Quaternion.AngleAxis(m_LevelConfig.EntryYaw[0], Vector3.up));
    }

    public virtual void SpawnRemotePlayers()
    {
        foreach (PlayerInfo player in PlayerInfoManager.Instance().Dict.Values)
        {
            if (player.IsLeaved)
            {
                continue;
            }
            _SpawnRemotePlayer(player);
        }
    }

    /// <summary>
    /// Spawns the monsters the server listed for this level before it was entered and that still live.
    /// </summary>
    public virtual void SpawnMonsters()
    {
        foreach (BasicMonsterInfo info in MonsterSpawner.ms_dictBasicMonsterInfo.Values)
        {
            if (info.isToBorn || info.monsterHp == 0 || ActorManager.Instance().GetMonster(info.monsterInsID) != null)
            {
                continue;
            }
            Vector3 pos = new Vector3(info.monsterPosX * 0.01f, info.monsterPosY * 0.01f, info.monsterPosZ * 0.01f);
            MonsterSpawner.SpawnMonster((int)info.monsterTypeID, info.monsterInsID, pos, Quaternion.identity, 9999,
                (int)info.monsterRegion, 0, false, (int)info.monsterHp, (int)info.maxMonsterHp, false);
        }
    }

    /// <summary>
    /// iTeamID -1 keeps the player's own team. The player's fighting pet comes with him (a player made
    /// again keeps the pet he had).
    /// </summary>
    public virtual void OnLocalPlayerCreated(Actor actor, int iTeamID = -1)
    {
        actor.ActorData.TeamID = iTeamID == -1 ? MyPlayerInfo.Instance().TeamID : iTeamID;
        MyPlayerInfo info = MyPlayerInfo.Instance();
        Pet pet = ActorManager.Instance().GetPet(info.PetInstID);
        if (pet != null)
        {
            pet.Master = actor;
        }
        else if (info.PetData != null && info.PetData.cfg != null && info.PetInstID != 0)
        {
            ActorHelper.CreatePet(info.PetInstID, info.PetData, actor as LocalPlayer);
        }
    }

    public virtual void OnRemotePlayerCreated(Actor actor, int iTeamID = -1)
    {
        actor.ActorData.TeamID = iTeamID == -1 ? _GetTeamID(actor) : iTeamID;
    }

    public virtual void OnPlayerVariantCreated(Actor actor, int iTeamID = -1)
    {
        actor.ActorData.TeamID = iTeamID == -1 ? MyPlayerInfo.Instance().TeamID : iTeamID;
    }

    public virtual void OnRemoteVarianteated(Actor actor, int iTeamID = -1)
    {
        actor.ActorData.TeamID = iTeamID == -1 ? _GetTeamID(actor) : iTeamID;
    }

    public virtual void OnPlayerInited(Actor actor)
    {
        initplayerlist[actor.ID] = actor;
    }

    public virtual void OnPetInited(Actor actor)
    {
    }

    /// <summary>
    /// The local player's death opens the reborn screen.
    /// </summary>
    public virtual void OnActorDead(Actor actor)
    {
        if (actor.PlayerType == EPlayerType.Local && actor.ActorType == EActorType.Player)
        {
            ComponentSingleton<RebornUI>.Ins.Show();
            RefreshReboinUIInfo();
        }
    }

    /// <summary>
    /// A player came into the level: its info is kept and its actor spawned at its entry point.
    /// </summary>
    public virtual PlayerInfo HandleOnPlayerAppear(RemotePlayerInfo info, PetData petData, uint uiPetInstID)
    {
        PlayerInfo player = PlayerInfoManager.Instance().AddRemotePlayerInfo(info, 1.0f, petData);
        player.PetInstID = uiPetInstID;
        if (ActorManager.Instance().GetRemotePlayer(player.ID) == null)
        {
            _SpawnRemotePlayer(player);
        }
        return player;
    }

    /// <summary>
    /// A player left the level: its actor and pet go, and it is not spawned again.
    /// </summary>
    public virtual void HandleOnPlayerDisappear(uint uiPlayerID, bool bServer)
    {
        PlayerInfo info = PlayerInfoManager.Instance().GetPlayerInfo(uiPlayerID);
        if (info != null)
        {
            info.IsLeaved = true;
        }

        RemotePlayer player = ActorManager.Instance().GetRemotePlayer(uiPlayerID);
        if (player != null)
        {
            ActorManager.Instance().RemovePetByMaster(player);
            ActorManager.Instance().RemoveRemotePlayer(uiPlayerID);
        }
    }

    public virtual void HandleOnMonsterSpawned(Actor actor)
    {
    }

    /// <summary>
    /// The server's score of the finished copy; the level types with a clearing screen show it.
    /// </summary>
    public virtual void HandleOnMobileCopyScore(ref GlobalEvent.stLevelPrizeParam param)
    {
    }

    public virtual void OnLevelDone()
    {
    }

    /// <summary>
    /// The local player's auto fight uses skills only in the move-and-skill mode.
    /// </summary>
    protected void _UseNoSkillAutoFightAI(Actor actor)
    {
        if (actor.PlayerType == EPlayerType.Local)
        {
            actor.m_BlackBoard.SetBoolValue("Useskill", GameInfo.Instance().AutoFightType == E_AutoBattle_Type.AutoMoveAndSkill);
        }
    }

    /// <summary>
    /// A level with a rebirth time makes the reborn screen count down and rise free.
    /// </summary>
    protected void RefreshReboinUIInfo()
    {
        if (m_uiRebornTime > 0)
        {
            ComponentSingleton<RebornUI>.Ins.SetRebornType(E_RebornType.Union, m_uiRebornTime);
        }
    }

    /// <summary>
    /// A player stands at its own entry point (its place in the level's team).
    /// </summary>
    protected virtual void _SpawnRemotePlayer(PlayerInfo player)
    {
        int iEntry = player.Entry < m_LevelConfig.Entry.Length ? player.Entry : 0;
        ActorHelper.CreateRemotePlayer(player.ID, m_LevelConfig.Entry[iEntry],
            Quaternion.AngleAxis(m_LevelConfig.EntryYaw[iEntry], Vector3.up),
            player.IsRobot ? "AIRemotePlayer" : "RemotePlayer");
    }

    static int _GetTeamID(Actor actor)
    {
        PlayerInfo info = PlayerInfoManager.Instance().GetPlayerInfo(actor.ID);
        return info != null ? info.TeamID : actor.ActorData.TeamID;
    }
}
