/// <summary>
/// Holds one row of union fight settings as plain auto-properties; every value keeps its default, 0
/// or null, until a caller assigns it.
/// </summary>
public class UnionFightConfig
{
    public UnionFightConfig()
	{
	}

	public int ID
	{
		get;
		set;
	}
	public int LevelID
	{
		get;
		set;
	}
	public int AttendNum
	{
		get;
		set;
	}

	public int Start
	{
		get;
		set;
	}

	public int PrepareDuration
	{
		get;
		set;
	}

	public int FightDuration
	{
		get;
		set;
	}

	public int KillNum
	{
		get;
		set;
	}

	public int Score
	{
		get;
		set;
	}

	public string Explain
	{
		get;
		set;
	}

	public int Group
	{
		get;
		set;
	}
}
