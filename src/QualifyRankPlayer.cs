/// <summary>
/// A row of the arena's rank list.
/// </summary>
public class QualifyRankPlayer
{
    public ulong roleId;
    public string name;
    public E_JOB_TYPE job;
    public uint level;
    public int rank;
    public bool isRobot;
}
