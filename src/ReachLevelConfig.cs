/// <summary>
/// One level gift row: needLevel, up to three items each with ID, count and level, a job filter,
/// and a HasReceive flag that starts false and is cleared by ResetData.
/// </summary>
public class ReachLevelConfig
{
    public uint ID { get; set; }
    public uint needLevel { get; set; }
    public uint Item1ID { get; set; }
    public uint Item1Num { get; set; }
    public uint Item1Lv { get; set; }
    public uint Item2ID { get; set; }
    public uint Item2Num { get; set; }
    public uint Item2Lv { get; set; }
    public uint Item3ID { get; set; }
    public uint Item3Num { get; set; }
    public uint Item3Lv { get; set; }
    public E_JOB_TYPE Job { get; set; }

    public bool HasReceive = false;
}
