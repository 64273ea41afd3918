/*
 * Drives a monster under local control, choosing among manual, AI and hybrid input handlers and
 * sending its movement through a SynchronizerSender. Start creates the LocalActorProxy before
 * Init, and the camera setup, the HP and MP overrides and FixedUpdate all call into it. HP and MP
 * changes run the base logic and are then mirrored to the proxy. Kills made by this actor build up
 * rage, which drives the EX button.
 */
using UnityEngine;

[RequireComponent(typeof(NavMeshAgent))]
public class LocalMonster : Monster, HybridControlInterface
{
    private LocalInputHandler m_ManualInputHandler;
    private AIInputHandler m_AIInputHandler;
    private HybridInputHandler m_HybridInputHandler;
    private ELocalCtrlType m_eCtrlType;
    private SynchronizerSender m_SyncSender;
    
    /// <summary>
    /// The control flags and the proxy are set before Init, which uses the proxy to create the
    /// camera; the monster is then shown at once and announced.
    /// </summary>
    void Start()
    {
        m_bIsLocalControl = true;
        m_bIsLocalControlDead =true;
        m_eActorType = EActorType.Monster;
        PlayerType = EPlayerType.Local;
        m_LocalActorProxy = new LocalActorProxy(this);
        Init();

        _FirstVisibled();

        GamePlayEvent.Instance().MonsterInited(this);
    }

    public void Init()
    {
		// Camera, base init and the sync sender are built only while m_bInitialized is false; the
		// HP override, HUD and Move state below are applied again on every call.
		if (!m_bInitialized)
		{
			m_LocalActorProxy.CreateCamera(true, false);

            _Init();

            NavMeshAgent agent = GetComponent<NavMeshAgent>();
            m_SyncSender    = new SynchronizerSender(this, agent, transform);
		}

        // A positive InitMaxHP is written to the BASE, STATIC and FINAL property layers and to the
        // actor data; zero or negative leaves max HP as it was.
        if (InitMaxHP > 0)
        {
            m_Property.setProperty(E_PROPERTY_ITEM_TYPE.BASE, E_PROPERTY.MAX_HP, InitMaxHP, true);
            m_Property.setProperty(E_PROPERTY_ITEM_TYPE.STATIC, E_PROPERTY.MAX_HP, InitMaxHP, true);
            m_Property.setProperty(E_PROPERTY_ITEM_TYPE.FINAL, E_PROPERTY.MAX_HP, InitMaxHP, true);

            m_ActorData.HP      = InitCurrHP;
            m_ActorData.MaxHP   = InitMaxHP;
        }

        GUIGlobalEvent.Instance().AddBattleHUD(Camera.main, HeadTransform, 
            ID, BattleHUDUI.E_HUDColor_Type.Friend, BattleHUDUI.E_HUDFrame_Type.Player, string.Empty);

        ChangeState(EActorState.Move, null);
    }

    protected override void _FirstVisibled()
    {
        m_bUpdate           = true;
        m_bFirstVisibled    = true;         

        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        if (agent != null)
        {
            agent.enabled = true;
        }

        ShowBattleHUD();

        if (m_ActorConfig.HaveShadow)
        {
            GameObject shadow = ActorHelper.CreateShadow(Transform);
            // The shadow ring is scaled on x and z by the monster's RingScale, leaving y at 1.
            shadow.transform.localScale = new Vector3(MonsterCfg.RingScale, 1f, MonsterCfg.RingScale);
        }

        // Places the head marker Height units above the actor's position.
        m_HeadDummy.transform.position      = Transform.position + new Vector3(0f, m_ActorConfig.Height, 0f);
    }

    protected override InputHandler _CreateInputHandler()
    {
        // Builds both handlers and a hybrid handler that wraps them, then lets _ApplyCtrlType pick
        // one; the value returned is the m_InputHandler it assigned.
        m_ManualInputHandler = new LocalInputHandler(this);
        m_ManualInputHandler.Invert = false;
        m_AIInputHandler = new AIInputHandler(this, m_ActorEvent, 0.0f, 3);
        m_HybridInputHandler = new HybridInputHandler(m_ActorEvent);
        m_HybridInputHandler.m_InputHandler = m_ManualInputHandler;
        m_HybridInputHandler.m_AI = m_AIInputHandler;
        // Hybrid is used only outside the city when AutoFightType is nonzero; otherwise control is
        // manual.
        if (GameInfo.Instance().LevelType != ELevelType.City && GameInfo.Instance().AutoFightType != 0)
        {
            // 非主城的话 将控制类型设置为混合
            m_eCtrlType = ELocalCtrlType.Hybrid;
        }
        else
        {
            m_eCtrlType = ELocalCtrlType.Manual;
        }
        _ApplyCtrlType(m_eCtrlType);
        return m_InputHandler;
    }

    public void SwitchCtrlType(ELocalCtrlType eType)
    {
        // The type is stored even if the handlers do not exist yet, in which case _ApplyCtrlType
        // returns without switching.
        m_eCtrlType = eType;

        _ApplyCtrlType(eType);
    }

