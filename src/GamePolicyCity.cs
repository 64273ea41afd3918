using UnityEngine;

/// <summary>
/// The town: the local player at the town's entry, and the other players seen in town standing
/// about it.
/// </summary>
public class GamePolicyCity : GamePolicyBase
{
    public GamePolicyCity(LevelConfig cfg)
        : base(cfg)
    {
    }

    /// <summary>
    /// The town's screen is MainUI, which GameStateCity opens itself; the names over the NPCs' heads
    /// show with it (GameStateCity takes them down on leaving).
    /// </summary>
    protected override void _ShowMainUI()
    {
        ComponentSingleton<NPCBillboardUI>.Ins.Show();
    }

    /// <summary>
    /// The town's other players (CityRemotePlayerInfoManager) stand about the town's entry, each in
    /// its job's model.
    /// </summary>
    public override void SpawnRemotePlayers()
    {
        foreach (CityRemotePlayerInfo info in CityRemotePlayerInfoManager.Instance().filterRemotePlayers())
        {
            if (CityRemoteActorManager.Instance().GetRemotePlayer(info.ID) != null)
            {
                continue;
            }
            JobConfig job = JobConfigManager.Instance().GetJobConfigFromCSV(info.JobID);
            ActorConfig actorCfg = job != null ? ActorConfigManager.Instance().GetActorConfig(job.ActorCfgID) : null;
            Object pref = actorCfg != null ? PrefabCache.Instance().LoadPrefab(actorCfg.Prefab) : null;
            GameObject go = pref != null ? Object.Instantiate(pref) as GameObject : new GameObject();
            go.name = "AICityRemotePlayer";
            go.transform.position = m_LevelConfig.Entry[0];
            AICityRemotePlayer player = go.AddComponent<AICityRemotePlayer>();
            player.ID = info.ID;
            player.RoleID = info.RoleID;
            player.JobCfg = job;
            player.ActorCfg = actorCfg;
            CityRemoteActorManager.Instance().AddRemotePlayer(player);
        }
    }
}
