/// <summary>
/// One fight-value reward row: up to three item ID and count pairs, a job filter and the FightNum
/// threshold, plus CanBeGet and IsRev flags that start false and are cleared by ResetData.
/// </summary>
public class ReachFightNumConfig
{
    public uint ID { get; set; }
    public uint Item1ID { get; set; }
    public uint Item1Num { get; set; }
    public uint Item2ID { get; set; }
    public uint Item2Num { get; set; }
    public uint Item3ID { get; set; }
    public uint Item3Num { get; set; }
    public uint Item1Level { get; set; }
    public E_JOB_TYPE Job { get; set; }
    public uint FightNum { get; set; }

    public bool CanBeGet = false; //是否可领取
    public bool IsRev = false; //是否已领取
}
