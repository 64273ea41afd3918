using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A trigger zone of the level's design works: the local player walking in or out tells the level's
/// logic (GamePlayEvent.ActorEnterTrigger / ActorLeaveTrigger) and, in a server-controlled copy, the
/// other players, whose clients replay it (SyncTriggerEvent). m_DisableOnTrigger makes it fire once.
/// </summary>
public class TriggerPoint : MonoBehaviour
{
    public int m_TriggerID = 0;
    public bool m_DisableOnTrigger = true;

    public static List<TriggerPoint> TriggerPointList = new List<TriggerPoint>();

    void Awake()
    {
        TriggerPointList.Add(this);
    }

    void OnDestroy()
    {
        TriggerPointList.Remove(this);
    }

    void OnTriggerEnter(Collider other)
    {
        LocalPlayer player = other.GetComponent<LocalPlayer>();
        if (player != null)
        {
            NetworkProxy.SendSyncTriggerEvent(m_TriggerID, true, m_DisableOnTrigger);
            _Trigger(player, true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        LocalPlayer player = other.GetComponent<LocalPlayer>();
        if (player != null)
        {
            NetworkProxy.SendSyncTriggerEvent(m_TriggerID, false, m_DisableOnTrigger);
            _Trigger(player, false);
        }
    }

    /// <summary>
    /// Another player's client walked into this trigger: it fires here as well.
    /// </summary>
    public void SyncTriggerEvent(uint uiMark)
    {
        _Trigger(ActorManager.Instance().LocalPlayer, true);
    }

    void _Trigger(Actor actor, bool bEnter)
    {
        if (bEnter)
        {
            GamePlayEvent.Instance().ActorEnterTrigger(actor, m_TriggerID);
        }
        else
        {
            GamePlayEvent.Instance().ActorLeaveTrigger(actor, m_TriggerID);
        }
        if (m_DisableOnTrigger)
        {
            gameObject.SetActive(false);
        }
    }
}
