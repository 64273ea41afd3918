/*
 * Holds one row of level settings as plain get/set properties. It has no logic of its own, so any
 * defaults or checks must come from whatever code fills it in.
 */
using UnityEngine;

public class AbyssLevelConfig
{
    public int ID { get; set; }
    public string Name { get; set; }
    public EAbyssLevelType LevelType { get; set; }
    public string Desc { get; set; }
    public string Desc2 { get; set; }
    public string Desc3 { get; set; }
    public string BossDesc { get; set; }
    public float PowerFactor { get; set; }
    public string IconAtlas { get; set; }
    public string Category { get; set; }
    public string LockIconName { get; set; }
    public int LevelID { get; set; }
    /// <summary>
    /// The cost and buff values come in matching pairs suffixed 2 and 3. Nothing in this class
    /// links the pairs or checks them.
    /// </summary>
    public int FightAgainCost2 { get; set; }
    public int FightAgainCost3 { get; set; }
    public int FightAgainBuff2 { get; set; }
    public int FightAgainBuff3 { get; set; }
    public string BossPic { get; set; }
    public int RevengeID { get; set; }
    public int RevengeNum { get; set; }
}
