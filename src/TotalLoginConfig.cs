/*
 * Describes one reward row of the login gift table. It holds up to five items, each with an ID, a
 * count and a level, plus the job the row applies to, the day count and a changeable stateType for
 * the claim button.
 */
using UnityEngine;

public class TotalLoginConfig
{
    /// <summary>
    /// 标注按钮状态类型
    /// </summary>
    public enum ETpye
    {
        CanotGet,   //不可领取
        Geted,      //己领取
        WaitGet,    //待领取
    }

    /// <summary>
    /// Starts at CanotGet, the enum's first member, until code changes it;
    /// TotalLoginConfigManager.ResetData sets it back to that value.
    /// </summary>
    public ETpye stateType;

    #region 领取物品
    //领取物品ID
    public uint ID { get; set; }
    public uint Item1ID { get; set; }
    public uint Item1Num { get; set; }
    public uint Item2ID { get; set; }
    public uint Item2Num { get; set; }
    public uint Item3ID { get; set; }
    public uint Item3Num { get; set; }
    public uint Item4ID { get; set; }
    public uint Item4Num { get; set; }
    public uint Item5ID { get; set; }
    public uint Item5Num { get; set; }
    public uint Item1Level { get; set; }
    public uint Item2Level { get; set; }
    public uint Item3Level { get; set; }
    public uint Item4Level { get; set; }
    public uint Item5Level { get; set; }
    #endregion

    /// <summary>
    /// 职业
    /// </summary>
    public E_JOB_TYPE Job { get; set; }

    /// <summary>
    /// 总天数
    /// </summary>
    public uint TotalDay { get; set; }

}
