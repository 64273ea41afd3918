/*
 * Holds the settings for one escort crate drop: a level range, experience and coin amounts with
 * level parameters, and two reward item IDs with counts.
 */
using UnityEngine;

public class CratedropsForEscortcfg
{
    public int id;
    public int ProgressNode;
    public int level_min;
    public int level_max;
    public uint  RewardExpNum;
    public uint  levelExpPar;
    public uint  RewardCoinNum;
    public uint  levelCoinPar;
    public uint   RewardItemID_0;
    public uint  RewardItemNum_0;
    public uint   RewardItemID_1;
    public uint  RewardItemNum_1;
}
