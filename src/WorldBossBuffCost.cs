/// <summary>
/// The price of a boss-fight buff in gold and in crystals.
/// </summary>
public class WorldBossBuffCost
{
    public int goldCost;
    public int crystalCost;
}
