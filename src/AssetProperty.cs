/*
 * Holds a player's currencies, counters and action points taken from a role-info record, and
 * tracks action-point regeneration as absolute times in whole seconds since GameInfo.TIME_START.
 * The constructor turns the record's relative timers into those absolute times, and getAPFullTime
 * turns them back into seconds left until action points are full.
 */
using UnityEngine;
using System;

public class AssetProperty 
{
	// 5分钟(s)
	public const int	ADDONE_AP_SPAN	= 5 * 60;
	public long			gold;
	public uint			blue_crystal;
	public uint			red_crystal;
	public uint			prestige;
	public uint			honor;
	public uint			knowledge;
	public uint			vip_lvl;
	public uint			vip_charged;
	public uint			_skill_point;
	public uint			dragon_summonned_num;
	public uint			dragon_pill;
	public uint			dragon_soul;
	public uint			dragon_soul_piece;
	public uint			bag_num;
	public uint			ap;
	// 原始行动力
	public static int ORIGIN_AP = 150;
	// 原始最大行动力
	public static int MAX_AP = ORIGIN_AP;
	public uint			reviveCoinNum;
	public uint			pvpMedalNum;
	public uint			badgeNum;
	public uint			sacredSeal;
	public ActionPoint_CSharp 	ap_ref;
	
	public int m_nextAddOneApTime;
	public int nextAddOneApTime
	{
		get
		{
			return m_nextAddOneApTime;		
		}
		set
		{
			m_nextAddOneApTime = value;		
		}
	}
	
	public int nextAddSixtyApTime;
	public int nextAddFullApTime;
	
	public uint skill_point
	{
		get
		{
			return _skill_point;		
		}
		set
		{
			_skill_point = value;
		}
	}
	
	public uint totalCrystal
	{
		get
		{
			return blue_crystal + red_crystal;
		}
	}
	
	/// <summary>
	/// Red crystal is spent first and only the remainder comes from blue: with red 10, blue 50 and
	/// val 15, red becomes 0 and blue 45.
	/// </summary>
	public void subTotalCrytal(uint val)
	{
		if(val > red_crystal)
		{
			blue_crystal -= val - red_crystal;
			red_crystal = 0;
		}
		else
		{
			red_crystal -= val;
		}
	}
	
	public AssetProperty(DetailRoleInfo_CSharp info)
	{
		gold = info.curMoney;
		blue_crystal = info.blueCrystal;
		red_crystal = info.redCrystal;
		prestige = info.prestigeVal;
		honor = info.honorVal;
		sacredSeal = info.sacredSeal;
		knowledge = info.knowledgeVal;
		vip_lvl = info.vipLev;
		vip_charged = info.vipCharged;
		skill_point = info.skillPoint;
		dragon_summonned_num = info.dragonSummonedNum;
		dragon_pill = info.dragonPill;
		dragon_soul = info.dragonSoul;
		dragon_soul_piece = info.dragonSoulPiece;
		bag_num = info.bagNum;
		
		ap_ref = info.actionPoint;
		ap = info.actionPoint.curActionPoint;
		reviveCoinNum = info.reviveCoinNum;
		
		DateTime _Now =  System.DateTime.Now;
		int now = (int)(_Now - GameInfo.TIME_START).TotalSeconds;
		
		// The record's one-point timer is subtracted from the 300-second span, so a value of 100
		// puts the next point 200 seconds from now.
		m_nextAddOneApTime = now + ADDONE_AP_SPAN - (int)info.actionPoint.nextAddOnePointTime;
		
		nextAddSixtyApTime = now + (int)info.actionPoint.nextAddSixtyPointTime;
	}
	
	public int getAPFullTime()
	{
		// Counts a full span for every missing point but the next, then adds the seconds left
		// until that next point: with MAX_AP 150, ap 148 and 120 seconds left, 300 + 120 = 420. A
		// full or over-full ap gives a negative sum, which is clamped to 0.
		int count = (MAX_AP - (int)ap - 1) * ADDONE_AP_SPAN;
		DateTime _Now =  System.DateTime.Now;
		int now = (int)(_Now - GameInfo.TIME_START).TotalSeconds;
		int current = nextAddOneApTime - now;
		count += current;
		if(count < 0)
		{
			count = 0;	
		}
		return count;
	}
}
