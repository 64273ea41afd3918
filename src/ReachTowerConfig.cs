/// <summary>
/// One tower reward row: up to three item ID and count pairs, a job filter, the TowerNum target,
/// and an IsRcv flag cleared by ResetData.
/// </summary>
public class ReachTowerConfig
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
    public uint TowerNum { get; set; }

    public bool IsRcv = false; //是否已领取
}
