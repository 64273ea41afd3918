/// <summary>
/// The award for a score band of a PVP section (PVPAwardConfigManager): an item for each job, in
/// JobAwardNum copies, and two items for every job.
/// </summary>
public class PVPScoreAwardConfig
{
    public int Section;
    public int ScoreMin;
    public int ScoreMax;
    public int WarriorAward;
    public int MagicianAward;
    public int ArcherAward;
    public int CikeAward;
    public int JobAwardNum;
    public int CommonAward1;
    public int CommonAwardNum1;
    public int CommonAward2;
    public int CommonAwardNum2;
}
