/// <summary>
/// A level of the world map as the player has it: its map entry and how often it was swept today.
/// </summary>
public class LevelMap
{
    /// <summary>
    /// The world map entry's id.
    /// </summary>
    public int ID;
    public WorldMapConfig wmc;
    /// <summary>
    /// The sweeps done today (from the server's level info).
    /// </summary>
    public int sweepCountToday;

    public int GetRemainSweepNum()
    {
        return wmc != null ? System.Math.Max(0, wmc.SweepLimitToday - sweepCountToday) : 0;
    }
}
