/*
 * Keeps the city scene's local player and remote players in a lazily created singleton. It offers
 * lookup by ID and a combined Actors list. Remote players live in a keyed TManager store and are
 * also appended to the list. Removing one takes it out of both and destroys its game object.
 * FindActor checks the local player before the remote store, and Clear empties both without
 * destroying any object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CityRemoteActorManager
{
    public static CityRemoteActorManager ms_Instance;
    protected LocalPlayer m_LocalPlayer;
    protected TManager<uint, CityRemotePlayer> m_RemotePlayers;
    /// <summary>
    /// Combined list of local and remote actors. LocalPlayer, AddRemotePlayer and
    /// RemoveRemotePlayer keep it alongside the keyed store.
    /// </summary>
    private static List<Actor> m_Actors;

    protected CityRemoteActorManager()
    {
        m_RemotePlayers = TManager<uint, CityRemotePlayer>.Instance();
        m_Actors = new List<Actor>();
    }

    public static CityRemoteActorManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new CityRemoteActorManager();
        }

        return ms_Instance;
    }

    public List<Actor> Actors
    {
        get
        {
            return m_Actors;
        }
    }

    /// <summary>
    /// Returns the local player when its ID matches uiID. Otherwise it returns the remote player
    /// stored under uiID, or null when neither matches.
    /// </summary>
    public Actor FindActor(uint uiID)
    {
        if (m_LocalPlayer != null && m_LocalPlayer.ID == uiID)
        {
            return m_LocalPlayer;
        }

        Actor actor = m_RemotePlayers.Get(uiID);
        if (actor != null)
        {
            return actor;
        }
        return null;
    }

    public LocalPlayer LocalPlayer
    {
        get
        {
            return m_LocalPlayer;
        }
        set
        {
            // Assigning the instance that is already set does nothing, so the list does not gain a
            // duplicate entry.
            if (m_LocalPlayer != value)
            {
                m_LocalPlayer = value;
                m_Actors.Add(m_LocalPlayer);
            }
        }
    }

    public Dictionary<uint, CityRemotePlayer> RemotePlayers
    {
        get
        {
            return m_RemotePlayers.Dict;
        }
    }

    /// <summary>
    /// Keys the player by its ID in the store and appends it to Actors. Both must be kept in step
    /// for RemoveRemotePlayer to clean up fully.
    /// </summary>
    public void AddRemotePlayer(CityRemotePlayer player)
    {
        m_RemotePlayers.Add(player.ID, player);
        m_Actors.Add(player);
    }

    public CityRemotePlayer GetRemotePlayer(uint uiID)
    {
        return m_RemotePlayers.Get(uiID);
    }

    public void RemoveRemotePlayer(uint uiID)
    {
        // The lookup comes before the removal, so the actor can still be taken out of the list and
        // have its game object destroyed after its key is gone.
        Actor actor = m_RemotePlayers.Get(uiID);
        if (actor != null)
        {
            m_Actors.Remove(actor);
        }

        m_RemotePlayers.Remove(uiID);
        if (actor != null && actor.gameObject != null)
        {
            UnityEngine.Object.DestroyImmediate(actor.gameObject);
        }
    }

    public void updateCityRemotePlayerBillboard()
    {
        foreach (CityRemotePlayer player in RemotePlayers.Values)
        {
            if (player != null)
            {
                player.updatePlayerBillboard();
            }
        }
    }

    /// <summary>
    /// Drops references only. No game object is destroyed here.
    /// </summary>
    public void Clear()
    {
        m_LocalPlayer = null;
        m_RemotePlayers.Clear();
        m_Actors.Clear();
    }
}
