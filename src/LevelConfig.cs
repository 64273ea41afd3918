using UnityEngine;

/// <summary>
/// One level of the level table (LevelConfigManager): its kind, its scene and design works, where the
/// players enter and the sounds it plays.
/// </summary>
public class LevelConfig
{
    public int ID;
    public ELevelType Type;
    public string Desc;
    public string Scene;
    public string DesignWorks;
    public string Reactable;
    /// <summary>
    /// Entry points and their yaw in degrees, paired by index.
    /// </summary>
    public Vector3[] Entry;
    public float[] EntryYaw;
    public int RequestPlayerNum;
    /// <summary>
    /// Time limit in seconds.
    /// </summary>
    public int Time;
    public uint SweepExp;
    public uint SweepMoney;
    public string FootstepSFX;
    public string BGMusic;
    public string BGMusicNight;
    /// <summary>
    /// Voice played at the start, one per job (indexed by E_JOB_TYPE); null when the level has none.
    /// </summary>
    public string[] BeginVoice;
}
