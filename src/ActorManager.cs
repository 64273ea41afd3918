using System.Collections.Generic;

/// <summary>
/// Every actor of the current level by kind and ID: the local player, the remote players (and AI
/// clones), the monsters, the pets and the NPCs, and all of them in one list (Actors) for targeting
/// and hit tests. It also carries out the server's death and HP notices for them.
/// </summary>
public class ActorManager
{
    private static ActorManager ms_Instance;

    private LocalPlayer m_LocalPlayer;
    private List<Actor> m_Actors = new List<Actor>();
    private Dictionary<uint, RemotePlayer> m_RemotePlayers = new Dictionary<uint, RemotePlayer>();
    private Dictionary<uint, Monster> m_Monsters = new Dictionary<uint, Monster>();
    private Dictionary<uint, Pet> m_Pets = new Dictionary<uint, Pet>();
    private Dictionary<uint, Npc> m_Npcs = new Dictionary<uint, Npc>();

    public static ActorManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new ActorManager();
        }
        return ms_Instance;
    }

    private ActorManager()
    {
        GamePlayEvent.Instance().OnSyncActorDie += HandleOnSyncActorDie;
        GamePlayEvent.Instance().OnSyncMonsterHP += HandleOnSyncMonsterHP;
    }

    public List<Actor> Actors
    {
        get { return m_Actors; }
    }

    /// <summary>
    /// Setting a new local player puts it in Actors in place of the old one.
    /// </summary>
    public LocalPlayer LocalPlayer
    {
        get { return m_LocalPlayer; }
        set
        {
            if (m_LocalPlayer == value)
            {
                return;
            }
            m_Actors.Remove(m_LocalPlayer);
            m_LocalPlayer = value;
            if (value != null)
            {
                m_Actors.Add(value);
            }
        }
    }

    public Dictionary<uint, RemotePlayer> RemotePlayers
    {
        get { return m_RemotePlayers; }
    }

    public Dictionary<uint, Monster> Monsters
    {
        get { return m_Monsters; }
    }

    public Dictionary<uint, Pet> Pets
    {
        get { return m_Pets; }
    }

    public Dictionary<uint, Npc> Npcs
    {
        get { return m_Npcs; }
    }

    public void AddRemotePlayer(RemotePlayer player)
    {
        _Add(m_RemotePlayers, player.ID, player);
    }

    public void AddMonster(Monster monster)
    {
        _Add(m_Monsters, monster.ID, monster);
    }

    public void AddPet(Pet pet)
    {
        _Add(m_Pets, pet.ID, pet);
    }

    public void AddNpc(Npc npc)
    {
        _Add(m_Npcs, npc.ID, npc);
    }

    private void _Add<T>(Dictionary<uint, T> dict, uint uiID, T actor) where T : Actor
    {
        T old;
        if (dict.TryGetValue(uiID, out old))
        {
            m_Actors.Remove(old);
        }
        dict[uiID] = actor;
        m_Actors.Add(actor);
    }

    /// <summary>
    /// The actor with this instance ID, of any kind; null when none.
    /// </summary>
    public Actor FindActor(uint uiID)
    {
        if (m_LocalPlayer != null && m_LocalPlayer.ID == uiID)
        {
            return m_LocalPlayer;
        }
        RemotePlayer player;
        if (m_RemotePlayers.TryGetValue(uiID, out player))
        {
            return player;
        }
        Monster monster;
        if (m_Monsters.TryGetValue(uiID, out monster))
        {
            return monster;
        }
        Pet pet;
        if (m_Pets.TryGetValue(uiID, out pet))
        {
            return pet;
        }
        Npc npc;
        m_Npcs.TryGetValue(uiID, out npc);
        return npc;
    }

    /// <summary>
    /// The fighting clone of the player uiMasterID.
    /// </summary>
    public Actor FindActorByCloneMaster(uint uiMasterID)
    {
        return m_Actors.Find(a => a.CloneMaster != null && a.CloneMaster.ID == uiMasterID);
    }

    /// <summary>
    /// What the player steers now: the hero, or else the monster or pet under the player's control.
    /// </summary>
    public Actor GetLocalControlPlayer()
    {
        if (m_LocalPlayer != null)
        {
            return m_LocalPlayer;
        }
        return m_Actors.Find(a => a.m_LocalActorProxy != null);
    }

    public RemotePlayer GetRemotePlayer(uint uiID)
    {
        RemotePlayer player;
        m_RemotePlayers.TryGetValue(uiID, out player);
        return player;
    }

    public Monster GetMonster(uint uiID)
    {
        Monster monster;
        m_Monsters.TryGetValue(uiID, out monster);
        return monster;
    }

    public Pet GetPet(uint uiID)
    {
        Pet pet;
        m_Pets.TryGetValue(uiID, out pet);
        return pet;
    }

    public Pet GetPetByMaster(Actor master)
    {
        foreach (Pet pet in m_Pets.Values)
        {
            if (pet.Master == master)
            {
                return pet;
            }
        }
        return null;
    }

    public Npc GetNpcByNpcCfgID(uint uiNpcCfgID)
    {
        foreach (Npc npc in m_Npcs.Values)
        {
            if (npc.NpcCfg != null && npc.NpcCfg.ID == uiNpcCfgID)
            {
                return npc;
            }
        }
        return null;
    }

    public void RemoveRemotePlayer(uint uiID)
    {
        RemotePlayer player = _Remove(m_RemotePlayers, uiID);
        if (player != null)
        {
            UnityEngine.Object.Destroy(player.gameObject);
        }
    }

    /// <summary>
    /// The monster leaves the level: it goes back to the MonsterPool, which keeps or destroys it.
    /// </summary>
    public void RemoveMonster(uint uiID)
    {
        Monster monster = _Remove(m_Monsters, uiID);
        if (monster != null)
        {
            TSingleton<MonsterPool>.Instance().ReleaseMonster(monster);
        }
    }

    /// <summary>
    /// bDestroy false only takes the pet out of the tables (it is added again under a new ID).
    /// </summary>
    public void RemovePet(uint uiID, bool bDestroy = true)
    {
        Pet pet = _Remove(m_Pets, uiID);
        if (pet != null && bDestroy)
        {
            UnityEngine.Object.Destroy(pet.gameObject);
        }
    }

    public void RemovePetByMaster(Actor master)
    {
        Pet pet = GetPetByMaster(master);
        if (pet != null)
        {
            RemovePet(pet.ID);
        }
    }

    private T _Remove<T>(Dictionary<uint, T> dict, uint uiID) where T : Actor
    {
        T actor;
        if (!dict.TryGetValue(uiID, out actor))
        {
            return null;
        }
        dict.Remove(uiID);
        m_Actors.Remove(actor);
        return actor;
    }

    /// <summary>
    /// Forgets every actor (a new level is coming); the objects go with the old scene.
    /// </summary>
    public void Clear()
    {
        m_LocalPlayer = null;
        m_Actors.Clear();
        m_RemotePlayers.Clear();
        m_Monsters.Clear();
        m_Pets.Clear();
        m_Npcs.Clear();
    }

    private void HandleOnSyncActorDie(uint uiKillerCfgID, uint uiKillerInstID, uint uiDefenderCfgID, uint uiDefenderInstID)
    {
        Actor defender = FindActor(uiDefenderInstID);
        if (defender != null)
        {
            defender.SyncDie();
        }
    }

    private void HandleOnSyncMonsterHP(uint uiMonsterID, int iHPChange, uint uiHPLeft)
    {
        Monster monster = GetMonster(uiMonsterID);
        if (monster == null)
        {
            return;
        }
        if (iHPChange < 0)
        {
            monster.SubtractHPSync(null, -iHPChange, (int)uiHPLeft);
        }
        else
        {
            monster.AddHP(iHPChange);
        }
    }
}
