/// <summary>
/// The award for a rank band of a PVP section (PVPAwardConfigManager): an item for each job, in
/// JobAwardNum copies.
/// </summary>
public class PVPRankAwardConfig
{
    public int Section;
    public int RankMin;
    public int RankMax;
    public int WarriorAward;
    public int MagicianAward;
    public int ArcherAward;
    public int CikeAward;
    public int JobAwardNum;
}
