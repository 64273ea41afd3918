/*
 * Fixed-layout records that are embedded in client and server messages. Each one pairs public
 * fields with a static GetMsgLen that returns how many bytes the record takes on the wire. A
 * composite record adds its own scalar widths to its children's lengths multiplied by fixed array
 * counts, so changing a child's length moves every container that embeds it. Strings count as
 * fixed byte widths (26, 60 or 20) rather than their character lengths. Constructors fill object
 * arrays so that no slot is null.
 */
using UnityEngine;

using System.Xml.Serialization;

public class RoleArtifactStruct
{
	public ushort artifactID;
	public ushort artifactRank;
	public ArtifactSignetStruct[] signetList = new ArtifactSignetStruct[12];

	/// <summary>
	/// Fills every slot so that no entry is null. The count 12 must stay equal to the array size
	/// above and to the 12 in GetMsgLen.
	/// </summary>
	public RoleArtifactStruct()
	{
		for(int i = 0; i < 12; i++)
			signetList[i] = new ArtifactSignetStruct();
	}

	/// <summary>
	/// The explicit ushort cast is needed because the call to ArtifactSignetStruct.GetMsgLen stops
	/// the sum from being a constant expression. In the default unchecked context, a total above
	/// 65535 would wrap.
	/// </summary>
	public static ushort GetMsgLen()	
	{ return  (ushort)(
       2 + // artifactID
       2 + // artifactRank
       12 * ArtifactSignetStruct.GetMsgLen() ); //signetList
	}
}

//玩家BUF状况（单个BUF结构）
public class BuffOfUnionActivityRecordStruct
{
	public ushort buffID;
	public string roleName;
    public bool isAllMember;
	public uint updateTime;

	/// <summary>
	/// Totals 33 bytes (2 + 26 + 1 + 4). roleName always takes 26 bytes whatever its length, and
	/// the bool takes one. No cast is needed because the sum is a constant that fits in ushort.
	/// </summary>
	public static ushort GetMsgLen()	
	{ return
       2 + // buffID
       26 + // roleName
	   1 +             // isAllMember
       4; // updateTime
	}
}

//充值返利活动
public class RechargePointInterval
{
    public uint minRechargeNum;
    public uint maxRechargeNum;
    public uint getPointNum;
    public uint maxRewardNum;

    public static ushort GetMsgLen()
    { return
       4 + // minRechargeNum
       4 + // maxRechargeNum
       4 + // getPointNum
       4; // maxRewardNum
    }
}

public class RechargePointItemExchange
{
    public uint itemID;
    public uint itemNum;
    public uint needPoint;
    public uint maxExchangeNum;

    public static ushort GetMsgLen()
    { return
       4 + // itemID
       4 + // itemNum
       4 + // needPoint
       4; // maxExchangeNum
    }
}

public class RechargePointActivityInfo
{
    public bool isActivityOpen;
    public uint activityStartTime;
    public uint activityEndTime;
    public uint activityID;
    public uint activityTagID;
    public string activityTagName;
    public uint activityTagPriority;
    /// <summary>
    /// Both arrays are fixed at six entries, and GetMsgLen counts all six of each whether or not
    /// they hold data.
    /// </summary>
    public RechargePointInterval[] intervalList = new RechargePointInterval[6];
    public RechargePointItemExchange[] exchangeList = new RechargePointItemExchange[6];

    public RechargePointActivityInfo()
    {
        for (int i = 0; i < 6; i++)
            intervalList[i] = new RechargePointInterval();
        for (int i = 0; i < 6; i++)
            exchangeList[i] = new RechargePointItemExchange();
    }

    /// <summary>
    /// Worked total: the scalars and tag name give 1 + 4 + 4 + 4 + 4 + 26 + 4 = 47. The intervals
    /// add 6 * 16 and the exchanges add 6 * 16, for 239 bytes.
    /// </summary>
    public static ushort GetMsgLen()
    { return (ushort)(
       1 + // isActivityOpen
       4 + // activityStartTime
       4 + // activityEndTime
       4 + // activityID
       4 + // activityTagID
       26 + // activityTagName
       4 +  // activityTagPriority
       6 * RechargePointInterval.GetMsgLen() + // intervalList
       6 * RechargePointItemExchange.GetMsgLen());// exchangeList
    }
}

