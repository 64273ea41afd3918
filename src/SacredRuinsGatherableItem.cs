/*
 * Marks a world object in the sacred-ruins mode that players can gather: each instance registers
 * itself by ID in a shared static dictionary when it starts and removes itself when destroyed, and
 * other code drives its collect prompt, countdown and completion effects through the public
 * methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class SacredRuinsGatherableItem : MonoBehaviour
{
	/// <summary>
	/// Keyed by ID; an item starting with an ID already present replaces the earlier entry.
	/// </summary>
	public static Dictionary<uint ,SacredRuinsGatherableItem> ms_dictGatherableItems = new Dictionary<uint, SacredRuinsGatherableItem>(); 
	public enum ESacredRuinsGatherableItemType
	{
		HALIDOM = 0,
		PLACE_ITEM = 1,
	}
	
	public ItemConfig m_Config = null;
	public uint ID;
	
	
	public Transform m_Transform;
	
	public string m_GatherSFX ;
	public string m_CompleteSFX ;
	public string m_CompleteVFX;
	public int m_status;
	public ESacredRuinsGatherableItemType type;
	public ECrossBattleGroupType SacredRuinsGroupType;

	void Awake ()
	{
		m_Transform =this.transform ;
		
	}
	// Use this for initialization
	void Start () 
	{
		ms_dictGatherableItems[ID] = this;
		
		string s = m_Config.name ;
		
		GameObject go = new GameObject();
		
		Transform trans = go.transform;
		trans.position = this.gameObject.transform.position;
		
		trans.parent = this.gameObject.transform;
		
		trans.position += new Vector3(0, -0.6f, 0);
	}

	public void ShowGatherButton(bool bShow)
	{
		if (bShow )
		{
            // Placed items only show the prompt while the local player is in the transit status
            // and in the same group as the item; otherwise the call does nothing.
            if (type == ESacredRuinsGatherableItemType.PLACE_ITEM)
            {   
                //放置物。如果不是过度状态，不允许采集放置物
                if(MyPlayerInfo.Instance().SacredRuinsStatusType == ECrossBattlePlayerStatusType.ECBPST_TRANSIT &&
                    MyPlayerInfo.Instance().SacredRuinsGroupType == SacredRuinsGroupType)
				    GUIGlobalEvent.Instance().ShowCollectInCrystalLand (m_Transform);
            }
            else
            {
                //资源点
                Actor local = ActorManager.Instance().LocalPlayer;
                // Resource points show no prompt while the local player is dead; hiding is never
                // blocked.
                if (local != null && local.State == EActorState.Die)
                {
                    return;
                }
                
                GUIGlobalEvent.Instance().ShowCollectInCrystalLand (m_Transform);
            }
		}
		else
		{
			GUIGlobalEvent.Instance().HideCollectInCrystalLand(m_Transform);
		}
	}

    public void ShowGatherCountDown(float fTime)
    {
		// The remaining time is floored, e.g. 2.7 s shows as 2; the gather sound plays on every
		// call.
		GUIGlobalEvent.Instance().SetCrystalLandInBattleCount(m_Transform, Mathf.FloorToInt(fTime));
        BattleHelper.PlaySFX(m_GatherSFX, m_Transform.position);
    }

    public void PlayEffectAndSound()
    {
        if (!string.IsNullOrEmpty(m_CompleteSFX))
        {
            BattleHelper.PlaySFX(m_CompleteSFX, m_Transform.position);
        }
        if (!string.IsNullOrEmpty(m_CompleteVFX))
        {
            BattleHelper.PlayVFX(m_CompleteVFX, 4f, m_Transform.position, Quaternion.identity, false);
        }
    }

	public void DestroyMe()
	{
		// Effects play at the transform position and the prompt is hidden before destruction;
		// Unity's Destroy takes effect at the end of the frame, so the following cleanup calls
		// still run on this object.
		PlayEffectAndSound();
		ShowGatherButton(false);
		ms_dictGatherableItems.Remove(ID);
		
		Object.Destroy(this.gameObject);
        GUIGlobalEvent.Instance().RemoveDropHint((ulong)this.GetHashCode());
        ComponentSingleton<BattleHUDUI>.Ins.RemovePVPIndicator(ID);
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
