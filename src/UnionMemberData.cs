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

    private static readonly string[] ms_jobNames = { "盟主", "副盟主", "精英", "成员" };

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
        return ms_jobNames[(int)job];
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
            return (int)ago.TotalDays + "天前";
        }
        if (ago.TotalHours >= 1)
        {
            return (int)ago.TotalHours + "小时前";
        }
        return Math.Max(1, (int)ago.TotalMinutes) + "分钟前";
    }
}
