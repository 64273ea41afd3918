/*
 * Loads the artifact and artifact rank-up CSVs once, on the first Instance() call, into two
 * dictionaries and answers lookups on them. Artifacts are keyed by their ID and keep only the
 * prefab name. Rank-up rows are keyed by Rank and keep the artifact count of that rank.
 */
using System.Collections.Generic;

/// <summary>
/// The artifact tables, loaded on the first Instance() call: the artifacts by ID and their ranks.
/// </summary>
public class ArtifactSystemConfigManager
{
    private const string ARTIFACT_CSV_PATH = "artifact_mobile";
    private const string RANKUP_CSV_PATH = "artifactRankUp_mobile";

    private static ArtifactSystemConfigManager ms_Instance;

    /// <summary>
    /// The keys are uint because the ID cell is parsed with uint.Parse, so a negative cell throws
    /// during loading.
    /// </summary>
    private Dictionary<uint, ArtifactConfig> m_ArtifactDict = new Dictionary<uint, ArtifactConfig>();
    private Dictionary<int, ArtifactRankUpConfig> m_RankUpDict = new Dictionary<int, ArtifactRankUpConfig>();

    public static ArtifactSystemConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new ArtifactSystemConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(ARTIFACT_CSV_PATH, true))
        {
            ArtifactConfig cfg = new ArtifactConfig();
            cfg.ID = uint.Parse(sc["ID"]);
            cfg.artifactPrefabs = sc["artifactPrefabs"];
            m_ArtifactDict[cfg.ID] = cfg;
        }

        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(RANKUP_CSV_PATH, true))
        {
            ArtifactRankUpConfig cfg = new ArtifactRankUpConfig();
            cfg.Rank = int.Parse(sc["Rank"]);
            cfg.ArtifactNum = int.Parse(sc["ArtifactNum"]);
            // A repeated Rank keeps the last row read.
            m_RankUpDict[cfg.Rank] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown ID.
    /// </summary>
    public ArtifactConfig getArtifactcfg(uint uiArtifactID)
    {
        ArtifactConfig cfg;
        m_ArtifactDict.TryGetValue(uiArtifactID, out cfg);
        return cfg;
    }

    /// <summary>
    /// Null for a rank the table does not hold.
    /// </summary>
    public ArtifactRankUpConfig getRankUpcfg(int iRank)
    {
        ArtifactRankUpConfig cfg;
        // A missing rank leaves cfg null instead of throwing.
        m_RankUpDict.TryGetValue(iRank, out cfg);
        return cfg;
    }
}
