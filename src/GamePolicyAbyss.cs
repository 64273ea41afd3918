/// <summary>
/// An abyss level: a copy fought against the clock of its abyss config.
/// </summary>
public class GamePolicyAbyss : GamePolicyPVE
{
    public GamePolicyAbyss(LevelConfig cfg)
        : base(cfg)
    {
    }

    public override void OnEnter()
    {
        base.OnEnter();
        AbyssLevelConfig abyssCfg = GameInfo.Instance().AbyssLevelCfg;
        if (abyssCfg != null)
        {
            GUIGlobalEvent.Instance().ShowLevelTimer((uint)abyssCfg.Time, ELevelType.Abyss);
        }
    }
}
