/// <summary>
/// The gift of one day of the monthly sign-in (SignSysConfigManager).
/// </summary>
public class SignSysConfig
{
    public int Day;
    public uint ItemID;
    public int ItemNum;
}
