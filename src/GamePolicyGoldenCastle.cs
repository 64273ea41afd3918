/// <summary>
/// The golden castle war: when the server ends the fight everyone stops and the player leaves the
/// castle.
/// </summary>
public class GamePolicyGoldenCastle : GamePolicyBase
{
    public GamePolicyGoldenCastle(LevelConfig cfg)
        : base(cfg)
    {
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GlobalEvent.Instance().OnGoldenHallFightEnd += HandleOnGoldenHallFightEnd;
    }

    public override void OnExit()
    {
        GlobalEvent.Instance().OnGoldenHallFightEnd -= HandleOnGoldenHallFightEnd;
        base.OnExit();
    }

    void HandleOnGoldenHallFightEnd(GCGoldenHallFightEnd msg)
    {
        foreach (Actor actor in ActorManager.Instance().Actors)
        {
            if (actor != null)
            {
                actor.SetInputPaused(true, false);
            }
        }
        NetworkProxy.SendLeaveCopyRequest();
    }
}
