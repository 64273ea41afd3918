/// <summary>
/// Holds one manor entry as plain auto-properties with no loading logic. Award and AwardNum stay
/// null until assigned, and nothing here ties their lengths together.
/// </summary>
public class UnionManorConfig
{
    public UnionManorConfig()
    {
    }

    public int ID
    {
        get;
        set;
    }
    public string Name
    {
        get;
        set;
    }
    public string Icon
    {
        get;
        set;
    }
    public int Quality
    {
        get;
        set;
    }
    public int Day1
    {
        get;
        set;
    }
    public int Time1
    {
        get;
        set;
    }
    public int Day2
    {
        get;
        set;
    }
    public int Time2
    {
        get;
        set;
    }
	public int BidStartTime
	{
		get;
		set;
	}
	public int BidKeepTime
	{
		get;
		set;
	}
    public int[] Award
    {
        get;
        set;
    }
    public int[] AwardNum
    {
        get;
        set;
    }
}
