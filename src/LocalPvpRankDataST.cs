/// <summary>
/// One player of the local PvP (trial of the brave) ranking.
/// </summary>
public class LocalPvpRankDataST
{
    public int actorID;
    public int force;
    public uint winTimes;
    public string name;
    public ulong roleUID;
}
