/// <summary>
/// The rewards an abyss level gives, as the abyss screen lists them.
/// </summary>
public class AbyssAwards
{
    public int Gold;
    public int Seeing;
    public uint ItemID;
    public int ItemCount;
    public int GemID;
    public int GemCount;
    public uint Item1ID;
    public int Item1Num;
}
