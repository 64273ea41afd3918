/*
 * Reads the rank-band and score-band award tables in the constructor into lists kept in file
 * order, then answers lookups by scanning for the first row whose section matches and whose
 * inclusive band holds the given rank or score. Overlapping bands of one section resolve to the
 * earliest row in the file.
 */
using System.Collections.Generic;

/// <summary>
/// The PVP award tables, loaded when the singleton is created: the awards of each section by rank
/// band and by score band (bounds included).
/// </summary>
public class PVPAwardConfigManager : TSingleton<PVPAwardConfigManager>
{
    private const string RANK_CSV_PATH = "pvpRankAward_mobile";
    private const string SCORE_CSV_PATH = "pvpScoreAward_mobile";

    /// <summary>
    /// Lists rather than dictionaries, since a lookup matches a range, not a key, and each search
    /// is a linear scan.
    /// </summary>
    private List<PVPRankAwardConfig> m_RankAwards = new List<PVPRankAwardConfig>();
    private List<PVPScoreAwardConfig> m_ScoreAwards = new List<PVPScoreAwardConfig>();

    /// <summary>
    /// int.Parse throws on any empty or non-numeric cell, which stops the whole load.
    /// </summary>
    public PVPAwardConfigManager()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(RANK_CSV_PATH, true))
        {
            PVPRankAwardConfig cfg = new PVPRankAwardConfig();
            cfg.Section = int.Parse(sc["Section"]);
            cfg.RankMin = int.Parse(sc["RankMin"]);
            cfg.RankMax = int.Parse(sc["RankMax"]);
            cfg.WarriorAward = int.Parse(sc["WarriorAward"]);
            cfg.MagicianAward = int.Parse(sc["MagicianAward"]);
            cfg.ArcherAward = int.Parse(sc["ArcherAward"]);
            cfg.CikeAward = int.Parse(sc["CikeAward"]);
            cfg.JobAwardNum = int.Parse(sc["JobAwardNum"]);
            m_RankAwards.Add(cfg);
        }

        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(SCORE_CSV_PATH, true))
        {
            PVPScoreAwardConfig cfg = new PVPScoreAwardConfig();
            cfg.Section = int.Parse(sc["Section"]);
            cfg.ScoreMin = int.Parse(sc["ScoreMin"]);
            cfg.ScoreMax = int.Parse(sc["ScoreMax"]);
            cfg.WarriorAward = int.Parse(sc["WarriorAward"]);
            cfg.MagicianAward = int.Parse(sc["MagicianAward"]);
            cfg.ArcherAward = int.Parse(sc["ArcherAward"]);
            cfg.CikeAward = int.Parse(sc["CikeAward"]);
            cfg.JobAwardNum = int.Parse(sc["JobAwardNum"]);
            cfg.CommonAward1 = int.Parse(sc["CommonAward1"]);
            cfg.CommonAwardNum1 = int.Parse(sc["CommonAwardNum1"]);
            cfg.CommonAward2 = int.Parse(sc["CommonAward2"]);
            cfg.CommonAwardNum2 = int.Parse(sc["CommonAwardNum2"]);
            m_ScoreAwards.Add(cfg);
        }
    }

    /// <summary>
    /// Null when no band of the section holds the rank.
    /// </summary>
    public PVPRankAwardConfig GetRankAwardConfig(int iSection, int iRank)
    {
        // Both bounds are inclusive: with a row of Section 1, RankMin 1, RankMax 10, ranks 1 and
        // 10 match and rank 11 falls through to the next row or to null.
        return m_RankAwards.Find(cfg => cfg.Section == iSection && cfg.RankMin <= iRank && iRank <= cfg.RankMax);
    }

    /// <summary>
    /// Null when no band of the section holds the score.
    /// </summary>
    public PVPScoreAwardConfig GetScoreAwardConfig(int iSection, int iScore)
    {
        // Same scan as for ranks: a score of 500 matches a band of 500 to 999 in the same section.
        return m_ScoreAwards.Find(cfg => cfg.Section == iSection && cfg.ScoreMin <= iScore && iScore <= cfg.ScoreMax);
    }
}
