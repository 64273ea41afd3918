/*
 * Represents an object the player gathers, registered in a static map by ID when it starts so
 * other code can look it up. Outside callers drive it: SetTriggerState toggles shown or hidden,
 * ShowGatherCountDown marks it gathering and sends a countdown to the UI, and DestroyMe plays
 * completion effects and tears it down.
 */
using UnityEngine;
using System.Collections.Generic;

public class GatherableItem : MonoBehaviour
{
	public enum EState
	{
		IsShow,
		IsHide,
		IsGathering
	}

	public static Dictionary<uint, GatherableItem> ms_dictGatherableItems = new Dictionary<uint, GatherableItem>();

	public ItemConfig m_Config;
	public uint ID;
	public Transform m_Transform;
	public EState m_state = EState.IsHide;
	public string m_GatherSFX;
	public string m_CompleteSFX;
	public string m_CompleteVFX;
	
	void Awake()
	{
		m_Transform = transform;
	}
	
	void Start()
	{
		// Assigning through the indexer lets a later item with the same ID replace the entry
		// instead of throwing.
		ms_dictGatherableItems[ID] = this;
	}
	
	public void SetTriggerState(bool bShow)
	{
		if(bShow)
		{
			m_state = EState.IsShow;
		}
		else
		{
			m_state = EState.IsHide;
		}
	}
	
	public void ShowGatherButton( bool bShow )
	{
		if( bShow )
		{
			GUIGlobalEvent.Instance().ShowCollectInCrystalLand( m_Transform );
		}
		else
		{
			GUIGlobalEvent.Instance().HideCollectInCrystalLand( m_Transform );
		}
	}
	
	public void ShowGatherCountDown( float fTime )
	{
		m_state = EState.IsGathering;
		// The countdown is floored to whole seconds, so 3.7 shows as 3.
		GUIGlobalEvent.Instance().SetCrystalLandInBattleCount( m_Transform, Mathf.FloorToInt( fTime ) );
		BattleHelper.PlaySFX(m_GatherSFX, m_Transform.position, null);
	}
	
	public void DestroyMe()
	{
		if( !string.IsNullOrEmpty( m_CompleteSFX ) )
		{
			BattleHelper.PlaySFX(m_CompleteSFX, m_Transform.position, null);
		}
		
		if( !string.IsNullOrEmpty( m_CompleteVFX ) )
		{
			BattleHelper.PlayVFX(m_CompleteVFX, 4f, m_Transform.position, Quaternion.identity, false);
		}
		
		ShowGatherButton( false );
		ms_dictGatherableItems.Remove( ID );
		Destroy( gameObject );
		GUIGlobalEvent.Instance().RemoveDropHint((ulong)GetHashCode());
	}
	
	void OnDestroy()
	{
		ShowGatherButton( false );
		GatherableItem registered;
		// Removes the entry only if it still points at this instance, so destroying a replaced
		// duplicate keeps the newer item registered.
		if( ms_dictGatherableItems.TryGetValue( ID, out registered ) && object.ReferenceEquals( registered, this ) )
			ms_dictGatherableItems.Remove( ID );
	}
}
