using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A place in the level's design works where a monster comes from: the level's logic spawns it in its
/// region, and a special monster (a blood castle gate, coffin or boss) comes at the level's start. The
/// statics spawn every monster of a level, with an ID of the client's own or the server's, and keep
/// what the server told of the level's monsters.
/// </summary>
public class MonsterSpawner : MonoBehaviour
{
    public int m_MonsterCfgID = 0;
    public int m_Region = 0;
    public int m_Mark = 0;
    public ESpecialMonsterType m_SpecialType = ESpecialMonsterType.None;

    /// <summary>
    /// The server's list of the level's monsters, by instance ID; a dead one keeps HP 0.
    /// </summary>
    public static Dictionary<uint, BasicMonsterInfo> ms_dictBasicMonsterInfo = new Dictionary<uint, BasicMonsterInfo>();

    private static List<MonsterSpawner> ms_listSpawners = new List<MonsterSpawner>();

    /// <summary>
    /// The IDs of monsters the client makes itself lie above those the server gives.
    /// </summary>
    private static uint ms_uiMonsterID = 1000000;

    public static uint GenMonsterID()
    {
        return ++ms_uiMonsterID;
    }

    public static List<MonsterSpawner> GetAllMonsterSpawners()
    {
        return ms_listSpawners;
    }

    public static void MarkMonsterInfoDie(uint uiInstID)
    {
        BasicMonsterInfo info;
        if (ms_dictBasicMonsterInfo.TryGetValue(uiInstID, out info))
        {
            info.monsterHp = 0;
        }
    }

    void Awake()
    {
        ms_listSpawners.Add(this);
    }

    void OnDestroy()
    {
        ms_listSpawners.Remove(this);
    }

    /// <summary>
    /// Spawns this spawner's monster where it stands; the monster keeps a link to it.
    /// </summary>
    public Monster Spawn()
    {
        Monster monster = SpawnMonster(m_MonsterCfgID, GenMonsterID(), transform.position, transform.rotation, 9999, m_Region, m_Mark);
        if (monster != null)
        {
            monster.Spawner = this;
            monster.SpecialMonsterType = m_SpecialType;
            TManager<MonsterSpawner, Monster>.Instance().Dict[this] = monster;
        }
        return monster;
    }

    /// <summary>
    /// Spawns the level's special monsters at its start, on the client that drives the level.
    /// </summary>
    public static void SpawnSpecialMonsters()
    {
        if (GameInfo.Instance().IsServerControl && !GameInfo.Instance().AIController)
        {
            return;
        }
        foreach (MonsterSpawner spawner in ms_listSpawners.ToArray())
        {
            if (spawner.m_SpecialType != ESpecialMonsterType.None && !TManager<MonsterSpawner, Monster>.Instance().Dict.ContainsKey(spawner))
            {
                spawner.Spawn();
            }
        }
    }

    /// <summary>
    /// Makes a monster of the config (a pooled one of the same model if there is one, an empty object
    /// when its model is not loaded): its ID, team,
    /// region, mark and HP (-1: its config's). bSync tells the other players of the copy.
    /// </summary>
    public static Monster SpawnMonster(int iCfgID, uint uiInstID, Vector3 pos, Quaternion rot, int iTeam, int iRegion,
        int iMark = 0, bool bSpawnAnim = true, int iCurrHP = -1, int iMaxHP = -1, bool bSync = true)
    {
        MonsterConfig monsterCfg = MonsterConfigManager.Instance().GetMonsterConfigFromCSV(iCfgID);
        if (monsterCfg == null)
        {
            Logger.LogError("Failed to find monster config:" + iCfgID);
            return null;
        }
        ActorConfig actorCfg = ActorConfigManager.Instance().GetActorConfig(monsterCfg.ActorCfgID);
        if (actorCfg == null)
        {
            Logger.LogError("Failed to find actor config:" + monsterCfg.ActorCfgID);
            return null;
        }

        Monster monster = TSingleton<MonsterPool>.Instance().GetMonster(actorCfg.Prefab);
        if (monster == null)
        {
            string[] prefStrArray = actorCfg.Prefab.Split('/');
            Object pref = PrefabCache.Instance().LoadPrefab(prefStrArray[prefStrArray.Length - 1], E_LOADASSET_TYPE.MONSTER);
            GameObject go = pref != null ? Object.Instantiate(pref, pos, rot) as GameObject : new GameObject();
            go.name = monsterCfg.Name;
            monster = go.AddComponent<Monster>();
        }
        monster.transform.parent = null;
        monster.transform.position = pos;
        monster.transform.rotation = rot;
        monster.MonsterCfg = monsterCfg;
        monster.ActorCfg = actorCfg;
        monster.ID = uiInstID;
        monster.ActorData.TeamID = iTeam;
        monster.Region = iRegion;
        monster.Mark = iMark;
        monster.InitCurrHP = iCurrHP;
        monster.InitMaxHP = iMaxHP;
        if (monster.IsInUse)
        {
            monster.Init(true);
        }

        ActorManager.Instance().AddMonster(monster);
        if (bSync)
        {
            NetworkProxy.SendSyncSpawnMonster(iCfgID, uiInstID, pos, rot, iTeam, iRegion, iMark, bSpawnAnim);
        }
        GamePlayEvent.Instance().MonsterSpawned(monster);
        return monster;
    }
}
