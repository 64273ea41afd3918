/// <summary>
/// One job at one level, from the job level table (JobConfigManager): the player's base properties
/// (PlayerProperty puts them into BASE).
/// </summary>
public class JobLevelConfig
{
    public int JobID;
    public int Level;
    public float MaxHP;
    public float MaxMP;
    public float AtkFinal;
    public float Hit;
}
