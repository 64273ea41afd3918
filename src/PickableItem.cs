/*
 * Drives a dropped item in a battle level from its appearance to its pickup. Init must run after
 * ItemInst or LocalDropMoney is set: it looks up the config and attaches a floating name hint.
 * Each physics step, FixedUpdate runs the pickup check against the local player in PVE-style
 * levels and expires stale pick requests. Pickup then credits local money, applies a buff in
 * AutoPVP, sends a server request, or starts a PickableItemFly effect, and Release tears the drop
 * down.
 */
using UnityEngine;

using Messages.ة_淬皿;
using Messages;

public class PickableItem : MonoBehaviour 
{
	public string m_PickSFX;
	public string m_DropSFX;
	public ItemConfig m_Config;

	/// <summary>
	/// A positive value marks a locally generated money drop, which is picked without a server
	/// request; set it before Init so the hint shows the amount.
	/// </summary>
	private int m_iLocalDropMoney = 0;
	public int LocalDropMoney { get { return m_iLocalDropMoney; } set { m_iLocalDropMoney = value; } }
	
	public int LocalBuff {
		get;
		set;
	}

	private bool m_bIsLocalPicked = false;
	
	private ItemInMsg_CSharp m_ItemInst;
	public ItemInMsg_CSharp ItemInst { get { return m_ItemInst; } set { m_ItemInst = value; } }

	private float m_fElapsed = 0f;
	private bool m_bCanPick = false;
	private VFX m_VFX;
	
	/// <summary>
	/// Shared by all drops: ShowBagFullTip raises the flag and StaticUpdate clears it after two
	/// seconds of accumulated frame time.
	/// </summary>
	private static bool ms_bWaitClearBag = false;
	private static float ms_fWaitClearBagElapsed = 0f;

	private bool m_bInPickReq = false;
	public bool InPickReq { get { return m_bInPickReq; } set { m_bInPickReq = value; } }
	private float m_fWaitPickElapsed = 0f;

	private GameObject m_Hint = null;

	private NcCurveAnimation[] m_arrAnims;

	public ulong ItemUID
	{
		get
		{
			if (m_ItemInst != null)
				return m_ItemInst.itemUID;
			else
				return 0;
		}
	}

	public void Start () 
	{
	}

	public void Init()
	{
		m_VFX = GetComponent<VFX>();
		
		m_bIsLocalPicked = false;
		m_fElapsed = 0f;
		m_bCanPick = false;
	
		m_bInPickReq = false;
		m_fWaitPickElapsed = 0f;
		
		if (m_ItemInst != null)
		{
			TManager<ulong, ItemInMsg_CSharp>.Instance().Add(m_ItemInst.itemUID, m_ItemInst);
			
			ItemConfig config = ItemConfigManager.Instance().GetItemConfigFromCSV(m_ItemInst.itemType);
			m_Config = config;

			// A single item shows the bare name; otherwise the name comes first, so five of an
			// item named Potion reads "Potion x 5".
			string strName = m_ItemInst.itemDurableOrNum == 1
				? config.name 
				: string.Format("{1} x {0}", m_ItemInst.itemDurableOrNum, config.name);
			GameObject goHint = new GameObject();
			Transform tsHint = goHint.transform;
			tsHint.position = this.gameObject.transform.position;
			tsHint.parent = this.gameObject.transform;
			// The hint is parented to the drop and sits 0.6 units below it; the UI keys it by this
			// component's hash code, which OnDestroy and Release use to remove it.
			tsHint.position = tsHint.position + new Vector3(0.0f, -0.6f, 0.0f);
			m_Hint = goHint;
			GUIGlobalEvent.Instance().AddDropHint(Camera.main, tsHint, (ulong)GetHashCode(), config.equip_pos >= 0, (E_UI_ITEMS_QUALITY)config.quality, strName);
		}
		else
		{
			// Drops without an item instance take their name and quality from one fixed config
			// entry.
			ItemConfig config = ItemConfigManager.Instance().GetItemConfigFromCSV(65535u);
			m_Config = config;

			string strName = string.Format("{1} x {0}", m_iLocalDropMoney, config.name);
			GameObject goHint = new GameObject();
			Transform tsHint = goHint.transform;
			tsHint.position = this.gameObject.transform.position;
			tsHint.parent = this.gameObject.transform;
			tsHint.position = tsHint.position + new Vector3(0.0f, -0.6f, 0.0f);
			m_Hint = goHint;
			GUIGlobalEvent.Instance().AddDropHint(Camera.main, tsHint, (ulong)GetHashCode(), config.equip_pos >= 0, (E_UI_ITEMS_QUALITY)config.quality, strName);
		}

		if (!string.IsNullOrEmpty(m_DropSFX))
		{
			BattleHelper.PlaySFX(m_DropSFX);
		}

	}

	void OnDestroy() 
	{
		GUIGlobalEvent.Instance().RemoveDropHint((ulong)GetHashCode());
	}
	
