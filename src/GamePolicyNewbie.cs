/// <summary>
/// The newbie level: the screen stays black until the hero stands in it, then fades in.
/// </summary>
public class GamePolicyNewbie : GamePolicyPVE
{
    public GamePolicyNewbie(LevelConfig cfg)
        : base(cfg)
    {
    }

    public override void OnPlayerInited(Actor actor)
    {
        bool bFirst = !initplayerlist.ContainsKey(actor.ID);
        base.OnPlayerInited(actor);
        if (bFirst && actor.PlayerType == EPlayerType.Local)
        {
            ComponentSingleton<FadingUI>.Ins.FadeOutIn(true, 0f, 1f, 0f);
        }
    }
}
