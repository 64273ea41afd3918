/*
 * Runs the in-level play state: entering it wires handlers onto the global, GUI and gameplay event
 * hubs, builds a level-type policy and spawns players and monsters, and leaving it removes those
 * same handlers and clears every shared manager it touched. Between the two, Update advances the
 * timers, the tasks, the policy and the QTE handler, starts the level once the level object
 * reports its start call, and hides the loading screen on a timeout. The event handlers turn sync
 * events for moves, skills, hurts, drops, pickups and rebirths into calls on actors found through
 * ActorManager. Drops go through delayed coroutines that record the spawned items in a shared UID
 * dictionary, and pickups and timeouts take them back out. The static instance is set on entry and
 * cleared on exit, and the coroutines check it so that they do nothing after the state has ended.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Message = System.Collections.Hashtable;

/// <summary>
/// A game state object; OnEnter must run before Update, and OnExit undoes what OnEnter registered.
/// </summary>
public class GameStatePlay : GameStateBase
{
    /// <summary>
    /// Taken from the OnEnter parameter with an as-cast. Its Type selects the policy and decides
    /// what several handlers do, and GetLevelType returns Unknow while it is null.
    /// </summary>
    private LevelConfig m_LevelConfig = null;
    /// <summary>
    /// Reset in OnEnter and grown by Time.deltaTime each Update. It drives the 5-second
    /// loading-screen timeout and, together with m_iFrameCount, the FPS figure stored in OnExit.
    /// </summary>
    private float m_fTimeElapsed = 0.0f;
    private int m_iFrameCount = 0;
    /// <summary>
    /// Chosen by _CreateGamePolicy from the level type and null for any type not listed there;
    /// Update skips everything after the policy step while it is null.
    /// </summary>
    private GamePolicyBase m_GamePolicy = null;
    private bool m_bOrigHighQuality = false;
    /// <summary>
    /// Rebuilt from each draw-card result that carries unpicked items; set to null on exit.
    /// </summary>
    private List<UIItem> m_bossUnPickedItem;
    /// <summary>
    /// Boss drops gathered in PVE levels. A new list is started when a boss with a different config
    /// ID drops, so the drops of one boss accumulate across several drop events.
    /// </summary>
    private List<UIItem> m_bossDropItems;
    /// <summary>
    /// Ground items keyed by item UID. Entries are added by _DelayDrop once the object has spawned
    /// and removed by _RemovePickabelItem on pickup or timeout.
    /// </summary>
    private Dictionary<ulong, PickableItem> m_PickableItems = new Dictionary<ulong, PickableItem>();
    /// <summary>
    /// UIDs that were removed before their delayed drop spawned; _DelayDrop checks this list so
    /// that such an item is never created.
    /// </summary>
    private List<ulong> m_listRemoveItemList = new List<ulong>();
    /// <summary>
    /// Config ID of the boss whose drops m_bossDropItems holds; -1 means none, and OnExit restores
    /// -1.
    /// </summary>
    private int lastdropBossId = -1;
    public GamePolicyBase GamePolicy
    {
        get { return m_GamePolicy; }
    }

    /// <summary>
    /// Returns null for a missing or empty list, otherwise a new array, so callers cannot add or
    /// remove entries of the list through it, though the UIItem objects are shared.
    /// </summary>
    public UIItem[] bossDropItems
    {
        get
        {
            if (m_bossDropItems == null || m_bossDropItems.Count == 0)
            {
                return null;
            }

            return m_bossDropItems.ToArray();
        }
    }

    /// <summary>
    /// Same contract as bossDropItems: null when there is nothing, otherwise a fresh array of the
    /// unpicked boss items.
    /// </summary>
    public UIItem[] bossUnpickedItems
    {
        get
        {
            if (m_bossUnPickedItem == null || m_bossUnPickedItem.Count == 0)
            {
                return null;
            }

            return m_bossUnPickedItem.ToArray();
        }
    }

    /// <summary>
    /// Non-null only between OnEnter and OnExit. Delayed coroutines test it to find out whether the
    /// play state is still running.
    /// </summary>
    private static GameStatePlay ms_Instance = null;

    public static GameStatePlay Instance()
    {
        return ms_Instance;
    }

    public float TimeElapsed
    {
        get { return m_fTimeElapsed; }
    }


    public override EGameState GetGameState()
    {
        return EGameState.Play;
    }

    /// <summary>
    /// Registers handlers, builds the policy and spawns the actors, in that order, so the handlers
    /// are in place before the policy's spawns raise their events.
    /// </summary>
    public override void OnEnter(object param)
    {
        // Set first, so that any handler or coroutine triggered during entry already sees an
        // active play state.
        GameStatePlay.ms_Instance = this;
        if (GameDirector.Instance())
            GameDirector.Instance().JoystickSimCursor = false;
        // Null when the parameter is not a LevelConfig; the rest of entry reads this field
        // directly.
        m_LevelConfig = param as LevelConfig;
        m_fTimeElapsed = 0.0f;
        m_iFrameCount = 0;
        // Builds the static drop offsets only the first time any play state is entered.
        _InitDropOffset();

        //默认不在桥城
        MyPlayerInfo.Instance().IsInCity = false;

        // Every handler added here has a matching removal in OnExit. Without it the handler would
        // stay on a singleton event after the state ends, and re-entering would add it a second
        // time.
        GlobalEvent.Instance().OnSwitchLevel += HandleOnSwitchLevel;
        GlobalEvent.Instance().OnTimeAndStarNotify += HandleOnTimeAndStarNotify;
        GlobalEvent.Instance().OnRebirthResult += HandleOnRebirthResult;
        GlobalEvent.Instance().OnMobileCopyScore += HandleOnMobileCopyScore;

        GUIGlobalEventHandler.Instance().OnConfirmReborn += HandleOnConfirmReborn;
        GUIGlobalEventHandler.Instance().OnExitLevelAfterDead += HandleOnExitLevelAfterDead;
        GUIGlobalEventHandler.Instance().OnExitLevel += HandleOnExitLevel;
        GUIGlobalEventHandler.Instance().OnLevelClearingGetRewards += HandleOnLevelClearingGetRewards;
        GUIGlobalEventHandler.Instance().OnAutoBattleClick += HandleOnAutoBattleClick;
        GUIGlobalEventHandler.Instance().OnPullbackPet += this.GameStatePlay_OnPullbackPet;

        GamePlayEvent.Instance().OnPlayerCreated += HandleOnPlayerCreated;
        GamePlayEvent.Instance().OnPlayerVariantCreatedHandler += HandleOnPlayerVariantCreated;
        GamePlayEvent.Instance().OnMonsterSpawned += HandleOnMonsterSpawned;
        GamePlayEvent.Instance().OnActorDead += HandleOnActorDead;
        GamePlayEvent.Instance().OnDropPickableItems += HandleOnDropPickableItems;
        GamePlayEvent.Instance().OnPickItem += HandleOnPickItem;
        GamePlayEvent.Instance().OnAddExp += HandleOnAddExp;
        GamePlayEvent.Instance().OnSyncMPChange += HandleOnSyncMPChange;
        GamePlayEvent.Instance().OnAddMoney += HandleOnAddMoney;
        GamePlayEvent.Instance().OnTimeOutPickableItems += HandleOnTimeOutPickableItems;
        GamePlayEvent.Instance().OnRefreshReviveCoin += HandleOnRefreshReviveCoin;


        GamePlayEvent.Instance().OnSyncPlayerMove += HandleOnSyncPlayerMove;
        GamePlayEvent.Instance().OnCopyMoveInfoCheckRstHandler += HandleOnCopyMoveInfoCheckRstHandler;

        GamePlayEvent.Instance().OnSyncUseSkill += HandleOnSyncUseSkill;
        GamePlayEvent.Instance().OnSyncHurtInfo += HandleOnSyncHurtInfo;
        GamePlayEvent.Instance().OnMonsterFirstVisibled += HandleOnMonsterFirstVisibled;
        GamePlayEvent.Instance().OnSyncSelectEnemy += HandleOnSyncSelectEnemy;
        GamePlayEvent.Instance().OnSyncTeleport += HandleOnSyncTeleport;
        GamePlayEvent.Instance().OnSyncSpawnMonster += HandleOnSyncSpawnMonster;
        GamePlayEvent.Instance().OnPlayerDisappear += HandleOnPlayerDisappear;
        GamePlayEvent.Instance().OnPlayerAppear += HandleOnPlayerAppear;
        GamePlayEvent.Instance().OnSyncVariant += HandleOnSyncVariant;

        GamePlayEvent.Instance().OnNewLogicSkillRst += HandleOnNewLogicSkillRst;
        GamePlayEvent.Instance().OnClearingDrawACardRst += HandleOnClearingDrawACardRst;

        // Empties the actor registry before the policy is created, so only actors created from
        // here on are handled.
        ActorManager.Instance().Clear();

        // The policy is created and entered before the monster loop and the spawn calls below,
        // which therefore see what its OnEnter set up.
        m_GamePolicy = _CreateGamePolicy(m_LevelConfig);
        if (null != m_GamePolicy)
        {
            m_GamePolicy.OnEnter();
        }
        //初始化Minimap xy轴的偏移
        GUIGlobalEvent.Instance().SetMiniMap(m_LevelConfig.ID, null);


        // Adds minimap markers for monsters already registered; monsters whose config marks them
        // as items get a marker but no enemy indicator.
        foreach (Monster monster in ActorManager.Instance().Monsters.Values)
        {
            if (null != monster.Transform)
            {
                GUIGlobalEvent.Instance().AddMiniMapMonster(monster.Transform, GetActorType(monster));
                if (!monster.MonsterCfg.Isitem)
                    ComponentSingleton<BattleHUDUI>.Ins.ShowEnemyIndicator(Camera.main, monster.ID, monster.Transform);
            }
        }
        // Spawn order is local player, then remote players, then monsters; each spawn raises the
        // created or spawned events handled further down.
        m_GamePolicy.SpawnLoalPlayer();
        m_GamePolicy.SpawnRemotePlayers();
        m_GamePolicy.SpawnMonsters();


        MyPlayerInfo player = MyPlayerInfo.Instance();
        GUIGlobalEvent.Instance().RefreshHeroInfo((E_JOB_TYPE)MyPlayerInfo.Instance().JobType, player.Name, player.Level);
        // Without the asset property the coin and crystal displays are not refreshed on entry.
        if (player.MyAssetProperty != null)
        {
            GUIGlobalEvent.Instance().RefreshCoin(player.MyAssetProperty.gold);
            GUIGlobalEvent.Instance().RefreshBlueCrystal(player.MyAssetProperty.blue_crystal);
            GUIGlobalEvent.Instance().RefreshRedCrystal(player.MyAssetProperty.red_crystal);
        }


        // The voice array is indexed by job type, and the bounds check skips playback instead of
        // throwing; for example job 2 plays entry 2 of a three-entry array, and plays nothing with
        // a two-entry array.
        if (m_LevelConfig.BeginVoice != null && player.JobType < m_LevelConfig.BeginVoice.Length)
        {
            BattleHelper.PlayVoice(m_LevelConfig.BeginVoice[player.JobType]);
        }

        GameInfo.Instance().FootstepSFX = m_LevelConfig.FootstepSFX;

        // Paired with TaskHandler.Update in Update and TaskHandler.OnExit in OnExit.
        TaskHandler.Instance().OnEnter();

        {
            // Records the client's high-quality setting as it stood on entry.
            m_bOrigHighQuality = TSingleton<ClientSpaceInfo>.Instance().IsHighQuality();
        }

        // Lets Update run the one-time level start once the level object reports its start call.
        m_bLevelStarted = false;
    }

    /// <summary>
    /// Measures the navmesh path between two reported positions and sends its length back in
    /// hundredths of a unit.
    /// </summary>
    private void HandleOnCopyMoveInfoCheckRstHandler(PosInMsg_CSharp startPos, PosInMsg_CSharp endPos, ulong toCheckPlayerID, uint toCheckIndex)
    {
        // The path object is shared between checks, so corners left from the previous check are
        // cleared first.
        checkPath.ClearCorners();
        Vector3 vStart = new Vector3(startPos.intX * 0.01f, startPos.intY * 0.01f, startPos.intZ * 0.01f);
        Vector3 vEnd = new Vector3(endPos.intX * 0.01f, endPos.intY * 0.01f, endPos.intZ * 0.01f);
        // The area mask 1 limits the path to the first navmesh area only. The start and end points
        // are converted from hundredths of a unit.
        UnityEngine.NavMesh.CalculatePath(vStart, vEnd, 1, checkPath);
        // Sums each segment between consecutive corners, the last corner having no successor.
        // Corners (0,0,0), (3,0,0) and (3,0,4) give 3 + 4 = 7, sent as 700; a path with no corners
        // gives 0.
        float fPathLength = 0.0f;
        if (checkPath != null && checkPath.corners != null)
        {
            for (int i = 0; i < checkPath.corners.Length; ++i)
            {
                if (i + 1 < checkPath.corners.Length)
                {
                    fPathLength += Vector3.Distance(checkPath.corners[i], checkPath.corners[i + 1]);
                }
            }
        }
        // The uint cast truncates, so a length of 7.0049 is sent as 700.
        NetworkProxy.SendCopyMoveInfoCheckResult(startPos, endPos, toCheckPlayerID, toCheckIndex, (uint)(fPathLength * 100.0f));
    }

    /// <summary>
    /// One path instance reused by every move check.
    /// </summary>
    private UnityEngine.NavMeshPath checkPath = new UnityEngine.NavMeshPath();

    /// <summary>
    /// Moves the local player's pet to a spot computed from the player and replays its Born state;
    /// it does nothing when there is no local player or no pet.
    /// </summary>
    void GameStatePlay_OnPullbackPet()
    {
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        if (player)
        {
            Vector3 newPlayerPt = ActorHelper.GetPetNewPos(player);
            Pet pet = ActorManager.Instance().GetPetByMaster(player);
            if (pet)
            {
                pet.OnTeleport(newPlayerPt);
                pet.ChangeState(EActorState.Born);
            }
        }
    }

    /// <summary>
    /// Waits until the end of the current frame before writing the quality flag into the client
    /// settings.
    /// </summary>
    private IEnumerator _DelaySetQuality(bool bHighQuality)
    {
        yield return new WaitForEndOfFrame();
        TSingleton<ClientSpaceInfo>.Instance().Set(bHighQuality, EClientSpacePos.HighQuality);
    }

    /// <summary>
    /// Applies a server MP change to the local player. A negative change subtracts its magnitude
    /// and passes the current value, so -20 with 80 calls SubtractMP(20, 80); a positive change
    /// adds and then overwrites MP with the server value, so +15 with 95 ends at 95; zero does
    /// nothing.
    /// </summary>
    void HandleOnSyncMPChange(int iChangeValue, uint uiCurrValue)
    {
        if (!ActorManager.Instance().LocalPlayer)
        {
            return;
        }

        if (iChangeValue < 0)
        {
            ActorManager.Instance().LocalPlayer.SubtractMP(-iChangeValue, (int)uiCurrValue);
        }
        else if (iChangeValue > 0)
        {
            ActorManager.Instance().LocalPlayer.AddMP(iChangeValue);
            ActorManager.Instance().LocalPlayer.ActorData.MP = (int)uiCurrValue;
        }
    }

    /// <summary>
    /// Handles a skill result in server-controlled levels only. The user is looked up directly, or
    /// through its clone master when the message flags a shadow.
    /// </summary>
    void HandleOnNewLogicSkillRst(GCNewLogicSkillRst msg)
    {
        if (!GameInfo.Instance().IsServerControl)
        {
            Logger.LogError("Should not receive NewLogic msg in not ServerContol level.");
            return;
        }
        Actor actor = null;
        if (msg.isSkillUserShadow == false)
        {
            actor = ActorManager.Instance().FindActor(msg.skillUserID);
        }
        else
        {
            actor = ActorManager.Instance().FindActorByCloneMaster(msg.skillUserID);
        }

        if (actor == null)
        {
            return;
        }
        

        // When this client runs the actor's skills, only a failure matters: the skill is broken,
        // and a failed burst skill also strips the actor's good buffs.
        if (AIHelper.ShouldHandleUseSkill(actor))
        {
            if (!msg.isSucceed)
            {
                actor.ActorEvent.BreakSkill(msg.skillTypeID);
                ReactSkillConfig skillConfig = SkillConfigManager.Instance().GetSkillConfig(msg.skillTypeID);
                if (skillConfig != null && skillConfig.IsBurstSkill)
                {
                    actor.BuffHandler.RemoveAllGoodBuff();
                    // Looks for an actor linked to this one as clone master; if it is an
                    // AIRemotePlayer its CloneDuration is set to 0.001.
                    Actor originalActor = ActorManager.Instance().FindActorByCloneMaster(actor.ID);

                    if (originalActor)
                    {
                        AIRemotePlayer aiPlayer = originalActor as AIRemotePlayer;
                        if (aiPlayer)
                        {
                            aiPlayer.CloneDuration = 0.001f;
                        }
                    }
                }
            }
        }
        else
        {
            // For actors this client does not drive, the server result is replayed as a synced
            // skill use. The position arrives in hundredths and the yaw as a 0 to 65535 fraction
            // of a turn, so 16384 becomes about 90 degrees.
            Vector3 pos = new Vector3(msg.moveInfo.stPt.vecX * 0.01f, msg.moveInfo.stPt.vecY * 0.01f, msg.moveInfo.stPt.vecZ * 0.01f);
            float fYaw = (msg.moveInfo.direction / 65535.0f) * 360.0f;
            actor.ActorData.MP = (int)msg.skillUsersMP;
            HandleOnSyncUseSkill(actor.ID, msg.skillTypeID, msg.sectionID, pos, fYaw);
        }
    }

    /// <summary>
    /// Cycles the auto-fight mode Inacitve, then AutoMoveNotSkill, then AutoMoveAndSkill, then
    /// Inacitve again; any other stored value also goes to Inacitve. The new mode is written to
    /// GameInfo and returned.
    /// </summary>
    E_AutoBattle_Type _SelectNextAutoFightType()
    {
        if (GameInfo.Instance().AutoFightType == E_AutoBattle_Type.Inacitve)
        {
            GameInfo.Instance().AutoFightType = E_AutoBattle_Type.AutoMoveNotSkill;
        }
        else if (GameInfo.Instance().AutoFightType == E_AutoBattle_Type.AutoMoveNotSkill)
        {
            GameInfo.Instance().AutoFightType = E_AutoBattle_Type.AutoMoveAndSkill;
        }
        else
        {
            GameInfo.Instance().AutoFightType = E_AutoBattle_Type.Inacitve;
        }
        return GameInfo.Instance().AutoFightType;
    }

    /// <summary>
    /// Advances the auto-fight mode and applies it to whatever the player controls: the local
    /// player if one exists, otherwise the locally controlled actor, which is switched only when it
    /// is a LocalMonster or a LocalPet.
    /// </summary>
    void HandleOnAutoBattleClick()
    {
        E_AutoBattle_Type eCurSelected = _SelectNextAutoFightType();
        Actor actor = null;

        if (ActorManager.Instance().LocalPlayer)
        {
            // Inacitve maps to manual control and the two auto modes to auto control.
            ActorManager.Instance().LocalPlayer.SwitchCtrlType(eCurSelected == E_AutoBattle_Type.Inacitve ? ELocalCtrlType.Manual : ELocalCtrlType.Auto);
            actor = ActorManager.Instance().LocalPlayer;
        }
        else
        {
            actor = ActorManager.Instance().GetLocalControlPlayer();

            LocalMonster monster = actor as LocalMonster;
            LocalPet pet = actor as LocalPet;
            if (monster)
            {
                monster.SwitchCtrlType(eCurSelected == E_AutoBattle_Type.Inacitve ? ELocalCtrlType.Manual : ELocalCtrlType.Auto);
            }
            else if (pet)
            {
                pet.SwitchCtrlType(eCurSelected == E_AutoBattle_Type.Inacitve ? ELocalCtrlType.Manual : ELocalCtrlType.Auto);
            }
        }
        // The button is refreshed even when no controllable actor was found.
        GUIGlobalEvent.Instance().SetAutoBtnState(true, eCurSelected);

        // The blackboard flag "Useskill" is true only in AutoMoveAndSkill; both other modes clear
        // it.
        if (actor)
        {
            if (eCurSelected == E_AutoBattle_Type.Inacitve)
            {
                actor.m_BlackBoard.SetBoolValue("Useskill", false);
            }
            else if (eCurSelected == E_AutoBattle_Type.AutoMoveNotSkill)
            {
                actor.m_BlackBoard.SetBoolValue("Useskill", false);
            }
            else if (eCurSelected == E_AutoBattle_Type.AutoMoveAndSkill)
            {
                actor.m_BlackBoard.SetBoolValue("Useskill", true);
            }
        }
    }

    /// <summary>
    /// Forwards to the policy; without a policy the appearance is ignored.
    /// </summary>
    void HandleOnPlayerAppear(RemotePlayerInfo info, PetData petData, uint uiPetInstID)
    {
        if (null != m_GamePolicy)
        {
            m_GamePolicy.HandleOnPlayerAppear(info, petData, uiPetInstID);
        }
    }

    /// <summary>
    /// Variant data is handed straight to VariantManager, whatever the level type.
    /// </summary>
    void HandleOnSyncVariant(uint uiActor, uint transLasttime, TransTgtInfo transtgtinfo)
    {
        VariantManager.Instance().AddVariant(uiActor, transLasttime, transtgtinfo);
    }

    /// <summary>
    /// Forwards to the policy; without a policy the disappearance is ignored.
    /// </summary>
    void HandleOnPlayerDisappear(uint uiPlayerID, bool bServer)
    {
        if (null != m_GamePolicy)
        {
            m_GamePolicy.HandleOnPlayerDisappear(uiPlayerID, bServer);
        }
    }

    /// <summary>
    /// Spawns a server-announced monster with the given instance ID and HP values, passing false as
    /// the last argument.
    /// </summary>
    void HandleOnSyncSpawnMonster(int iCfgID, uint uiInstID, Vector3 pos, Quaternion rot,
		int iTeam, int iRegion, int iMark, bool bSpawnAnim, int iCurrHP, int iMaxHP)
    {
        MonsterSpawner.SpawnMonster(iCfgID, uiInstID, pos, rot, iTeam, iRegion, iMark, bSpawnAnim, iCurrHP, iMaxHP, false);
    }

    /// <summary>
    /// Only remote players are teleported here; an unknown ID is logged and dropped.
    /// </summary>
    void HandleOnSyncTeleport(uint uiActor, Vector3 position)
    {
        RemotePlayer player = ActorManager.Instance().GetRemotePlayer(uiActor);
        if (player == null)
        {
            Logger.LogWarning("Failed to find remote player to sync teleport:" + uiActor);
            return;
        }
        player.OnTeleport(position);
    }

    /// <summary>
    /// Unknown monster IDs are ignored.
    /// </summary>
    void HandleOnMonsterFirstVisibled(uint uiMonsterID)
    {
        Monster monster = ActorManager.Instance().GetMonster(uiMonsterID);
        if (monster != null)
        {
            monster.FirstVisibled();
        }
    }

    /// <summary>
    /// Falls back to Unknow while no level config is held.
    /// </summary>
    public ELevelType GetLevelType()
    {
        if (m_LevelConfig != null)
        {
            return m_LevelConfig.Type;
        }
        return ELevelType.Unknow;
    }

    /// <summary>
    /// Maps each level type to its policy; PVP and LocalPvp share one policy, and any unlisted type
    /// yields null. Each policy receives the m_LevelConfig field, which OnEnter has already set to
    /// the same object it passes in.
    /// </summary>
    private GamePolicyBase _CreateGamePolicy(LevelConfig levelCfg)
    {
        if (levelCfg.Type == ELevelType.PVE)
        {
            return new GamePolicyPVE(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.TowerPVE)
        {
            return new GamePolicyTowerPVE(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.AutoPVP)
        {
            return new GamePolicyAutoPVP(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.PVP || levelCfg.Type == ELevelType.LocalPvp)
        {
            return new GamePolicyPVP(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.City)
        {
            return new GamePolicyCity(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.Abyss)
        {
            return new GamePolicyAbyss(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.UnionBoss)
        {
            return new GamePolicyUnionBoss(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.DungeonBoss)
        {
            return new GamePolicyDungeonBoss(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.Newbie)
        {
            return new GamePolicyNewbie(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.WorldBoss)
        {
            return new GamePolicyWorldBoss(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.DevilSquare)
        {
            return new GamePolicyDevilSquare(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.PetSoul)
        {
            return new GamePolicyPetSoul(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.BloodCastle)
        {
            return new GamePolicyBloodCastle(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.UnionFight)
        {
            return new GamePolicyUnionFight(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.GoldenCastle)
        {
            return new GamePolicyGoldenCastle(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.Escort)
        {
            return new GamePolicyEscort(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.CrystalLand)
        {
            return new GamePolicyCrystalLand(m_LevelConfig);
        }
        else if (levelCfg.Type == ELevelType.SacredRuins)
        {
            return new GamePolicySacredRuins(m_LevelConfig);
        }

        return null;
    }

    /// <summary>
    /// Actors of type LocalUI are ignored. The local player goes to the policy's local hook and is
    /// remembered in m_LocalActor, and every other player goes to the remote hook; both receive -1
    /// as the second argument.
    /// </summary>
    void HandleOnPlayerCreated(Actor actor, bool bLocal)
    {
        if (actor.PlayerType == EPlayerType.LocalUI)
        {
            return;
        }
        else if (bLocal)
        {
            m_GamePolicy.OnLocalPlayerCreated(actor, -1);
            m_LocalActor = actor;
        }
        else
        {
            m_GamePolicy.OnRemotePlayerCreated(actor, -1);
        }
    }

    /// <summary>
    /// Same routing as HandleOnPlayerCreated, applied to variant actors.
    /// </summary>
    void HandleOnPlayerVariantCreated(Actor actor, bool bLocal)
    {
        if (actor.PlayerType == EPlayerType.LocalUI)
        {
            return;
        }
        if (bLocal)
        {
            m_GamePolicy.OnPlayerVariantCreated(actor, -1);
            m_LocalActor = actor;
        }
        else
        {
            m_GamePolicy.OnRemoteVarianteated(actor, -1);
        }
    }

    /// <summary>
    /// For monsters, removes the minimap marker and the enemy indicator first; a dead Boss or
    /// WorldBoss also refreshes the middle HP bar with zero HP. The policy hears about every death,
    /// monster or not.
    /// </summary>
    void HandleOnActorDead(Actor actor)
    {
        if (actor.ActorType == EActorType.Monster)
        {
            GUIGlobalEvent.Instance().RemoveMiniMapMonster(actor.Transform);

            ComponentSingleton<BattleHUDUI>.Ins.RemoveEnemyIndicator(actor.ID);

            Monster deadMonster = actor as Monster;
            EMonsterType eType = deadMonster.MonsterType;
            if (eType == EMonsterType.Boss || eType == EMonsterType.WorldBoss)
            {
                GUIGlobalEvent.Instance().RefreshMiddleHp(deadMonster.ID, 0, 0, deadMonster.ActorData.MaxHP,
                       deadMonster.MonsterCfg.Name, deadMonster.MonsterCfg.Level, deadMonster.MonsterType);
            }
        }
        m_GamePolicy.OnActorDead(actor);
    }

    /// <summary>
    /// Every spawned monster gets a minimap marker; GoldenCastle and Escort levels skip the enemy
    /// indicator.
    /// </summary>
    void HandleOnMonsterSpawned(Actor actor)
    {
        GUIGlobalEvent.Instance().AddMiniMapMonster(actor.Transform, GetActorType(actor));
        if (GameInfo.Instance().LevelType != ELevelType.GoldenCastle &&
            GameInfo.Instance().LevelType != ELevelType.Escort)
            ComponentSingleton<BattleHUDUI>.Ins.ShowEnemyIndicator(Camera.main, actor.ID, actor.Transform);
        if (m_GamePolicy != null)
        {
            m_GamePolicy.HandleOnMonsterSpawned(actor);
        }
    }

    /// <summary>
    /// Any actor on a team other than the player's is drawn as an enemy, and as a boss only when
    /// its config type is Boss, so a WorldBoss shows as a plain monster. Actors on the player's
    /// team show as team members.
    /// </summary>
    MinMapCtrl.E_Actor_Type GetActorType(Actor actor)
    {
        bool isMonster = MyPlayerInfo.Instance().TeamID != actor.ActorData.TeamID;

        if (isMonster)
        {
            Monster monster = actor as Monster;
            if (monster != null && monster.MonsterCfg.MonsterType == EMonsterType.Boss)
            {
                return MinMapCtrl.E_Actor_Type.Boss;
            }

            return MinMapCtrl.E_Actor_Type.Moster;
        }

        return MinMapCtrl.E_Actor_Type.Team;
    }

    /// <summary>
    /// Stores the server's current total rather than adding the delta: with 500 current and 50
    /// added, gold becomes 500.
    /// </summary>
    void HandleOnAddMoney(uint uiActorID, int iAddMoney, uint uiCurrMoney)
    {
        MyPlayerInfo.Instance().MyAssetProperty.gold = uiCurrMoney;

        GUIGlobalEvent.Instance().RefreshCoin(MyPlayerInfo.Instance().MyAssetProperty.gold);
    }

    /// <summary>
    /// Overwrites the revive-coin count with the reported value, whichever actor ID is given.
    /// </summary>
    void HandleOnRefreshReviveCoin(uint uiActorID, int iAddValue)
    {
        MyPlayerInfo.Instance().MyAssetProperty.reviveCoinNum = (uint)iAddValue;
    }

    /// <summary>
    /// Leaving is refused while the reconnector is connecting, and a message box says so.
    /// </summary>
    void HandleOnExitLevelAfterDead()
    {
        if (!TSingleton<Reconnector>.Instance().IsInConnect())
        {
            NetworkProxy.SendLeaveCopyRequest();
        }
        else
        {
            ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, "In connecting, can not exit.");
        }
    }

    /// <summary>
    /// A paid rebirth uses a revive coin from the bag when one is there and otherwise asks for a
    /// crystal-paid rebirth; a free rebirth sends the free type.
    /// </summary>
    void HandleOnConfirmReborn(bool bCost = true)
    {
        if (bCost)
        {
            UIItem crystalItem = BagManager.Instance().getItem((int)UIItem.REVIVECOIN);
            if (crystalItem != null)
            {
                NetworkProxy.SendUseItemRequest(crystalItem.itemMsgRef, (byte)crystalItem.Index, crystalItem.bagType);
            }
            else
            {
                NetworkProxy.SendRebirthRequest(ERebirthType.E_REBIRTH_USE_CRYSTAL);
            }
        }
        else
        {
            NetworkProxy.SendRebirthRequest(ERebirthType.E_REBIRTH_FREE);
        }
        // In server-controlled PVE the local player is moved to the current region's path flag
        // right after the request is sent, without waiting for the result.
        if (GameInfo.Instance().IsServerControl && GameInfo.Instance().LevelType == ELevelType.PVE 
            && ActorManager.Instance().LocalPlayer != null)
        {
            int iRegion = _Level.Instance().GetCurrentRegion();
            PathFlag pathFlag = PathFlag.GetPathFlag(iRegion);
            if (pathFlag != null)
            {
                ActorManager.Instance().LocalPlayer.OnTeleport(pathFlag.m_Transform.position);
            }
        }
    }

    /// <summary>
    /// The player's own ID is skipped because the local player moves itself; unknown IDs are
    /// dropped silently.
    /// </summary>
    void HandleOnSyncPlayerMove(uint uiPlayerID, Vector3 pos, float fYaw, float fSpeed)
    {
        if (MyPlayerInfo.Instance().ID == uiPlayerID)
        {
            return;
        }
        Actor actor = ActorManager.Instance().FindActor(uiPlayerID);

        if (actor != null)
        {
            actor.ActorEvent.SyncMove(pos, fYaw, fSpeed);
        }
    }

    /// <summary>
    /// Skips the player's own ID and any actor whose skills this client runs itself, so a skill use
    /// is not applied twice; unknown actors are logged.
    /// </summary>
    void HandleOnSyncUseSkill(uint uiActorID, uint uiSlot, uint uiSection, Vector3 pos, float fYaw)
    {
        if (MyPlayerInfo.Instance().ID == uiActorID)
        {
            return;
        }
        Actor actor = ActorManager.Instance().FindActor(uiActorID);

        if (AIHelper.ShouldHandleUseSkill(actor))
        {
            return;
        }

        if (actor != null)
        {
            actor.ActorEvent.SyncUseSkill(uiSlot, uiSection, pos, fYaw);
        }
        else
        {
            Logger.LogWarning("HandleOnUseSkill can not find actor:" + uiActorID,GetType());
        }
    }

    /// <summary>
    /// Applies a server hit to the defender; a missing defender aborts the hit, but a missing
    /// attacker does not.
    /// </summary>
    void HandleOnSyncHurtInfo(uint uiAttackerID, uint uiDefender, int iDamage, uint uiHP, ushort usHitState, float fYaw, int iFlag)
    {
        Actor defender = ActorManager.Instance().FindActor(uiDefender);
        Actor attacker = null;

        if (defender != null)
        {
            attacker = ActorManager.Instance().FindActor(uiAttackerID);
        }
        else
        {
            Logger.LogWarning("Failed to find defender in SyncHurtInfo:" + uiDefender);
            return;
        }

        bool bSkipHandle = AIHelper.ShouldHandleHurtInfo(attacker, defender);

        // The skip test only counts outside server-controlled levels; under server control every
        // hit is applied.
        if (!GameInfo.Instance().IsServerControl && bSkipHandle)
        {
            return;
        }
        

        // The hit direction is rebuilt as a rotation of fYaw degrees about the world up axis.
        Quaternion hitRot = Quaternion.AngleAxis(fYaw, Vector3.up);
        defender.ActorEvent.SyncHurtInfo(attacker, iDamage, uiHP, (EHitState)usHitState, hitRot, iFlag);

        // Points the attacker at the defender unless the attacker is locally controlled and
        // already has an enemy, so a locally chosen target is kept.
        if (attacker != null)
        {
            if (null == attacker.ActorData.Enemy || !attacker.LocalControl)
            {
                attacker.ActorData.Enemy = defender;
            }
        }
    }

    /// <summary>
    /// Sets a synced target only when both actors exist and this client does not pick targets for
    /// the actor itself.
    /// </summary>
    void HandleOnSyncSelectEnemy(uint uiActor, uint uiEnemy)
    {
        Actor actor = ActorManager.Instance().FindActor(uiActor);
        Actor enemyActor = ActorManager.Instance().FindActor(uiEnemy);
        if (actor != null && enemyActor != null)
        {
            if (!AIHelper.ShouldHandleEnemySelect(actor))
            {
                actor.ActorData.Enemy = enemyActor;
                
                if (actor.ActorType == EActorType.Monster)
                {
                    Monster monsterActor = actor as Monster;
                    // A monster shows the exclamation effect once, on its first synced target. The
                    // effect is parented to the monster so it follows it, and the flag stops it
                    // from playing again.
                    if (!monsterActor.HaveShowExcalmatory)
                    {
                        VFX vfx = BattleHelper.PlayVFX(GamePlayConfig.EXCLAMATION_VFX, 2.0f,
                            monsterActor.Transform.position + new Vector3(0.0f, monsterActor.ActorCfg.Height, 0.0f), monsterActor.Rotation);
                        if (vfx != null)
                        {
                            vfx.Transform.parent = monsterActor.Transform;
                        }
                        monsterActor.HaveShowExcalmatory = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A level switch is ignored while the reconnector is connecting; otherwise the director moves
    /// to the Loading state with the new level ID.
    /// </summary>
    void HandleOnSwitchLevel(int iLevelID)
    {
        Logger.Log("测试tester------HandleOnSwitchLevel.  iLevelID(1) ： " + iLevelID);
        if (TSingleton<Reconnector>.Instance().IsInConnect())
        {
            return;
        }
        Logger.Log("测试tester------HandleOnSwitchLevel.  iLevelID(2) ： " + iLevelID);

        GameDirector.Instance().ChangeGameState(EGameState.Loading, iLevelID);
    }

    /// <summary>
    /// For the player's own rebirth, first refreshes the blood-bottle data (resetting its price
    /// only when no coin was used) and fills HP and MP to their maxima.
    /// </summary>
    void HandleOnRebirthResult(uint uiActorID, bool bCoin)
    {
        Actor actor = ActorManager.Instance().FindActor(uiActorID);

        if(uiActorID == MyPlayerInfo.Instance().ID)
        {
            if (bCoin == false)
            {
                NetworkProxy.SendResetBloodBottlePriceReq();
            }
            NetworkProxy.SendUseBloodConditionReq();
            Helper.SetLocalPlayerMpHp(uiActorID, MyPlayerInfo.Instance().MaxHP, MyPlayerInfo.Instance().MaxMP);
        }
        // In BloodCastle, UnionFight and SacredRuins the handler stops here, so the actor is not
        // revived by this method in those levels.
        if (GetLevelType() == ELevelType.BloodCastle || GetLevelType() == ELevelType.UnionFight || GetLevelType() == ELevelType.SacredRuins)
        {
            return;
        }

        // Revives the actor, hides the reborn screen for the local player, and knocks back nearby
        // monsters when the local actor is not itself a monster.
        if (actor != null)
        {
            actor.Relife(bCoin);
            actor.ChangeState(EActorState.Relife);

            GUISFXHelper.PlaySFX(E_SfxType.tianshi_shouhushou);

            if (actor.PlayerType == EPlayerType.Local)
            {
                ComponentSingleton<RebornUI>.Ins.Hide();
            }
            if (actor.PlayerType == EPlayerType.Local && actor.ActorType != EActorType.Monster)
            {
                _HitBackMonsters(actor);
            }
        }
        else
        {
            Logger.LogWarning("Failed to find actor to relife:" + uiActorID);
        }
    }

    /// <summary>
    /// Knocks back every living monster within distance 10 of the revived actor, leaving bosses and
    /// world bosses alone.
    /// </summary>
    void _HitBackMonsters(Actor actor)
    {
        foreach (var item in ActorManager.Instance().Monsters)
        {
            Monster monster = item.Value;
            if (false == monster.IsAlive)
            {
                continue;
            }
            if (monster.MonsterType == EMonsterType.WorldBoss || monster.MonsterType == EMonsterType.Boss)
            {
                continue;
            }
            if (ActorHelper.SimpleDistance(actor, monster) < 10)
            {
                HitParam param = new HitParam();
                param.attacker = actor;
                param.bSycn = false;
                // The push points from the actor to the monster; if both stand at the same point
                // the normalized vector is zero.
                param.direction = monster.Position - actor.Position;
                param.direction.Normalize();
                param.eHitState = EHitState.HitBack;
                param.fHitDuration = 0.2f;
                param.fHitSpeed = 20.0f;
                param.bFromSkill = true;
                monster.ChangeState(EActorState.Hit, param);
                // The extra buff is added by the client only in levels the server does not
                // control.
                if (!GameInfo.Instance().IsServerControl)
                {
                    monster.BuffHandler.AddBuff(20012, actor);
                }
            }
        }
    }

    /// <summary>
    /// Passes the score data to the policy by reference, so the policy can change it in place.
    /// </summary>
    void HandleOnMobileCopyScore(ref GlobalEvent.stLevelPrizeParam param)
    {
        Logger.Log("### GameStatePlay HandleOnMobileCopyScore");
        m_GamePolicy.HandleOnMobileCopyScore(ref param);
    }

    /// <summary>
    /// Receives the time and star notification but does nothing with it.
    /// </summary>
    void HandleOnTimeAndStarNotify(uint uiPastTime, byte uiStarCount)
    {

    }
    /// <summary>
    /// Eight offsets on a ring at 2 units on x and z around a drop point, centre excluded. The
    /// array and its index are static, so they are shared by all drops and kept across levels.
    /// </summary>
    static Vector3[] DROP_OFFSET = null;
    static int ms_iDropOffsetIdx = 0;
    /// <summary>
    /// Builds the table once; later calls return at once.
    /// </summary>
    void _InitDropOffset()
    {
        if (DROP_OFFSET != null)
        {
            return;
        }
        DROP_OFFSET = new Vector3[8];
        float fDelta = 2;
		DROP_OFFSET[0] = new Vector3(-fDelta, 0, -fDelta);
		DROP_OFFSET[1] = new Vector3(-fDelta, 0, 0);
		DROP_OFFSET[2] = new Vector3(-fDelta, 0, fDelta);
		DROP_OFFSET[3] = new Vector3(0, 0, -fDelta);
		DROP_OFFSET[4] = new Vector3(0, 0, fDelta);
		DROP_OFFSET[5] = new Vector3(fDelta, 0, -fDelta);
		DROP_OFFSET[6] = new Vector3(fDelta, 0, 0);
		DROP_OFFSET[7] = new Vector3(fDelta, 0, fDelta);
    }



	/// <summary>
	/// An actor ID of 0 drops at the given position with no actor; a non-zero ID that cannot be
	/// found cancels the whole drop.
	/// </summary>
	void HandleOnDropPickableItems(uint uiActorID, MobilePickableItem[] arrItems, Vector3 pos)
    {
        Actor actor = null;

		if (uiActorID != 0) {
			actor = ActorManager.Instance().FindActor(uiActorID);
			if (actor == null)
			{
				Logger.LogWarning("Can not find actor to drop item:" + uiActorID);
				return;
			}
		}


        bool bIsBoss = false;
        // Only a Boss monster in a PVE level counts as a boss drop, and a new collection list
        // starts when its config ID differs from the last boss's.
        if(GetLevelType() == ELevelType.PVE && actor != null && actor.ActorType == EActorType.Monster)
        {
            Monster monster = (Monster)actor;
            if (monster.MonsterCfg.MonsterType == EMonsterType.Boss)
            {
                if (m_bossDropItems == null || lastdropBossId != monster.ActorCfg.ID)
                {
                    m_bossDropItems = new List<UIItem>();
                    lastdropBossId = monster.ActorCfg.ID;
                }
                 bIsBoss = true;
            }
        }

        // Under server control boss drops are both spawned on the ground and collected; in other
        // levels they are only collected.
        bool isCopyQte = GameInfo.Instance().IsServerControl;
        for (int i = 0; i < arrItems.Length; ++i)
        {
            MobilePickableItem item = arrItems[i];
            Logger.Log("接收物品数组 ： " + i + " itemType : " + item.resItemInfo.itemType + " num : " + item.resItemInfo.itemDurableOrNum);
            // An entry with a count of 0 ends the list, and any later entries are ignored.
            if (item.resItemInfo.itemDurableOrNum == 0)
            {
                break;
            }
            ItemConfig cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(item.resItemInfo.itemType);
            if (cfg == null)
            {
                continue;
            }

            if (!bIsBoss || isCopyQte)
            {
                string strAsset = _GetDropItemPrefab(cfg);
                if (actor != null)
                {
                    // Drops around an actor use the next shared offset; for example three drops
                    // starting at index 6 use offsets 6, 7 and then 0.
                    Vector3 offset = DROP_OFFSET[ms_iDropOffsetIdx++];
                    if (ms_iDropOffsetIdx >= 8)
                    {
                        ms_iDropOffsetIdx = 0;
                    }
                    // Each item appears 0.3 seconds after the one before it, so item 3 is delayed
                    // 0.9 seconds. Skipped entries still use up their slot, and the coroutine runs
                    // on GameDirector, so it can outlive this state.
                    GameDirector.Instance().StartCoroutine(_DelayDrop(i * 0.3f, strAsset, actor.Position + offset, item.resItemInfo));
                }
                else
                {
                    GameDirector.Instance().StartCoroutine(_DelayDrop(i * 0.3f, strAsset, pos, item.resItemInfo));
                }
            }
            
            if (bIsBoss)
            {
                UIItem copySaveItem = null;
                if (isCopyQte)
                {
                    // Under server control, items whose config type is 4 or more are merged by
                    // config ID, adding their counts, while lower types always get their own
                    // entry.
                    if ((int)cfg.type >= 4)
                    {
                        copySaveItem = m_bossDropItems.Find(x => x.Cfg.id == cfg.id);
                    }
                    if(copySaveItem ==null)
                    {
                        copySaveItem = new UIItem();
                        copySaveItem.Cfg = cfg;
                        copySaveItem.Level = item.resItemInfo.itemLev;
                        copySaveItem.Count = (int)item.resItemInfo.itemDurableOrNum;
                        Logger.Log("加入boss 掉落 - CopyQTE ： " + copySaveItem.Cfg.name + " Num :" + copySaveItem.Count);
                        m_bossDropItems.Add(copySaveItem);
                    }
                    else
                    {
                        copySaveItem.Count += (int)item.resItemInfo.itemDurableOrNum;
                    }
                }
                else
                {
                    copySaveItem = new UIItem();
                    copySaveItem.Cfg = cfg;
                    copySaveItem.Level = item.resItemInfo.itemLev;
                    copySaveItem.Count = (int)item.resItemInfo.itemDurableOrNum;
                    Logger.Log("加入boss 掉落 - Normal ： " + copySaveItem.Cfg.name + " Num :" + copySaveItem.Count);
                    m_bossDropItems.Add(copySaveItem);
                }
            }
        }

        // Takes the first entry's config and projects the drop position through the main camera's
        // viewport into the menu camera, with z zeroed, as the fly target.
        if (Helper.IsCanBuffDrop())
        {
            ItemConfig itemCfg = ItemConfigManager.Instance().GetItemConfigFromCSV(arrItems[0].resItemInfo.itemType);
            Vector3 v3_viewPos = Camera.main.WorldToViewportPoint(pos);
            v3_viewPos.z = 0;
            Vector3 buffRewardFlyTarget = MenuPlatform.Ins.m_MenuCamera.ViewportToWorldPoint(v3_viewPos);
            if (itemCfg != null)
            {
                UIItem buffItem = new UIItem()
                {
                    Cfg = itemCfg
                };
                GUIGlobalEvent.Instance().RefreshBuffDrop(buffItem, buffRewardFlyTarget);
            }
        }
    }

    /// <summary>
    /// After the delay, checks that the play state is still active, snaps the position onto the
    /// navmesh within 2 units when possible, and spawns and registers the item.
    /// </summary>
    IEnumerator _DelayDrop(float fDelay, string strPrefab, Vector3 pos, ItemInMsg_CSharp item)
    {
        yield return new WaitForSeconds(fDelay);
        if (ms_Instance != null)
        {
            UnityEngine.NavMeshHit hit;
            if (UnityEngine.NavMesh.SamplePosition(pos, out hit, 2.0f, UnityEngine.NavMesh.AllAreas))
            {
                pos = hit.position;
            }
            // A UID that was removed before the delay ran is not spawned, and a UID already on the
            // ground is logged as an error instead of being spawned twice.
            if (!m_listRemoveItemList.Contains(item.itemUID))
            {
                if (m_PickableItems.ContainsKey(item.itemUID))
                {
                    Logger.LogError("Same itemUID found:" + item.itemUID);
                }
                else
                {
                    PickableItem pickable = BattleHelper.CreatePickableItem(strPrefab, pos);
                    if (pickable != null)
                    {
                        // ItemInst is assigned before the dictionary key is read from
                        // pickable.ItemUID, and Init runs only after the item is registered.
                        pickable.ItemInst = item;
                        m_PickableItems.Add(pickable.ItemUID, pickable);
                        pickable.Init();
                        if (Helper.IsCanBuffDrop())
                        {
                            BuffDropIndicator(item, pickable.transform, (uint)pickable.ItemUID);
                        }
                    }
                    else
                    {
                        Logger.LogWarning("Drop item failed to find prefab" + strPrefab);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Shows an indicator with the buff's icon only for items used on pickup whose script_par1
    /// resolves to a buff config.
    /// </summary>
    void BuffDropIndicator(ItemInMsg_CSharp item, Transform buffTrans, uint itemUID)
    {
        ItemConfig config = ItemConfigManager.Instance().GetItemConfigFromCSV(item.itemType);
        if (config != null && config.is_pick_use)
        {
            BuffConfig buffConfig = BuffConfigManager.Instance().GetBuffConfig(config.script_par1);
            if (buffConfig != null)
            {
                ComponentSingleton<BattleHUDUI>.Ins.ShowPVPIndicator(Camera.main, itemUID, buffTrans, UIEnemyIndicator.E_INDICATOR_PVP_TYPE.BUFF, E_JOB_TYPE.ARCHER, buffConfig.m_Icon);
            }
        }
    }


    /// <summary>
    /// Looks up the item's config and returns its drop prefab path.
    /// </summary>
    public static string GetDropItemPrefab(uint uiItemID)
    {
        ItemConfig cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(uiItemID);
        return _GetDropItemPrefab(cfg);

    }

    /// <summary>
    /// Items with no drop model use the common drop prefab.
    /// </summary>
    protected static string _GetDropItemPrefab(ItemConfig cfg)
    {
        if (string.IsNullOrEmpty(cfg.drop_model))
        {
            return "Prefabs/DropItems/DropCommon";
        }

        return cfg.drop_model;
    }

    /// <summary>
    /// Adds the destination item to the bag only on a successful move from region 3 to region 2.
    /// The ground item is removed whether or not bSuccess is set, and its pick sound plays first if
    /// it has one.
    /// </summary>
    void HandleOnPickItem(bool bSuccess, int iRegionSrc, int iRegionDest,
        BagType eBagType, int iSlot, ItemInMsg_CSharp itemSrc, ItemInMsg_CSharp itemDest)
    {
        if (bSuccess && iRegionSrc == 3 && iRegionDest == 2)
        {
            BagManager.Instance().addItemToBag(eBagType, (uint)iSlot, itemDest);
        }
        if (m_PickableItems.ContainsKey(itemSrc.itemUID))
        {
            PickableItem item = m_PickableItems[itemSrc.itemUID];
            if (!string.IsNullOrEmpty(item.m_PickSFX))
            {
                BattleHelper.PlaySFX(item.m_PickSFX);
            }
            _RemovePickabelItem(itemSrc.itemUID);
        }
    }
    /// <summary>
    /// UID 0 is ignored. A registered item is taken out of the dictionary before it flies off or is
    /// released, so it cannot be removed twice.
    /// </summary>
    void _RemovePickabelItem(ulong ulID)
    {
        if (ulID == 0)
        {
            return;
        }
        if (m_PickableItems.ContainsKey(ulID))
        {
            PickableItem item = m_PickableItems[ulID];
            
            m_PickableItems.Remove(ulID);
            // Items with a config not used on pickup fly away from their position; items without a
            // config, or used on pickup, are released.
            if (item.m_Config!=null && !item.m_Config.is_pick_use)
            {
                PickableItemFly.OnStart(item, item.transform.position);
            }
            else
            {
                item.Release();
            }
        }
        else
        {
            // For an unregistered UID, every PickableItem in the scene is searched for a match,
            // and the UID is recorded so that a pending delayed drop does not spawn it later.
            PickableItem[] pickedItems = UnityEngine.Object.FindObjectsOfType<PickableItem>();
            if (pickedItems == null)
            {
                return;
            }
            foreach (var item in pickedItems)
            {
                if (item.ItemUID == ulID)
                {
                   
                    if (item.m_Config != null && !item.m_Config.is_pick_use)

                    {
                        PickableItemFly.OnStart(item, item.transform.position);
                    }
                    else
                    {
                        item.Release();
                    }
                }
            }
            
            m_listRemoveItemList.Add(ulID);
        }
    }

    /// <summary>
    /// Removes each timed-out item and its indicator, skipping UID 0.
    /// </summary>
    void HandleOnTimeOutPickableItems(MobilePickableItem[] items)
    {
        for (int i = 0; i < items.Length; ++i)
        {
            ItemInMsg_CSharp item = items[i].resItemInfo;
            if (item.itemUID == 0)
            {
                continue;
            }
            _RemovePickabelItem(item.itemUID);
            ComponentSingleton<BattleHUDUI>.Ins.RemovePVPIndicator((uint)item.itemUID);
        }
    }

    /// <summary>
    /// Adds experience through the actor and passes the server's current total; unknown actors are
    /// logged.
    /// </summary>
    void HandleOnAddExp(uint uiActorID, int iAddExp, uint uiCurrExp)
    {
        Actor actor = ActorManager.Instance().FindActor(uiActorID);
        if (actor != null)
        {
            actor.AddExp((uint)iAddExp, uiCurrExp);
        }
        else
        {
            Logger.LogWarning("Failed to find actor:" + uiActorID);
        }
    }

    /// <summary>
    /// PVE levels first send the assigned money and experience. BloodCastle stops through its event
    /// and DevilSquare forces its reward request; neither sends the leave request here, and all
    /// other levels do.
    /// </summary>
    void HandleOnExitLevel()
    {
        if (GetLevelType() == ELevelType.PVE)
        {
            TSingleton<LocalLevelDropManager>.Instance().SendAssignedMondyExpToServer();
        }

        if (GetLevelType() == ELevelType.BloodCastle)
        {
            GamePlayEvent.Instance().BloodCastleLevelStop();

            return;
        }
		else if(GetLevelType() == ELevelType.DevilSquare)
		{
			NetworkProxy.SendDevilSquareForceGetRewardReq();
			return;
		}
        NetworkProxy.SendLeaveCopyRequest();

    }

    /// <summary>
    /// The victory screen's rewards are taken: the level is left as its exit leaves it. The devil
    /// square's policy takes its own rewards (its lottery) and leaves, and a duel played on the
    /// auto-PVP screen goes back to town by its own policy.
    /// </summary>
    void HandleOnLevelClearingGetRewards()
    {
        if (GetLevelType() != ELevelType.DevilSquare && GetLevelType() != ELevelType.AutoPVP)
        {
            HandleOnExitLevel();
        }
    }

    /// <summary>
    /// Forwards level completion to the policy, if there is one.
    /// </summary>
    public void LeveDone()
    {
        if (null != m_GamePolicy)
        {
            m_GamePolicy.OnLevelDone();
        }
    }
    /// <summary>
    /// Guards the one-time level start in Update; reset in OnEnter.
    /// </summary>
    bool m_bLevelStarted = false;

    /// <summary>
    /// After the delay, and only if the play state is still active, plays one of the job's two
    /// victory voices; Random.Range(0, 2) on ints returns 0 or 1.
    /// </summary>
    public IEnumerator DelayPlayVictoryVoice(float fDelay)
    {
        yield return new WaitForSeconds(fDelay);
        if (Instance() != null)
        {
            E_JOB_TYPE eJob = (E_JOB_TYPE)MyPlayerInfo.Instance().JobType;
            JobConfig job = JobConfigManager.Instance().GetJobConfigByType(eJob);

            int iIdx = Random.Range(0, 2);
            if (iIdx == 0)
            {
                BattleHelper.PlayVoice(job.VoiceVictory1);
            }
            else
            {
                BattleHelper.PlayVoice(job.VoiceVictory2);
            }
        }
    }

    /// <summary>
    /// The local player or local variant most recently created.
    /// </summary>
    Actor m_LocalActor = null;

    /// <summary>
    /// Ticks the timers and shared systems each frame; when there is no policy, the level start and
    /// the loading-screen handling are skipped.
    /// </summary>
    public override void Update()
    {
        m_fTimeElapsed += Time.deltaTime;
        m_iFrameCount++;

        TaskHandler.Instance().Update();
        PickableItem.StaticUpdate();
        if (QTEHandler.Instance(false) != null)
        {
            QTEHandler.Instance().Update();
        }

        if (null != m_GamePolicy)
        {
            m_GamePolicy.Update();
        }
        if (m_GamePolicy == null)
        {
            return;
        }

        // Runs once the level object reports its start call: it applies the client settings, runs
        // the level's reactor and spawns the special monsters.
        if (!m_bLevelStarted && _Level.Instance() != null && _Level.Instance().IsStartCall)
        {
            m_bLevelStarted = true;

            TSingleton<ClientSpaceInfo>.Instance().ApplyAllSetting();

            // The particle flag is turned off in BloodCastle and DevilSquare, and in UnionFight
            // when more than three players are registered.
            if (m_LevelConfig.Type == ELevelType.BloodCastle ||
                m_LevelConfig.Type == ELevelType.DevilSquare ||
                (m_LevelConfig.Type == ELevelType.UnionFight && PlayerInfoManager.Instance().Dict.Count > 3))
            {
                NcParticleSystem.ms_EnablePS = false;
            }

            Logger.Log("_Level.Instance().RunReactor(). levelID: " + m_LevelConfig.ID);
            _Level.Instance().RunReactor();

            MonsterSpawner.SpawnSpecialMonsters();
        }

        if (ComponentSingleton<LoadingUI>.Ins.IsShowAndActive())
        {
            //隐藏Loading界面靠一个超时时间
            if (m_fTimeElapsed > 5.0f)
            {
                if (m_LevelConfig.Type != ELevelType.TowerPVE)
                {
                    Logger.LogError("Close LoadingUI by over time. level ID: " + m_LevelConfig.ID);
                }
                ComponentSingleton<LoadingUI>.Ins.Hide();
            }
            // The slider gets the bundle percent scaled to 0 to 1, so 45 becomes 0.45, and is
            // refreshed each frame while the loading screen shows.
            GUIGlobalEvent.Instance().RefreshLoadingSlider(AssetBundleDownloader.Instance().getPackLoadPercent() / 100.0f);
        }
    }

    /// <summary>
    /// Undoes OnEnter: clears actors, spawners, path flags, boss data and level coroutines, removes
    /// each handler that OnEnter added, and exits the policy and the task handler.
    /// </summary>
    public override void OnExit()
    {
        ActorManager.Instance().Clear();
        MonsterSpawner.GetAllMonsterSpawners().Clear();
        PathFlag.PathFlags.Clear();

        if (null != _Level.Instance())
        {
            _Level.Instance().StopAllCoroutines();
        }
        lastdropBossId = -1;
        m_bossDropItems = null;
        m_bossUnPickedItem = null;
        GameInfo.Instance().m_eLevelDiffcult = EMobileCopyDiffcult.ECopyDiffcultNormal;

        GlobalEvent.Instance().OnSwitchLevel -= HandleOnSwitchLevel;
        GlobalEvent.Instance().OnTimeAndStarNotify -= HandleOnTimeAndStarNotify;
        GlobalEvent.Instance().OnRebirthResult -= HandleOnRebirthResult;
        GlobalEvent.Instance().OnMobileCopyScore -= HandleOnMobileCopyScore;

        GUIGlobalEventHandler.Instance().OnConfirmReborn -= HandleOnConfirmReborn;
        GUIGlobalEventHandler.Instance().OnExitLevelAfterDead -= HandleOnExitLevelAfterDead;
        GUIGlobalEventHandler.Instance().OnExitLevel -= HandleOnExitLevel;
        GUIGlobalEventHandler.Instance().OnLevelClearingGetRewards -= HandleOnLevelClearingGetRewards;
        GUIGlobalEventHandler.Instance().OnAutoBattleClick -= HandleOnAutoBattleClick;
        GUIGlobalEventHandler.Instance().OnPullbackPet -= this.GameStatePlay_OnPullbackPet;

        GamePlayEvent.Instance().OnPlayerCreated -= HandleOnPlayerCreated;
        GamePlayEvent.Instance().OnPlayerVariantCreatedHandler -= HandleOnPlayerVariantCreated;
        GamePlayEvent.Instance().OnMonsterSpawned -= HandleOnMonsterSpawned;
        GamePlayEvent.Instance().OnActorDead -= HandleOnActorDead;
        GamePlayEvent.Instance().OnDropPickableItems -= HandleOnDropPickableItems;
        GamePlayEvent.Instance().OnPickItem -= HandleOnPickItem;
        GamePlayEvent.Instance().OnAddExp -= HandleOnAddExp;
        GamePlayEvent.Instance().OnSyncMPChange -= HandleOnSyncMPChange;
        GamePlayEvent.Instance().OnAddMoney -= HandleOnAddMoney;
        GamePlayEvent.Instance().OnTimeOutPickableItems -= HandleOnTimeOutPickableItems;
        GamePlayEvent.Instance().OnRefreshReviveCoin -= HandleOnRefreshReviveCoin;

        GamePlayEvent.Instance().OnSyncPlayerMove -= HandleOnSyncPlayerMove;
        GamePlayEvent.Instance().OnCopyMoveInfoCheckRstHandler -= HandleOnCopyMoveInfoCheckRstHandler;
        GamePlayEvent.Instance().OnSyncUseSkill -= HandleOnSyncUseSkill;
        GamePlayEvent.Instance().OnSyncHurtInfo -= HandleOnSyncHurtInfo;
        GamePlayEvent.Instance().OnSyncSelectEnemy -= HandleOnSyncSelectEnemy;
        GamePlayEvent.Instance().OnMonsterFirstVisibled -= HandleOnMonsterFirstVisibled;
        GamePlayEvent.Instance().OnSyncTeleport -= HandleOnSyncTeleport;
        GamePlayEvent.Instance().OnSyncSpawnMonster -= HandleOnSyncSpawnMonster;
        GamePlayEvent.Instance().OnPlayerDisappear -= HandleOnPlayerDisappear;
        GamePlayEvent.Instance().OnPlayerAppear -= HandleOnPlayerAppear;
        GamePlayEvent.Instance().OnNewLogicSkillRst -= HandleOnNewLogicSkillRst;
        GamePlayEvent.Instance().OnSyncVariant -= HandleOnSyncVariant;
        GamePlayEvent.Instance().OnClearingDrawACardRst -= HandleOnClearingDrawACardRst;


        if (null != m_GamePolicy)
        {
            // The policy exits after the handlers are removed, so no event reaches it during or
            // after its exit.
            m_GamePolicy.OnExit();
            m_GamePolicy = null;
        }
        
        TaskHandler.Instance().OnExit();
        if (ComponentSingleton<MSGBoxUI>.Ins.IsShowAndActive())
        {
            ComponentSingleton<MSGBoxUI>.Ins.Hide();
        }

        MenuPlatform.Ins.CloseAndCacheMenus(false);
        // Actors are cleared again after the policy exits, which also removes any the policy's
        // exit left behind.
        ActorManager.Instance().Clear();
        PlayerInfoManager.Instance().Clear();

        MyPlayerInfo.Instance().Buffs = null;

        MonsterSpawner.ms_dictBasicMonsterInfo.Clear();

        AudioController.StopAll();

        if (null != _Level.Instance())
        {
            _Level.Instance().StopAllCoroutines();
        }

        // Cleared late in exit; coroutines already running on GameDirector see null and do
        // nothing.
        GameStatePlay.ms_Instance = null;

        // In solo levels other than WorldBoss and UnionBoss, the FPS is frames over elapsed time,
        // so 1800 frames in 60 seconds gives 30; in all other cases it is fixed at 30.
        if (GameInfo.Instance().LevelType != ELevelType.WorldBoss 
            && GameInfo.Instance().LevelType != ELevelType.UnionBoss&&GameInfo.Instance().IsSolo)
            GameInfo.Instance().LastLevelFPS = m_iFrameCount / m_fTimeElapsed;
        else
            GameInfo.Instance().LastLevelFPS = 30;
    }



    /// <summary>
    /// A start marker (0) empties the item-popup queues and makes them skip queuing; any other
    /// value turns skipping back off.
    /// </summary>
    private void HandleOnClearingDrawACardRst(GCMobileRandPickEvent msg)
    {
        if(msg.randPickStOrEnd == 0)
        {
            ComponentSingleton<GetItemUI>.Ins.ClearAllQueues();
            ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = true;
        }
        else
        {
            ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = false;
        }
        

        // When unpicked items are sent, the list is rebuilt, skipping item type 0 and types with
        // no config; when none are sent, the previous list stays.
        if (msg.unpickedItems != null)
        {
            m_bossUnPickedItem = new List<UIItem>();
            for (int i = 0; i < msg.unpickedItems.Length; ++i)
            {
                MobilePickableItem item = msg.unpickedItems[i];
                if (item.resItemInfo.itemType == 0)
                {
                    continue;
                }

                ItemConfig cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(item.resItemInfo.itemType);
                if (cfg == null)
                {
                    continue;
                }

                UIItem uiItem = new UIItem();
                uiItem.Cfg = cfg;
                uiItem.Level = item.resItemInfo.itemLev;
                uiItem.Count = (int)item.resItemInfo.itemDurableOrNum;
                m_bossUnPickedItem.Add(uiItem);
                Logger.Log("Unpickitem : " + uiItem.Cfg.name + "  " + uiItem.Count);
            }
        }
    }
}