public class RechargePointPlayerInfo
{
    public uint point;
    public uint[] rechargeInfo = new uint[6];
    public uint[] exchangeInfo = new uint[6];

    /// <summary>
    /// 4 + 24 + 24 = 52 bytes. The uint arrays need no constructor because their elements default
    /// to zero, but their length 6 must match the 4 * 6 terms.
    /// </summary>
    public static ushort GetMsgLen()
    { return
       4 + // point
       4 * 6 + // rechargeInfo
       4 * 6;//exchangeInfo
    }
}

public class VisitorInfo
{
    public bool bindFlag;
    public string visitorAccount;
    public string visitorPasswd;

    /// <summary>
    /// 81 bytes: a one-byte flag, then fixed 60- and 20-byte strings. CGChkStr embeds this record
    /// and adds this length to its own.
    /// </summary>
    public static ushort GetMsgLen()
    { return
       1 + // bindFlag
       60 + // visitorAccount
       20;// visitorPasswd
    }
}

public class CrossBattleHalidomInfo
{
    public uint halidomID;      //圣物ID
    public uint halidomItemID;  //圣物物品ID
    public int halidomStatus;       //圣物掉落状态
    public PosInMsg_CSharp pos = new PosInMsg_CSharp();

    public static ushort GetMsgLen()
    { return (ushort)(
       4 +  // halidomID
       4 +  // halidomItemID
       4 +  // halidomStatus
       PosInMsg_CSharp.GetMsgLen() ); // pos
    }
}

public class CrossBattlePlayerInfo
{
    public uint playerID;		 //所属玩家ID
    public int playerStatus;        //玩家状态
    public int groupType;           //阵营
    public uint opTgtID; //操作目标ID
    public uint opTgtID2; //操作目标ID2
    public uint opEndTime;//获取结束时间
    public uint playerPoint;     //角色积分
    public PosInMsg_CSharp pos = new PosInMsg_CSharp();

    public static ushort GetMsgLen()
    { return (ushort)(
       4 +  // playerID
       4 +  // playerStatus
       4 +  // groupType
       4 +  // opTgtID
       4 +  // opTgtID2
       4 +  // opEndTime
       4 +  // playerPoint
       PosInMsg_CSharp.GetMsgLen() );// pos
    }
}

public class CrossBattlePlaceItemInfo
{
    public uint placeItemID;
    public int groupType;			//阵营
    public PosInMsg_CSharp pos = new PosInMsg_CSharp();

    public static ushort GetMsgLen()
    { return (ushort)(
	   4 + // placeItemID
       4 +  // groupType
       PosInMsg_CSharp.GetMsgLen() );// pos
    }
}

public class CrossBattleEndPlayerInfo
{
    public string roleName;
    public int roleJob;
    public byte roleLv;
    public uint roleFighting;
    public ushort killNum;
    public ushort dieNum;
    public ushort point;
    public ushort saveHalidomNum;
    public int groupType;			//阵营

    /// <summary>
    /// 47 bytes in declaration order: 26 for roleName, 4 for roleJob, 1 for roleLv, 4 for
    /// roleFighting, 2 * 4 for the four ushort counters killNum through saveHalidomNum, and 4 for
    /// groupType.
    /// </summary>
    public static ushort GetMsgLen()
    {
        return
              26 +
              4 +  // roleJob
              1 +
              4 +
              2 * 4 +
              4;
    }
}

public class CrossBattleEndRewardItem
{
    public ushort itemID;
    public uint itemNum;

    public static ushort GetMsgLen()
    {
        return
              2 +
              4;
    }
}

public class CrossBattleGroupChgInfo
{
    public int groupType;    //阵营
    public uint totalPoint;  //阵营总积分

    public static ushort GetMsgLen()
    {
        return
              4 +
              4;
    }
}
