using System.Collections.Generic;

/// <summary>
/// The job table, loaded on the first Instance() call and looked up by job ID or job kind.
/// </summary>
public class JobConfigManager
{
    private const string CSV_PATH = "job_mobile";

    private static JobConfigManager ms_Instance;

    private Dictionary<int, JobConfig> m_Dict = new Dictionary<int, JobConfig>();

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
