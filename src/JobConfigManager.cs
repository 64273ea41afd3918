using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The job table and its job level table, loaded on the first Instance() call and looked up by job ID
/// or job kind, and by job ID and level.
/// </summary>
public class JobConfigManager
{
    private const string CSV_PATH = "job_mobile";
    public const string LEVEL_CSV_PATH = "jobLevel_mobile";

    private static JobConfigManager ms_Instance;

    private Dictionary<int, JobConfig> m_Dict = new Dictionary<int, JobConfig>();

    private Dictionary<long, JobLevelConfig> m_LevelDict = new Dictionary<long, JobLevelConfig>();

    public static JobConfigManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new JobConfigManager();
            ms_Instance.InitCSVConfig();
        }
        return ms_Instance;
    }

    private void InitCSVConfig()
    {
        SingleContent[] scList = CSVHelper.ReadConfigFromCSV(CSV_PATH, true);
        foreach (SingleContent sc in scList)
        {
            JobConfig cfg = new JobConfig();
            cfg.JobID = int.Parse(sc["JobID"]);
            cfg.JobType = (E_JOB_TYPE)int.Parse(sc["JobType"]);
            cfg.ActorCfgID = int.Parse(sc["ActorCfgID"]);
            cfg.VoiceVictory1 = sc["VoiceVictory1"];
            cfg.VoiceVictory2 = sc["VoiceVictory2"];
            cfg.VoiceDie1 = sc["VoiceDie1"];
            cfg.VoiceDie2 = sc["VoiceDie2"];
            m_Dict[cfg.JobID] = cfg;
        }
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(LEVEL_CSV_PATH, true))
        {
            JobLevelConfig cfg = new JobLevelConfig();
            cfg.JobID = int.Parse(sc["JobID"]);
            cfg.Level = int.Parse(sc["Level"]);
            cfg.MaxHP = float.Parse(sc["MaxHP"], CultureInfo.InvariantCulture);
            cfg.MaxMP = float.Parse(sc["MaxMP"], CultureInfo.InvariantCulture);
            cfg.AtkFinal = float.Parse(sc["AtkFinal"], CultureInfo.InvariantCulture);
            cfg.Hit = float.Parse(sc["Hit"], CultureInfo.InvariantCulture);
            m_LevelDict[((long)cfg.JobID << 32) + cfg.Level] = cfg;
        }
    }

    /// <summary>
    /// Null for an unknown job ID or a level the table does not hold.
    /// </summary>
    public JobLevelConfig GetJobLevelConfig(int iJobID, int iLevel)
    {
        JobLevelConfig cfg;
        m_LevelDict.TryGetValue(((long)iJobID << 32) + iLevel, out cfg);
        return cfg;
    }

    /// <summary>
    /// Null for an unknown job ID.
    /// </summary>
    public JobConfig GetJobConfigFromCSV(int iJobID)
    {
        JobConfig cfg;
        m_Dict.TryGetValue(iJobID, out cfg);
        return cfg;
    }

    /// <summary>
    /// The first job of the table with this kind; null when there is none.
    /// </summary>
    public JobConfig GetJobConfigByType(E_JOB_TYPE eJobType)
    {
        foreach (JobConfig cfg in m_Dict.Values)
        {
            if (cfg.JobType == eJobType)
            {
                return cfg;
            }
        }
        return null;
    }

    /// <summary>
    /// The job ID of the first job with this kind; -1 when there is none.
    /// </summary>
    public int GetJobIDByJobType(E_JOB_TYPE eJobType)
    {
        JobConfig cfg = GetJobConfigByType(eJobType);
        return cfg != null ? cfg.JobID : -1;
    }
}
