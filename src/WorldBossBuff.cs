/// <summary>
/// A boss-fight buff as the buff panel shows it.
/// </summary>
public class WorldBossBuff
{
    public string buffName;
    public string buffDesc;
}
