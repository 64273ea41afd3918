/// <summary>
/// One fight of a union manor war as the fight screen shows it.
/// </summary>
public class UnionManorFightDetail
{
    public int ID;
    public E_Union_Manor_FightState state;
    public int joinNum;
    public uint alreadyJoinNum;
    public uint beginLeftTime;
    public int fihgtScore;
    public string siteExplain;
    public int GroupID;
}
