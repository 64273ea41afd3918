using UnityEngine;

/// <summary>
/// A level's monster: made by a spawner from its MonsterConfig, it sleeps until the main camera sees
/// it or a fighter targets it (FirstVisibled), then shows its HUD and fights on AI. Its HP may come from the
/// server (InitCurrHP, InitMaxHP).
/// </summary>
[RequireComponent(typeof(NavMeshAgent))]
public class Monster : Actor
{
    /// <summary>
    /// Seconds between two AI decisions of a monster and the slots its AI casts from (0 to 3).
    /// </summary>
    private const float AI_THINK_TIME = 0.5f;
    private const int AI_SKILL_SLOTS = 3;

    public Monster()
    {
        m_eActorType = EActorType.Monster;
        m_bUpdate = false;
    }

    public MonsterConfig MonsterCfg { get; set; }

    public EMonsterType MonsterType
    {
        get { return MonsterCfg != null ? MonsterCfg.MonsterType : EMonsterType.Normal; }
    }

    public ESpecialMonsterType SpecialMonsterType { get; set; }

    /// <summary>
    /// HP given by the spawn (the server's); 0 or less keeps the HP from the properties.
    /// </summary>
    public int InitCurrHP { get; set; }

    public int InitMaxHP { get; set; }

    public MonsterSpawner Spawner { get; set; }

    /// <summary>
    /// The level region the monster belongs to, and its spawn mark.
    /// </summary>
    public int Region { get; set; }

    public int Mark { get; set; }

    /// <summary>
    /// Where the monster was (re)spawned; it patrols around it.
    /// </summary>
    public Vector3 InitPosition { get; set; }

    /// <summary>
    /// While set the monster's AI stands still (a world boss during a quiz).
    /// </summary>
    public bool AIPaused { get; set; }

    public bool HaveShowExcalmatory { get; set; }

    public bool InQTE { get; set; }

    /// <summary>
    /// False while the monster waits in the MonsterPool.
    /// </summary>
    public bool IsInUse { get; set; }

    /// <summary>
    /// The model's own shader, kept while the death dissolve has replaced it.
    /// </summary>
    public string ShaderName { get; set; }

    public int m_ActorConfigID
    {
        get { return m_ActorConfig != null ? m_ActorConfig.ID : 0; }
    }

    /// <summary>
    /// (Re)starts the monster at its place: alive, full (or the spawn's) HP, no enemy, born again
    /// (bReuse: taken from the pool, it sleeps again until it is seen).
    /// </summary>
    public void Init(bool bReuse)
    {
        if (!m_bInitialized)
        {
            _Init();
        }
        else
        {
            // A pooled monster may come back as another monster of the same model.
            _InitProperty();
            _InitActorData();
        }
        IsAlive = true;
        IsInUse = true;
        InQTE = false;
        InitPosition = Position;
        m_ActorData.Enemy = null;
        if (InitMaxHP > 0)
        {
            m_ActorData.MaxHP = InitMaxHP;
        }
        m_ActorData.HP = InitCurrHP > 0 ? Mathf.Min(InitCurrHP, m_ActorData.MaxHP) : m_ActorData.MaxHP;
        if (bReuse)
        {
            SetInputPaused(false);
            m_bFirstVisibled = false;
            m_bUpdate = false;
        }
        ChangeState(EActorState.Born);
    }

    /// <summary>
    /// Wakes the monster (once).
    /// </summary>
    public void FirstVisibled()
    {
        if (!m_bFirstVisibled)
        {
            _FirstVisibled();
        }
    }

    protected override void _FirstVisibled()
    {
        base._FirstVisibled();
        ShowBattleHUD();
    }

    /// <summary>
    /// Puts the monster's bar over its head: a friend's (the player's side or under its control) or
    /// an enemy's, framed as boss, elite or plain.
    /// </summary>
    public void ShowBattleHUD()
    {
        bool bFriend = m_LocalActorProxy != null || m_ActorData.TeamID == MyPlayerInfo.Instance().TeamID;
        BattleHUDUI.E_HUDFrame_Type eFrame = BattleHUDUI.E_HUDFrame_Type.Normal;
        if (m_LocalActorProxy != null)
        {
            eFrame = BattleHUDUI.E_HUDFrame_Type.Player;
        }
        else if (MonsterType == EMonsterType.Boss || MonsterType == EMonsterType.WorldBoss)
        {
            eFrame = BattleHUDUI.E_HUDFrame_Type.Boss;
        }
        else if (MonsterType == EMonsterType.Elite)
        {
            eFrame = BattleHUDUI.E_HUDFrame_Type.Elite;
        }
        else if (MonsterType == EMonsterType.EscortCar)
        {
            eFrame = BattleHUDUI.E_HUDFrame_Type.EscortDartCar;
        }
        GUIGlobalEvent.Instance().AddBattleHUD(Camera.main, HeadTransform, ID,
            bFriend ? BattleHUDUI.E_HUDColor_Type.Friend : BattleHUDUI.E_HUDColor_Type.Enemy, eFrame,
            MonsterCfg != null ? MonsterCfg.Name : string.Empty);
    }

    /// <summary>
    /// Woken and not hidden: its death is worth the dissolve.
    /// </summary>
    public bool IsVisible()
    {
        return m_bFirstVisibled && !MeshHided && gameObject.activeInHierarchy;
    }

