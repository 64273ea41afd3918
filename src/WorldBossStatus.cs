/// <summary>
/// The world-boss status the town keeps as an int (GameStateCity.m_CurrWorldBossState).
/// </summary>
public static class WorldBossStatus
{
    public const int WBS_WAITING = 0;
    public const int WBS_START = 1;
    public const int WBS_END = 2;
}
