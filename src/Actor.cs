using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of everything that stands and fights in a level or walks in the town: players, monsters,
/// pets and NPCs. An actor owns its data (ActorData, ActorProperty), an event hub its input and
/// states talk through, a state machine of ActorStateBase states, a Locomotion over its
/// NavMeshAgent, an AnimationProxy, its buffs and its hit handling. The subclasses fill it through
/// the hooks _InitProperty, _InitActorData, _InitStates and _CreateInputHandler, which _Init calls,
/// and run it by calling _Update and _FixedUpdate from their own Update and FixedUpdate.
/// </summary>
public class Actor : MonoBehaviour
{
    /// <summary>
    /// Seconds a full rage bar lasts once the EX skill starts it.
    /// </summary>
    protected const float RAGE_TIME = 10.0f;

    protected ActorConfig m_ActorConfig;
    protected JobConfig m_JobCfg;
    protected ActorData m_ActorData = new ActorData();
    protected ActorEvent m_ActorEvent = new ActorEvent();
    protected ActorProperty m_Property;
    protected InputHandler m_InputHandler;
    protected AnimationProxy m_AnimProxy;
    protected Locomotion m_Locomotion;
    protected BuffHandler m_BuffHandler;
    protected HitHandler m_HitHandler;
    protected ActorStateReactSkill m_ReactSkillState;

    protected Dictionary<EActorState, ActorStateBase> m_dictStates = new Dictionary<EActorState, ActorStateBase>();
    private ActorStateBase m_CurrState;
    private EActorState m_eState = EActorState.Unknow;

    protected EActorType m_eActorType;
    protected EPlayerType m_ePlayerType = EPlayerType.None;

    /// <summary>
    /// Empty child at the top of the model: the HUD, billboards and head effects follow it.
    /// </summary>
    protected GameObject m_HeadDummy;

    protected bool m_bInitialized;
    protected bool m_bIsLocalControl;
    protected bool m_bIsLocalControlDead;

    /// <summary>
    /// The actor runs its input and states only while set; monsters are woken by FirstVisibled.
    /// </summary>
    protected bool m_bUpdate = true;
    protected bool m_bFirstVisibled;

    /// <summary>
    /// Set on a monster or pet this client controls: mirrors its HP and MP to the player's HUD.
    /// </summary>
    public LocalActorProxy m_LocalActorProxy;

    public BlackBoard m_BlackBoard = new BlackBoard();

    private float m_fTimeScale = 1.0f;
    private float m_fAngularSpeed = 720.0f;
    private Quaternion m_TargetRotation = Quaternion.identity;
    private float m_fRageElapsed;
    private Vector3 m_BaseScale = Vector3.one;
    private Transform m_CamFocus;
    private List<Actor> m_SummonedActor = new List<Actor>();

    public uint ID { get; set; }

    public ulong RoleID { get; set; }

    public EActorType ActorType
    {
        get { return m_eActorType; }
    }

    public EPlayerType PlayerType
    {
        get { return m_ePlayerType; }
        set { m_ePlayerType = value; }
    }

    public ActorConfig ActorCfg
    {
        get { return m_ActorConfig; }
        set { m_ActorConfig = value; }
    }

    public JobConfig JobCfg
    {
        get { return m_JobCfg; }
        set { m_JobCfg = value; }
    }

    public ActorData ActorData
    {
        get { return m_ActorData; }
    }

    public ActorEvent ActorEvent
    {
        get { return m_ActorEvent; }
    }

    public ActorProperty Property
    {
        get { return m_Property; }
    }

    public AnimationProxy AnimationProxy
    {
        get { return m_AnimProxy; }
    }

    public Locomotion Locomotion
    {
        get { return m_Locomotion; }
    }

    public BuffHandler BuffHandler
    {
        get { return m_BuffHandler; }
    }

    public HitHandler HitHandler
    {
        get { return m_HitHandler; }
    }

    public ActorStateReactSkill ReactSkillState
    {
        get { return m_ReactSkillState; }
    }

    public Transform Transform
    {
        get { return transform; }
    }

    public Vector3 Position
    {
        get { return transform.position; }
        set { transform.position = value; }
    }

    public Quaternion Rotation
    {
        get { return transform.rotation; }
    }

