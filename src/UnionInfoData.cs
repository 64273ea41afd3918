/// <summary>
/// A union as the union screen lists it: its id, name, members and declaration.
/// </summary>
public class UnionInfoData
{
    public int unionID;
    public string name;
    public uint memberCount;
    public uint LimitCount;
    public string declaration;

    public string GetUnionDec()
    {
        return declaration ?? string.Empty;
    }
}
