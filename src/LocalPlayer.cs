/*
 * This is the locally controlled hero. On init it takes its job, actor config, properties, HP, MP,
 * rage and skills from MyPlayerInfo. It builds three input handlers (stick, AI, and a hybrid that
 * holds both) and picks one by control type. A SynchronizerSender ticks every frame to send its
 * movement. Each HP or MP change made through the Actor overrides is copied back to MyPlayerInfo
 * and the HUD. Start runs init, hooks the trigger events and enters Born; OnDestroy unhooks the
 * events.
 */
using UnityEngine;

/// <summary>
/// The player's own hero: made from MyPlayerInfo (job, properties, HP, MP, rage, skills), it
/// takes the stick and skill buttons, or fights on its AI on auto-fight (both together in Hybrid),
/// sends its moves to the server, and keeps MyPlayerInfo and the HUD up to date with its HP, MP and
/// experience.
/// </summary>
[RequireComponent(typeof(NavMeshAgent))]
public class LocalPlayer : Actor, HybridControlInterface
{
    private LocalInputHandler m_ManualInputHandler;
    private AIInputHandler m_AIInputHandler;
    private HybridInputHandler m_HybridInputHandler;
    private SynchronizerSender m_SyncSender;

    /// <summary>
    /// Set while the player stands in a trigger zone (the town's teleporter).
    /// </summary>
    public bool m_bIsInTrigger;

    /// <summary>
    /// The constructor only marks the actor as a locally controlled player; the rest of the setup
    /// starts in Start.
    /// </summary>
    public LocalPlayer()
    {
        m_eActorType = EActorType.Player;
        m_ePlayerType = EPlayerType.Local;
        m_bIsLocalControl = true;
    }

    public PlayerStateMove MoveState
    {
        get { return GetState(EActorState.Move) as PlayerStateMove; }
    }

    public bool IsHybridInput()
    {
        // The hybrid flag lives on the stick handler, so this returns false until
        // _CreateInputHandler has run.
        return m_ManualInputHandler != null && m_ManualInputHandler.m_InHybrid;
    }

    /// <summary>
    /// Manual: the stick only; AI: the AI only; Hybrid or Auto (auto-fight): the AI fights while
    /// the stick is idle.
    /// </summary>
    public void SwitchCtrlType(ELocalCtrlType eType)
    {
        // Before _CreateInputHandler the handlers don't exist, so a switch requested that early
        // does nothing.
        if (m_ManualInputHandler == null)
        {
            return;
        }
        bool bManual = eType == ELocalCtrlType.Manual;
        bool bAI = eType == ELocalCtrlType.AI;
        // Manual runs the stick with the AI paused. AI pauses the stick and runs the AI. Any other
        // value, such as Hybrid or Auto, leaves both running, marks the stick handler hybrid and
        // makes the hybrid handler active.
        m_ManualInputHandler.SetPause(bAI);
        m_ManualInputHandler.m_InHybrid = !bManual && !bAI;
        m_AIInputHandler.SetPause(bManual);
        if (bManual)
        {
            m_InputHandler = m_ManualInputHandler;
        }
        else if (bAI)
        {
            m_InputHandler = m_AIInputHandler;
        }
        else
        {
            m_InputHandler = m_HybridInputHandler;
        }
        // The move state is reset after every switch, so it starts fresh under the new handler.
        if (MoveState != null)
        {
            MoveState.Reset();
        }
    }

    /// <summary>
    /// Opens the world map when the player stands on the teleporter.
    /// </summary>
    public void OpenWorldMapIfInTrigger()
    {
        if (m_bIsInTrigger)
        {
            WorldMapManager.Instance().OnEnter();
        }
    }

    protected override void _Init()
    {
        MyPlayerInfo info = MyPlayerInfo.Instance();
        // Configs are looked up only when unset. If no job config is found, m_ActorConfig also
        // stays null.
        if (m_JobCfg == null)
        {
            m_JobCfg = JobConfigManager.Instance().GetJobConfigFromCSV(info.JobID);
        }
        if (m_ActorConfig == null && m_JobCfg != null)
        {
            m_ActorConfig = ActorConfigManager.Instance().GetActorConfig(m_JobCfg.ActorCfgID);
        }
        RoleID = info.RoleID;
        isBeFromTrans = info.isBeFromTrans;
        base._Init();
    }

    protected override void _InitProperty()
    {
        MyPlayerInfo info = MyPlayerInfo.Instance();
        if (info.Property == null)
        {
            // Properties are built in MyPlayerInfo if they are missing, then taken from there.
            info.UpdateActorProperty();
        }
        m_Property = info.Property;
    }

    protected override void _InitActorData()
    {
        base._InitActorData();
        MyPlayerInfo info = MyPlayerInfo.Instance();
        m_ActorData.Level = (uint)info.Level;
        m_ActorData.Rage = info.m_Rage;
        // When MaxHP is 0, the HP values set by the base call are kept. MP below works the same
        // way.
        if (info.MaxHP > 0)
        {
            m_ActorData.MaxHP = (int)info.MaxHP;
            m_ActorData.HP = (int)info.CurrHP;
        }
        if (info.MaxMP > 0)
        {
            m_ActorData.MaxMP = (int)info.MaxMP;
            m_ActorData.MP = (int)info.CurrMP;
        }
        // The skill slots are filled from the job config together with the skills the player owns.
        ActorHelper.FillSkillSlots(m_ActorData, m_JobCfg, info.Skills);
    }

