/*
 * LocalPet is a pet actor controlled on this device. Start marks it as local, builds a
 * LocalActorProxy and runs Init, which creates the camera only on first init, moves the actor
 * through Born into Move, adds a friendly HUD and raises the pet-inited event. _CreateInputHandler
 * builds manual, AI and hybrid handlers and picks one, and _ApplyCtrlType then pauses or unpauses
 * them and swaps m_InputHandler. HP and MP changes run the base logic first and then go to the
 * proxy.
 */
using System;
using UnityEngine;

public class LocalPet : Pet, HybridControlInterface
{
	private LocalInputHandler m_ManualInputHandler;
	// new, use in hybrid ctrl mode
	private AIInputHandler m_AIInputHandler;
	private HybridInputHandler m_HybridInputHandler;

	private ELocalCtrlType m_eCtrlType;

	// Use this for initialization
	private void Start()
	{
		m_bIsLocalControl = true;
		m_bIsLocalControlDead = true;
		PlayerType = EPlayerType.Local;
		// The proxy must exist before Init, because Init creates the camera through it and the HP
		// and MP overrides forward to it.
		m_LocalActorProxy = new LocalActorProxy(this);

		Init();
		_FirstVisibled();
	}

	public void Init()
	{
		// may be a re-init, so need to re-create if not init
		if(!m_bInitialized)
		{
			m_LocalActorProxy.CreateCamera(true, false);
			
			_Init();
		}
		
		ChangeState(EActorState.Born, null);
	
		// Because Init may run again, each call adds another HUD entry and raises PetInited again.
		GUIGlobalEvent.Instance().AddBattleHUD(Camera.main, HeadTransform, ID, BattleHUDUI.E_HUDColor_Type.Friend, BattleHUDUI.E_HUDFrame_Type.Player, string.Empty);
		
		// pet inited already
		GamePlayEvent.Instance().PetInited(this);

		ChangeState(EActorState.Move, null	);
	}

	protected override InputHandler _CreateInputHandler()
	{
		m_ManualInputHandler = new LocalInputHandler(this);
		m_ManualInputHandler.Invert = false;
		
		m_AIInputHandler = new AIInputHandler(this, m_ActorEvent);
		m_HybridInputHandler = new HybridInputHandler(m_ActorEvent);
		// The hybrid handler wraps the manual and AI handlers and shares the AI handler's
		// m_ActorEvent.
		m_HybridInputHandler.m_InputHandler = m_ManualInputHandler;
		m_HybridInputHandler.m_AI = m_AIInputHandler;
		
		//native 版本是区分营地与战斗，目前办干脆就是战斗需要用此逻辑
		if (GameInfo.Instance().LevelType != ELevelType.City && GameInfo.Instance().AutoFightType != 0 && Helper.GetMyVipValue(VipPlusConfig.Type.PetSoulBattleAuto) > 0)
		{
			// Hybrid is chosen only outside City levels, with a nonzero AutoFightType and a
			// positive VIP value. If any of these fails, Manual is used.
			m_eCtrlType = ELocalCtrlType.Hybrid;
		}
		else
		{
			m_eCtrlType = ELocalCtrlType.Manual;
		}

		_ApplyCtrlType(m_eCtrlType);

		// This is the handler that _ApplyCtrlType has just assigned.
		return m_InputHandler;
	}

	public void SwitchCtrlType(ELocalCtrlType eType)
	{
		m_eCtrlType = eType;
		_ApplyCtrlType(eType);
	}

	/// <summary>
	/// 苹果系统特有，因为宠物可在游戏外切换，所以回来的时候需要刷新之前正确的控制类型
	/// </summary>
	public void ApplyCurrentCtrlType()
	{
		SwitchCtrlType(m_eCtrlType);
	}

	public bool IsHybridInput()
	{
		// Hybrid mode sets this flag and Manual mode clears it. AI mode leaves it unchanged.
		return m_ManualInputHandler.m_InHybrid;
	}

	protected virtual void _ApplyCtrlType(ELocalCtrlType eType)
	{
		// Before _CreateInputHandler runs, this returns early, but SwitchCtrlType has already
		// stored the type for later use.
		if (m_ManualInputHandler == null || m_AIInputHandler == null)
		{
			return;
		}

		if (eType == ELocalCtrlType.Manual)
		{
			m_ManualInputHandler.SetPause(false);
			m_AIInputHandler.SetPause(true);
			m_ManualInputHandler.m_InHybrid = false;
			m_InputHandler = m_ManualInputHandler;

			// weird to reset a move state *here* !!!
			ActorStateBase LocalActorState = null;
			m_dictStates.TryGetValue(EActorState.Move, out LocalActorState);
			if (LocalActorState != null && LocalActorState is ActorStateMove)
			{
				(LocalActorState as ActorStateMove).Reset();
			}
		}
		else if (eType == ELocalCtrlType.AI)
		{
			m_ManualInputHandler.SetPause(true);
			m_AIInputHandler.SetPause(false);
			// Only the AI handler drives the pet here, because the manual handler is paused.
			m_InputHandler = m_AIInputHandler;
		}
		else if(eType == ELocalCtrlType.Hybrid)
		{
			m_ManualInputHandler.SetPause(false);
			m_ManualInputHandler.m_InHybrid = true;
			m_AIInputHandler.SetPause(false);
			// Both inner handlers stay unpaused so that the hybrid wrapper can draw on either.
			m_InputHandler = m_HybridInputHandler;

			// weird to reset a move state *here* !!!
			ActorStateBase LocalActorState = null;
			m_dictStates.TryGetValue(EActorState.Move, out LocalActorState);
			// Only a PlayerStateMove is reset here, while manual mode resets any ActorStateMove.
			if (LocalActorState != null && LocalActorState is PlayerStateMove)
			{
				(LocalActorState as PlayerStateMove).Reset();
			}
		}
	}
	
	public override void SubtractHP(Actor attacker, int iDamage, int iHP = -1, ECriticalType eCrit = ECriticalType.None )
	{
		base.SubtractHP(attacker, iDamage, iHP, eCrit);
		// The base applies the damage first, and the proxy then mirrors the same values.
		m_LocalActorProxy.SubtractHP(iDamage, iHP, eCrit);
	}
	
	public override void SubtractHPSync(Actor attacker, int iDamage, int iHP = -1, ECriticalType eCrit = ECriticalType.None )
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
		// The MP check comes from the proxy alone, not from the base class.
		return m_LocalActorProxy.HaveEnoughMp(iSlotID);
	}
	
	// Update is called once per frame
	private void Update()
	{
		_Update();
	}
}