    /// <summary>
    /// The heading the actor turns to at AngularSpeed degrees a second (while RotateToTarget).
    /// </summary>
    public Quaternion TargetRotation
    {
        get { return m_TargetRotation; }
        set
        {
            m_TargetRotation = value;
            RotateToTarget = true;
        }
    }

    public bool RotateToTarget { get; set; }

    public float AngularSpeed
    {
        get { return m_fAngularSpeed; }
        set { m_fAngularSpeed = value; }
    }

    /// <summary>
    /// While set the actor keeps its heading whatever TargetRotation says.
    /// </summary>
    public bool FrozenRotation { get; set; }

    public Transform HeadTransform
    {
        get { return m_HeadDummy != null ? m_HeadDummy.transform : transform; }
    }

    /// <summary>
    /// What the follow camera looks at; the actor itself unless a "CamFocus" child or a caller says
    /// otherwise.
    /// </summary>
    public Transform CamFocus
    {
        get { return m_CamFocus != null ? m_CamFocus : transform; }
        set { m_CamFocus = value; }
    }

    /// <summary>
    /// Where hits land: the actor's centre at half its height.
    /// </summary>
    public Vector3 HurtPoint
    {
        get { return Position + new Vector3(0, m_ActorConfig != null ? m_ActorConfig.Height * 0.5f : 0f, 0); }
    }

    /// <summary>
    /// The radius of the body that skills must reach; 0 for an actor that cannot be hit.
    /// </summary>
    public float HurtRadius
    {
        get { return m_ActorConfig != null ? m_ActorConfig.Radius : 0f; }
    }

    public EActorState State
    {
        get { return m_eState; }
    }

    public bool IsAlive { get; set; }

    public bool IsInitialized
    {
        get { return m_bInitialized; }
    }

    /// <summary>
    /// True when this client drives the actor (the local player, its pet or an AI clone).
    /// </summary>
    public bool LocalControl
    {
        get { return m_bIsLocalControl; }
    }

    /// <summary>
    /// Scales the actor's clock (bullet time slows everyone but the local player).
    /// </summary>
    public float TimeScale
    {
        get { return m_fTimeScale; }
        set { m_fTimeScale = value; }
    }

    public float DeltaTime
    {
        get { return Time.deltaTime * m_fTimeScale; }
    }

    public float Speed
    {
        get { return m_ActorData.Speed; }
    }

    /// <summary>
    /// Move clips play faster as the actor moves faster than its model's own walking speed.
    /// </summary>
    public float MoveAnimSpeed
    {
        get
        {
            if (m_ActorConfig == null || m_ActorConfig.Speed <= 0)
            {
                return 1.0f;
            }
            return m_ActorData.Speed / m_ActorConfig.Speed;
        }
    }

    public Vector3 InputDirection
    {
        get { return m_InputHandler != null ? m_InputHandler.GetInputDirection() : Vector3.zero; }
    }

    public bool Unbeatable { get; set; }

    /// <summary>
    /// Seconds left before Unbeatable wears off (a boss is unbeatable while it is born).
    /// </summary>
    public float UnbeatableElapsed { get; set; }

    public bool Invisible { get; set; }

    /// <summary>
    /// A special monster (a trap, a gate): never picked as a target.
    /// </summary>
    public bool Special { get; set; }

    public bool MeshHided { get; private set; }

    /// <summary>
    /// The ground normal under the actor (its shadow tilts to it).
    /// </summary>
    public Vector3 Normal { get; set; }

    /// <summary>
    /// An actor for show only: its hits are not reported to the server.
    /// </summary>
    public bool OnlyForPerform { get; set; }

    /// <summary>
    /// Set on a player's transformed variant.
    /// </summary>
    public bool isBeFromTrans { get; set; }

    /// <summary>
    /// The AI script the actor's reactor runs (e.g. "Reactables/AI/WorldBoss_AI_W").
    /// </summary>
    public string ReactableAI { get; set; }

    /// <summary>
    /// A clip played by the Born state instead of the model's own spawn clip.
    /// </summary>
    public string SpawnAnim { get; set; }

    /// <summary>
    /// The player this actor is a fighting clone of, and the share of its master's strength it has.
    /// </summary>
    public Actor CloneMaster { get; set; }

    public float CloneFactor { get; set; }

