/*
 * Describes a tower floor: reward values, color tint settings and up to three monster waves, each
 * holding up to three monster IDs with counts. The floor's main monster is found by walking the
 * waves from last to first. Inside the first valid wave found, the monster slots are also walked
 * from last to first. The result is the last monster set in the last valid wave.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterWaveConfig
{
    public int[] arrMonsterID = new int[3];
    public int[] arrMonsterNum = new int[3];

    public bool IsValid()
    {
        // A wave counts only if its first slot has both a positive monster ID and a positive
        // count; the later slots are not checked.
        return arrMonsterID != null && arrMonsterID[0] > 0 && arrMonsterNum[0] > 0;
    }

    public int GetMainMonsterID() //主怪物ID(boss)
    {
        if (arrMonsterID == null)
        {
            return -1;
        }
        // With IDs {101, 205, 0} the scan skips slot 2 and returns 205. A result of -1 means no
        // slot holds a positive ID.
        for (int i = arrMonsterID.Length - 1; i >= 0; i--)
        {
            if (arrMonsterID[i] > 0)
            {
                return arrMonsterID[i];
            }
        }
        return -1;
    }
}

public class ObjectColorOffset
{
    public Vector4 ColorOffset
    {
        get;
        set;
    }

    public float FinalScale
    {
        get;
        set;
    }
}

public class TowerFloorConfig
{
	public int[] PVERewardNums;

	public MonsterWaveConfig[] MonsterWaves = new MonsterWaveConfig[3];


    public int GetMainMonsterID()
    {
        // If wave 2 is null or invalid and wave 1 is valid, wave 1's main monster is returned. The
        // method returns -1 when no wave is valid.
        for (int i = MonsterWaves.Length-1; i >= 0; i--)
        {
            // The array starts with null entries, so waves not yet assigned are skipped.
            if (MonsterWaves[i] != null && MonsterWaves[i].IsValid())
            {
                return MonsterWaves[i].GetMainMonsterID();
            }
        }
        return -1;
    }

    public int ID
    {
       
        get;
        set;
    }

    public int PVPRewardCoinPerHour
    {
        
        get;
        set;
    }

    public int DailyRewardCoinBase
    {
        
        get;
        set;
    }

    public int FloowRewardExp
    {
        
        get;
        set;
    }

    public int FloowRewardCoin
    {
        
        get;
        set;
    }

    public int PVERewardItem1
    {
        
        get;
        set;
    }

    public int PVERewardNum1
    {
        
        get;
        set;
    }

    public int PVERewardItem2
    {
        
        get;
        set;
    }

    public int PVERewardNum2
    {
        
        get;
        set;
    }

    public int PVERewardItem3
    {
        
        get;
        set;
    }
    public int PVERewardNum3
    {
        
        get;
        set;
    }

    public int[] PVERewardItems
    {
        
        get;
        set;
    }

    public int PVPRewardItem
    {
        
        get;
        set;
    }
    public Vector4 ColorOffset
    {
        
        get;
        set;
    }

    public float FinalColorScale
    {

        get;
        set;
    }
    public Dictionary<string, ObjectColorOffset> ObjColorOffset
    {
        
        get;
        set;
    }

    public int PVE2xCost
    {

        get;
        set;
    }
    public int PVE3xCost
    {

        get;
        set;
    }

    public int PVP2xCost
    {

        get;
        set;
    }

    public int PVP3xCost
    {

        get;
        set;
    }
}
