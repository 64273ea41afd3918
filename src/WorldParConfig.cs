/// <summary>
/// One world parameter (WorldParConfigManager): a number the game reads by its ID.
/// </summary>
public class WorldParConfig
{
    public uint ID;
    public uint parValue;
}