    public void ResetMoveState()
    {
        ActorStateMove move = GetState(EActorState.Move) as ActorStateMove;
        if (move != null)
        {
            move.Reset();
        }
    }

    /// <summary>
    /// The local player's killing blow on a boss with a QTE finisher leaves it its last point, and the
    /// finisher (QTEHandler) begins: it kills the boss at its end.
    /// </summary>
    public override void SubtractHP(Actor attacker, int iDamage, int iHP = -1, ECriticalType eCrit = ECriticalType.None)
    {
        int iLastHP = m_ActorData.HP;
        bool bQTE = MonsterCfg != null && MonsterCfg.QteID != 0 && !InQTE && attacker != null && attacker.PlayerType == EPlayerType.Local
            && (iHP >= 0 ? iHP : iLastHP - iDamage) <= 0;
        base.SubtractHP(attacker, iDamage, bQTE ? 1 : iHP, eCrit);
        _RefreshMiddleHp(iLastHP);
        if (bQTE)
        {
            QTEHandler.Instance().QTEBegin(this);
        }
    }

    public override void SubtractHPSync(Actor attacker, int iDamage, int iHP = -1, ECriticalType eCrit = ECriticalType.None)
    {
        int iLastHP = m_ActorData.HP;
        base.SubtractHPSync(attacker, iDamage, iHP, eCrit);
        _RefreshMiddleHp(iLastHP);
    }

    public override void AddHP(int iHP)
    {
        int iLastHP = m_ActorData.HP;
        base.AddHP(iHP);
        _RefreshMiddleHp(iLastHP);
    }

    /// <summary>
    /// A boss's HP shows on the bar at the top of the battle screen.
    /// </summary>
    private void _RefreshMiddleHp(int iLastHP)
    {
        if (MonsterCfg != null && (MonsterType == EMonsterType.Boss || MonsterType == EMonsterType.WorldBoss))
        {
            GUIGlobalEvent.Instance().RefreshMiddleHp(ID, iLastHP, m_ActorData.HP, m_ActorData.MaxHP, MonsterCfg.Name, MonsterCfg.Level, MonsterType);
        }
    }

    /// <summary>
    /// Reports to the server all the damage the monster took on this client, with its HP left.
    /// </summary>
    public void SendHurtRecord()
    {
        MobileHurtInfo info = new MobileHurtInfo();
        info.defenderID = ID;
        info.damage = m_HitHandler.BeHurtValueAccumulation;
        info.leftHp = (uint)m_ActorData.HP;
        info.hitState = (int)EHitState.NotEffected;
        NetworkProxy.SendHurtInfo(ActorManager.Instance().LocalPlayer, info);
    }

    protected override void _Init()
    {
        if (m_ActorConfig == null && MonsterCfg != null)
        {
            m_ActorConfig = ActorConfigManager.Instance().GetActorConfig(MonsterCfg.ActorCfgID);
        }
        base._Init();
    }

    /// <summary>
    /// The skills its AI casts are its config's, the basic attack first.
    /// </summary>
    protected override void _InitActorData()
    {
        base._InitActorData();
        uint[] arrSkills = MonsterCfg != null ? MonsterCfg.Skills : null;
        for (int i = 0; arrSkills != null && i < arrSkills.Length && i < ActorData.SKILL_SLOT_NUM; ++i)
        {
            m_ActorData.SkillSlots[i] = arrSkills[i];
        }
    }

    protected override void _InitProperty()
    {
        m_Property = new MonsterProperty(m_ActorConfig, MonsterCfg);
        if (InitMaxHP > 0)
        {
            m_Property.setProperty(E_PROPERTY_ITEM_TYPE.BASE, E_PROPERTY.MAX_HP, InitMaxHP, true);
        }
    }

    /// <summary>
    /// Its AI, or the server's moves and casts when the server runs the level.
    /// </summary>
    protected override InputHandler _CreateInputHandler()
    {
        if (GameInfo.Instance().IsServerControl)
        {
            return new SynchronizerReceiver(this, transform);
        }
        return new AIInputHandler(this, m_ActorEvent, AI_THINK_TIME, AI_SKILL_SLOTS);
    }

    private void Start()
    {
        if (!m_bInitialized)
        {
            Init(false);
            GamePlayEvent.Instance().MonsterInited(this);
        }
    }

    private void Update()
    {
        _CheckFirstVisibled();
        _Update();
    }

    /// <summary>
    /// A sleeping monster wakes the first time the level's main camera sees it, as its model's
    /// renderer would tell (the art is blank: its place in the camera's view stands for that), and
    /// the level's other players are told.
    /// </summary>
    private void _CheckFirstVisibled()
    {
        Camera cam = Camera.main;
        if (m_bFirstVisibled || !m_bInitialized || cam == null)
        {
            return;
        }
        Vector3 v = cam.WorldToViewportPoint(Position);
        if (v.z > cam.nearClipPlane && v.z < cam.farClipPlane && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1)
        {
            FirstVisibled();
            NetworkProxy.SendMonsterFirstVisibled(ID);
        }
    }

    private void FixedUpdate()
    {
        _FixedUpdate();
    }
}
