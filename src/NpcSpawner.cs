/*
 * Spawns one NPC from config at this component's position. Spawn looks up the NPC and actor
 * configs, loads the prefab by the last path segment and instantiates it. It then attaches an Npc
 * component carrying the configs, a generated ID and the inspector flags, and registers it with
 * ActorManager. Each spawner enters a shared TManager map at Start with a null NPC, which is
 * filled in on spawn and removed on destroy. Spawned NPCs are parented under one shared NpcRoot
 * object.
 */
using UnityEngine;

public class NpcData
{
    public bool isTriggered { get; set; }
}

public class NpcSpawner : MonoBehaviour
{
    public int m_NpcCfgID = 0;
    public bool m_ShowDialogButton = true;
    public bool m_AutoSpawn = false;
    public int m_Mark = 0;

    protected Npc m_Npc = null;

    protected bool m_bSpawned = false;

    static uint ms_NpcID = 11;
    /// <summary>
    /// The counter is pre-incremented and reset to 11 once it reaches 100, so IDs run 12 to 100 and
    /// then restart at 12. After 89 spawns an ID repeats.
    /// </summary>
    public static uint GenNpcID()
    {
        if (ms_NpcID >= 100)
        {
            ms_NpcID = 11;
        }
        return ++ms_NpcID;
    }

    public bool IsSpawned
    {
        get
        {
            return m_bSpawned;
        }
    }

    // Use this for initialization
    void Start()
    {
        TManager<NpcSpawner, Npc>.Instance().Add(this, null);

        if (m_AutoSpawn)
        {
            Spawn();
        }
    }

    void OnDestroy()
    {
        TManager<NpcSpawner, Npc>.Instance().Remove(this);
    }


    static Transform ms_NpcRoot = null;

    public void Spawn()
    {
        // A spawner spawns at most once. Each failure below returns with the flag still clear, so
        // Spawn can be called again.
        if (m_bSpawned)
        {
            return;
        }

        NpcConfig npcCfg = NpcConfigManager.Instance().GetNpcConfig(m_NpcCfgID);
        if (npcCfg == null)
        {
            Logger.LogError("Failed to find monster config:" + m_NpcCfgID);
            return;
        }

        ActorConfig actorCfg = ActorConfigManager.Instance().GetActorConfig(npcCfg.ActorCfgID);
        if (actorCfg == null)
        {
            Logger.LogError("Failed to find actor config:" + npcCfg.ActorCfgID);
            return;
        }

        Object pref = null;
        // Only the last "/" segment of the configured path is passed to the cache, so "a/b/Guard"
        // loads "Guard".
        string[] prefStrArray = actorCfg.Prefab.Split(new string[] { "/" }, System.StringSplitOptions.None);
        string prefPath = prefStrArray[prefStrArray.Length - 1];
        pref = PrefabCache.Instance().LoadPrefab(prefPath, E_LOADASSET_TYPE.UNKNOW);
        if (pref == null)
        {
            Logger.LogError("Failed to find prefab:" + actorCfg.Prefab);
            return;
        }
        
        GameObject go = Object.Instantiate(pref, transform.position, transform.rotation) as GameObject;

        if (go == null)
        {
            Logger.LogError("Failed to find prefab:" + actorCfg.Prefab);
            return;
        }
        // The spawner's own transform is moved under the new NPC object, and the shadow is created
        // on that spawner transform.
        transform.parent = go.transform;

        ActorHelper.CreateShadow(transform);

        m_Npc = go.AddComponent<Npc>();
        m_Npc.NpcCfg = npcCfg;
        m_Npc.ActorCfg = actorCfg;
        m_Npc.ID = GenNpcID();
        m_Npc.ShowDialogButton = m_ShowDialogButton;
        m_Npc.Mark = m_Mark;
        m_Npc.Spawner = this;

        // Replaces the null entry that Start added with the spawned NPC.
        TManager<NpcSpawner, Npc>.Instance().Dict[this] = m_Npc;

        ActorManager.Instance().AddNpc(m_Npc);

        // The root is created lazily on the first spawn and shared by all spawners through the
        // static field.
        if (ms_NpcRoot == null)
        {
            GameObject rootGo = new GameObject();
            rootGo.name = "NpcRoot";
            ms_NpcRoot = rootGo.transform;
        }
        m_Npc.transform.parent = ms_NpcRoot;
        
        m_bSpawned = true;
    }
}