    /// <summary>
    /// The actor that summoned this one, and the actors this one has summoned.
    /// </summary>
    public Actor SummonBy { get; set; }

    public List<Actor> SummonedActor
    {
        get { return m_SummonedActor; }
    }

    /// <summary>
    /// The index of the last skill cast that hurt this actor, so one cast hurts it once.
    /// </summary>
    public int DamageIndex { get; set; }

    public Wing Wing
    {
        get { return GetComponentInChildren<Wing>(); }
    }

    // Life ==========================================================

    /// <summary>
    /// Builds the actor: its parts, properties and data, states and input. Runs once.
    /// </summary>
    protected virtual void _Init()
    {
        if (m_bInitialized)
        {
            return;
        }
        m_BaseScale = transform.localScale;
        m_TargetRotation = transform.rotation;
        // A blank model (its art not loaded) gets the body its prefab has: a character controller
        // of the actor's size, which triggers and pickups touch.
        if (GetComponent<Collider>() == null && m_ActorConfig != null)
        {
            CharacterController body = gameObject.AddComponent<CharacterController>();
            body.radius = m_ActorConfig.Radius;
            body.height = m_ActorConfig.Height;
            body.center = new Vector3(0, m_ActorConfig.Height * 0.5f, 0);
        }
        m_AnimProxy = new AnimationProxy(GetComponentInChildren<Animation>(), this);
        m_Locomotion = new Locomotion(this, GetComponent<NavMeshAgent>(), GetComponent<CharacterController>());

        Transform focus = transform.FindChild("CamFocus");
        m_CamFocus = focus != null ? focus : transform;
        m_HeadDummy = new GameObject("HeadDummy");
        m_HeadDummy.transform.parent = transform;
        m_HeadDummy.transform.localPosition = new Vector3(0, m_ActorConfig != null ? m_ActorConfig.Height : 0f, 0);

        _InitProperty();
        _InitActorData();
        m_BuffHandler = new BuffHandler(this);
        m_HitHandler = new HitHandler(this);
        _InitStates();
        m_InputHandler = _CreateInputHandler();

        IsAlive = true;
        m_bInitialized = true;
    }

    /// <summary>
    /// Sets m_Property; the subclasses know where the actor's properties come from.
    /// </summary>
    protected virtual void _InitProperty()
    {
    }

    /// <summary>
    /// Full HP and MP and the speed from the final properties.
    /// </summary>
    protected virtual void _InitActorData()
    {
        if (m_Property != null)
        {
            m_ActorData.MaxHP = (int)m_Property.getFinalProperty(E_PROPERTY.MAX_HP);
            m_ActorData.MaxMP = (int)m_Property.getFinalProperty(E_PROPERTY.MAX_MP);
            m_ActorData.Speed = m_Property.getFinalProperty(E_PROPERTY.SPEED);
        }
        if (m_ActorData.Speed <= 0 && m_ActorConfig != null)
        {
            m_ActorData.Speed = m_ActorConfig.Speed;
        }
        m_ActorData.HP = m_ActorData.MaxHP;
        m_ActorData.MP = m_ActorData.MaxMP;
    }

    /// <summary>
    /// The states every actor has; players move with PlayerStateMove and may gather.
    /// </summary>
    protected virtual void _InitStates()
    {
        if (m_eActorType == EActorType.Player)
        {
            AddState(EActorState.Move, new PlayerStateMove(this));
            AddState(EActorState.Gather, new ActorStateGather(this));
        }
        else
        {
            AddState(EActorState.Move, new ActorStateMove(this));
        }
        m_ReactSkillState = new ActorStateReactSkill(this);
        AddState(EActorState.Skill, m_ReactSkillState);
        AddState(EActorState.Hit, new ActorStateHit(this));
        AddState(EActorState.HitFly, new ActorStateHitFly(this));
        AddState(EActorState.Die, new ActorStateDie(this));
        AddState(EActorState.Born, new ActorStateBorn(this));
        // Coming back to life plays the spawn again.
        AddState(EActorState.Relife, new ActorStateBorn(this));
        AddState(EActorState.SimpleAnim, new ActorStateSimpleAnim(this));
        // A show clip (a model clicked on, a victory), and a walk about its spawn while idle.
        AddState(EActorState.Display, new ActorStateDisplay(this));
        AddState(EActorState.Patrol, new ActorStatePatrol(this));
    }