    protected virtual void _ApplyCtrlType(ELocalCtrlType eType)
    {
        // Guards calls made before _CreateInputHandler has built the handlers.
        if (m_ManualInputHandler == null || m_AIInputHandler == null)
        {
            return;
        }

        // Manual pauses the AI and clears the hybrid flag, AI pauses manual input, and hybrid runs
        // both; manual and hybrid also reset the Move state so that a direction or navigation
        // target does not carry over.
        if (eType == ELocalCtrlType.Manual)
        {
            m_ManualInputHandler.SetPause(false);
            m_AIInputHandler.SetPause(true);
            m_ManualInputHandler.m_InHybrid = false;
            m_InputHandler = m_ManualInputHandler;

            ActorStateBase state = null;
            m_dictStates.TryGetValue(EActorState.Move, out state);
            if (state != null && state is ActorStateMove)
            {
                (state as ActorStateMove).Reset();
            }
        }
        else if (eType == ELocalCtrlType.AI)
        {
            m_ManualInputHandler.SetPause(true);
            m_AIInputHandler.SetPause(false);
            m_InputHandler = m_AIInputHandler;
        }
        else if (eType == ELocalCtrlType.Hybrid)
        {
            m_ManualInputHandler.SetPause(false);
            m_ManualInputHandler.m_InHybrid = true;
            m_AIInputHandler.SetPause(false);
            m_InputHandler = m_HybridInputHandler;

            ActorStateBase state = null;
            m_dictStates.TryGetValue(EActorState.Move, out state);
            if (state != null && state is PlayerStateMove)
            {
                (state as PlayerStateMove).Reset();
            }
        }
    }

    public bool IsHybridInput()
    {
        // Reads the flag on the manual handler, which only Manual and Hybrid modes set;
        // _CreateInputHandler must have run first.
        return m_ManualInputHandler.m_InHybrid;
    }

    public override void SubtractHP(Actor attacker, int iDamage, int iHP = -1, ECriticalType eCrit = ECriticalType.None)
    {
        base.SubtractHP(attacker, iDamage, iHP, eCrit);

        m_LocalActorProxy.SubtractHP(iDamage, iHP, eCrit);
    }
    public override void SubtractHPSync(Actor attacker, int iDamage, int iHP = -1, ECriticalType eCrit = ECriticalType.None)
    {
        base.SubtractHPSync(attacker, iDamage, iHP, eCrit);

        m_LocalActorProxy.SubtractHPSync(iDamage, iHP, eCrit);
    }
    public override void AddHP(int iHP)
    {
        base.AddHP(iHP);

        m_LocalActorProxy.AddHP(iHP);
    }

    public override void AddMP(int iMP)
    {
        base.AddMP(iMP);

        m_LocalActorProxy.AddMP(iMP);
    }

    public override void SubtractMP(int iMP, int iCurrValue = -1)
    {
        base.SubtractMP(iMP, iCurrValue);

        m_LocalActorProxy.SubtractMP(iMP, iCurrValue);
    }

    public override bool HaveEnoughMp(int iSlotID)
    {
        // Answered by the proxy alone; the base check is not called.
        return m_LocalActorProxy.HaveEnoughMp(iSlotID);
    }

    private void Update()
    {
        _Update();
        // The sender is null until Init's first pass, so nothing is synced before then.
        if (m_SyncSender != null)
        {
            m_SyncSender.Update();
        }
    }

    private void FixedUpdate()
    {
        _FixedUpdate();
        m_LocalActorProxy.FixedUpdate();
    }

    public override void OnAttacked(Actor defender, ReactSkillConfig skill, uint uiDamage,
        ECriticalType eCrit, bool bBlock, bool bDodge)
    {
        base.OnAttacked(defender, skill, uiDamage, eCrit, bBlock, bDodge);

        if (LevelStatistics.Instance() != null)
        {
            LevelStatistics.Instance().OnDamage(this, defender, uiDamage, eCrit, bBlock, bDodge);
        }

        // defender is the actor this one hit, and each kill made outside rage adds 5 rage up to
        // 100. From 97 a kill gives 102, clamped to 100, which lights the EX button unless the
        // server controls play.
        if (m_ActorData.InRage == false && m_ActorData.Rage < 100 && !defender.IsAlive)
        {
            m_ActorData.Rage += 5;
            GUIGlobalEvent.Instance().PlayEXFVXAnimation(defender.HeadTransform);
            if (m_ActorData.Rage >= 100)
            {
                m_ActorData.Rage = 100;
                if (!GameInfo.Instance().IsServerControl)
                {
                    GUIGlobalEvent.Instance().ActiveEXButton(true);
                }
            }
            GUIGlobalEvent.Instance().RefreshEXFillAmount(m_ActorData.Rage, 100);
        }

        GamePlayEvent.Instance().LocalPlayerMakeDamage(defender, skill, uiDamage);
    }

    public override void BeginRage(float fElapsed)
    {
		// A second call while already raging is ignored; otherwise the EX button is turned off
		// once rage begins.
		if (m_ActorData.InRage)
		{
			return;
		}

		base.BeginRage(fElapsed);
		
		GUIGlobalEvent.Instance().ActiveEXButton(false);
    }

    public override void EndRage()
    {
        base.EndRage();

        GUIGlobalEvent.Instance().ActiveEXButton(false);
        // Refreshes the fill with the rage left after the base has ended it.
        GUIGlobalEvent.Instance().RefreshEXFillAmount(m_ActorData.Rage, 100);
    }
}
