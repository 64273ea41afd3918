/// <summary>
/// One exchange of an activity (ActivityExchangeConfigManager): up to four costs (Condition_A to D,
/// an item or currency ID and its number, 0 for none) give one reward, at most Count times.
/// </summary>
public class ActivityExchangeConfig
{
    public uint activityID;
    public ushort activityTagID;
    public int Count;
    public uint Condition_A;
    public int Condition_A_Num;
    public uint Condition_B;
    public int Condition_B_Num;
    public uint Condition_C;
    public int Condition_C_Num;
    public uint Condition_D;
    public int Condition_D_Num;
    public uint rewards_ID;
    public int rewards_Num;
}