    protected virtual InputHandler _CreateInputHandler()
    {
        return null;
    }

    protected void AddState(EActorState eState, ActorStateBase state)
    {
        m_dictStates[eState] = state;
    }

    /// <summary>
    /// Puts a state in place of the one registered for eState (an escort cart moves along its path).
    /// </summary>
    public void SetState(EActorState eState, ActorStateBase state)
    {
        if (m_eState == eState && m_CurrState != null)
        {
            m_CurrState.IsActived = false;
            m_CurrState.OnExit();
            m_CurrState = state;
            state.IsActived = true;
            state.OnEnter(null);
        }
        m_dictStates[eState] = state;
    }

    public ActorStateBase GetState(EActorState eState)
    {
        ActorStateBase state;
        m_dictStates.TryGetValue(eState, out state);
        return state;
    }

    /// <summary>
    /// Leaves the current state for eState when the current state lets it (its CanChangeToState)
    /// and the actor has that state; Unknow leaves the current state for none. False when refused.
    /// </summary>
    public bool ChangeState(EActorState eState, object param = null)
    {
        ActorStateBase next = null;
        if (eState != EActorState.Unknow && !m_dictStates.TryGetValue(eState, out next))
        {
            Logger.LogWarning("Actor " + ID + " has no state " + eState);
            return false;
        }
        if (m_CurrState != null)
        {
            if (eState != EActorState.Unknow && !m_CurrState.CanChangeToState(eState, param))
            {
                return false;
            }
            m_CurrState.IsActived = false;
            m_CurrState.OnExit();
        }
        EActorState eFrom = m_eState;
        m_eState = eState;
        m_CurrState = next;
        if (next != null)
        {
            next.FromState = eFrom;
            next.IsActived = true;
            next.OnEnter(param);
        }
        return true;
    }

    /// <summary>
    /// One frame: input, then the state, then the move; the heading, cooldowns, rage and
    /// unbeatable time run down.
    /// </summary>
    protected virtual void _Update()
    {
        if (!m_bInitialized || !m_bUpdate)
        {
            return;
        }
        m_Locomotion.PreUpdate();
        if (m_InputHandler != null && IsAlive)
        {
            m_InputHandler.Update();
        }
        if (m_CurrState != null)
        {
            m_CurrState.Update();
        }
        // The state may have taken the actor out of the level (a dead monster's body is gone).
        if (this == null)
        {
            return;
        }
        m_Locomotion.Update();

        float fDelta = DeltaTime;
        if (RotateToTarget && !FrozenRotation)
        {
            transform.rotation = Quaternion.RotateTowards(transform.rotation, m_TargetRotation, m_fAngularSpeed * fDelta);
        }
        for (int i = 0; i < m_ActorData.SkillCD.Length; ++i)
        {
            if (m_ActorData.SkillCD[i] > 0)
            {
                m_ActorData.SkillCD[i] -= fDelta;
            }
        }
        if (m_ActorData.InRage)
        {
            m_fRageElapsed += fDelta;
            m_ActorData.Rage = (int)(100 * (1 - m_fRageElapsed / RAGE_TIME));
            if (m_fRageElapsed >= RAGE_TIME)
            {
                EndRage();
            }
        }
        if (Unbeatable)
        {
            UnbeatableElapsed -= fDelta;
            if (UnbeatableElapsed <= 0)
            {
                UnbeatableElapsed = 0;
                Unbeatable = false;
            }
        }
        transform.localScale = m_BaseScale * (1 + m_ActorData.AddScale);
    }

    protected virtual void _FixedUpdate()
    {
        if (m_bInitialized && m_bUpdate)
        {
            m_BuffHandler.FixedUpdate();
        }
    }

    /// <summary>
    /// First time the actor comes into play (a monster when a player nears or targets it).
    /// </summary>
    protected virtual void _FirstVisibled()
    {
        m_bUpdate = true;
        m_bFirstVisibled = true;
    }

    public bool IsActived()
    {
        return m_bFirstVisibled;
    }

    // Input ==========================================================

