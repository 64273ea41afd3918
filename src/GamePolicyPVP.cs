using UnityEngine;

/// <summary>
/// A duel (arena or trial of the brave): the local side at the first entry, the opponents at the
/// second, arrows under everyone's feet, and the result screen when the server ends the fight.
/// </summary>
public class GamePolicyPVP : GamePolicyBase
{
    private const int SELF_TEAM = 1;
    private const int ENEMY_TEAM = 2;

    /// <summary>
    /// An arena duel begun with no challenge left (the automatic match lets one start) brings no award.
    /// </summary>
    private bool m_bNoAward;

    public GamePolicyPVP(LevelConfig cfg)
        : base(cfg)
    {
    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_bNoAward = m_LevelConfig.Type == ELevelType.PVP && MyPlayerInfo.Instance().LeftPVPTimes == 0;
        GamePlayEvent.Instance().OnPvpFightEnd += HandleOnPvpFightEnd;
    }

    public override void OnExit()
    {
        GamePlayEvent.Instance().OnPvpFightEnd -= HandleOnPvpFightEnd;
        base.OnExit();
    }

    /// <summary>
    /// The other side stands at the second entry, whenever it comes.
    /// </summary>
    protected override void _SpawnRemotePlayer(PlayerInfo player)
    {
        ActorHelper.CreateRemotePlayer(player.ID, m_LevelConfig.Entry[1],
            Quaternion.AngleAxis(m_LevelConfig.EntryYaw[1], Vector3.up),
            player.IsRobot ? "AIRemotePlayer" : "RemotePlayer");
    }

    public override void OnLocalPlayerCreated(Actor actor, int iTeamID = -1)
    {
        base.OnLocalPlayerCreated(actor, SELF_TEAM);
    }

    public override void OnRemotePlayerCreated(Actor actor, int iTeamID = -1)
    {
        bool bMine = actor.CloneMaster != null && actor.CloneMaster.PlayerType == EPlayerType.Local;
        base.OnRemotePlayerCreated(actor, bMine ? SELF_TEAM : ENEMY_TEAM);
    }

    public override void OnPlayerInited(Actor actor)
    {
        bool bFirst = !initplayerlist.ContainsKey(actor.ID);
        base.OnPlayerInited(actor);
        if (bFirst)
        {
            AddPVPArrow(actor);
        }
    }

    /// <summary>
    /// Puts an arrow under the player's feet: blue on the local player's side, red on the other.
    /// </summary>
    public static void AddPVPArrow(Actor actor)
    {
        Actor local = ActorManager.Instance().LocalPlayer;
        bool bFriend = actor.PlayerType == EPlayerType.Local || (local != null && local.ActorData.TeamID == actor.ActorData.TeamID);
        VFX vfx = BattleHelper.PlayVFX(bFriend ? "Prefabs/VFX/common/pvp_jiantou_blue" : "Prefabs/VFX/common/pvp_jiantou_red",
            float.MaxValue, actor.Position, actor.Rotation, true);
        if (vfx != null)
        {
            vfx.Transform.parent = actor.transform;
        }
    }

    /// <summary>
    /// The server ended the duel (winOrLost 1: the local player won): everyone stops and the result
    /// shows (an arena win without award as such).
    /// </summary>
    void HandleOnPvpFightEnd(GCMobilePvpFightEnd msg)
    {
        foreach (Actor actor in ActorManager.Instance().Actors)
        {
            if (actor != null)
            {
                actor.SetInputPaused(true, false);
            }
        }
        BattleHelper.ShowFightEndAnim(msg.winOrLost == 1);
        ComponentSingleton<LevelClearingUI>.Ins.Show();
        if (m_bNoAward && msg.winOrLost == 1)
        {
            GUIGlobalEvent.Instance().SetPVPWinNoAward();
            return;
        }
        GUIGlobalEvent.Instance().SetLocalPvpFightEnd(new UIItem[0], msg.winOrLost == 1);
    }
}
