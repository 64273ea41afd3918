/// <summary>
/// One job of the job table (JobConfigManager): its kind, its actor model and its voices.
/// </summary>
public class JobConfig
{
    public int JobID;
    public E_JOB_TYPE JobType;
    public int ActorCfgID;
    public string VoiceVictory1;
    public string VoiceVictory2;
    public string VoiceDie1;
    public string VoiceDie2;
}
