/// <summary>
/// A union manor fight: each union at its own entry, and a fallen player rises again by itself after
/// a while.
/// </summary>
public class GamePolicyUnionFight : GamePolicyBase
{
    private const uint REBORN_TIME = 10;

    public GamePolicyUnionFight(LevelConfig cfg)
        : base(cfg)
    {
        m_uiRebornTime = REBORN_TIME;
    }
}
