using UnityEngine;

/// <summary>
/// The town: the local player at the town's entry, and the other players seen in town walking about
/// it on their own.
/// </summary>
public class GamePolicyCity : GamePolicyBase
{
    public GamePolicyCity(LevelConfig cfg)
        : base(cfg)
    {
    }

    /// <summary>
    /// The town's screen is MainUI, which GameStateCity opens itself.
    /// </summary>
    protected override void _ShowMainUI()
    {
    }

    public override void SpawnRemotePlayers()
    {
        foreach (CityRemotePlayerInfo info in CityRemotePlayerInfoManager.Instance().filterRemotePlayers())
        {
            if (CityRemoteActorManager.Instance().GetRemotePlayer(info.ID) == null)
            {
                ActorHelper.CreateRemotePlayer(info.ID, m_LevelConfig.Entry[0], Quaternion.identity, "AICityRemotePlayer");
            }
        }
    }
}
