using System;

/// <summary>
/// A member of a union (or one applying to join it) as the union screen shows it.
/// </summary>
public class UnionMemberData
{
    /// <summary>
    /// A member's office in the union.
    /// </summary>
    public enum Union_Job
    {
        CDR,
        VICE,
        ELITE,
        NORMAL,
    }

    /// <summary>
    /// The string table's text of the first office (the others follow it in Union_Job's order).
    /// </summary>
    private const int UNION_JOB_TEXT = 1059001;

    public ulong uid;
    public string name;
    public E_JOB_TYPE job;
    public uint level;
    public uint force;
    public int vip;
    public Union_Job unionJob;
    public bool isOnline;
    /// <summary>
    /// How often the member donated.
    /// </summary>
    public uint donateCount;
    /// <summary>
    /// When the member went offline (seconds since 1970, GMT).
    /// </summary>
    public uint offlineTime;

    public static string ConvertUnionJobStr(Union_Job job)
    {
        return GUIHelper.ParseStringTable(UNION_JOB_TEXT + (int)job);
    }

    public string GetUnionJobStr()
    {
        return ConvertUnionJobStr(unionJob);
    }

    public string GetDenoteCountStr()
    {
        return donateCount.ToString();
    }

    /// <summary>
    /// How long ago the member went offline, in the largest whole unit.
    /// </summary>
    public string GetOutlineStr()
    {
        TimeSpan ago = DateTime.Now - GUIHelper.ConvertClientTime_GMT(offlineTime);
        if (ago.TotalDays >= 1)
        {
            return GUIHelper.ParseStringTable(1059005, (int)ago.TotalDays);
        }
        if (ago.TotalHours >= 1)
        {
            return GUIHelper.ParseStringTable(1059006, (int)ago.TotalHours);
        }
        return GUIHelper.ParseStringTable(1059007, Math.Max(1, (int)ago.TotalMinutes));
    }
}
