/// <summary>
/// The gem an abyss chest gives when the boss's power lies between MinimumPower and MaximumPower
/// (-1 for no upper bound), both exclusive.
/// </summary>
public class AbyssLevelChestConfig
{
    public int MinimumPower;
    public int MaximumPower;
    public int GemID;
}