	void FixedUpdate()
	{
		m_fElapsed += Time.fixedDeltaTime;

		// In these level types the pickup check runs every physics step, so pickup does not depend
		// on trigger callbacks.
		if (GameInfo.Instance().LevelType == ELevelType.PVE
			|| GameInfo.Instance().LevelType == ELevelType.BloodCastle
			|| GameInfo.Instance().LevelType == ELevelType.Escort 
			|| GameInfo.Instance().LevelType == ELevelType.CrystalLand)
		{
			LocalPlayer localPlayer = ActorManager.Instance().LocalPlayer;
			if (localPlayer != null && localPlayer.IsAlive)
			{
				OnTriggerStay(localPlayer.collider);
			}
		}
		
		// A pick request with no answer is abandoned after two seconds, so a lost reply cannot
		// block pickup for good.
		if (m_bInPickReq)
		{
			m_fWaitPickElapsed += Time.fixedDeltaTime;
			if (m_fWaitPickElapsed > 2f)
			{
				m_fWaitPickElapsed = 0f;
				m_bInPickReq = false;
			}
		}
		
		// In AutoPVP an unpicked drop is released once m_fElapsed passes ten seconds.
		if (m_fElapsed > 10f)
		{
			if (GameInfo.Instance().LevelType == ELevelType.AutoPVP)
			{
				Release();
			}
		}
	}

	public static void StaticUpdate()
	{
		if (ms_bWaitClearBag)
		{
			ms_fWaitClearBagElapsed += Time.deltaTime;
			if (ms_fWaitClearBagElapsed > 2f)
			{
				ms_bWaitClearBag = false;
				ms_fWaitClearBagElapsed = 0f;
			}
		}
	}
	
	bool _IsItemPutInBag()
	{
		if (m_ItemInst == null)
			return false;
		// Types below 65529 go into the bag; higher types and drops with no instance do not.
		return m_ItemInst.itemType < 65529;
	}

	void OnTriggerStay(Collider other) 
    {
		// Nothing is picked during the first second after Init, measured by m_fElapsed.
		if (m_fElapsed < 1f)
		{
			return;
		}

		// Money drops reset the timer, so another pickup attempt waits a further second.
		if (m_iLocalDropMoney > 0)
		{
			m_fElapsed = 0f;
			_LocalPick(other);
			return;
		}

		if (m_bInPickReq)
		{
			return;
		}

		if( TSingleton<Reconnector>.Instance().IsInConnect() )
		{
			return;
		}
		
		if (m_Config == null)
		{
			return;
		}

		// In AutoPVP any actor touching the drop receives buff script_par1 with a duration
		// argument of -1, and the drop is released.
		if (GameInfo.Instance().LevelType == ELevelType.AutoPVP)
		{
			Actor attacker = other.gameObject.GetComponent<Actor>(); 
			if (attacker)
			{
				attacker.BuffHandler.AddBuff(m_Config.script_par1, attacker, -1);
				this.Release();
			}
			return;
		}

		LocalPlayer player = other.gameObject.GetComponent<LocalPlayer>();
		if (player == null) 
			return;
		
        if (player.IsAlive)
		{
			if (_IsItemPutInBag() && !m_Config.is_pick_use)
			{
				BagType bagType = BagType.Bag_Normal;
				int nBagPosition = -1;
				// The item is passed by ref so the bag manager can choose the bag type and slot
				// before the fly effect starts.
				bool bPutBag = !BagManager.Instance().PreHandleItemBagPosition(ref m_ItemInst, ref nBagPosition, ref bagType);
				PickableItemFly.OnStart(this, transform.position);
			}
			else if (m_Config.is_pick_use)
			{
				NetworkProxy.SendPickItemRequest(m_ItemInst, 0, BagType.Bag_Normal);
				// Blocks repeat requests until InPickReq is cleared from outside or two seconds
				// pass in FixedUpdate.
				m_bInPickReq = true;
			}
			else
			{
				PickableItemFly.OnStart(this, transform.position);
			}
		}
	}

	static public void ShowBagFullTip()
	{
		string strTipTemp = StringTable.GetString(EStrCategory.OperationFeedback, 1006006);
		if (strTipTemp != null)
			GUIGlobalEvent.Instance().SetBattleHit(strTipTemp);
		GUIGlobalEvent.Instance().ShowTidyPackTip(true);
		ms_fWaitClearBagElapsed = 0f;
		ms_bWaitClearBag = true;
	}
	
	private void _LocalPick(Collider other)
	{
		LocalPlayer player = other.gameObject.GetComponent<LocalPlayer>();
		if (player == null) 
			return;
		TSingleton<LocalLevelDropManager>.Instance().LocalPickMoney((uint)m_iLocalDropMoney);
		m_bIsLocalPicked = true;
		
		// Disabling the collider stops further physics trigger calls for this drop.
		collider.enabled = false;
		
		if (!string.IsNullOrEmpty(m_PickSFX))
		{
			BattleHelper.PlaySFX(m_PickSFX);
		}

		// A drop whose config is pick-and-use, or missing, is released at once; the others are
		// released by the fly effect.
		if (m_Config != null && !m_Config.is_pick_use)
		{
			PickableItemFly.OnStart(this, transform.position);
		}
		else
		{
			Release();
		}
	}

	public void Release()
	{
		// Drops with a VFX component go back to the VFX pool; others are destroyed.
		if (m_VFX)
		{
			TSingleton<VFXPool>.Instance().ReleaseVFX(m_VFX, false);
		}
		else
		{
			Destroy(gameObject);
		}

		GUIGlobalEvent.Instance().RemoveDropHint((ulong)GetHashCode());
		if (m_Hint)
			Destroy(m_Hint);
	}
}