    protected override InputHandler _CreateInputHandler()
    {
        m_ManualInputHandler = new LocalInputHandler(this);
        m_AIInputHandler = new AIInputHandler(this, m_ActorEvent);
        m_HybridInputHandler = new HybridInputHandler(m_ActorEvent);
        // The hybrid handler wraps these same stick and AI instances, so pausing them in
        // SwitchCtrlType also affects it.
        m_HybridInputHandler.m_InputHandler = m_ManualInputHandler;
        m_HybridInputHandler.m_AI = m_AIInputHandler;
        m_InputHandler = m_ManualInputHandler;
        // Outside the city with auto-fight on, the hero starts in Hybrid. In the city, or with
        // auto-fight inactive, it starts Manual.
        SwitchCtrlType(GameInfo.Instance().LevelType != ELevelType.City && GameInfo.Instance().AutoFightType != E_AutoBattle_Type.Inacitve
            ? ELocalCtrlType.Hybrid : ELocalCtrlType.Manual);
        return m_InputHandler;
    }

    public override void SubtractHP(Actor attacker, int iDamage, int iHP = -1, ECriticalType eCrit = ECriticalType.None)
    {
        // Each HP and MP override applies the base change first and then _RefreshInfo, so
        // MyPlayerInfo and the HUD see the value after the change.
        base.SubtractHP(attacker, iDamage, iHP, eCrit);
        _RefreshInfo();
    }

    public override void SubtractHPSync(Actor attacker, int iDamage, int iHP = -1, ECriticalType eCrit = ECriticalType.None)
    {
        base.SubtractHPSync(attacker, iDamage, iHP, eCrit);
        _RefreshInfo();
    }

    public override void AddHP(int iHP)
    {
        base.AddHP(iHP);
        _RefreshInfo();
    }

    public override void AddMP(int iMP)
    {
        base.AddMP(iMP);
        _RefreshInfo();
    }

    public override void SubtractMP(int iMP, int iCurrValue = -1)
    {
        base.SubtractMP(iMP, iCurrValue);
        _RefreshInfo();
    }

    /// <summary>
    /// The server's total experience; the bar shows it against the level's need.
    /// </summary>
    public override void AddExp(uint uiAddExp, uint uiCurrExp)
    {
        MyPlayerInfo info = MyPlayerInfo.Instance();
        // uiCurrExp replaces Exp instead of adding uiAddExp. For example, a current total of 1200
        // sets Exp to 1200 whatever uiAddExp is.
        info.Exp = (int)uiCurrExp;
        GUIGlobalEvent.Instance().RefreshExp(info.Exp, ActorHelper.CalcLevelExp(info.Level), true);
    }

    /// <summary>
    /// MyPlayerInfo and the HUD follow the hero's HP and MP.
    /// </summary>
    private void _RefreshInfo()
    {
        MyPlayerInfo info = MyPlayerInfo.Instance();
        // Here values flow from the actor into MyPlayerInfo, the reverse of _InitActorData.
        info.CurrHP = (uint)m_ActorData.HP;
        info.CurrMP = (uint)m_ActorData.MP;
        Helper.SetLocalPlayerMpHp(ID, info.CurrHP, info.CurrMP);
        // The HP warning is checked after every HP or MP change, using the actor's current and
        // maximum HP.
        BattleHelper.HpWarning(m_ActorData.HP, m_ActorData.MaxHP);
    }

    private void HandleOnActorEnterTrigger(Actor actor, int iTriggerID)
    {
        // Only this player's own enter and leave events change the flag; events for other actors
        // are ignored.
        if (actor == this)
        {
            m_bIsInTrigger = true;
        }
    }

    private void HandleOnActorLeaveTrigger(Actor actor, int iTriggerID)
    {
        if (actor == this)
        {
            m_bIsInTrigger = false;
        }
    }

    private void Start()
    {
        _Init();
        m_SyncSender = new SynchronizerSender(this, GetComponent<NavMeshAgent>(), transform);
        GamePlayEvent.Instance().OnActorEnterTrigger += HandleOnActorEnterTrigger;
        GamePlayEvent.Instance().OnActorLeaveTrigger += HandleOnActorLeaveTrigger;
        ChangeState(EActorState.Born);
        // The overhead battle HUD is added only outside the city.
        if (GameInfo.Instance().LevelType != ELevelType.City)
        {
            GUIGlobalEvent.Instance().AddBattleHUD(Camera.main, HeadTransform, ID,
                BattleHUDUI.E_HUDColor_Type.Friend, BattleHUDUI.E_HUDFrame_Type.Player, MyPlayerInfo.Instance().Name);
        }
        // The player is announced last, once the state, HUD and trigger hooks are in place.
        GamePlayEvent.Instance().PlayerInited(this);
    }

    private void OnDestroy()
    {
        // Unhooks the same handlers that Start added, so the shared GamePlayEvent stops calling
        // this player after it is destroyed.
        GamePlayEvent.Instance().OnActorEnterTrigger -= HandleOnActorEnterTrigger;
        GamePlayEvent.Instance().OnActorLeaveTrigger -= HandleOnActorLeaveTrigger;
    }

    private void Update()
    {
        _Update();
        // The sender is null until Start has run, so an Update before that sends nothing.
        if (m_SyncSender != null)
        {
            m_SyncSender.Update();
        }
    }

    private void FixedUpdate()
    {
        _FixedUpdate();
    }
}
