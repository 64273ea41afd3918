/// <summary>
/// A manor of the territory war's map: its id, name, look and how it stands for the player's union.
/// </summary>
public class UnionManorUIData
{
    public enum E_Manor_State
    {
        Unknow,
        Normal,
        Grey,
        HadBid,
        HasAward,
        Occupy,
        PrepareFight,
        Fighting,
    }

    public int id;
    public string name;
    public string iconName;
    public int Quality;
    public int bidUnionCount;
    public E_Manor_State dispalyState;
}
