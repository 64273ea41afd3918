using System;

/// <summary>
/// One who plundered the player's pet souls (from the server's revenge list).
/// </summary>
public class PetRevengeData
{
    public string targetName;
    public uint targetLevel;
    public E_JOB_TYPE targetJob;
    /// <summary>
    /// The soul fragment taken and how many.
    /// </summary>
    public uint soulFragmentId;
    public uint soulFragmentNum;
    public DateTime plunderTime;

    public PetRevengeData(PetRevengeInfo info)
    {
        targetName = info.roleName;
        targetLevel = info.roleLevel;
        targetJob = (E_JOB_TYPE)info.roleClass;
        soulFragmentId = info.plunderSoulFragmentId;
        soulFragmentNum = info.soulFragmentNum;
        plunderTime = GUIHelper.ConvertClientTime_GMT(info.plunderTime);
    }
}
