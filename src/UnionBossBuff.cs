/// <summary>
/// A buff the union boss fight sells: its name, its description and its price in crystal.
/// </summary>
public class UnionBossBuff
{
    public string name;
    public string buff_inftro;
    public uint needCrystal;
}