    /// <summary>
    /// Stops or resumes the actor's input (player stick, AI or network); bStopMove also halts a
    /// move under way.
    /// </summary>
    public void SetInputPaused(bool bPaused, bool bStopMove = true)
    {
        if (m_InputHandler != null)
        {
            m_InputHandler.SetPause(bPaused);
        }
        if (bPaused && bStopMove)
        {
            m_ActorEvent.RequestMove(Vector3.zero, 0);
        }
    }

    public bool IsInputPaused()
    {
        return m_InputHandler == null || m_InputHandler.IsPaused();
    }

    /// <summary>
    /// Puts the actor at pos at once (sync gaps, revive points, a pet called back).
    /// </summary>
    public void OnTeleport(Vector3 pos)
    {
        m_Locomotion.ClearNavTarget();
        transform.position = pos;
    }

    public void HideMeshes(bool bHide)
    {
        MeshHided = bHide;
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            r.enabled = !bHide;
        }
    }

    // Properties, HP and MP ===========================================

    public float GetFinalProperty(E_PROPERTY eProp)
    {
        return m_Property != null ? m_Property.getFinalProperty(eProp) : 0f;
    }

    public float GetProperty(E_PROPERTY_ITEM_TYPE eType, E_PROPERTY eProp)
    {
        return m_Property != null ? m_Property.getProperty(eType, eProp) : 0f;
    }

    /// <summary>
    /// Takes damage this client computed; iHP, when given, is the HP left. At 0 HP the actor is no
    /// longer alive (its state moves on to Die).
    /// </summary>
    public virtual void SubtractHP(Actor attacker, int iDamage, int iHP = -1, ECriticalType eCrit = ECriticalType.None)
    {
        _SetHP(iHP >= 0 ? iHP : m_ActorData.HP - iDamage);
        m_HitHandler.OnHurt(attacker, iDamage);
        if (m_ActorData.HP <= 0)
        {
            IsAlive = false;
        }
    }

    /// <summary>
    /// Takes damage the server computed; the server's death notice, not the HP, ends the actor.
    /// </summary>
    public virtual void SubtractHPSync(Actor attacker, int iDamage, int iHP = -1, ECriticalType eCrit = ECriticalType.None)
    {
        _SetHP(iHP >= 0 ? iHP : m_ActorData.HP - iDamage);
        m_HitHandler.OnHurt(attacker, iDamage);
    }

    public virtual void AddHP(int iHP)
    {
        _SetHP(m_ActorData.HP + iHP);
    }

    public virtual void AddMP(int iMP)
    {
        m_ActorData.MP = Mathf.Clamp(m_ActorData.MP + iMP, 0, m_ActorData.MaxMP);
    }

    /// <summary>
    /// Spends MP; iCurrValue, when given, is the MP left as the server counts it.
    /// </summary>
    public virtual void SubtractMP(int iMP, int iCurrValue = -1)
    {
        m_ActorData.MP = Mathf.Clamp(iCurrValue >= 0 ? iCurrValue : m_ActorData.MP - iMP, 0, m_ActorData.MaxMP);
    }

    /// <summary>
    /// Whether the skill in the slot is affordable: its MP times the MP_CONSUME factor.
    /// </summary>
    public virtual bool HaveEnoughMp(int iSlotID)
    {
        return ActorHelper.HaveEnoughMp(this, iSlotID);
    }

    private void _SetHP(int iHP)
    {
        m_ActorData.HP = Mathf.Clamp(iHP, 0, m_ActorData.MaxHP);
        GUIGlobalEvent.Instance().RefreshBattleHPslider(HeadTransform, m_ActorData.HP, m_ActorData.MaxHP);
    }

    /// <summary>
    /// Back to life with full HP and MP (bCoin: revived for coins rather than free).
    /// </summary>
    public void Relife(bool bCoin)
    {
        IsAlive = true;
        m_ActorData.Enemy = null;
        m_ActorData.MP = m_ActorData.MaxMP;
        _SetHP(m_ActorData.MaxHP);
        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        if (agent != null)
        {
            agent.enabled = true;
        }
        SetInputPaused(false);
    }

    public virtual void AddExp(uint uiAddExp, uint uiCurrExp)
    {
    }

    // Combat =========================================================

    /// <summary>
    /// A hit from attacker: the damage is taken, the attacker hears of it (OnAttacked), the actor
    /// flinches and may die; with uiDamage uint.MaxValue the server computes the hit and sends it
    /// back, so only the report is made here. Returns
    /// the hurt report for the server, or null when the actor cannot be hurt.
    /// </summary>
    public MobileHurtInfo BeAttacked(Actor attacker, ReactSkillConfig skill, uint uiDamage, ECriticalType eCrit, bool bBlock, bool bDodge)
    {
        if (!IsAlive)
        {
            return null;
        }
        bool bServer = uiDamage == uint.MaxValue;
        int iDamage = bServer ? 0 : (int)uiDamage;
        if (!bServer && !bDodge)
        {
            SubtractHP(attacker, iDamage, -1, eCrit);
        }
        if (attacker != null && !bServer)
        {
            attacker.OnAttacked(this, skill, (uint)iDamage, eCrit, bBlock, bDodge);
        }

        Vector3 dir = attacker != null ? Position - attacker.Position : -transform.forward;
        dir.y = 0;
        dir.Normalize();
        EHitState eHit = bDodge ? EHitState.NotEffected : EHitState.Hit;
        if (IsAlive && !bServer)
        {
            m_HitHandler.React(attacker, eHit, dir, skill != null);
        }

        MobileHurtInfo info = new MobileHurtInfo();
        info.defenderID = ID;
        info.damage = iDamage;
        info.leftHp = (uint)m_ActorData.HP;
        info.hitState = (ushort)eHit;
        info.hitDirection = (ushort)(HitHandler.DirectionToYaw(dir) / 360.0f * ushort.MaxValue);
        info.infoFlag = (int)eCrit;

        // The hero's hurts from monsters go into the level's fight report.
        Monster monster = attacker as Monster;
        if (!bServer && m_ePlayerType == EPlayerType.Local && monster != null && LevelStatistics.Instance() != null)
        {
            ReportHurtInfo report = new ReportHurtInfo();
            report.atkerID = monster.ID;
            report.defenderID = ID;
            report.skillTypeID = skill != null ? skill.ID : 0;
            report.isNormalSkill = skill != null && skill.IsNormalAttack;
            report.resMonsterTypeID = (uint)monster.MonsterCfg.ID;
            report.damage = (uint)iDamage;
            report.infoFlag = (uint)eCrit;
            LevelStatistics.Instance().AddReportHurtInfo(report);
        }

        if (!IsAlive)
        {
            _Die(attacker);
        }
        return info;
    }

    public MobileHurtInfo BeAttacked(Actor attacker, uint uiDamage)
    {
        return BeAttacked(attacker, null, uiDamage, ECriticalType.None, false, false);
    }

    /// <summary>
    /// This actor's hit on defender has landed (after the defender took it).
    /// </summary>
    public virtual void OnAttacked(Actor defender, ReactSkillConfig skill, uint uiDamage, ECriticalType eCrit, bool bBlock, bool bDodge)
    {
    }

    /// <summary>
    /// Killed by a hit this client computed: tells the game and the server and falls.
    /// </summary>
    private void _Die(Actor killer)
    {
        SendActorDie(killer);
        GamePlayEvent.Instance().ActorDead(this);
        if (m_eActorType == EActorType.Monster)
        {
            GamePlayEvent.Instance().MonsterDead(this as Monster, -1);
        }
        ChangeState(EActorState.Die);
    }

    /// <summary>
    /// Killed by the server's word (its death notice).
    /// </summary>
    public void SyncDie()
    {
        if (!IsAlive && m_eState == EActorState.Die)
        {
            return;
        }
        IsAlive = false;
        GamePlayEvent.Instance().ActorDead(this);
        if (m_eActorType == EActorType.Monster)
        {
            GamePlayEvent.Instance().MonsterDead(this as Monster, -1);
        }
        ChangeState(EActorState.Die);
    }

    public void SendActorDie(Actor killer)
    {
        NetworkProxy.SendActorDie(killer, this);
    }

    /// <summary>
    /// Rage runs for RAGE_TIME from fElapsed seconds in, draining the bar.
    /// </summary>
    public virtual void BeginRage(float fElapsed)
    {
        m_ActorData.InRage = true;
        m_fRageElapsed = fElapsed;
    }

    public virtual void EndRage()
    {
        m_ActorData.InRage = false;
        m_ActorData.Rage = 0;
        m_fRageElapsed = 0;
    }
}
