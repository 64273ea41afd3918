//////////////////////////////////////////////////////////////////
// Server replies and notices of the mobile protocol, in the shape of global_client_msgs.cs.

public class GCAbandonTaskRes : MsgBase
{
    public const ushort wCmd = Constants.GC_ABANDON_TASK_RES;
    public const bool isTCP = true;
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCAbandonTaskRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAccountBindPlatformIDRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ACCOUNT_BIND_PLATFORMID;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCAccountBindPlatformIDRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAccountServerNotiClient : MsgBase
{
    public const ushort wCmd = Constants.GC_ACCOUNTSERVER_NOTI_CLIENT;
    public const bool isTCP = true;
    public string account = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public GCAccountServerNotiClient()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 80; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(60, account);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 60, ref account);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCActiveSkillPageRst : MsgBase
{
    public const ushort wCmd = Constants.GC_EXPENSE_RST_OF_ACTIVE_SKILL_PAGE;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCActiveSkillPageRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCActivityBuffOfUnionRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_ACTIVITYBUFF_OF_UNION_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCActivityBuffOfUnionRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAddActionPointByCrystal : MsgBase
{
    public const ushort wCmd = Constants.GC_ADD_ACTION_POINT_BY_CRYSTAL_RES;
    public const bool isTCP = true;
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCAddActionPointByCrystal()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAddActionPointTiming : MsgBase
{
    public const ushort wCmd = Constants.GC_ADD_ACTIONPOINT_TIMING;
    public const bool isTCP = true;
    public bool isSuccess;
    public MsgHead msgHead = new MsgHead();
    public GCAddActionPointTiming()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isSuccess);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isSuccess);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAddAstrologyFloor : MsgBase
{
    public const ushort wCmd = Constants.GC_ADD_ASTROLOGY_FLOOR_RST;
    public const bool isTCP = true;
    public uint result;
    public uint curGetAstrology;
    public uint fromFloor;
    public uint toFloor;
    public uint curDecNum;
    public MsgHead msgHead = new MsgHead();
    public GCAddAstrologyFloor()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 40; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(curGetAstrology);
        msgHead.Write(fromFloor);
        msgHead.Write(toFloor);
        msgHead.Write(curDecNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref curGetAstrology);
        msgHead.Read(inByteArray, inLen, ref fromFloor);
        msgHead.Read(inByteArray, inLen, ref toFloor);
        msgHead.Read(inByteArray, inLen, ref curDecNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAddAstrologyFloorVIPRes : MsgBase
{
    public const ushort wCmd = Constants.GC_ADD_ASTROLOGY_FLOOR_VIP_RST;
    public const bool isTCP = true;
    public uint result;
    public uint curDecNum;
    public uint curFloor;
    public uint curGetAstrology;
    public MsgHead msgHead = new MsgHead();
    public GCAddAstrologyFloorVIPRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(curDecNum);
        msgHead.Write(curFloor);
        msgHead.Write(curGetAstrology);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref curDecNum);
        msgHead.Read(inByteArray, inLen, ref curFloor);
        msgHead.Read(inByteArray, inLen, ref curGetAstrology);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAddCopyChallnegeNumRes : MsgBase
{
    public const ushort wCmd = Constants.GC_ADD_COPY_LEVEL_CHALLENGE_RES;
    public const bool isTCP = true;
    public bool isSuccess;
    public MsgHead msgHead = new MsgHead();
    public GCAddCopyChallnegeNumRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isSuccess);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isSuccess);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAddDiceCountRes : MsgBase
{
    public const ushort wCmd = Constants.GC_ADD_DICE_COUNT_RES;
    public const bool isTCP = true;
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCAddDiceCountRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAddEquipGridNumInAstrology : MsgBase
{
    public const ushort wCmd = Constants.GC_ADD_GRID_IN_ASTROLOGY;
    public const bool isTCP = true;
    public uint result;
    public uint newLimit;
    public MsgHead msgHead = new MsgHead();
    public GCAddEquipGridNumInAstrology()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(newLimit);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref newLimit);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAddFriendRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ADD_FRIEND_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCAddFriendRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAddPvpChallengeNum : MsgBase
{
    public const ushort wCmd = Constants.GC_PVP_ADD_CHALLENGENUM_RST;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCAddPvpChallengeNum()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCAgreeFriendRst : MsgBase
{
    public const ushort wCmd = Constants.GC_AGREE_FRIEND_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCAgreeFriendRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBagRemoveItemRes : MsgBase
{
    public const ushort wCmd = Constants.GC_BAG_REMOVE_ITEM;
    public const bool isTCP = true;
    public uint nErrorCode;
    public uint equipItem;
    public uint bagType;
    public uint gridNum;
    public MsgHead msgHead = new MsgHead();
    public GCBagRemoveItemRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(nErrorCode);
        msgHead.Write(equipItem);
        msgHead.Write(bagType);
        msgHead.Write(gridNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref nErrorCode);
        msgHead.Read(inByteArray, inLen, ref equipItem);
        msgHead.Read(inByteArray, inLen, ref bagType);
        msgHead.Read(inByteArray, inLen, ref gridNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBloodyCastleAcquaredExpRst : MsgBase
{
    public const ushort wCmd = Constants.GC_BLOODY_CASTLE_ACQUAREDEXP_NTF;
    public const bool isTCP = true;
    public uint totalExpAcquared;
    public MsgHead msgHead = new MsgHead();
    public GCBloodyCastleAcquaredExpRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(totalExpAcquared);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref totalExpAcquared);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBloodyCastleAddFromInviterRst : MsgBase
{
    public const ushort wCmd = Constants.GC_BLOODY_ADDTEAM_BY_INVITE_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public MsgHead msgHead = new MsgHead();
    public GCBloodyCastleAddFromInviterRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBloodyCastleCancelMatchRst : MsgBase
{
    public const ushort wCmd = Constants.GC_BLOODY_CASTLE_CANCEL_MATCH_RESULT_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public MsgHead msgHead = new MsgHead();
    public GCBloodyCastleCancelMatchRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBloodyCastleCoffinHurtInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_BLOODY_CASTLE_COFFIN_HURT_RST;
    public const bool isTCP = true;
    public BloodyCastleCoffinHurtInfo[] hurtInfos = new BloodyCastleCoffinHurtInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCBloodyCastleCoffinHurtInfoRst()
    {
        for (int i = 0; i < 10; ++i)
            hurtInfos[i] = new BloodyCastleCoffinHurtInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 320; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(hurtInfos);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref hurtInfos);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBloodyCastleCoffinRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_BLOODY_CALTLE_COFFIN_REWARD_RST;
    public const bool isTCP = true;
    public PlayerQteReward[] genralItemArr = new PlayerQteReward[5];
    public string rewardPlayerName = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public GCBloodyCastleCoffinRewardRst()
    {
        for (int i = 0; i < 5; ++i)
            genralItemArr[i] = new PlayerQteReward();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 86; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(genralItemArr);
        msgHead.Write(26, rewardPlayerName);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref genralItemArr);
        msgHead.Read(inByteArray, inLen, 26, ref rewardPlayerName);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBloodyCastleMatchResultRst : MsgBase
{
    public const ushort wCmd = Constants.GC_BLOODY_CASTLE_MATCH_RESULT_NTF;
    public const bool isTCP = true;
    public uint matchPlayerNum;
    public BloodyCastleMatchPlayerInfo[] matchPlayers = new BloodyCastleMatchPlayerInfo[5];
    public bool isFinal;
    public uint beginTimestamp;
    public MsgHead msgHead = new MsgHead();
    public GCBloodyCastleMatchResultRst()
    {
        for (int i = 0; i < 5; ++i)
            matchPlayers[i] = new BloodyCastleMatchPlayerInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 414; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(matchPlayerNum);
        msgHead.Write(matchPlayers);
        msgHead.Write(isFinal);
        msgHead.Write(beginTimestamp);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref matchPlayerNum);
        msgHead.Read(inByteArray, inLen, ref matchPlayers);
        msgHead.Read(inByteArray, inLen, ref isFinal);
        msgHead.Read(inByteArray, inLen, ref beginTimestamp);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBloodyCastleRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_BLOODY_CASTLE_REWARD_RST;
    public const bool isTCP = true;
    public uint credits;
    public uint creditsExp;
    public uint flipNum;
    public uint[] exps = new uint[5];
    public uint[] golds = new uint[5];
    public uint[] items = new uint[5];
    public uint[] itemNums = new uint[5];
    public byte[] flipCardIndices = new byte[5];
    public MsgHead msgHead = new MsgHead();
    public GCBloodyCastleRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 117; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(credits);
        msgHead.Write(creditsExp);
        msgHead.Write(flipNum);
        msgHead.Write(exps);
        msgHead.Write(golds);
        msgHead.Write(items);
        msgHead.Write(itemNums);
        msgHead.Write(flipCardIndices);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref credits);
        msgHead.Read(inByteArray, inLen, ref creditsExp);
        msgHead.Read(inByteArray, inLen, ref flipNum);
        msgHead.Read(inByteArray, inLen, ref exps);
        msgHead.Read(inByteArray, inLen, ref golds);
        msgHead.Read(inByteArray, inLen, ref items);
        msgHead.Read(inByteArray, inLen, ref itemNums);
        msgHead.Read(inByteArray, inLen, ref flipCardIndices);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBloodyCastleStartMatchRst : MsgBase
{
    public const ushort wCmd = Constants.GC_BLOODY_CASTLE_START_MATCH_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCBloodyCastleStartMatchRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBloodyCastleTimeoutNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_BLOODY_CASTLE_TIMEOUT_NTF;
    public const bool isTCP = true;
    public uint timeoutTimestamp;
    public MsgHead msgHead = new MsgHead();
    public GCBloodyCastleTimeoutNoti()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(timeoutTimestamp);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref timeoutTimestamp);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBlueBuyRedCrystalRst : MsgBase
{
    public const ushort wCmd = Constants.GC_BLUE_BUYRED_CRYSTAL_RST;
    public const bool isTCP = true;
    public uint getRedCrystal;
    public uint costBlueCrystal;
    public MsgHead msgHead = new MsgHead();
    public GCBlueBuyRedCrystalRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(getRedCrystal);
        msgHead.Write(costBlueCrystal);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref getRedCrystal);
        msgHead.Read(inByteArray, inLen, ref costBlueCrystal);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBranchTaskChangeNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_BRANHTASK_CHANGE_NTF;
    public const bool isTCP = true;
    public int btType;
    public ushort newVal;
    public MsgHead msgHead = new MsgHead();
    public GCBranchTaskChangeNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 26; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(btType);
        msgHead.Write(newVal);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref btType);
        msgHead.Read(inByteArray, inLen, ref newVal);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBroadcastWorldBossStatus : MsgBase
{
    public const ushort wCmd = Constants.GC_WORLD_BOSS_BROADCAST;
    public const bool isTCP = true;
    public uint worldBossID;
    public int worldBossStatus;
    public ulong time;
    public MsgHead msgHead = new MsgHead();
    public GCBroadcastWorldBossStatus()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(worldBossID);
        msgHead.Write(worldBossStatus);
        msgHead.Write(time);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref worldBossID);
        msgHead.Read(inByteArray, inLen, ref worldBossStatus);
        msgHead.Read(inByteArray, inLen, ref time);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBuffInfoOfUnionInPlayerRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_BUFF_OF_UNION_IN_PLAYER_RES;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCBuffInfoOfUnionInPlayerRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBuffInfoOfUnionRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_BUFF_OF_UNION_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCBuffInfoOfUnionRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBuffOfUnionActivityRecordRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_BUFF_DETAIL_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCBuffOfUnionActivityRecordRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBuyIntervalLimitMeet : MsgBase
{
    public const ushort wCmd = Constants.GC_BUY_INTERVAL_LIMIT_MEET;
    public const bool isTCP = true;
    public uint needBuyInterval;
    public MsgHead msgHead = new MsgHead();
    public GCBuyIntervalLimitMeet()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(needBuyInterval);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref needBuyInterval);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCBuyMonthCardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_BUY_MONTH_CARD_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCBuyMonthCardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCancelSelectEscortRst : MsgBase
{
    public const ushort wCmd = Constants.IC_CANCEL_SELECT_ESCORT_RST;
    public const bool isTCP = true;
    public uint escortId;
    public MsgHead msgHead = new MsgHead();
    public GCCancelSelectEscortRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(escortId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref escortId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCarnivalGetRoleTaskInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_CARNIVAL_GET_ROLE_TASK_INFO_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCCarnivalGetRoleTaskInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCarnivalGetTaskListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_CARNIVAL_GET_TASK_LIST_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCCarnivalGetTaskListRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCarnivalRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_CARNIVAL_GET_REWARD_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCCarnivalRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCChallengeTowerRes : MsgBase
{
    public const ushort wCmd = Constants.GC_CHALLENGE_TOWER_RES;
    public const bool isTCP = true;
    public int result;
    public uint floor;
    public RemotePlayerInfo remotePlayerInfo = new RemotePlayerInfo();
    public uint opponentReduceEnergyNum;
    public ulong winnerID;
    public MsgHead msgHead = new MsgHead();
    public GCChallengeTowerRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 424; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(floor);
        msgHead.Write(remotePlayerInfo);
        msgHead.Write(opponentReduceEnergyNum);
        msgHead.Write(winnerID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref floor);
        msgHead.Read(inByteArray, inLen, ref remotePlayerInfo);
        msgHead.Read(inByteArray, inLen, ref opponentReduceEnergyNum);
        msgHead.Read(inByteArray, inLen, ref winnerID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCChat : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_CHAT;
    public const bool isTCP = true;
    public string sourcePlayerName = string.Empty;
    public uint chatType;
    public uint vipLevel;
    public string targetPlayerName = string.Empty;
    public ulong sourcePlayerID;
    public ulong targetPlayerID;
    public string chatCont = string.Empty;
    public ulong sendTime;
    public uint extInfo;
    public uint chatAdditionType;
    public CliChatInfo cliChatInfo = new CliChatInfo();
    public uint errorCode;
    public MsgHead msgHead = new MsgHead();
    public GCChat()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 289; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(26, sourcePlayerName);
        msgHead.Write(chatType);
        msgHead.Write(vipLevel);
        msgHead.Write(26, targetPlayerName);
        msgHead.Write(sourcePlayerID);
        msgHead.Write(targetPlayerID);
        msgHead.Write(128, chatCont);
        msgHead.Write(sendTime);
        msgHead.Write(extInfo);
        msgHead.Write(chatAdditionType);
        msgHead.Write(cliChatInfo);
        msgHead.Write(errorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 26, ref sourcePlayerName);
        msgHead.Read(inByteArray, inLen, ref chatType);
        msgHead.Read(inByteArray, inLen, ref vipLevel);
        msgHead.Read(inByteArray, inLen, 26, ref targetPlayerName);
        msgHead.Read(inByteArray, inLen, ref sourcePlayerID);
        msgHead.Read(inByteArray, inLen, ref targetPlayerID);
        msgHead.Read(inByteArray, inLen, 128, ref chatCont);
        msgHead.Read(inByteArray, inLen, ref sendTime);
        msgHead.Read(inByteArray, inLen, ref extInfo);
        msgHead.Read(inByteArray, inLen, ref chatAdditionType);
        msgHead.Read(inByteArray, inLen, ref cliChatInfo);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCleanBag : MsgBase
{
    public const ushort wCmd = 607;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCCleanBag()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCleanBagNewRes : MsgBase
{
    public const ushort wCmd = 686;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCCleanBagNewRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCClearAstrologyBagRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_CLEAR_ASTROLOGY_BAG_RESULT;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCClearAstrologyBagRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCClearSkillPoint : MsgBase
{
    public const ushort wCmd = Constants.GC_CLEAR_SKILL_POINT;
    public const bool isTCP = true;
    public uint result;
    public uint remainPoint;
    public uint skillPage;
    public MsgHead msgHead = new MsgHead();
    public GCClearSkillPoint()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(remainPoint);
        msgHead.Write(skillPage);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref remainPoint);
        msgHead.Read(inByteArray, inLen, ref skillPage);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCClientSpaceRst : MsgBase
{
    public const ushort wCmd = Constants.CLIENT_SPACE_RST;
    public const bool isTCP = true;
    public ClientSpace cliData = new ClientSpace();
    public MsgHead msgHead = new MsgHead();
    public GCClientSpaceRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 84; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(cliData);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref cliData);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCompleteFloorRes : MsgBase
{
    public const ushort wCmd = Constants.GC_COMPLETE_FLOOR_RES;
    public const bool isTCP = true;
    public uint result;
    public uint completeFloor;
    public MsgHead msgHead = new MsgHead();
    public GCCompleteFloorRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(completeFloor);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref completeFloor);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCompleteTaskRNRes : MsgBase
{
    public const ushort wCmd = Constants.GC_COMPLETE_TASK_RANDOM_AWARD_RES;
    public const bool isTCP = true;
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCCompleteTaskRNRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCopyLevelStatusRes : MsgBase
{
    public const ushort wCmd = Constants.GC_REFRESH_COPY_LEVEL_STATUS_RES;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCCopyLevelStatusRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCopyProcDropMoneyExp : MsgBase
{
    public const ushort wCmd = Constants.GC_COPY_PROC_DROPMONEY_EXP;
    public const bool isTCP = true;
    public uint moneyNum;
    public uint expNum;
    public uint monsterNum;
    public MsgHead msgHead = new MsgHead();
    public GCCopyProcDropMoneyExp()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(moneyNum);
        msgHead.Write(expNum);
        msgHead.Write(monsterNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref moneyNum);
        msgHead.Read(inByteArray, inLen, ref expNum);
        msgHead.Read(inByteArray, inLen, ref monsterNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrossBattleEndNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_CROSSBATTLE_END_NOTI;
    public const bool isTCP = true;
    public int selfGroupResult;
    public CrossBattleEndRewardItem[] winRewards = new CrossBattleEndRewardItem[5];
    public CrossBattleEndRewardItem[] loseRewards = new CrossBattleEndRewardItem[5];
    public MsgHead msgHead = new MsgHead();
    public GCCrossBattleEndNoti()
    {
        for (int i = 0; i < 5; ++i)
            winRewards[i] = new CrossBattleEndRewardItem();
        for (int i = 0; i < 5; ++i)
            loseRewards[i] = new CrossBattleEndRewardItem();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 84; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(selfGroupResult);
        msgHead.Write(winRewards);
        msgHead.Write(loseRewards);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref selfGroupResult);
        msgHead.Read(inByteArray, inLen, ref winRewards);
        msgHead.Read(inByteArray, inLen, ref loseRewards);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrossBattleEndPlayerInfoNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_CROSSBATTLE_END_GETPLAYERINFO;
    public const bool isTCP = true;
    public byte eleNum;
    public CrossBattleEndPlayerInfo[] players = new CrossBattleEndPlayerInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCCrossBattleEndPlayerInfoNoti()
    {
        for (int i = 0; i < 10; ++i)
            players[i] = new CrossBattleEndPlayerInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 491; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(eleNum);
        msgHead.Write(players);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref eleNum);
        msgHead.Read(inByteArray, inLen, ref players);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrossBattleGroupInfoNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_CROSSBATTLE_GROUP_INFO;
    public const bool isTCP = true;
    public CrossBattleGroupChgInfo[] chgInfoList = new CrossBattleGroupChgInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCCrossBattleGroupInfoNoti()
    {
        for (int i = 0; i < 10; ++i)
            chgInfoList[i] = new CrossBattleGroupChgInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 100; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(chgInfoList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref chgInfoList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrossBattleHalidomNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_CROSSBATTLE_HALIDOM_INFO;
    public const bool isTCP = true;
    public CrossBattleHalidomInfo halidomInfo = new CrossBattleHalidomInfo();
    public MsgHead msgHead = new MsgHead();
    public GCCrossBattleHalidomNoti()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 44; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(halidomInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref halidomInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrossBattleKillInfoNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_CROSSBATTLE_KILLINFO_BROADCAST;
    public const bool isTCP = true;
    public string roleName = string.Empty;
    public byte infoID;
    public string roleName2 = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public GCCrossBattleKillInfoNoti()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 73; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(26, roleName);
        msgHead.Write(infoID);
        msgHead.Write(26, roleName2);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 26, ref roleName);
        msgHead.Read(inByteArray, inLen, ref infoID);
        msgHead.Read(inByteArray, inLen, 26, ref roleName2);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrossBattlePlaceItemInfoNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_CROSSBATTLE_PLACEITEM_BROADCAST;
    public const bool isTCP = true;
    public CrossBattlePlaceItemInfo[] placeItemList = new CrossBattlePlaceItemInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCCrossBattlePlaceItemInfoNoti()
    {
        for (int i = 0; i < 10; ++i)
            placeItemList[i] = new CrossBattlePlaceItemInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 220; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(placeItemList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref placeItemList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrossBattlePlayerInfoNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_CROSSBATTLE_PLAYER_INFO;
    public const bool isTCP = true;
    public CrossBattlePlayerInfo playerInfo = new CrossBattlePlayerInfo();
    public MsgHead msgHead = new MsgHead();
    public GCCrossBattlePlayerInfoNoti()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 60; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrossBattlePlayerKillInfoNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_CROSSBATTLE_PLAYER_KILL_INFO;
    public const bool isTCP = true;
    public ulong roleUID;
    public uint killNum;
    public MsgHead msgHead = new MsgHead();
    public GCCrossBattlePlayerKillInfoNoti()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(roleUID);
        msgHead.Write(killNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref roleUID);
        msgHead.Read(inByteArray, inLen, ref killNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrossBattleStatusRst : MsgBase
{
    public const ushort wCmd = Constants.GC_CROSSBATTLE_STATUS_BROADCAST;
    public const bool isTCP = true;
    public uint statusType;
    public uint seconds;
    public MsgHead msgHead = new MsgHead();
    public GCCrossBattleStatusRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(statusType);
        msgHead.Write(seconds);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref statusType);
        msgHead.Read(inByteArray, inLen, ref seconds);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrystalGatherCrystalInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_CRYSTAL_GATHER_CRYSTAL_INFO_RST;
    public const bool isTCP = true;
    public uint validEleNum;
    public CrystalGatherCrystalInfo[] crystalArray = new CrystalGatherCrystalInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCCrystalGatherCrystalInfo()
    {
        for (int i = 0; i < 10; ++i)
            crystalArray[i] = new CrystalGatherCrystalInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 144; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(validEleNum);
        msgHead.Write(crystalArray);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref validEleNum);
        msgHead.Read(inByteArray, inLen, ref crystalArray);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrystalGatherOpRst : MsgBase
{
    public const ushort wCmd = Constants.GC_CRYSTAL_GATHER_OP_RST;
    public const bool isTCP = true;
    public uint crystalSceneOpErrorCode;
    public MsgHead msgHead = new MsgHead();
    public GCCrystalGatherOpRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(crystalSceneOpErrorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref crystalSceneOpErrorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCCrystalGatherPlayerInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_CRYSTAL_GATHER_PLAYER_INFO;
    public const bool isTCP = true;
    public PlayerCrystalGatherInfo playerCrystalGatherInfo = new PlayerCrystalGatherInfo();
    public MsgHead msgHead = new MsgHead();
    public GCCrystalGatherPlayerInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 44; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerCrystalGatherInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerCrystalGatherInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCDecMyAstrology : MsgBase
{
    public const ushort wCmd = Constants.GC_DEQUIP_ASTROLOGY;
    public const bool isTCP = true;
    public uint result;
    public uint decNum;
    public MsgHead msgHead = new MsgHead();
    public GCDecMyAstrology()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(decNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref decNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCDelFriendRst : MsgBase
{
    public const ushort wCmd = Constants.GC_DEL_FRIEND_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCDelFriendRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCDepositFundRes : MsgBase
{
    public const ushort wCmd = Constants.GC_DISHAND_FUND_RES;
    public const bool isTCP = true;
    public uint resCode;
    public MsgHead msgHead = new MsgHead();
    public GCDepositFundRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(resCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref resCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCDiceRes : MsgBase
{
    public const ushort wCmd = Constants.GC_DO_DICE_RES;
    public const bool isTCP = true;
    public int result;
    public uint curGridID;
    public MsgHead msgHead = new MsgHead();
    public GCDiceRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(curGridID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref curGridID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCEndCleanBagRes : MsgBase
{
    public const ushort wCmd = Constants.GC_END_CLEAN_BAG;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCEndCleanBagRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCEnterAbyssLevelRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ENTER_DEPTH_MAP_RES;
    public const bool isTCP = true;
    public int result;
    public uint buff;
    public MsgHead msgHead = new MsgHead();
    public GCEnterAbyssLevelRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(buff);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref buff);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCEnterAstrologySys : MsgBase
{
    public const ushort wCmd = Constants.GC_ENTER_ASTROLOGY_SYS;
    public const bool isTCP = true;
    public uint result;
    public uint[] cacheAstrologyList = new uint[20];
    public uint[] getAstrologyList = new uint[20];
    public uint curFloor;
    public uint curGetAstrology;
    public uint decNum;
    public uint toSixFloorFirst;
    public MsgHead msgHead = new MsgHead();
    public GCEnterAstrologySys()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 200; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(cacheAstrologyList);
        msgHead.Write(getAstrologyList);
        msgHead.Write(curFloor);
        msgHead.Write(curGetAstrology);
        msgHead.Write(decNum);
        msgHead.Write(toSixFloorFirst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref cacheAstrologyList);
        msgHead.Read(inByteArray, inLen, ref getAstrologyList);
        msgHead.Read(inByteArray, inLen, ref curFloor);
        msgHead.Read(inByteArray, inLen, ref curGetAstrology);
        msgHead.Read(inByteArray, inLen, ref decNum);
        msgHead.Read(inByteArray, inLen, ref toSixFloorFirst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCEnterMap : MsgBase
{
    public const ushort wCmd = Constants.GC_ENTER_MAP;
    public const bool isTCP = true;
    public uint playerID;
    public uint playerPetId;
    public bool isSrvLogic;
    public bool isSrvSolo;
    public uint mapID;
    public PosInMsg_CSharp pos = new PosInMsg_CSharp();
    public MsgHead msgHead = new MsgHead();
    public GCEnterMap()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 46; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerID);
        msgHead.Write(playerPetId);
        msgHead.Write(isSrvLogic);
        msgHead.Write(isSrvSolo);
        msgHead.Write(mapID);
        msgHead.Write(pos);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerID);
        msgHead.Read(inByteArray, inLen, ref playerPetId);
        msgHead.Read(inByteArray, inLen, ref isSrvLogic);
        msgHead.Read(inByteArray, inLen, ref isSrvSolo);
        msgHead.Read(inByteArray, inLen, ref mapID);
        msgHead.Read(inByteArray, inLen, ref pos);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCEnterMyGuardAstrology : MsgBase
{
    public const ushort wCmd = Constants.GC_ENTER_MY_GUARD_ASTROLOGY;
    public const bool isTCP = true;
    public uint result;
    public uint alreadyEquipAstrologyGridNum;
    public uint decNum;
    public uint equipAstrologyLimitGridNum;
    public MsgHead msgHead = new MsgHead();
    public GCEnterMyGuardAstrology()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(alreadyEquipAstrologyGridNum);
        msgHead.Write(decNum);
        msgHead.Write(equipAstrologyLimitGridNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref alreadyEquipAstrologyGridNum);
        msgHead.Read(inByteArray, inLen, ref decNum);
        msgHead.Read(inByteArray, inLen, ref equipAstrologyLimitGridNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCEquipMyAstrology : MsgBase
{
    public const ushort wCmd = Constants.GC_EQUIP_ASTROLOGY;
    public const bool isTCP = true;
    public uint result;
    public uint from_Astrology_Bag;
    public uint from_Grid_Bag;
    public uint[] to_Astrology_EquipList = new uint[12];
    public uint[] to_Grid_EuqipList = new uint[12];
    public MsgHead msgHead = new MsgHead();
    public GCEquipMyAstrology()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 128; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(from_Astrology_Bag);
        msgHead.Write(from_Grid_Bag);
        msgHead.Write(to_Astrology_EquipList);
        msgHead.Write(to_Grid_EuqipList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref from_Astrology_Bag);
        msgHead.Read(inByteArray, inLen, ref from_Grid_Bag);
        msgHead.Read(inByteArray, inLen, ref to_Astrology_EquipList);
        msgHead.Read(inByteArray, inLen, ref to_Grid_EuqipList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCEquipSkill : MsgBase
{
    public const ushort wCmd = Constants.GC_SKILL_EQUIP;
    public const bool isTCP = true;
    public uint result;
    public uint equipSkillPos;
    public uint equipSkillID;
    public uint skillPage;
    public MsgHead msgHead = new MsgHead();
    public GCEquipSkill()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(equipSkillPos);
        msgHead.Write(equipSkillID);
        msgHead.Write(skillPage);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref equipSkillPos);
        msgHead.Read(inByteArray, inLen, ref equipSkillID);
        msgHead.Read(inByteArray, inLen, ref skillPage);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCEscortObjChangeNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_ESCORT_OBJ_CHANGE_NTF;
    public const bool isTCP = true;
    public uint gateSrvTick;
    public uint escortDurationTime;
    public uint goblingsTotalHurt;
    public uint carrierTotalHurt;
    public MsgHead msgHead = new MsgHead();
    public GCEscortObjChangeNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(gateSrvTick);
        msgHead.Write(escortDurationTime);
        msgHead.Write(goblingsTotalHurt);
        msgHead.Write(carrierTotalHurt);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref gateSrvTick);
        msgHead.Read(inByteArray, inLen, ref escortDurationTime);
        msgHead.Read(inByteArray, inLen, ref goblingsTotalHurt);
        msgHead.Read(inByteArray, inLen, ref carrierTotalHurt);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCEscortResultNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_ESCORTRESULTNOTICE_NTF;
    public const bool isTCP = true;
    public int result;
    public uint exp;
    public uint gold;
    public MsgHead msgHead = new MsgHead();
    public GCEscortResultNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(exp);
        msgHead.Write(gold);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref exp);
        msgHead.Read(inByteArray, inLen, ref gold);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCEscortUseInvincibleRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ESCORTUSEINVINCIBLE_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCEscortUseInvincibleRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCExeMobileExchangeItemRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_EXECUTE_EXCHANGE_ITEM_RES;
    public const bool isTCP = true;
    public uint result;
    public ushort activityID;
    public ushort alreadyRevNum;
    public MsgHead msgHead = new MsgHead();
    public GCExeMobileExchangeItemRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(activityID);
        msgHead.Write(alreadyRevNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref activityID);
        msgHead.Read(inByteArray, inLen, ref alreadyRevNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCFindUnionNameByUnionIDRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_FINDUNIONNAME_RST;
    public const bool isTCP = true;
    public FindUnionNameByUnionIDResStruct[] resultList = new FindUnionNameByUnionIDResStruct[10];
    public MsgHead msgHead = new MsgHead();
    public GCFindUnionNameByUnionIDRes()
    {
        for (int i = 0; i < 10; ++i)
            resultList[i] = new FindUnionNameByUnionIDResStruct();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 320; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(resultList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref resultList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCFriendBatchRecvAPRst : MsgBase
{
    public const ushort wCmd = Constants.GC_FRIEND_BATCH_RECV_AP_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public int recvAPNum;
    public MsgHead msgHead = new MsgHead();
    public GCFriendBatchRecvAPRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        msgHead.Write(recvAPNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        msgHead.Read(inByteArray, inLen, ref recvAPNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCFriendBatchSendAPRst : MsgBase
{
    public const ushort wCmd = Constants.GC_FRIEND_BATCH_SEND_AP_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public MsgHead msgHead = new MsgHead();
    public GCFriendBatchSendAPRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCFriendRecvAPRst : MsgBase
{
    public const ushort wCmd = Constants.GC_FRIEND_RECV_AP_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public int recvAPNum;
    public MsgHead msgHead = new MsgHead();
    public GCFriendRecvAPRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        msgHead.Write(recvAPNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        msgHead.Read(inByteArray, inLen, ref recvAPNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCFriendSendAPRst : MsgBase
{
    public const ushort wCmd = Constants.GC_FRIEND_SEND_AP_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public MsgHead msgHead = new MsgHead();
    public GCFriendSendAPRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCFromCacheToBagInAstrology : MsgBase
{
    public const ushort wCmd = Constants.GC_MOUNT_CACHE_TO_BAG_IN_ASTROLOGY;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCFromCacheToBagInAstrology()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGainItemDispNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_GAIN_ITEM_DISP_NOTI;
    public const bool isTCP = true;
    public uint gainReason;
    public uint itemNum;
    public ItemNotiInfo[] gainedItems = new ItemNotiInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCGainItemDispNoti()
    {
        for (int i = 0; i < 10; ++i)
            gainedItems[i] = new ItemNotiInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 108; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(gainReason);
        msgHead.Write(itemNum);
        msgHead.Write(gainedItems);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref gainReason);
        msgHead.Read(inByteArray, inLen, ref itemNum);
        msgHead.Read(inByteArray, inLen, ref gainedItems);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGainItemDispNotiInBag : MsgBase
{
    public const ushort wCmd = Constants.GC_GAIN_ITEM_DISP_NOTI_INBAG;
    public const bool isTCP = true;
    public ItemNotiInfo[] gainedItems = new ItemNotiInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCGainItemDispNotiInBag()
    {
        for (int i = 0; i < 10; ++i)
            gainedItems[i] = new ItemNotiInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 100; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(gainedItems);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref gainedItems);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetAbyssLevelRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GETLEVEL_RES;
    public const bool isTCP = true;
    public uint result;
    public uint highFightNumYesterday;
    public int dontFightInLevel;
    public uint abyssRefreshFightNumTime;
    public AbyssSys abyssSys = new AbyssSys();
    public MsgHead msgHead = new MsgHead();
    public GCGetAbyssLevelRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 301; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(highFightNumYesterday);
        msgHead.Write(dontFightInLevel);
        msgHead.Write(abyssRefreshFightNumTime);
        msgHead.Write(abyssSys);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref highFightNumYesterday);
        msgHead.Read(inByteArray, inLen, ref dontFightInLevel);
        msgHead.Read(inByteArray, inLen, ref abyssRefreshFightNumTime);
        msgHead.Read(inByteArray, inLen, ref abyssSys);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetAbyssLevelRewardRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GETLEVEL_REWARD_RES;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCGetAbyssLevelRewardRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetAddActionPointStatusRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_ADD_ACTION_POINT_STATUS_RES;
    public const bool isTCP = true;
    public uint alreadyUseNum;
    public MsgHead msgHead = new MsgHead();
    public GCGetAddActionPointStatusRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(alreadyUseNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref alreadyUseNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetAddSixtyActionPointTime : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_ADD_SIXTY_ACTION_POINT_TIME_RES;
    public const bool isTCP = true;
    public uint nextAddSixtyPointTime;
    public MsgHead msgHead = new MsgHead();
    public GCGetAddSixtyActionPointTime()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(nextAddSixtyPointTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref nextAddSixtyPointTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetAstrologyCurFloor : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_ASTROLOGY_CUR_FLOOR;
    public const bool isTCP = true;
    public uint result;
    public uint astrologyID;
    public uint gridNumInCache;
    public uint curFloor;
    public MsgHead msgHead = new MsgHead();
    public GCGetAstrologyCurFloor()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(astrologyID);
        msgHead.Write(gridNumInCache);
        msgHead.Write(curFloor);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref astrologyID);
        msgHead.Read(inByteArray, inLen, ref gridNumInCache);
        msgHead.Read(inByteArray, inLen, ref curFloor);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetBloodyCastleInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_BLOODY_CASTLE_INFO_RST;
    public const bool isTCP = true;
    public uint leftTimes;
    public uint maxScore;
    public uint levelType;
    public MsgHead msgHead = new MsgHead();
    public GCGetBloodyCastleInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(leftTimes);
        msgHead.Write(maxScore);
        msgHead.Write(levelType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref leftTimes);
        msgHead.Read(inByteArray, inLen, ref maxScore);
        msgHead.Read(inByteArray, inLen, ref levelType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetBlueBuyRedCrystalInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_BLUE_BUYRED_CRYSTALINFO_RST;
    public const bool isTCP = true;
    public uint attID;
    public uint costBlueCrystal;
    public uint willGetRedCrystal;
    public MsgHead msgHead = new MsgHead();
    public GCGetBlueBuyRedCrystalInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(attID);
        msgHead.Write(costBlueCrystal);
        msgHead.Write(willGetRedCrystal);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref attID);
        msgHead.Read(inByteArray, inLen, ref costBlueCrystal);
        msgHead.Read(inByteArray, inLen, ref willGetRedCrystal);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetBranchTaskRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_BRANCHTASK_RST;
    public const bool isTCP = true;
    public BranchTaskInfo branchTaskInfo = new BranchTaskInfo();
    public MsgHead msgHead = new MsgHead();
    public GCGetBranchTaskRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 48; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(branchTaskInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref branchTaskInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetCanBePlunderListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_CAN_BE_PLUNDER_LIST_RST;
    public const bool isTCP = true;
    public CanBePlunderEscort[] canBePlunderList = new CanBePlunderEscort[10];
    public MsgHead msgHead = new MsgHead();
    public GCGetCanBePlunderListRst()
    {
        for (int i = 0; i < 10; ++i)
            canBePlunderList[i] = new CanBePlunderEscort();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 360; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(canBePlunderList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref canBePlunderList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetDailyTaskListRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_DAILY_TASK_LIST_RES;
    public const bool isTCP = true;
    public int result;
    public DailyTaskList dailyTaskList = new DailyTaskList();
    public MsgHead msgHead = new MsgHead();
    public GCGetDailyTaskListRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 163; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(dailyTaskList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref dailyTaskList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetEquipAstrology : MsgBase
{
    public const ushort wCmd = Constants.GC_OBJ_GET_ASTROLOGY_RES;
    public const bool isTCP = true;
    public uint[] equipAstrologyList = new uint[12];
    public MsgHead msgHead = new MsgHead();
    public GCGetEquipAstrology()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 68; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(equipAstrologyList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref equipAstrologyList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetFriendDetailInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_FRIEND_DETAIL_INFO_RST;
    public const bool isTCP = true;
    public RemotePlayerInfo remoteInfo = new RemotePlayerInfo();
    public RemotePlayerArtifactSignetList signetList = new RemotePlayerArtifactSignetList();
    public MsgHead msgHead = new MsgHead();
    public GCGetFriendDetailInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 428; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(remoteInfo);
        msgHead.Write(signetList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref remoteInfo);
        msgHead.Read(inByteArray, inLen, ref signetList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetFriendInviteListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_FRIEND_INVITE_LIST_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCGetFriendInviteListRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetFriendListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_FRIEND_LIST_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCGetFriendListRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetFriendRecvAPInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_FRIEND_RECV_AP_INFO_RST;
    public const bool isTCP = true;
    public uint recvInfo;
    public MsgHead msgHead = new MsgHead();
    public GCGetFriendRecvAPInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(recvInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref recvInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetLoginSevenGiftRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_LOGINSEVENGIFT_RES;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCGetLoginSevenGiftRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetLoginSevenGiftStatusRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_LOGINSEVENGIFT_STATUS_RES;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCGetLoginSevenGiftStatusRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetMayaDataRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_MAYADATA_RES;
    public const bool isTCP = true;
    public LimbGroupInMayaSys[] limbGroup = new LimbGroupInMayaSys[4];
    public HoleInMayaSys[] holeList = new HoleInMayaSys[6];
    public uint result;
    public uint alreadyUse_freeUpdateQualityNum;
    public MsgHead msgHead = new MsgHead();
    public GCGetMayaDataRes()
    {
        for (int i = 0; i < 4; ++i)
            limbGroup[i] = new LimbGroupInMayaSys();
        for (int i = 0; i < 6; ++i)
            holeList[i] = new HoleInMayaSys();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 208; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(limbGroup);
        msgHead.Write(holeList);
        msgHead.Write(result);
        msgHead.Write(alreadyUse_freeUpdateQualityNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref limbGroup);
        msgHead.Read(inByteArray, inLen, ref holeList);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref alreadyUse_freeUpdateQualityNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetMineRewardRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_MINE_REWARD_RES;
    public const bool isTCP = true;
    public uint curMineStatus;
    public MsgHead msgHead = new MsgHead();
    public GCGetMineRewardRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(curMineStatus);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref curMineStatus);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetMobileRedEnvelopeRewardRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_MOBILE_RED_ENVELOPE_REWARD_RES;
    public const bool isTCP = true;
    public uint tagID;
    public uint redEnvelopeStatusType;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCGetMobileRedEnvelopeRewardRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(tagID);
        msgHead.Write(redEnvelopeStatusType);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref tagID);
        msgHead.Read(inByteArray, inLen, ref redEnvelopeStatusType);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetOperateOtherActionGiftRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_OPERATE_OTHER_ACTION_GIFT_RES;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCGetOperateOtherActionGiftRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetOperationActionTaskAwardRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_OPERATION_ACTION_TASK_AWARD_RES;
    public const bool isTCP = true;
    public uint resCode;
    public MsgHead msgHead = new MsgHead();
    public GCGetOperationActionTaskAwardRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(resCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref resCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetOperationActionTaskInfoEndRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_OPERATION_ACTION_TASK_INFO_END_RES;
    public const bool isTCP = true;
    public bool end;
    public int depositFundType;
    public MsgHead msgHead = new MsgHead();
    public GCGetOperationActionTaskInfoEndRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(end);
        msgHead.Write(depositFundType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref end);
        msgHead.Read(inByteArray, inLen, ref depositFundType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetOperationActionTaskInfoInConfigRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_OPERATION_ACTION_TASK_INFO_IN_THE_CONFIG_RES;
    public const bool isTCP = true;
    public uint allActionTask;
    public MsgHead msgHead = new MsgHead();
    public GCGetOperationActionTaskInfoInConfigRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(allActionTask);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref allActionTask);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetOperationActionTaskInfoInThePlayerRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_OPERATION_ACTION_TASK_INFO_IN_THE_PLAYER_RES;
    public const bool isTCP = true;
    public uint allActionTask;
    public MsgHead msgHead = new MsgHead();
    public GCGetOperationActionTaskInfoInThePlayerRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(allActionTask);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref allActionTask);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetOperationActionTaskInfoRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_OPERATION_ACTION_TASK_INFO_RES;
    public const bool isTCP = true;
    public uint allActionTask;
    public MsgHead msgHead = new MsgHead();
    public GCGetOperationActionTaskInfoRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(allActionTask);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref allActionTask);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetOtherPlayerInfoInMC : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_OTHER_PLAYERINFO_RST;
    public const bool isTCP = true;
    public RemotePlayerInfoForMC[] remotePlayerInfoList = new RemotePlayerInfoForMC[2];
    public int[] relationship = new int[2];
    public MsgHead msgHead = new MsgHead();
    public GCGetOtherPlayerInfoInMC()
    {
        for (int i = 0; i < 2; ++i)
            remotePlayerInfoList[i] = new RemotePlayerInfoForMC();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 276; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(remotePlayerInfoList);
        msgHead.Write(relationship);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref remotePlayerInfoList);
        msgHead.Read(inByteArray, inLen, ref relationship);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetOtherPlayerInfoInMCEnd : MsgBase
{
    public const ushort wCmd = Constants.GC_OTHER_PLAYEIINFO_END_RST;
    public const bool isTCP = true;
    public bool end;
    public MsgHead msgHead = new MsgHead();
    public GCGetOtherPlayerInfoInMCEnd()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(end);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref end);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetPlayerAllSkillInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_ALL_SKILL_INFO;
    public const bool isTCP = true;
    public uint skillPage;
    public uint[] curEquipSkills = new uint[6];
    public SkillForMobile[] initiativeSkills = new SkillForMobile[12];
    public SkillForMobile[] passiveSkills = new SkillForMobile[12];
    public uint remainPoint;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCGetPlayerAllSkillInfo()
    {
        for (int i = 0; i < 12; ++i)
            initiativeSkills[i] = new SkillForMobile();
        for (int i = 0; i < 12; ++i)
            passiveSkills[i] = new SkillForMobile();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 224; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(skillPage);
        msgHead.Write(curEquipSkills);
        msgHead.Write(initiativeSkills);
        msgHead.Write(passiveSkills);
        msgHead.Write(remainPoint);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref skillPage);
        msgHead.Read(inByteArray, inLen, ref curEquipSkills);
        msgHead.Read(inByteArray, inLen, ref initiativeSkills);
        msgHead.Read(inByteArray, inLen, ref passiveSkills);
        msgHead.Read(inByteArray, inLen, ref remainPoint);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetPlayerEnergy : MsgBase
{
    public const ushort wCmd = Constants.GC_PLAYER_ENERGY;
    public const bool isTCP = true;
    public uint energyNum;
    public uint nextUpdateEnergyTime;
    public MsgHead msgHead = new MsgHead();
    public GCGetPlayerEnergy()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(energyNum);
        msgHead.Write(nextUpdateEnergyTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref energyNum);
        msgHead.Read(inByteArray, inLen, ref nextUpdateEnergyTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetPlayerLevelRewardRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_PLAYERLEVELREWARD_RES;
    public const bool isTCP = true;
    public uint wroldMapRewardRecord;
    public uint worldMapLevelStarNum;
    public MsgHead msgHead = new MsgHead();
    public GCGetPlayerLevelRewardRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(wroldMapRewardRecord);
        msgHead.Write(worldMapLevelStarNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref wroldMapRewardRecord);
        msgHead.Read(inByteArray, inLen, ref worldMapLevelStarNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetPlayerLevelState : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_PLAYERLEVELSTATE;
    public const bool isTCP = true;
    public PlayerLevelStruct[] playerLevelState = new PlayerLevelStruct[15];
    public uint packNo;
    public MsgHead msgHead = new MsgHead();
    public GCGetPlayerLevelState()
    {
        for (int i = 0; i < 15; ++i)
            playerLevelState[i] = new PlayerLevelStruct();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 444; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerLevelState);
        msgHead.Write(packNo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerLevelState);
        msgHead.Read(inByteArray, inLen, ref packNo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetPlunderEscortInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_PLUNNDER_ESCORT_INFO_RST;
    public const bool isTCP = true;
    public uint escortId;
    public MsgHead msgHead = new MsgHead();
    public GCGetPlunderEscortInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(escortId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref escortId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetPurcharseLimitItem : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_PURCHASELIMIT_ITEM;
    public const bool isTCP = true;
    public string tagName = string.Empty;
    public OperateActionTaskPurcharse item = new OperateActionTaskPurcharse();
    public bool isFirstDay;
    public MsgHead msgHead = new MsgHead();
    public GCGetPurcharseLimitItem()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 119; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(26, tagName);
        msgHead.Write(item);
        msgHead.Write(isFirstDay);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 26, ref tagName);
        msgHead.Read(inByteArray, inLen, ref item);
        msgHead.Read(inByteArray, inLen, ref isFirstDay);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetRandGridAwardRes : MsgBase
{
    public const ushort wCmd = Constants.GC_RAND_GRID_AWARD_RES;
    public const bool isTCP = true;
    public uint result;
    public uint rewardConfigID;
    public uint curGridID;
    public MsgHead msgHead = new MsgHead();
    public GCGetRandGridAwardRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(rewardConfigID);
        msgHead.Write(curGridID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref rewardConfigID);
        msgHead.Read(inByteArray, inLen, ref curGridID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetRechargeListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_RECHARGE_LIST_RST;
    public const bool isTCP = true;
    public uint validEleNum;
    public RechargeListItem[] rechargeList = new RechargeListItem[8];
    public MsgHead msgHead = new MsgHead();
    public GCGetRechargeListRst()
    {
        for (int i = 0; i < 8; ++i)
            rechargeList[i] = new RechargeListItem();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 120; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(validEleNum);
        msgHead.Write(rechargeList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref validEleNum);
        msgHead.Read(inByteArray, inLen, ref rechargeList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetRechargePointExchangeInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_RECHARGE_POINT_EXCHANGE_INFO_RST;
    public const bool isTCP = true;
    public RechargePointActivityInfo activityInfo = new RechargePointActivityInfo();
    public RechargePointPlayerInfo playerInfo = new RechargePointPlayerInfo();
    public MsgHead msgHead = new MsgHead();
    public GCGetRechargePointExchangeInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 311; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(activityInfo);
        msgHead.Write(playerInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref activityInfo);
        msgHead.Read(inByteArray, inLen, ref playerInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetRechargeSysInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_RECHARGE_SYS_INFO_RST;
    public const bool isTCP = true;
    public uint rechargeInfo;
    public uint firstRechargePickFlags;
    public uint monthCardPickFlag;
    public MsgHead msgHead = new MsgHead();
    public GCGetRechargeSysInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rechargeInfo);
        msgHead.Write(firstRechargePickFlags);
        msgHead.Write(monthCardPickFlag);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rechargeInfo);
        msgHead.Read(inByteArray, inLen, ref firstRechargePickFlags);
        msgHead.Read(inByteArray, inLen, ref monthCardPickFlag);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetRewardToReachLevelInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_REWARD_TOREACHLEVEL_RES;
    public const bool isTCP = true;
    public RewardToReachLevel[] info = new RewardToReachLevel[10];
    public MsgHead msgHead = new MsgHead();
    public GCGetRewardToReachLevelInfo()
    {
        for (int i = 0; i < 10; ++i)
            info[i] = new RewardToReachLevel();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 30; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(info);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref info);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetSelfEscortInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_SELF_ESCORT_INFO_RST;
    public const bool isTCP = true;
    public EscortData selfEscortData = new EscortData();
    public MsgHead msgHead = new MsgHead();
    public GCGetSelfEscortInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 74; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(selfEscortData);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref selfEscortData);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetSelfTowerInfoRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_SELF_TOWER_INFO_RES;
    public const bool isTCP = true;
    public uint selfChallengePVETowerNum;
    public uint selfChallengePVELastTowerNum;
    public uint oneButtonRewardUpdateTime;
    public uint oneButton_TowerNum;
    public uint selfOccupantPVPTowerNum;
    public uint selfOccupantRemainTime;
    public uint selfAlreadyGetRes;
    public uint protectionTimeOfFloor;
    public uint nextChallengeTime;
    public MsgHead msgHead = new MsgHead();
    public GCGetSelfTowerInfoRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 56; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(selfChallengePVETowerNum);
        msgHead.Write(selfChallengePVELastTowerNum);
        msgHead.Write(oneButtonRewardUpdateTime);
        msgHead.Write(oneButton_TowerNum);
        msgHead.Write(selfOccupantPVPTowerNum);
        msgHead.Write(selfOccupantRemainTime);
        msgHead.Write(selfAlreadyGetRes);
        msgHead.Write(protectionTimeOfFloor);
        msgHead.Write(nextChallengeTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref selfChallengePVETowerNum);
        msgHead.Read(inByteArray, inLen, ref selfChallengePVELastTowerNum);
        msgHead.Read(inByteArray, inLen, ref oneButtonRewardUpdateTime);
        msgHead.Read(inByteArray, inLen, ref oneButton_TowerNum);
        msgHead.Read(inByteArray, inLen, ref selfOccupantPVPTowerNum);
        msgHead.Read(inByteArray, inLen, ref selfOccupantRemainTime);
        msgHead.Read(inByteArray, inLen, ref selfAlreadyGetRes);
        msgHead.Read(inByteArray, inLen, ref protectionTimeOfFloor);
        msgHead.Read(inByteArray, inLen, ref nextChallengeTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetSignDailySysInfoRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_SIGNDAILY_SYSIFO_RES;
    public const bool isTCP = true;
    public SignDailySys signDailySys = new SignDailySys();
    public MsgHead msgHead = new MsgHead();
    public GCGetSignDailySysInfoRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 40; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(signDailySys);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref signDailySys);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetSignGiftRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_SIGNDAILY_GET_SIGNGIFT_RES;
    public const bool isTCP = true;
    public bool alreadyReceiveBaseGift;
    public bool alreadyReceiveVipGift;
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCGetSignGiftRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 26; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(alreadyReceiveBaseGift);
        msgHead.Write(alreadyReceiveVipGift);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref alreadyReceiveBaseGift);
        msgHead.Read(inByteArray, inLen, ref alreadyReceiveVipGift);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetTaskGiftForDailytaskRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_TASK_GIFT_FOR_DAILYTASK;
    public const bool isTCP = true;
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCGetTaskGiftForDailytaskRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetTowerInfoRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_TOWER_INFO_RES;
    public const bool isTCP = true;
    public OccupantInfoInTower[] occupantInfo = new OccupantInfoInTower[7];
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCGetTowerInfoRes()
    {
        for (int i = 0; i < 7; ++i)
            occupantInfo[i] = new OccupantInfoInTower();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 458; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(occupantInfo);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref occupantInfo);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetValuableBoxInDailyBoxRes : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_VALUABLE_IN_DAILY_BOX_RES;
    public const bool isTCP = true;
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCGetValuableBoxInDailyBoxRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGetWorldMapAwardRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GETWORLDMAPAWARDINFO;
    public const bool isTCP = true;
    public uint worldMapId;
    public uint awardLevel;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCGetWorldMapAwardRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(worldMapId);
        msgHead.Write(awardLevel);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref worldMapId);
        msgHead.Read(inByteArray, inLen, ref awardLevel);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGiftActiveCodeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GIFT_ACTIVE_CODE_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public MsgHead msgHead = new MsgHead();
    public GCGiftActiveCodeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGoldenHallFightEnd : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GOLDENHALL_FIGHTEND_NTF;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCGoldenHallFightEnd()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGoldenHallInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GOLDENHALL_ENTER_RST;
    public const bool isTCP = true;
    public GoldenHallInfo goldenHallInfo = new GoldenHallInfo();
    public MsgHead msgHead = new MsgHead();
    public GCGoldenHallInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 472; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(goldenHallInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref goldenHallInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGoldenHallThunderInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GOLDENHALL_THUNDER_INFO_RST;
    public const bool isTCP = true;
    public uint canUseThunderTimes;
    public GoldenHallThunderDmgInfo[] thunderDmgInfo = new GoldenHallThunderDmgInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCGoldenHallThunderInfoRst()
    {
        for (int i = 0; i < 10; ++i)
            thunderDmgInfo[i] = new GoldenHallThunderDmgInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 414; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(canUseThunderTimes);
        msgHead.Write(thunderDmgInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref canUseThunderTimes);
        msgHead.Read(inByteArray, inLen, ref thunderDmgInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCGoldenHallUseThunderRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GOLDENHALL_USETHUNDER_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCGoldenHallUseThunderRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCIngroupPvpCurStatusRst : MsgBase
{
    public const ushort wCmd = Constants.GC_INGROUPPVP_CURSTATUS_RST;
    public const bool isTCP = true;
    public IngroupPvpRankInfoEle[] firstPlayers = new IngroupPvpRankInfoEle[1];
    public MsgHead msgHead = new MsgHead();
    public GCIngroupPvpCurStatusRst()
    {
        for (int i = 0; i < 1; ++i)
            firstPlayers[i] = new IngroupPvpRankInfoEle();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 412; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(firstPlayers);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref firstPlayers);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCInventBuffOfUnionRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_INVENTBUFF_OF_UNION_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCInventBuffOfUnionRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCItemBaptizeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ITEM_BAPTIZE_RST;
    public const bool isTCP = true;
    public uint item;
    public uint itemRst;
    public uint region;
    public uint slot;
    public MsgHead msgHead = new MsgHead();
    public GCItemBaptizeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(item);
        msgHead.Write(itemRst);
        msgHead.Write(region);
        msgHead.Write(slot);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref item);
        msgHead.Read(inByteArray, inLen, ref itemRst);
        msgHead.Read(inByteArray, inLen, ref region);
        msgHead.Read(inByteArray, inLen, ref slot);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCItemBaptizeSaveRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ITEM_BAPTIZE_SAVE_RST;
    public const bool isTCP = true;
    public uint item;
    public uint region;
    public uint slot;
    public MsgHead msgHead = new MsgHead();
    public GCItemBaptizeSaveRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(item);
        msgHead.Write(region);
        msgHead.Write(slot);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref item);
        msgHead.Read(inByteArray, inLen, ref region);
        msgHead.Read(inByteArray, inLen, ref slot);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCItemCastRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ITEM_CAST_RST;
    public const bool isTCP = true;
    public uint item;
    public uint itemRst;
    public uint region;
    public uint slot;
    public uint detachedStoneType;
    public MsgHead msgHead = new MsgHead();
    public GCItemCastRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 40; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(item);
        msgHead.Write(itemRst);
        msgHead.Write(region);
        msgHead.Write(slot);
        msgHead.Write(detachedStoneType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref item);
        msgHead.Read(inByteArray, inLen, ref itemRst);
        msgHead.Read(inByteArray, inLen, ref region);
        msgHead.Read(inByteArray, inLen, ref slot);
        msgHead.Read(inByteArray, inLen, ref detachedStoneType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCItemDecomposeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ITEM_DECOMPOSE_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint region;
    public uint slot;
    public MsgHead msgHead = new MsgHead();
    public GCItemDecomposeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(region);
        msgHead.Write(slot);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref region);
        msgHead.Read(inByteArray, inLen, ref slot);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCItemInheritRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ITEM_INHERIT_RST;
    public const bool isTCP = true;
    public uint item;
    public uint itemRst;
    public uint destRegion;
    public uint destSlot;
    public MsgHead msgHead = new MsgHead();
    public GCItemInheritRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(item);
        msgHead.Write(itemRst);
        msgHead.Write(destRegion);
        msgHead.Write(destSlot);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref item);
        msgHead.Read(inByteArray, inLen, ref itemRst);
        msgHead.Read(inByteArray, inLen, ref destRegion);
        msgHead.Read(inByteArray, inLen, ref destSlot);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCItemRefineRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ITEM_REFINE_RST;
    public const bool isTCP = true;
    public uint item;
    public uint region;
    public uint slot;
    public uint itemUpRst;
    public MsgHead msgHead = new MsgHead();
    public GCItemRefineRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(item);
        msgHead.Write(region);
        msgHead.Write(slot);
        msgHead.Write(itemUpRst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref item);
        msgHead.Read(inByteArray, inLen, ref region);
        msgHead.Read(inByteArray, inLen, ref slot);
        msgHead.Read(inByteArray, inLen, ref itemUpRst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCItemRefineSaveRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ITEM_REFINE_SAVE_RST;
    public const bool isTCP = true;
    public uint item;
    public uint region;
    public uint slot;
    public MsgHead msgHead = new MsgHead();
    public GCItemRefineSaveRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(item);
        msgHead.Write(region);
        msgHead.Write(slot);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref item);
        msgHead.Read(inByteArray, inLen, ref region);
        msgHead.Read(inByteArray, inLen, ref slot);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCItemStoneCompositeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ITEM_STONE_COMPOSITE_RST;
    public const bool isTCP = true;
    public uint item;
    public uint region;
    public uint slot;
    public uint itemRst;
    public MsgHead msgHead = new MsgHead();
    public GCItemStoneCompositeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(item);
        msgHead.Write(region);
        msgHead.Write(slot);
        msgHead.Write(itemRst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref item);
        msgHead.Read(inByteArray, inLen, ref region);
        msgHead.Read(inByteArray, inLen, ref slot);
        msgHead.Read(inByteArray, inLen, ref itemRst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCItemStoneOperateRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ITEM_STONE_OPERATE_RST;
    public const bool isTCP = true;
    public uint item;
    public uint itemRst;
    public uint region;
    public uint slot;
    public MsgHead msgHead = new MsgHead();
    public GCItemStoneOperateRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(item);
        msgHead.Write(itemRst);
        msgHead.Write(region);
        msgHead.Write(slot);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref item);
        msgHead.Read(inByteArray, inLen, ref itemRst);
        msgHead.Read(inByteArray, inLen, ref region);
        msgHead.Read(inByteArray, inLen, ref slot);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCItemUpRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ITEM_UP_RST;
    public const bool isTCP = true;
    public uint itemUpRst;
    public uint item;
    public uint slot;
    public uint region;
    public MsgHead msgHead = new MsgHead();
    public GCItemUpRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(itemUpRst);
        msgHead.Write(item);
        msgHead.Write(slot);
        msgHead.Write(region);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref itemUpRst);
        msgHead.Read(inByteArray, inLen, ref item);
        msgHead.Read(inByteArray, inLen, ref slot);
        msgHead.Read(inByteArray, inLen, ref region);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCLevelUpBuffOfUnionRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_LEVELUPBUFF_OF_UNION_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCLevelUpBuffOfUnionRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAICtrler : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_AI_CONTROLLER;
    public const bool isTCP = true;
    public uint ctrlerPlayerID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileAICtrler()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(ctrlerPlayerID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref ctrlerPlayerID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAchievementChangeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ACHIEVEMENT_CHANGE_RST;
    public const bool isTCP = true;
    public int id;
    public int isEstablished;
    public int isRewarded;
    public MsgHead msgHead = new MsgHead();
    public GCMobileAchievementChangeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(id);
        msgHead.Write(isEstablished);
        msgHead.Write(isRewarded);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref id);
        msgHead.Read(inByteArray, inLen, ref isEstablished);
        msgHead.Read(inByteArray, inLen, ref isRewarded);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAchievementGetRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ACHIEVEMENT_GET_REWARD_RST;
    public const bool isTCP = true;
    public int reward;
    public int rewardNum;
    public int id;
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCMobileAchievementGetRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(reward);
        msgHead.Write(rewardNum);
        msgHead.Write(id);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref reward);
        msgHead.Read(inByteArray, inLen, ref rewardNum);
        msgHead.Read(inByteArray, inLen, ref id);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAchievementListPageBeginRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ACHIEVEMENT_LIST_PAGE_BEGIN_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileAchievementListPageBeginRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAchievementListPageDataRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ACHIEVEMENT_LIST_PAGE_DATA_RST;
    public const bool isTCP = true;
    public AchievementListPage page = new AchievementListPage();
    public MsgHead msgHead = new MsgHead();
    public GCMobileAchievementListPageDataRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 144; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(page);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref page);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAchievementListPageEndRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ACHIEVEMENT_LIST_PAGE_END_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileAchievementListPageEndRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAchievementParamChangeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ACHIEVEMENT_PARAM_CHANGE_RST;
    public const bool isTCP = true;
    public int condition;
    public int param;
    public MsgHead msgHead = new MsgHead();
    public GCMobileAchievementParamChangeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(condition);
        msgHead.Write(param);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref condition);
        msgHead.Read(inByteArray, inLen, ref param);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAchievementParamListPageBeginRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ACHIEVEMENT_PARAM_LIST_PAGE_BEGIN_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileAchievementParamListPageBeginRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAchievementParamListPageDataRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ACHIEVEMENT_PARAM_LIST_PAGE_DATA_RST;
    public const bool isTCP = true;
    public AchievementParamListPage page = new AchievementParamListPage();
    public MsgHead msgHead = new MsgHead();
    public GCMobileAchievementParamListPageDataRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 180; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(page);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref page);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAchievementParamListPageEndRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ACHIEVEMENT_PARAM_LIST_PAGE_END_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileAchievementParamListPageEndRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAcquireActiveCode : MsgBase
{
    public const ushort wCmd = Constants.GC_ACQUIRE_ACTIVE_CODE_RST;
    public const bool isTCP = true;
    public uint reserved_data;
    public MsgHead msgHead = new MsgHead();
    public GCMobileAcquireActiveCode()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(reserved_data);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref reserved_data);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAddFullTowerEnergyRes : MsgBase
{
    public const ushort wCmd = Constants.GC_ADD_FULL_TOWER_ENERGY_RES;
    public const bool isTCP = true;
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCMobileAddFullTowerEnergyRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileArtifactRankUpRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ARTIFACT_RANK_UP_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public uint newArtifactRank;
    public MsgHead msgHead = new MsgHead();
    public GCMobileArtifactRankUpRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        msgHead.Write(newArtifactRank);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        msgHead.Read(inByteArray, inLen, ref newArtifactRank);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileArtifactSignetAddExpRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ARTIFACT_SIGNET_ADD_EXP_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public ArtifactSignetStruct curSingetInfo = new ArtifactSignetStruct();
    public MsgHead msgHead = new MsgHead();
    public GCMobileArtifactSignetAddExpRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        msgHead.Write(curSingetInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        msgHead.Read(inByteArray, inLen, ref curSingetInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileArtifactSignetCompoundRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ARTIFACT_SIGNET_COMPOUND_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public bool isSuccess;
    public MsgHead msgHead = new MsgHead();
    public GCMobileArtifactSignetCompoundRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        msgHead.Write(isSuccess);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        msgHead.Read(inByteArray, inLen, ref isSuccess);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileArtifactSignetEquipElementRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ARTIFACT_SIGNET_EQUIP_ELEMENT_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public uint fromGrid;
    public uint toGrid;
    public ArtifactSignetStruct signetInfo = new ArtifactSignetStruct();
    public bool isUnEquip;
    public MsgHead msgHead = new MsgHead();
    public GCMobileArtifactSignetEquipElementRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 33; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        msgHead.Write(fromGrid);
        msgHead.Write(toGrid);
        msgHead.Write(signetInfo);
        msgHead.Write(isUnEquip);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        msgHead.Read(inByteArray, inLen, ref fromGrid);
        msgHead.Read(inByteArray, inLen, ref toGrid);
        msgHead.Read(inByteArray, inLen, ref signetInfo);
        msgHead.Read(inByteArray, inLen, ref isUnEquip);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileArtifactUpRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ARTIFACT_UP__RST;
    public const bool isTCP = true;
    public uint errorCode;
    public uint newArtifactID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileArtifactUpRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        msgHead.Write(newArtifactID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        msgHead.Read(inByteArray, inLen, ref newArtifactID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileAttackInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ATTACK_INFO;
    public const bool isTCP = true;
    public uint playerID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileAttackInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileBindPlatformAccountNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_BIND_PLATFORM_ACCOUNT_NTF;
    public const bool isTCP = true;
    public uint rst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileBindPlatformAccountNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileBossFightSelfInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_WORLD_BOSS_FIGHT_SELF_INFO;
    public const bool isTCP = true;
    public uint correctAnswerNum;
    public MsgHead msgHead = new MsgHead();
    public GCMobileBossFightSelfInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(correctAnswerNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref correctAnswerNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileBuyMallGoodsRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_BUY_MALL_GOODS_RST;
    public const bool isTCP = true;
    public bool autoBuyGoods;
    public int responseCode;
    public uint goodsId;
    public uint goodsCount;
    public MsgHead msgHead = new MsgHead();
    public GCMobileBuyMallGoodsRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 33; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(autoBuyGoods);
        msgHead.Write(responseCode);
        msgHead.Write(goodsId);
        msgHead.Write(goodsCount);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref autoBuyGoods);
        msgHead.Read(inByteArray, inLen, ref responseCode);
        msgHead.Read(inByteArray, inLen, ref goodsId);
        msgHead.Read(inByteArray, inLen, ref goodsCount);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCliNotifyEventRst : MsgBase
{
    public const ushort wCmd = Constants.GC_CLI_NOTIFY_EVENT_RST;
    public const bool isTCP = true;
    public uint eventType;
    public uint eventMark;
    public string eventParam = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public GCMobileCliNotifyEventRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 60; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(eventType);
        msgHead.Write(eventMark);
        msgHead.Write(32, eventParam);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref eventType);
        msgHead.Read(inByteArray, inLen, ref eventMark);
        msgHead.Read(inByteArray, inLen, 32, ref eventParam);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCopyCopyFightTimeLimit : MsgBase
{
    public const ushort wCmd = Constants.GC_COPY_FIGHT_TIMELIMIT;
    public const bool isTCP = true;
    public uint timeLimit;
    public uint copyLeftTime;
    public MsgHead msgHead = new MsgHead();
    public GCMobileCopyCopyFightTimeLimit()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(timeLimit);
        msgHead.Write(copyLeftTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref timeLimit);
        msgHead.Read(inByteArray, inLen, ref copyLeftTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCopyCopyFightTimeOut : MsgBase
{
    public const ushort wCmd = Constants.GC_COPY_FIGHT_TIMEOUT;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileCopyCopyFightTimeOut()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCopyMoveInfoCheckReq : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_COPY_MOVEINFO_CHECK;
    public const bool isTCP = true;
    public PosInMsg_CSharp startPos = new PosInMsg_CSharp();
    public PosInMsg_CSharp endPos = new PosInMsg_CSharp();
    public ulong toCheckPlayerID;
    public uint toCheckIndex;
    public MsgHead msgHead = new MsgHead();
    public GCMobileCopyMoveInfoCheckReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 56; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(startPos);
        msgHead.Write(endPos);
        msgHead.Write(toCheckPlayerID);
        msgHead.Write(toCheckIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref startPos);
        msgHead.Read(inByteArray, inLen, ref endPos);
        msgHead.Read(inByteArray, inLen, ref toCheckPlayerID);
        msgHead.Read(inByteArray, inLen, ref toCheckIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCopyObjDieRst : MsgBase
{
    public const ushort wCmd = Constants.GC_COPY_OBJECT_DIE_RESULT;
    public const bool isTCP = true;
    public bool rst;
    public uint beKilledInsID;
    public uint killerTypeID;
    public uint killerInsID;
    public uint beKilledTypeID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileCopyObjDieRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 37; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(beKilledInsID);
        msgHead.Write(killerTypeID);
        msgHead.Write(killerInsID);
        msgHead.Write(beKilledTypeID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref beKilledInsID);
        msgHead.Read(inByteArray, inLen, ref killerTypeID);
        msgHead.Read(inByteArray, inLen, ref killerInsID);
        msgHead.Read(inByteArray, inLen, ref beKilledTypeID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCopyPlayerRagePoint : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_COPY_PLAYER_RAGEPOINT;
    public const bool isTCP = true;
    public uint ragePoint;
    public MsgHead msgHead = new MsgHead();
    public GCMobileCopyPlayerRagePoint()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(ragePoint);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref ragePoint);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCopyRebirthRst : MsgBase
{
    public const ushort wCmd = Constants.GC_COPY_OBJECT_REBIRTH_RESULT;
    public const bool isTCP = true;
    public bool rst;
    public uint rebirthType;
    public uint playerID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileCopyRebirthRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 29; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(rebirthType);
        msgHead.Write(playerID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref rebirthType);
        msgHead.Read(inByteArray, inLen, ref playerID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCopyScore : MsgBase
{
    public const ushort wCmd = Constants.GC_COPY_SCORE;
    public const bool isTCP = true;
    public uint moneyNum;
    public uint expNum;
    public uint honourVal;
    public uint starNum;
    public uint maxHitVal;
    public uint hitPrize;
    public uint maxDmgVal;
    public uint dmgPrize;
    public uint monsterKilled;
    public uint monsterKillPrize;
    public uint timeUsed;
    public bool isFastest;
    public uint bossQTETime;
    public MsgHead msgHead = new MsgHead();
    public GCMobileCopyScore()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 69; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(moneyNum);
        msgHead.Write(expNum);
        msgHead.Write(honourVal);
        msgHead.Write(starNum);
        msgHead.Write(maxHitVal);
        msgHead.Write(hitPrize);
        msgHead.Write(maxDmgVal);
        msgHead.Write(dmgPrize);
        msgHead.Write(monsterKilled);
        msgHead.Write(monsterKillPrize);
        msgHead.Write(timeUsed);
        msgHead.Write(isFastest);
        msgHead.Write(bossQTETime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref moneyNum);
        msgHead.Read(inByteArray, inLen, ref expNum);
        msgHead.Read(inByteArray, inLen, ref honourVal);
        msgHead.Read(inByteArray, inLen, ref starNum);
        msgHead.Read(inByteArray, inLen, ref maxHitVal);
        msgHead.Read(inByteArray, inLen, ref hitPrize);
        msgHead.Read(inByteArray, inLen, ref maxDmgVal);
        msgHead.Read(inByteArray, inLen, ref dmgPrize);
        msgHead.Read(inByteArray, inLen, ref monsterKilled);
        msgHead.Read(inByteArray, inLen, ref monsterKillPrize);
        msgHead.Read(inByteArray, inLen, ref timeUsed);
        msgHead.Read(inByteArray, inLen, ref isFastest);
        msgHead.Read(inByteArray, inLen, ref bossQTETime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCopySweepRst : MsgBase
{
    public const ushort wCmd = Constants.GC_COPY_SWEEP_RST;
    public const bool isTCP = true;
    public ItemInMsg_CSharp[] sweepPrizeItems = new ItemInMsg_CSharp[10];
    public uint sweepExpVal;
    public uint sweepMoneyNum;
    public MsgHead msgHead = new MsgHead();
    public GCMobileCopySweepRst()
    {
        for (int i = 0; i < 10; ++i)
            sweepPrizeItems[i] = new ItemInMsg_CSharp();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 358; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(sweepPrizeItems);
        msgHead.Write(sweepExpVal);
        msgHead.Write(sweepMoneyNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref sweepPrizeItems);
        msgHead.Read(inByteArray, inLen, ref sweepExpVal);
        msgHead.Read(inByteArray, inLen, ref sweepMoneyNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCopyTeamInfoChg : MsgBase
{
    public const ushort wCmd = Constants.GC_COPYTEAM_INFO_CHG;
    public const bool isTCP = true;
    public uint copyTypeID;
    public uint copyTeamID;
    public CopyTeamInfoChg copyTeamInfoChg = new CopyTeamInfoChg();
    public MsgHead msgHead = new MsgHead();
    public GCMobileCopyTeamInfoChg()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 121; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(copyTypeID);
        msgHead.Write(copyTeamID);
        msgHead.Write(copyTeamInfoChg);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref copyTypeID);
        msgHead.Read(inByteArray, inLen, ref copyTeamID);
        msgHead.Read(inByteArray, inLen, ref copyTeamInfoChg);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCopyTeamRst : MsgBase
{
    public const ushort wCmd = Constants.GC_COPYTEAM_RES;
    public const bool isTCP = true;
    public uint rstType;
    public uint copyTypeID;
    public uint copyTeamID;
    public bool isInviteMode;
    public bool isAcceptInvite;
    public uint countdownOfCopyStart;
    public MsgHead msgHead = new MsgHead();
    public GCMobileCopyTeamRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 38; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rstType);
        msgHead.Write(copyTypeID);
        msgHead.Write(copyTeamID);
        msgHead.Write(isInviteMode);
        msgHead.Write(isAcceptInvite);
        msgHead.Write(countdownOfCopyStart);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rstType);
        msgHead.Read(inByteArray, inLen, ref copyTypeID);
        msgHead.Read(inByteArray, inLen, ref copyTeamID);
        msgHead.Read(inByteArray, inLen, ref isInviteMode);
        msgHead.Read(inByteArray, inLen, ref isAcceptInvite);
        msgHead.Read(inByteArray, inLen, ref countdownOfCopyStart);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCopyTimeAndStarNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_COPY_TIME_AND_SCORE_NOTIFY;
    public const bool isTCP = true;
    public uint passTime;
    public byte stars;
    public MsgHead msgHead = new MsgHead();
    public GCMobileCopyTimeAndStarNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(passTime);
        msgHead.Write(stars);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref passTime);
        msgHead.Read(inByteArray, inLen, ref stars);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCreateUnionRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_CREATE_UNION_RST;
    public const bool isTCP = true;
    public uint unionCreateRst;
    public MobileUnionCreateInfo unionCreateInfo = new MobileUnionCreateInfo();
    public MsgHead msgHead = new MsgHead();
    public GCMobileCreateUnionRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 54; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(unionCreateRst);
        msgHead.Write(unionCreateInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref unionCreateRst);
        msgHead.Read(inByteArray, inLen, ref unionCreateInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileCurrentTaskInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_CURRENT_TASK_INFO_RST;
    public const bool isTCP = true;
    public MobilePlayerTaskInfo playerTaskInfo = new MobilePlayerTaskInfo();
    public MsgHead msgHead = new MsgHead();
    public GCMobileCurrentTaskInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerTaskInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerTaskInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileDeleteMailRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_DELETE_MAIL_RST;
    public const bool isTCP = true;
    public uint mailId;
    public uint deleteRst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileDeleteMailRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(mailId);
        msgHead.Write(deleteRst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref mailId);
        msgHead.Read(inByteArray, inLen, ref deleteRst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileDevilSquareAddTimeNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_DEVIL_SQUARE_ADD_TIME_NOTI;
    public const bool isTCP = true;
    public uint addTimeSec;
    public MsgHead msgHead = new MsgHead();
    public GCMobileDevilSquareAddTimeNoti()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(addTimeSec);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref addTimeSec);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileDevilSquareBuyTimesRst : MsgBase
{
    public const ushort wCmd = Constants.GC_DEVIL_SQUARE_BUY_TIMES_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public MsgHead msgHead = new MsgHead();
    public GCMobileDevilSquareBuyTimesRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileDevilSquareFightRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_DEVIL_SQUARE_FIGHT_REWARD_RST;
    public const bool isTCP = true;
    public DevilSquareRewardInfo[] rewards = new DevilSquareRewardInfo[10];
    public uint defeatWaves;
    public MsgHead msgHead = new MsgHead();
    public GCMobileDevilSquareFightRewardRst()
    {
        for (int i = 0; i < 10; ++i)
            rewards[i] = new DevilSquareRewardInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 104; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rewards);
        msgHead.Write(defeatWaves);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rewards);
        msgHead.Read(inByteArray, inLen, ref defeatWaves);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileDevilSquareFightRst : MsgBase
{
    public const ushort wCmd = Constants.GC_DEVIL_SQUARE_FIGHT_RST;
    public const bool isTCP = true;
    public uint errCode;
    public MsgHead msgHead = new MsgHead();
    public GCMobileDevilSquareFightRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileDrawGoldenHallBoxRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBLIE_DRAW_GOLDENHALL_BOX_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileDrawGoldenHallBoxRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileDressChangeNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_DRESSONOFF_NTF;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileDressChangeNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileDressOnoffRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ITEM_DRESS_ONOFF;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileDressOnoffRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileElemenBagRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ELEMEN_BAG_RST;
    public const bool isTCP = true;
    public bool isBegin;
    public bool isEnd;
    public uint validEleNum;
    public ushort[] elementList = new ushort[20];
    public MsgHead msgHead = new MsgHead();
    public GCMobileElemenBagRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 66; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isBegin);
        msgHead.Write(isEnd);
        msgHead.Write(validEleNum);
        msgHead.Write(elementList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isBegin);
        msgHead.Read(inByteArray, inLen, ref isEnd);
        msgHead.Read(inByteArray, inLen, ref validEleNum);
        msgHead.Read(inByteArray, inLen, ref elementList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileEquipGatherBaseInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_EQUIPGATHER_BASEINFO_RST;
    public const bool isTCP = true;
    public DBEquipGatherInfo baseInfo = new DBEquipGatherInfo();
    public uint pageIndex;
    public bool isEnd;
    public MsgHead msgHead = new MsgHead();
    public GCMobileEquipGatherBaseInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 397; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(baseInfo);
        msgHead.Write(pageIndex);
        msgHead.Write(isEnd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref baseInfo);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        msgHead.Read(inByteArray, inLen, ref isEnd);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileEquipGatherDataChangeNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_EQUIPGATHER_DATACHANGE_NTF;
    public const bool isTCP = true;
    public uint setIndex;
    public SingleEquipGatherData data = new SingleEquipGatherData();
    public MsgHead msgHead = new MsgHead();
    public GCMobileEquipGatherDataChangeNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 68; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(setIndex);
        msgHead.Write(data);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref setIndex);
        msgHead.Read(inByteArray, inLen, ref data);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileEquipGatherEquipInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_EQUIPGATHER_EQUIPINFO_RST;
    public const bool isTCP = true;
    public uint setIndex;
    public ItemInMsg_CSharp[] equipList = new ItemInMsg_CSharp[8];
    public MsgHead msgHead = new MsgHead();
    public GCMobileEquipGatherEquipInfoRst()
    {
        for (int i = 0; i < 8; ++i)
            equipList[i] = new ItemInMsg_CSharp();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 288; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(setIndex);
        msgHead.Write(equipList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref setIndex);
        msgHead.Read(inByteArray, inLen, ref equipList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileEquipGatherExerciseRst : MsgBase
{
    public const ushort wCmd = Constants.GC_EQUIPGATHER_EXERCISE_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint setIndex;
    public MsgHead msgHead = new MsgHead();
    public GCMobileEquipGatherExerciseRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(setIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref setIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileEquipGatherPickRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_EQUIPGATHER_PICK_REWARD_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint level;
    public uint setIndex;
    public MsgHead msgHead = new MsgHead();
    public GCMobileEquipGatherPickRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(level);
        msgHead.Write(setIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref level);
        msgHead.Read(inByteArray, inLen, ref setIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileEquipGatherSelectSkillRst : MsgBase
{
    public const ushort wCmd = Constants.GC_EQUIPGATHER_SELECTSKILL_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint setIndex;
    public uint skillId;
    public MsgHead msgHead = new MsgHead();
    public GCMobileEquipGatherSelectSkillRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(setIndex);
        msgHead.Write(skillId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref setIndex);
        msgHead.Read(inByteArray, inLen, ref skillId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileErrorVersion : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ERROR_VERSION;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileErrorVersion()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileExchangeInfoInPlayerRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_EXCHANGE_INFO_INPLAYER_RES;
    public const bool isTCP = true;
    public ExchangeItemBaseInfoInPlayer[] transitionItemInfoInPlayer = new ExchangeItemBaseInfoInPlayer[10];
    public MsgHead msgHead = new MsgHead();
    public GCMobileExchangeInfoInPlayerRes()
    {
        for (int i = 0; i < 10; ++i)
            transitionItemInfoInPlayer[i] = new ExchangeItemBaseInfoInPlayer();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 60; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(transitionItemInfoInPlayer);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref transitionItemInfoInPlayer);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileExchangeItemGMRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_EXCHANGEITEM_RES_GM;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileExchangeItemGMRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileExchangeItemRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_EXCHANGEITEM_RES;
    public const bool isTCP = true;
    public ExchangeItemConfigBaseInfo[] baseInfo = new ExchangeItemConfigBaseInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCMobileExchangeItemRes()
    {
        for (int i = 0; i < 10; ++i)
            baseInfo[i] = new ExchangeItemConfigBaseInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 140; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(baseInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref baseInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileFightingDefeatRateRst : MsgBase
{
    public const ushort wCmd = Constants.GC_FIGHTING_DEFEAT_RATE_RST;
    public const bool isTCP = true;
    public uint defeatRate;
    public MsgHead msgHead = new MsgHead();
    public GCMobileFightingDefeatRateRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(defeatRate);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref defeatRate);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileFightingRankListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_FIGHTING_RANK_LIST_RST;
    public const bool isTCP = true;
    public uint pageIndex;
    public FightingRankListItem[] items = new FightingRankListItem[10];
    public bool isEnd;
    public MsgHead msgHead = new MsgHead();
    public GCMobileFightingRankListRst()
    {
        for (int i = 0; i < 10; ++i)
            items[i] = new FightingRankListItem();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 485; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(pageIndex);
        msgHead.Write(items);
        msgHead.Write(isEnd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        msgHead.Read(inByteArray, inLen, ref items);
        msgHead.Read(inByteArray, inLen, ref isEnd);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileFightingSelfRankRst : MsgBase
{
    public const ushort wCmd = Constants.GC_FIGHTING_SELF_RANK_RST;
    public const bool isTCP = true;
    public uint selfRank;
    public MsgHead msgHead = new MsgHead();
    public GCMobileFightingSelfRankRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(selfRank);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref selfRank);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileFightingTargetInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_FIGHTING_TARGET_INFO_RST;
    public const bool isTCP = true;
    public uint roleRank;
    public RemotePlayerInfo remoteInfo = new RemotePlayerInfo();
    public RemotePlayerArtifactSignetList signetList = new RemotePlayerArtifactSignetList();
    public MsgHead msgHead = new MsgHead();
    public GCMobileFightingTargetInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 432; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(roleRank);
        msgHead.Write(remoteInfo);
        msgHead.Write(signetList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref roleRank);
        msgHead.Read(inByteArray, inLen, ref remoteInfo);
        msgHead.Read(inByteArray, inLen, ref signetList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGeneralRewardNtf : MsgBase
{
    public const ushort wCmd = Constants.GE_COMPLEXITEM_NOTI;
    public const bool isTCP = true;
    public uint rewardType;
    public uint gold;
    public uint exp;
    public ItemInMsg_CSharp[] arrItem = new ItemInMsg_CSharp[5];
    public MsgHead msgHead = new MsgHead();
    public GCMobileGeneralRewardNtf()
    {
        for (int i = 0; i < 5; ++i)
            arrItem[i] = new ItemInMsg_CSharp();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 197; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rewardType);
        msgHead.Write(gold);
        msgHead.Write(exp);
        msgHead.Write(arrItem);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rewardType);
        msgHead.Read(inByteArray, inLen, ref gold);
        msgHead.Read(inByteArray, inLen, ref exp);
        msgHead.Read(inByteArray, inLen, ref arrItem);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGetActionPointUpdateTime : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_ACTION_POINT_UPDATE_TIME;
    public const bool isTCP = true;
    public ulong nextAddOnePointTime;
    public ulong nextAddSixtyPointTime;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGetActionPointUpdateTime()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(nextAddOnePointTime);
        msgHead.Write(nextAddSixtyPointTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref nextAddOnePointTime);
        msgHead.Read(inByteArray, inLen, ref nextAddSixtyPointTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGetArtifactInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_ARTIFACT_INFO_RST;
    public const bool isTCP = true;
    public RoleArtifactStruct artifactInfo = new RoleArtifactStruct();
    public MsgHead msgHead = new MsgHead();
    public GCMobileGetArtifactInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(artifactInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref artifactInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGetDevilSquareInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_DEVIL_SQUARE_INFO_RST;
    public const bool isTCP = true;
    public uint leftTimes;
    public uint leftExtraBuyTimes;
    public uint maxWave;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGetDevilSquareInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(leftTimes);
        msgHead.Write(leftExtraBuyTimes);
        msgHead.Write(maxWave);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref leftTimes);
        msgHead.Read(inByteArray, inLen, ref leftExtraBuyTimes);
        msgHead.Read(inByteArray, inLen, ref maxWave);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGetGoldTreeInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_GOLD_TREE_INFO_RST;
    public const bool isTCP = true;
    public uint goldTreeID;
    public uint costItemID;
    public uint costItemNum;
    public uint getItemID;
    public uint getItemNumMin;
    public uint getItemNumMax;
    public ulong startTime;
    public ulong endTime;
    public GoldTreeRecord[] records = new GoldTreeRecord[10];
    public MsgHead msgHead = new MsgHead();
    public GCMobileGetGoldTreeInfoRst()
    {
        for (int i = 0; i < 10; ++i)
            records[i] = new GoldTreeRecord();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 440; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(goldTreeID);
        msgHead.Write(costItemID);
        msgHead.Write(costItemNum);
        msgHead.Write(getItemID);
        msgHead.Write(getItemNumMin);
        msgHead.Write(getItemNumMax);
        msgHead.Write(startTime);
        msgHead.Write(endTime);
        msgHead.Write(records);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref goldTreeID);
        msgHead.Read(inByteArray, inLen, ref costItemID);
        msgHead.Read(inByteArray, inLen, ref costItemNum);
        msgHead.Read(inByteArray, inLen, ref getItemID);
        msgHead.Read(inByteArray, inLen, ref getItemNumMin);
        msgHead.Read(inByteArray, inLen, ref getItemNumMax);
        msgHead.Read(inByteArray, inLen, ref startTime);
        msgHead.Read(inByteArray, inLen, ref endTime);
        msgHead.Read(inByteArray, inLen, ref records);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGetGoldenBoxTimeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GETGOLDENBOX_TIME_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGetGoldenBoxTimeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGetMailListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_MAIL_LIST_RST;
    public const bool isTCP = true;
    public MuxMailBriefInfo[] mails = new MuxMailBriefInfo[15];
    public bool isLastPage;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGetMailListRst()
    {
        for (int i = 0; i < 15; ++i)
            mails[i] = new MuxMailBriefInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 381; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(mails);
        msgHead.Write(isLastPage);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref mails);
        msgHead.Read(inByteArray, inLen, ref isLastPage);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGetOnlineRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ONLINE_REWARD_GET_RST;
    public const bool isTCP = true;
    public int errCode;
    public int newStep;
    public uint newLeftTime;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGetOnlineRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errCode);
        msgHead.Write(newStep);
        msgHead.Write(newLeftTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errCode);
        msgHead.Read(inByteArray, inLen, ref newStep);
        msgHead.Read(inByteArray, inLen, ref newLeftTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGetOtherShopListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_OTHER_SHOP_LIST_RST;
    public const bool isTCP = true;
    public ConsignmentShopBriefInfo[] shopList = new ConsignmentShopBriefInfo[10];
    public bool clientFlag;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGetOtherShopListRst()
    {
        for (int i = 0; i < 10; ++i)
            shopList[i] = new ConsignmentShopBriefInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 321; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(shopList);
        msgHead.Write(clientFlag);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref shopList);
        msgHead.Read(inByteArray, inLen, ref clientFlag);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGetShopDetailInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_SHOP_DETAIL_INFO_RST;
    public const bool isTCP = true;
    public uint nShopId;
    public string shopName = string.Empty;
    public ConsignmentShopDetailInfo detailInfo = new ConsignmentShopDetailInfo();
    public bool singleShop;
    public bool isEnd;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGetShopDetailInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 257; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(nShopId);
        msgHead.Write(26, shopName);
        msgHead.Write(detailInfo);
        msgHead.Write(singleShop);
        msgHead.Write(isEnd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref nShopId);
        msgHead.Read(inByteArray, inLen, 26, ref shopName);
        msgHead.Read(inByteArray, inLen, ref detailInfo);
        msgHead.Read(inByteArray, inLen, ref singleShop);
        msgHead.Read(inByteArray, inLen, ref isEnd);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGetSupplicationRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_SUPPLICATION_RST;
    public const bool isTCP = true;
    public SupplicationInfo supplicateInfo = new SupplicationInfo();
    public MsgHead msgHead = new MsgHead();
    public GCMobileGetSupplicationRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 60; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(supplicateInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref supplicateInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGlobalEventNtf : MsgBase
{
    public const ushort wCmd = Constants.GE_GLOBALEVENT_NTF;
    public const bool isTCP = true;
    public uint eventType;
    public uint globalEventId;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGlobalEventNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(eventType);
        msgHead.Write(globalEventId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref eventType);
        msgHead.Read(inByteArray, inLen, ref globalEventId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGoldTreeBuyRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GOLD_TREE_BUY_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGoldTreeBuyRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGoldenHallBoxBaseInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBLIE_GOLDENHALL_BOX_BASE_INFO_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGoldenHallBoxBaseInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGuardianAutoResumeOnOffRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GUARDIAN_AUTO_RESUME_ONOFF_RST;
    public const bool isTCP = true;
    public uint rst;
    public bool isOn;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGuardianAutoResumeOnOffRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(isOn);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref isOn);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGuardianInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_GUARDIAN_INFO_RST;
    public const bool isTCP = true;
    public GuardianData[] guardianInfo = new GuardianData[5];
    public uint specialGuardians;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGuardianInfo()
    {
        for (int i = 0; i < 5; ++i)
            guardianInfo[i] = new GuardianData();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 69; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(guardianInfo);
        msgHead.Write(specialGuardians);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref guardianInfo);
        msgHead.Read(inByteArray, inLen, ref specialGuardians);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGuardianResumeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GUARDIAN_RESUME_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint newLeftTime;
    public uint guardianType;
    public bool isAutoResume;
    public uint specialGuardians;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGuardianResumeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 37; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(newLeftTime);
        msgHead.Write(guardianType);
        msgHead.Write(isAutoResume);
        msgHead.Write(specialGuardians);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref newLeftTime);
        msgHead.Read(inByteArray, inLen, ref guardianType);
        msgHead.Read(inByteArray, inLen, ref isAutoResume);
        msgHead.Read(inByteArray, inLen, ref specialGuardians);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileGuardianSelectRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GUARDIAN_SELECT_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint selectGuardianType;
    public MsgHead msgHead = new MsgHead();
    public GCMobileGuardianSelectRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(selectGuardianType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref selectGuardianType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileHurtInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_OBJ_HURT;
    public const bool isTCP = true;
    public MobileHurtInfo hurtInfo = new MobileHurtInfo();
    public uint attackerID;
    public bool isShadowEffect;
    public MsgHead msgHead = new MsgHead();
    public GCMobileHurtInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 45; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(hurtInfo);
        msgHead.Write(attackerID);
        msgHead.Write(isShadowEffect);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref hurtInfo);
        msgHead.Read(inByteArray, inLen, ref attackerID);
        msgHead.Read(inByteArray, inLen, ref isShadowEffect);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileHurtInfoArray : MsgBase
{
    public const ushort wCmd = Constants.GC_OBJ_HURT_ARRAY;
    public const bool isTCP = true;
    public MobileHurtInfo[] arrHurtInfo = new MobileHurtInfo[10];
    public uint attackerID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileHurtInfoArray()
    {
        for (int i = 0; i < 10; ++i)
            arrHurtInfo[i] = new MobileHurtInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 224; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(arrHurtInfo);
        msgHead.Write(attackerID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref arrHurtInfo);
        msgHead.Read(inByteArray, inLen, ref attackerID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileIncopyCustomMsg : MsgBase
{
    public const ushort wCmd = Constants.GC_CUSTOM_MSG;
    public const bool isTCP = true;
    public uint cliMsgType;
    public uint customArg1;
    public uint customArg2;
    public uint customArg3;
    public PosInMsg_CSharp srcPos = new PosInMsg_CSharp();
    public uint customArg4;
    public PosInMsg_CSharp tgtPos = new PosInMsg_CSharp();
    public MsgHead msgHead = new MsgHead();
    public GCMobileIncopyCustomMsg()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 64; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(cliMsgType);
        msgHead.Write(customArg1);
        msgHead.Write(customArg2);
        msgHead.Write(customArg3);
        msgHead.Write(srcPos);
        msgHead.Write(customArg4);
        msgHead.Write(tgtPos);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref cliMsgType);
        msgHead.Read(inByteArray, inLen, ref customArg1);
        msgHead.Read(inByteArray, inLen, ref customArg2);
        msgHead.Read(inByteArray, inLen, ref customArg3);
        msgHead.Read(inByteArray, inLen, ref srcPos);
        msgHead.Read(inByteArray, inLen, ref customArg4);
        msgHead.Read(inByteArray, inLen, ref tgtPos);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileItemUpRewardInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_ITEM_UP_REWARD_INFO;
    public const bool isTCP = true;
    public uint pickFlags;
    public MsgHead msgHead = new MsgHead();
    public GCMobileItemUpRewardInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(pickFlags);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref pickFlags);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileKindomBossInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_KINGDOMBOSSINFO_RST;
    public const bool isTCP = true;
    public MobileKindomBossInfo kindomBossInfo = new MobileKindomBossInfo();
    public uint selfUnionID;
    public bool isUnionOwner;
    public uint selfUnionMoney;
    public MsgHead msgHead = new MsgHead();
    public GCMobileKindomBossInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 99; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(kindomBossInfo);
        msgHead.Write(selfUnionID);
        msgHead.Write(isUnionOwner);
        msgHead.Write(selfUnionMoney);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref kindomBossInfo);
        msgHead.Read(inByteArray, inLen, ref selfUnionID);
        msgHead.Read(inByteArray, inLen, ref isUnionOwner);
        msgHead.Read(inByteArray, inLen, ref selfUnionMoney);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileLevelRankListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_LEVEL_RANK_LIST_RST;
    public const bool isTCP = true;
    public uint pageIndex;
    public LevelRankListItem[] items = new LevelRankListItem[10];
    public bool isEnd;
    public MsgHead msgHead = new MsgHead();
    public GCMobileLevelRankListRst()
    {
        for (int i = 0; i < 10; ++i)
            items[i] = new LevelRankListItem();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 485; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(pageIndex);
        msgHead.Write(items);
        msgHead.Write(isEnd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        msgHead.Read(inByteArray, inLen, ref items);
        msgHead.Read(inByteArray, inLen, ref isEnd);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileLevelRankListTargetInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_LEVEL_RANK_TARGET_INFO_RST;
    public const bool isTCP = true;
    public uint roleRank;
    public RemotePlayerInfo remoteInfo = new RemotePlayerInfo();
    public RemotePlayerArtifactSignetList signetList = new RemotePlayerArtifactSignetList();
    public MsgHead msgHead = new MsgHead();
    public GCMobileLevelRankListTargetInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 432; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(roleRank);
        msgHead.Write(remoteInfo);
        msgHead.Write(signetList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref roleRank);
        msgHead.Read(inByteArray, inLen, ref remoteInfo);
        msgHead.Read(inByteArray, inLen, ref signetList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileLockChatLeftTimeChangeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_LOCK_CHAT_LEFT_TIME_CHANGE;
    public const bool isTCP = true;
    public uint leftTime;
    public MsgHead msgHead = new MsgHead();
    public GCMobileLockChatLeftTimeChangeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(leftTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref leftTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileLockChatLeftTimeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_LOCK_CHAT_LEFT_TIME_INFO;
    public const bool isTCP = true;
    public uint leftTime;
    public MsgHead msgHead = new MsgHead();
    public GCMobileLockChatLeftTimeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(leftTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref leftTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileLoginRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_LOGIN_RST;
    public const bool isTCP = true;
    public uint playerID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileLoginRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileModifyRoleNameRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MODIFY_ROLE_NAME_RST;
    public const bool isTCP = true;
    public uint rst;
    public string newName = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public GCMobileModifyRoleNameRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 50; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(26, newName);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, 26, ref newName);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileModifyShopNameRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_MODIFY_SHOP_NAME_RST;
    public const bool isTCP = true;
    public int rst;
    public string newName = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public GCMobileModifyShopNameRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 50; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(26, newName);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, 26, ref newName);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileMoveInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_MOVE_INFO;
    public const bool isTCP = true;
    public MobileMoveInfo moveInfo = new MobileMoveInfo();
    public uint playerID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileMoveInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 40; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(moveInfo);
        msgHead.Write(playerID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref moveInfo);
        msgHead.Read(inByteArray, inLen, ref playerID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileMultiPlayerDie : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_MULTI_PLAYER_DIE;
    public const bool isTCP = true;
    public uint diePlayerNum;
    public uint[] diePlayerIDs = new uint[10];
    public MsgHead msgHead = new MsgHead();
    public GCMobileMultiPlayerDie()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 64; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(diePlayerNum);
        msgHead.Write(diePlayerIDs);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref diePlayerNum);
        msgHead.Read(inByteArray, inLen, ref diePlayerIDs);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileNewItemDecomposed : MsgBase
{
    public const ushort wCmd = Constants.GC_NEW_ITEM_DECOMPOSED;
    public const bool isTCP = true;
    public uint newItemType;
    public uint newItemNum;
    public MsgHead msgHead = new MsgHead();
    public GCMobileNewItemDecomposed()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(newItemType);
        msgHead.Write(newItemNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref newItemType);
        msgHead.Read(inByteArray, inLen, ref newItemNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileNewMailNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_NEW_MAIL_NTF;
    public const bool isTCP = true;
    public MuxMailBriefInfo newMail = new MuxMailBriefInfo();
    public MsgHead msgHead = new MsgHead();
    public GCMobileNewMailNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 44; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(newMail);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref newMail);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileNewRankListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_NEW_RANK_LIST_RST;
    public const bool isTCP = true;
    public uint rankListType;
    public uint pageIndex;
    public NewRankListItemStruct[] items = new NewRankListItemStruct[8];
    public bool isEnd;
    public MsgHead msgHead = new MsgHead();
    public GCMobileNewRankListRst()
    {
        for (int i = 0; i < 8; ++i)
            items[i] = new NewRankListItemStruct();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 493; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rankListType);
        msgHead.Write(pageIndex);
        msgHead.Write(items);
        msgHead.Write(isEnd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rankListType);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        msgHead.Read(inByteArray, inLen, ref items);
        msgHead.Read(inByteArray, inLen, ref isEnd);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileNewRankListSelfRankRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_SELF_RANK_DATA_RST;
    public const bool isTCP = true;
    public uint rankListType;
    public uint selfRank;
    public uint selfRankValue;
    public MsgHead msgHead = new MsgHead();
    public GCMobileNewRankListSelfRankRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rankListType);
        msgHead.Write(selfRank);
        msgHead.Write(selfRankValue);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rankListType);
        msgHead.Read(inByteArray, inLen, ref selfRank);
        msgHead.Read(inByteArray, inLen, ref selfRankValue);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileNormalRedEnvelopeRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_NORMAL_RED_ENVELOPE_RES;
    public const bool isTCP = true;
    public uint baseInfo;
    public MsgHead msgHead = new MsgHead();
    public GCMobileNormalRedEnvelopeRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(baseInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref baseInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileNoticeLockLogin : MsgBase
{
    public const ushort wCmd = Constants.GC_NOTICE_LOCK_LOGIN;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileNoticeLockLogin()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileObjHpMpRestore : MsgBase
{
    public const ushort wCmd = Constants.GC_OBJ_HP_MP_RESTORE;
    public const bool isTCP = true;
    public uint objID;
    public uint maxHp;
    public uint maxMp;
    public uint curHp;
    public uint curMp;
    public MsgHead msgHead = new MsgHead();
    public GCMobileObjHpMpRestore()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 40; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(objID);
        msgHead.Write(maxHp);
        msgHead.Write(maxMp);
        msgHead.Write(curHp);
        msgHead.Write(curMp);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref objID);
        msgHead.Read(inByteArray, inLen, ref maxHp);
        msgHead.Read(inByteArray, inLen, ref maxMp);
        msgHead.Read(inByteArray, inLen, ref curHp);
        msgHead.Read(inByteArray, inLen, ref curMp);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileOpenConsignmentRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_OPEN_CONSIGNMENT_RST;
    public const bool isTCP = true;
    public int rst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileOpenConsignmentRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetBaseRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_BASE_RST;
    public const bool isTCP = true;
    public uint operateType;
    public uint petIndex;
    public uint fightingIndex;
    public uint rst;
    public uint newEvolutionLevel;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetBaseRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 40; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(operateType);
        msgHead.Write(petIndex);
        msgHead.Write(fightingIndex);
        msgHead.Write(rst);
        msgHead.Write(newEvolutionLevel);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref operateType);
        msgHead.Read(inByteArray, inLen, ref petIndex);
        msgHead.Read(inByteArray, inLen, ref fightingIndex);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref newEvolutionLevel);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_INFO_RST;
    public const bool isTCP = true;
    public DBPetInfo petInfo = new DBPetInfo();
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 193; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(petInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref petInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetLevelupRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_LEVEL_UP_RST;
    public const bool isTCP = true;
    public uint petIndex;
    public uint soulType;
    public uint rst;
    public uint newPetType;
    public uint newSoul;
    public uint newExp;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetLevelupRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 44; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(petIndex);
        msgHead.Write(soulType);
        msgHead.Write(rst);
        msgHead.Write(newPetType);
        msgHead.Write(newSoul);
        msgHead.Write(newExp);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref petIndex);
        msgHead.Read(inByteArray, inLen, ref soulType);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref newPetType);
        msgHead.Read(inByteArray, inLen, ref newSoul);
        msgHead.Read(inByteArray, inLen, ref newExp);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetNewFightingNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_FIGHTING_NTF_RST;
    public const bool isTCP = true;
    public uint petOwnerInsId;
    public uint petDieFlag;
    public PetData newPetData = new PetData();
    public uint petCurHp;
    public uint playerPetId;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetNewFightingNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 52; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(petOwnerInsId);
        msgHead.Write(petDieFlag);
        msgHead.Write(newPetData);
        msgHead.Write(petCurHp);
        msgHead.Write(playerPetId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref petOwnerInsId);
        msgHead.Read(inByteArray, inLen, ref petDieFlag);
        msgHead.Read(inByteArray, inLen, ref newPetData);
        msgHead.Read(inByteArray, inLen, ref petCurHp);
        msgHead.Read(inByteArray, inLen, ref playerPetId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetRevengeListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_REVEGE_LIST_RST;
    public const bool isTCP = true;
    public uint pageIndex;
    public PetRevengeInfo[] revengeList = new PetRevengeInfo[6];
    public bool isLastPage;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetRevengeListRst()
    {
        for (int i = 0; i < 6; ++i)
            revengeList[i] = new PetRevengeInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 427; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(pageIndex);
        msgHead.Write(revengeList);
        msgHead.Write(isLastPage);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        msgHead.Read(inByteArray, inLen, ref revengeList);
        msgHead.Read(inByteArray, inLen, ref isLastPage);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetRevengeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_REVEGE_RST;
    public const bool isTCP = true;
    public uint revengeSucc;
    public uint revengeSeqId;
    public uint soulFragmentId;
    public uint soulFragmentNum;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetRevengeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(revengeSucc);
        msgHead.Write(revengeSeqId);
        msgHead.Write(soulFragmentId);
        msgHead.Write(soulFragmentNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref revengeSucc);
        msgHead.Read(inByteArray, inLen, ref revengeSeqId);
        msgHead.Read(inByteArray, inLen, ref soulFragmentId);
        msgHead.Read(inByteArray, inLen, ref soulFragmentNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetSoulChangeNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_SOUL_CHANGE_NTF;
    public const bool isTCP = true;
    public uint soul;
    public uint soulFragment;
    public uint soulType;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetSoulChangeNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(soul);
        msgHead.Write(soulFragment);
        msgHead.Write(soulType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref soul);
        msgHead.Read(inByteArray, inLen, ref soulFragment);
        msgHead.Read(inByteArray, inLen, ref soulType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetSoulCompositeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_SOUL_COMPOSITE_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint soulType;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetSoulCompositeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(soulType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref soulType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetSoulDrawRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_SOUL_DRAW_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint soulType;
    public uint leftDrawCount;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetSoulDrawRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(soulType);
        msgHead.Write(leftDrawCount);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref soulType);
        msgHead.Read(inByteArray, inLen, ref leftDrawCount);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetSoulPlunderMatchRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_SOUL_PLUNDER_MATCH_RST;
    public const bool isTCP = true;
    public uint rst;
    public PetSoulPlunderTargetInfo[] roleList = new PetSoulPlunderTargetInfo[5];
    public uint soulType;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetSoulPlunderMatchRst()
    {
        for (int i = 0; i < 5; ++i)
            roleList[i] = new PetSoulPlunderTargetInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 263; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(roleList);
        msgHead.Write(soulType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref roleList);
        msgHead.Read(inByteArray, inLen, ref soulType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetSoulPlunderRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_SOUL_PLUNDER_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint roleIndex;
    public uint soulType;
    public RemotePlayerInfo remotePlayerInfo = new RemotePlayerInfo();
    public uint plunderCount;
    public RobotRoleExtraAttr robotExtraAttr = new RobotRoleExtraAttr();
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetSoulPlunderRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 456; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(roleIndex);
        msgHead.Write(soulType);
        msgHead.Write(remotePlayerInfo);
        msgHead.Write(plunderCount);
        msgHead.Write(robotExtraAttr);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref roleIndex);
        msgHead.Read(inByteArray, inLen, ref soulType);
        msgHead.Read(inByteArray, inLen, ref remotePlayerInfo);
        msgHead.Read(inByteArray, inLen, ref plunderCount);
        msgHead.Read(inByteArray, inLen, ref robotExtraAttr);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePetSoulStartRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_SOUL_START_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint soulType;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePetSoulStartRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(soulType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref soulType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePickGlobalRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GE_PICKGLOBAL_REWARD_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint globalEventId;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePickGlobalRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(globalEventId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref globalEventId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePickItemUpRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_PICK_ITEM_UP_REWARD_RES;
    public const bool isTCP = true;
    public uint rewardId;
    public uint pickRst;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePickItemUpRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rewardId);
        msgHead.Write(pickRst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rewardId);
        msgHead.Read(inByteArray, inLen, ref pickRst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePickMailAttachmentRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PICK_MAIL_ATTACHMENT_RST;
    public const bool isTCP = true;
    public uint mailId;
    public uint rst;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePickMailAttachmentRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(mailId);
        msgHead.Write(rst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref mailId);
        msgHead.Read(inByteArray, inLen, ref rst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePickableItems : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PICKABLE_ITEMS;
    public const bool isTCP = true;
    public PosInMsg_CSharp dropPos = new PosInMsg_CSharp();
    public uint monsterID;
    public MobilePickableItem[] pickableItems = new MobilePickableItem[10];
    public bool isPkgFull;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePickableItems()
    {
        for (int i = 0; i < 10; ++i)
            pickableItems[i] = new MobilePickableItem();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 367; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(dropPos);
        msgHead.Write(monsterID);
        msgHead.Write(pickableItems);
        msgHead.Write(isPkgFull);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref dropPos);
        msgHead.Read(inByteArray, inLen, ref monsterID);
        msgHead.Read(inByteArray, inLen, ref pickableItems);
        msgHead.Read(inByteArray, inLen, ref isPkgFull);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePlayerInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PLAYER_INFO;
    public const bool isTCP = true;
    public MobileVec curPos = new MobileVec();
    public MobileMoveInfo moveInfo = new MobileMoveInfo();
    public uint playerID;
    public string _playerAccount = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePlayerInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 112; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(curPos);
        msgHead.Write(moveInfo);
        msgHead.Write(playerID);
        msgHead.Write(60, _playerAccount);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref curPos);
        msgHead.Read(inByteArray, inLen, ref moveInfo);
        msgHead.Read(inByteArray, inLen, ref playerID);
        msgHead.Read(inByteArray, inLen, 60, ref _playerAccount);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePlayerLeave : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PLAYER_LEAVE;
    public const bool isTCP = true;
    public uint playerID;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePlayerLeave()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePvpDoublePrizeTimeInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_PVP_DOUBLE_PRIZE_TIME_INFO;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePvpDoublePrizeTimeInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePvpFightEnd : MsgBase
{
    public const ushort wCmd = Constants.GC_PVP_FIGHT_END_NTF;
    public const bool isTCP = true;
    public uint winOrLost;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePvpFightEnd()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(winOrLost);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref winOrLost);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePvpGetPrizeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_PVP_GET_PRIZE_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePvpGetPrizeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePvpInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_PVP_INFO_RST;
    public const bool isTCP = true;
    public uint curMatchSeasonID;
    public uint curMatchSectionID;
    public PvpScoreInfoOfRole curMatchInfo = new PvpScoreInfoOfRole();
    public uint pvpForbiddenTimeLeft;
    public uint doublePrizeTimeLeft;
    public bool hasMatchPrize;
    public uint lastMatchSeasonStartTime;
    public uint lastMatchSeasonEndTime;
    public int lastMatchSectionID;
    public PvpScoreInfoOfRole lastMatchInfo = new PvpScoreInfoOfRole();
    public int scoreRank;
    public uint scoreMatchTimeLeft;
    public MsgHead msgHead = new MsgHead();
    public GCMobilePvpInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 85; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(curMatchSeasonID);
        msgHead.Write(curMatchSectionID);
        msgHead.Write(curMatchInfo);
        msgHead.Write(pvpForbiddenTimeLeft);
        msgHead.Write(doublePrizeTimeLeft);
        msgHead.Write(hasMatchPrize);
        msgHead.Write(lastMatchSeasonStartTime);
        msgHead.Write(lastMatchSeasonEndTime);
        msgHead.Write(lastMatchSectionID);
        msgHead.Write(lastMatchInfo);
        msgHead.Write(scoreRank);
        msgHead.Write(scoreMatchTimeLeft);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref curMatchSeasonID);
        msgHead.Read(inByteArray, inLen, ref curMatchSectionID);
        msgHead.Read(inByteArray, inLen, ref curMatchInfo);
        msgHead.Read(inByteArray, inLen, ref pvpForbiddenTimeLeft);
        msgHead.Read(inByteArray, inLen, ref doublePrizeTimeLeft);
        msgHead.Read(inByteArray, inLen, ref hasMatchPrize);
        msgHead.Read(inByteArray, inLen, ref lastMatchSeasonStartTime);
        msgHead.Read(inByteArray, inLen, ref lastMatchSeasonEndTime);
        msgHead.Read(inByteArray, inLen, ref lastMatchSectionID);
        msgHead.Read(inByteArray, inLen, ref lastMatchInfo);
        msgHead.Read(inByteArray, inLen, ref scoreRank);
        msgHead.Read(inByteArray, inLen, ref scoreMatchTimeLeft);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobilePvpRankListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_PVP_LIST_RST;
    public const bool isTCP = true;
    public uint rankStIndex;
    public PvpRankInfoEle[] rankInfos = new PvpRankInfoEle[7];
    public MsgHead msgHead = new MsgHead();
    public GCMobilePvpRankListRst()
    {
        for (int i = 0; i < 7; ++i)
            rankInfos[i] = new PvpRankInfoEle();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 472; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rankStIndex);
        msgHead.Write(rankInfos);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rankStIndex);
        msgHead.Read(inByteArray, inLen, ref rankInfos);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingBaseInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_BASE_INFO_RST;
    public const bool isTCP = true;
    public uint rst;
    public QualifyingData QualifyingInfo = new QualifyingData();
    public uint createRoleTime;
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingBaseInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 132; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(QualifyingInfo);
        msgHead.Write(createRoleTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref QualifyingInfo);
        msgHead.Read(inByteArray, inLen, ref createRoleTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingChallengeRecordRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_CHALLENGE_RECORD_RST;
    public const bool isTCP = true;
    public uint pageIndex;
    public QualifyingChallengeRecord[] items = new QualifyingChallengeRecord[7];
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingChallengeRecordRst()
    {
        for (int i = 0; i < 7; ++i)
            items[i] = new QualifyingChallengeRecord();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 458; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(pageIndex);
        msgHead.Write(items);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        msgHead.Read(inByteArray, inLen, ref items);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingChallengeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_CHALLENGE_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint newSystemRank;
    public RemotePlayerInfo remotePlayerInfo = new RemotePlayerInfo();
    public RobotRoleExtraAttr robotExtraAttr = new RobotRoleExtraAttr();
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingChallengeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 448; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(newSystemRank);
        msgHead.Write(remotePlayerInfo);
        msgHead.Write(robotExtraAttr);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref newSystemRank);
        msgHead.Read(inByteArray, inLen, ref remotePlayerInfo);
        msgHead.Read(inByteArray, inLen, ref robotExtraAttr);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingMatchChallengeTargetRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_MATCH_CHALLENGE_TARGET_RST;
    public const bool isTCP = true;
    public QualifyingChallengeTarget[] items = new QualifyingChallengeTarget[5];
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingMatchChallengeTargetRst()
    {
        for (int i = 0; i < 5; ++i)
            items[i] = new QualifyingChallengeTarget();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 310; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(items);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref items);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingNewChallengeRecordNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_NEW_CHALLENGE_RECORD_NTF;
    public const bool isTCP = true;
    public QualifyingChallengeRecord newRecord = new QualifyingChallengeRecord();
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingNewChallengeRecordNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 82; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(newRecord);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref newRecord);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingPickRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_PICK_REWARD_RST;
    public const bool isTCP = true;
    public uint rst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingPickRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingPrayRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_PRAY_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint buffId;
    public uint buffLeftTime;
    public uint prayCount;
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingPrayRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(buffId);
        msgHead.Write(buffLeftTime);
        msgHead.Write(prayCount);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref buffId);
        msgHead.Read(inByteArray, inLen, ref buffLeftTime);
        msgHead.Read(inByteArray, inLen, ref prayCount);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingRankListRoleInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_RANK_LIST_ROLE_INFO_RST;
    public const bool isTCP = true;
    public uint rank;
    public RemotePlayerInfo remoteInfo = new RemotePlayerInfo();
    public bool isRankListItem;
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingRankListRoleInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 409; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rank);
        msgHead.Write(remoteInfo);
        msgHead.Write(isRankListItem);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rank);
        msgHead.Read(inByteArray, inLen, ref remoteInfo);
        msgHead.Read(inByteArray, inLen, ref isRankListItem);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingRankListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_RANK_LIST_RST;
    public const bool isTCP = true;
    public uint pageIndex;
    public QualifyingRankListItem[] items = new QualifyingRankListItem[10];
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingRankListRst()
    {
        for (int i = 0; i < 10; ++i)
            items[i] = new QualifyingRankListItem();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 494; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(pageIndex);
        msgHead.Write(items);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        msgHead.Read(inByteArray, inLen, ref items);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingResetChallengeCDRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_RESET_CHALLENGE_CD_RST;
    public const bool isTCP = true;
    public uint rst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingResetChallengeCDRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingResetLeftCountRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_RESET_LEFT_COUNT_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint leftCount;
    public uint resetChallengeLeftCountTimes;
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingResetLeftCountRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(leftCount);
        msgHead.Write(resetChallengeLeftCountTimes);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref leftCount);
        msgHead.Read(inByteArray, inLen, ref resetChallengeLeftCountTimes);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQualifyingWorshipRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_QUALIFYING_WORSHIP_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint rankIndex;
    public ulong targetRoleUID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileQualifyingWorshipRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(rankIndex);
        msgHead.Write(targetRoleUID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref rankIndex);
        msgHead.Read(inByteArray, inLen, ref targetRoleUID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileQueryOnlineRewardStateRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ONLINE_REWARD_QUERY_RST;
    public const bool isTCP = true;
    public int step;
    public uint leftTime;
    public MsgHead msgHead = new MsgHead();
    public GCMobileQueryOnlineRewardStateRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(step);
        msgHead.Write(leftTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref step);
        msgHead.Read(inByteArray, inLen, ref leftTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileRandPickEvent : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_RAND_PICK_EVENT;
    public const bool isTCP = true;
    public uint randPickStOrEnd;
    public MobilePickableItem[] unpickedItems = new MobilePickableItem[10];
    public MsgHead msgHead = new MsgHead();
    public GCMobileRandPickEvent()
    {
        for (int i = 0; i < 10; ++i)
            unpickedItems[i] = new MobilePickableItem();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 354; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(randPickStOrEnd);
        msgHead.Write(unpickedItems);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref randPickStOrEnd);
        msgHead.Read(inByteArray, inLen, ref unpickedItems);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileReadMailRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_READ_MAIL_RST;
    public const bool isTCP = true;
    public uint mailId;
    public MuxMail_CSharp mail = new MuxMail_CSharp();
    public uint rst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileReadMailRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 415; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(mailId);
        msgHead.Write(mail);
        msgHead.Write(rst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref mailId);
        msgHead.Read(inByteArray, inLen, ref mail);
        msgHead.Read(inByteArray, inLen, ref rst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileRedEnvelopeInfoInPlayerRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_RED_ENVELOPE_INFO_IN_PLAYER_RES;
    public const bool isTCP = true;
    public uint redEnvelopeInfo;
    public MsgHead msgHead = new MsgHead();
    public GCMobileRedEnvelopeInfoInPlayerRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(redEnvelopeInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref redEnvelopeInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileRegionEndRst : MsgBase
{
    public const ushort wCmd = Constants.GC_REGION_END_RST;
    public const bool isTCP = true;
    public bool isSucceed;
    public int rgnID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileRegionEndRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isSucceed);
        msgHead.Write(rgnID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isSucceed);
        msgHead.Read(inByteArray, inLen, ref rgnID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileReopenSupplicationRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_REOPEN_SUPPLICATIONBOX_RST;
    public const bool isTCP = true;
    public uint rst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileReopenSupplicationRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileRoleActiveTitleRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ROLE_ACTIVETITLE_RST;
    public const bool isTCP = true;
    public int curTitleID;
    public int errorCode;
    public MsgHead msgHead = new MsgHead();
    public GCMobileRoleActiveTitleRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(curTitleID);
        msgHead.Write(errorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref curTitleID);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileRoleNewTitleNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ROEL_NEWTITLE_NTF;
    public const bool isTCP = true;
    public int titleID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileRoleNewTitleNoti()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(titleID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref titleID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileRoleTitleListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ROLE_TITLELIST_RST;
    public const bool isTCP = true;
    public TitleInMsg[] titleList = new TitleInMsg[10];
    public uint validNum;
    public MsgHead msgHead = new MsgHead();
    public GCMobileRoleTitleListRst()
    {
        for (int i = 0; i < 10; ++i)
            titleList[i] = new TitleInMsg();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 74; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(titleList);
        msgHead.Write(validNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref titleList);
        msgHead.Read(inByteArray, inLen, ref validNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileRoleTitleListRstBegin : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ROLE_TITLELIST_RST_BEGIN;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileRoleTitleListRstBegin()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileRoleTitleListRstEnd : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_ROLE_TITLELIST_RST_END;
    public const bool isTCP = true;
    public int curTitleID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileRoleTitleListRstEnd()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(curTitleID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref curTitleID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileSelfUnionInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_SELF_UNION_INFO_RST;
    public const bool isTCP = true;
    public uint selfUnionQryRst;
    public MobileUnionDetailInfo selfUnionInfo = new MobileUnionDetailInfo();
    public MobileUnionMemberDetailInfo selfMemberInfo = new MobileUnionMemberDetailInfo();
    public uint bidManorId;
    public MsgHead msgHead = new MsgHead();
    public GCMobileSelfUnionInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 247; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(selfUnionQryRst);
        msgHead.Write(selfUnionInfo);
        msgHead.Write(selfMemberInfo);
        msgHead.Write(bidManorId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref selfUnionQryRst);
        msgHead.Read(inByteArray, inLen, ref selfUnionInfo);
        msgHead.Read(inByteArray, inLen, ref selfMemberInfo);
        msgHead.Read(inByteArray, inLen, ref bidManorId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileSendFeedBackRst : MsgBase
{
    public const ushort wCmd = Constants.SG_SEND_FEEDBACK_RST_CMD;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileSendFeedBackRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileShopBuyItemRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_SHOP_BUY_ITEM_RST;
    public const bool isTCP = true;
    public int rst;
    public uint shopId;
    public byte itemIndex;
    public ushort itemType;
    public ushort itemNewNum;
    public MsgHead msgHead = new MsgHead();
    public GCMobileShopBuyItemRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 33; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(shopId);
        msgHead.Write(itemIndex);
        msgHead.Write(itemType);
        msgHead.Write(itemNewNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref shopId);
        msgHead.Read(inByteArray, inLen, ref itemIndex);
        msgHead.Read(inByteArray, inLen, ref itemType);
        msgHead.Read(inByteArray, inLen, ref itemNewNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileShopItemOnOffRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_SHOP_ITEM_ONOFF_RST;
    public const bool isTCP = true;
    public int rst;
    public bool isOn;
    public int bagType;
    public byte slot;
    public byte shopIdx;
    public uint leftTime;
    public MsgHead msgHead = new MsgHead();
    public GCMobileShopItemOnOffRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 35; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(isOn);
        msgHead.Write(bagType);
        msgHead.Write(slot);
        msgHead.Write(shopIdx);
        msgHead.Write(leftTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref isOn);
        msgHead.Read(inByteArray, inLen, ref bagType);
        msgHead.Read(inByteArray, inLen, ref slot);
        msgHead.Read(inByteArray, inLen, ref shopIdx);
        msgHead.Read(inByteArray, inLen, ref leftTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileShopItemRestartRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_SHOP_ITEM_RESTART_RST;
    public const bool isTCP = true;
    public int rst;
    public byte itemIndex;
    public uint leftTime;
    public MsgHead msgHead = new MsgHead();
    public GCMobileShopItemRestartRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 29; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(itemIndex);
        msgHead.Write(leftTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref itemIndex);
        msgHead.Read(inByteArray, inLen, ref leftTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileShopTotalSaleNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_SHOP_TOTAL_SALE_NTF;
    public const bool isTCP = true;
    public uint currentTotalSale;
    public MsgHead msgHead = new MsgHead();
    public GCMobileShopTotalSaleNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(currentTotalSale);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref currentTotalSale);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileSrvNotify : MsgBase
{
    public const ushort wCmd = Constants.GC_SRV_NOTIFY_CLI;
    public const bool isTCP = true;
    public uint notifyType;
    public uint notiParam1;
    public MsgHead msgHead = new MsgHead();
    public GCMobileSrvNotify()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(notifyType);
        msgHead.Write(notiParam1);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref notifyType);
        msgHead.Read(inByteArray, inLen, ref notiParam1);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileSupplicateRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_SUPPLICATE_RST;
    public const bool isTCP = true;
    public uint rst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileSupplicateRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileSwitchMap : MsgBase
{
    public const ushort wCmd = Constants.GC_COPY_MAP_IN_OUT_RST;
    public const bool isTCP = true;
    public uint switchRst;
    public uint tgtMapID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileSwitchMap()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(switchRst);
        msgHead.Write(tgtMapID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref switchRst);
        msgHead.Read(inByteArray, inLen, ref tgtMapID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileTaskRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_TASK_RST;
    public const bool isTCP = true;
    public uint taskID;
    public uint rstType;
    public MsgHead msgHead = new MsgHead();
    public GCMobileTaskRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(taskID);
        msgHead.Write(rstType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref taskID);
        msgHead.Read(inByteArray, inLen, ref rstType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileTimeOutPickableItems : MsgBase
{
    public const ushort wCmd = Constants.GC_OBJ_TIME_OUT_MOBILE;
    public const bool isTCP = true;
    public MobilePickableItem[] timeoutPickableItems = new MobilePickableItem[10];
    public MsgHead msgHead = new MsgHead();
    public GCMobileTimeOutPickableItems()
    {
        for (int i = 0; i < 10; ++i)
            timeoutPickableItems[i] = new MobilePickableItem();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 350; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(timeoutPickableItems);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref timeoutPickableItems);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileTowerBufRes : MsgBase
{
    public const ushort wCmd = Constants.GC_TOWER_BUFF_RES;
    public const bool isTCP = true;
    public int result;
    public uint bufID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileTowerBufRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(bufID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref bufID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionApplyListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_APPLY_LIST_RST;
    public const bool isTCP = true;
    public uint applyListGetRst;
    public uint startIndex;
    public MobileUnionApplyInfo[] applyList = new MobileUnionApplyInfo[7];
    public uint validEleNum;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionApplyListRst()
    {
        for (int i = 0; i < 7; ++i)
            applyList[i] = new MobileUnionApplyInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 466; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(applyListGetRst);
        msgHead.Write(startIndex);
        msgHead.Write(applyList);
        msgHead.Write(validEleNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref applyListGetRst);
        msgHead.Read(inByteArray, inLen, ref startIndex);
        msgHead.Read(inByteArray, inLen, ref applyList);
        msgHead.Read(inByteArray, inLen, ref validEleNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionApplyRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_APPLY_RST;
    public const bool isTCP = true;
    public uint unionApplyRst;
    public uint unionToApply;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionApplyRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(unionApplyRst);
        msgHead.Write(unionToApply);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref unionApplyRst);
        msgHead.Read(inByteArray, inLen, ref unionToApply);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionBidRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_BID_RST;
    public const bool isTCP = true;
    public uint rst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionBidRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionBossFastestKillInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_BOSS_FASTEST_KILL_RST;
    public const bool isTCP = true;
    public MobileUnionBossFastestKillInfo[] killInfo = new MobileUnionBossFastestKillInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionBossFastestKillInfoRst()
    {
        for (int i = 0; i < 10; ++i)
            killInfo[i] = new MobileUnionBossFastestKillInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 440; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(killInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref killInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionBossFightingBuffBuyRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_BUFFBUY_RST;
    public const bool isTCP = true;
    public int buffBuyRst;
    public uint buff1TypeID;
    public uint buff2TypeID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionBossFightingBuffBuyRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(buffBuyRst);
        msgHead.Write(buff1TypeID);
        msgHead.Write(buff2TypeID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref buffBuyRst);
        msgHead.Read(inByteArray, inLen, ref buff1TypeID);
        msgHead.Read(inByteArray, inLen, ref buff2TypeID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionBossFightingEnd : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_END_NTF;
    public const bool isTCP = true;
    public bool isSucceed;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionBossFightingEnd()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isSucceed);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isSucceed);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionBossFightingNewMonster : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_NEWMONSTER_NTF;
    public const bool isTCP = true;
    public uint monsterTypeID;
    public uint monsterInsID;
    public uint monsterHp;
    public uint monsterMaxHp;
    public PosInMsg_CSharp monsterPos = new PosInMsg_CSharp();
    public bool isNewBoss;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionBossFightingNewMonster()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 49; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(monsterTypeID);
        msgHead.Write(monsterInsID);
        msgHead.Write(monsterHp);
        msgHead.Write(monsterMaxHp);
        msgHead.Write(monsterPos);
        msgHead.Write(isNewBoss);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref monsterTypeID);
        msgHead.Read(inByteArray, inLen, ref monsterInsID);
        msgHead.Read(inByteArray, inLen, ref monsterHp);
        msgHead.Read(inByteArray, inLen, ref monsterMaxHp);
        msgHead.Read(inByteArray, inLen, ref monsterPos);
        msgHead.Read(inByteArray, inLen, ref isNewBoss);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionBossFightingNewRank : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_NEWRANK_NTF;
    public const bool isTCP = true;
    public uint bossType;
    public uint bossHpMax;
    public uint bossHpLeft;
    public MobileFightingRankInfo selfRankInfo = new MobileFightingRankInfo();
    public MobileFightingRankInfo[] rankInfoArr = new MobileFightingRankInfo[10];
    public uint curPlayerNum;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionBossFightingNewRank()
    {
        for (int i = 0; i < 10; ++i)
            rankInfoArr[i] = new MobileFightingRankInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 498; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(bossType);
        msgHead.Write(bossHpMax);
        msgHead.Write(bossHpLeft);
        msgHead.Write(selfRankInfo);
        msgHead.Write(rankInfoArr);
        msgHead.Write(curPlayerNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref bossType);
        msgHead.Read(inByteArray, inLen, ref bossHpMax);
        msgHead.Read(inByteArray, inLen, ref bossHpLeft);
        msgHead.Read(inByteArray, inLen, ref selfRankInfo);
        msgHead.Read(inByteArray, inLen, ref rankInfoArr);
        msgHead.Read(inByteArray, inLen, ref curPlayerNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionBossFightingRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_RST;
    public const bool isTCP = true;
    public int bossFightingRst;
    public uint bossIndex;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionBossFightingRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(bossFightingRst);
        msgHead.Write(bossIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref bossFightingRst);
        msgHead.Read(inByteArray, inLen, ref bossIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionBossInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_BOSSINFO_RST;
    public const bool isTCP = true;
    public MobileUnionMemberBossFightInfo selfBossFightInfo = new MobileUnionMemberBossFightInfo();
    public MobileUnionBossInfo unionBossInfo = new MobileUnionBossInfo();
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionBossInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 58; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(selfBossFightInfo);
        msgHead.Write(unionBossInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref selfBossFightInfo);
        msgHead.Read(inByteArray, inLen, ref unionBossInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionDonateRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_DONATE_RST;
    public const bool isTCP = true;
    public uint unionOpRst;
    public uint unionID;
    public MobileUnionMemberDetailInfo selfMemberInfo = new MobileUnionMemberDetailInfo();
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionDonateRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 98; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(unionOpRst);
        msgHead.Write(unionID);
        msgHead.Write(selfMemberInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref unionOpRst);
        msgHead.Read(inByteArray, inLen, ref unionID);
        msgHead.Read(inByteArray, inLen, ref selfMemberInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionFightDieDataNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_FIGHTDIEEDATA_NTF;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionFightDieDataNtf()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionFightEndNtf : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_FIHT_END_NTF;
    public const bool isTCP = true;
    public uint fightId;
    public uint winUnionId;
    public MobileUnionFightScoreInfo[] scones = new MobileUnionFightScoreInfo[2];
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionFightEndNtf()
    {
        for (int i = 0; i < 2; ++i)
            scones[i] = new MobileUnionFightScoreInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 96; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(fightId);
        msgHead.Write(winUnionId);
        msgHead.Write(scones);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref fightId);
        msgHead.Read(inByteArray, inLen, ref winUnionId);
        msgHead.Read(inByteArray, inLen, ref scones);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionFightJoinedInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_JOINFIGHT_NTF;
    public const bool isTCP = true;
    public uint fightId;
    public MobileUnionFightJoinedInfo[] joinedInfo = new MobileUnionFightJoinedInfo[2];
    public uint fightStartCountdown;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionFightJoinedInfo()
    {
        for (int i = 0; i < 2; ++i)
            joinedInfo[i] = new MobileUnionFightJoinedInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 492; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(fightId);
        msgHead.Write(joinedInfo);
        msgHead.Write(fightStartCountdown);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref fightId);
        msgHead.Read(inByteArray, inLen, ref joinedInfo);
        msgHead.Read(inByteArray, inLen, ref fightStartCountdown);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionFightPickRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_FIGHTPICKREWARD_RST;
    public const bool isTCP = true;
    public uint rst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionFightPickRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionFightQuickEntryRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_FIGHT_QUICKENTRY_RST;
    public const bool isTCP = true;
    public bool canEnter;
    public uint unionFightEndTime;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionFightQuickEntryRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(canEnter);
        msgHead.Write(unionFightEndTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref canEnter);
        msgHead.Read(inByteArray, inLen, ref unionFightEndTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionFightRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_JOINFIGHT_RST;
    public const bool isTCP = true;
    public uint rst;
    public int fightId;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionFightRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(fightId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref fightId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionGetBidListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_BIDLIST_RST;
    public const bool isTCP = true;
    public uint realCount;
    public MobileUnionBidInfo[] bids = new MobileUnionBidInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionGetBidListRst()
    {
        for (int i = 0; i < 10; ++i)
            bids[i] = new MobileUnionBidInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 404; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(realCount);
        msgHead.Write(bids);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref realCount);
        msgHead.Read(inByteArray, inLen, ref bids);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionGetFightInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_FIGHTINFO_RST;
    public const bool isTCP = true;
    public MobileUnionFightInfo fightInfo = new MobileUnionFightInfo();
    public bool selfCanFight;
    public int manorId;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionGetFightInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 168; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(fightInfo);
        msgHead.Write(selfCanFight);
        msgHead.Write(manorId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref fightInfo);
        msgHead.Read(inByteArray, inLen, ref selfCanFight);
        msgHead.Read(inByteArray, inLen, ref manorId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionGetManorInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_MANOR_INFO_RST;
    public const bool isTCP = true;
    public uint realCount;
    public MobileUnionSingleManorInfo[] manors = new MobileUnionSingleManorInfo[3];
    public bool isEnd;
    public bool selfCanPickReward;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionGetManorInfoRst()
    {
        for (int i = 0; i < 3; ++i)
            manors[i] = new MobileUnionSingleManorInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 392; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(realCount);
        msgHead.Write(manors);
        msgHead.Write(isEnd);
        msgHead.Write(selfCanPickReward);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref realCount);
        msgHead.Read(inByteArray, inLen, ref manors);
        msgHead.Read(inByteArray, inLen, ref isEnd);
        msgHead.Read(inByteArray, inLen, ref selfCanPickReward);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionGetUnionListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_GET_UNION_LIST_RST;
    public const bool isTCP = true;
    public bool isListStart;
    public bool isListEnd;
    public MobileUnionSimpleInfo[] unionList = new MobileUnionSimpleInfo[3];
    public uint validEleNum;
    public uint unionListGetRst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionGetUnionListRst()
    {
        for (int i = 0; i < 3; ++i)
            unionList[i] = new MobileUnionSimpleInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 429; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isListStart);
        msgHead.Write(isListEnd);
        msgHead.Write(unionList);
        msgHead.Write(validEleNum);
        msgHead.Write(unionListGetRst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isListStart);
        msgHead.Read(inByteArray, inLen, ref isListEnd);
        msgHead.Read(inByteArray, inLen, ref unionList);
        msgHead.Read(inByteArray, inLen, ref validEleNum);
        msgHead.Read(inByteArray, inLen, ref unionListGetRst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionMemberList : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_MEMBER_LIST_RST;
    public const bool isTCP = true;
    public uint startIndex;
    public MobileUnionMemberSimpleInfo[] unionMemberList = new MobileUnionMemberSimpleInfo[8];
    public uint validEleNum;
    public uint memberQryRst;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionMemberList()
    {
        for (int i = 0; i < 8; ++i)
            unionMemberList[i] = new MobileUnionMemberSimpleInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 464; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(startIndex);
        msgHead.Write(unionMemberList);
        msgHead.Write(validEleNum);
        msgHead.Write(memberQryRst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref startIndex);
        msgHead.Read(inByteArray, inLen, ref unionMemberList);
        msgHead.Read(inByteArray, inLen, ref validEleNum);
        msgHead.Read(inByteArray, inLen, ref memberQryRst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionMemberListExtInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_MEMBER_LIST_EXTINFO_RST;
    public const bool isTCP = true;
    public MobileUnionMemberSimpleInfoExt[] unionMemberExtList = new MobileUnionMemberSimpleInfoExt[8];
    public uint validEleNum;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionMemberListExtInfo()
    {
        for (int i = 0; i < 8; ++i)
            unionMemberExtList[i] = new MobileUnionMemberSimpleInfoExt();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 120; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(unionMemberExtList);
        msgHead.Write(validEleNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref unionMemberExtList);
        msgHead.Read(inByteArray, inLen, ref validEleNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionOpRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_OP_RST;
    public const bool isTCP = true;
    public uint unionOpRst;
    public uint applyRequestID;
    public MobileUnionMemberSimpleInfo tgtRoleInfo = new MobileUnionMemberSimpleInfo();
    public uint unionApplyCond;
    public string unionDesc = string.Empty;
    public uint unionID;
    public uint unionOpType;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionOpRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 185; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(unionOpRst);
        msgHead.Write(applyRequestID);
        msgHead.Write(tgtRoleInfo);
        msgHead.Write(unionApplyCond);
        msgHead.Write(91, unionDesc);
        msgHead.Write(unionID);
        msgHead.Write(unionOpType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref unionOpRst);
        msgHead.Read(inByteArray, inLen, ref applyRequestID);
        msgHead.Read(inByteArray, inLen, ref tgtRoleInfo);
        msgHead.Read(inByteArray, inLen, ref unionApplyCond);
        msgHead.Read(inByteArray, inLen, 91, ref unionDesc);
        msgHead.Read(inByteArray, inLen, ref unionID);
        msgHead.Read(inByteArray, inLen, ref unionOpType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionRankListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_RANK_LIST_RST;
    public const bool isTCP = true;
    public uint pageIndex;
    public UnionRankListItem[] items = new UnionRankListItem[10];
    public bool isEnd;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionRankListRst()
    {
        for (int i = 0; i < 10; ++i)
            items[i] = new UnionRankListItem();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 445; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(pageIndex);
        msgHead.Write(items);
        msgHead.Write(isEnd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        msgHead.Read(inByteArray, inLen, ref items);
        msgHead.Read(inByteArray, inLen, ref isEnd);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionSearchRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_SEARCH_RST;
    public const bool isTCP = true;
    public uint unionSearchRst;
    public MobileUnionSimpleInfo unionSearched = new MobileUnionSimpleInfo();
    public uint memberNum;
    public string unionOwnerName = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionSearchRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 187; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(unionSearchRst);
        msgHead.Write(unionSearched);
        msgHead.Write(memberNum);
        msgHead.Write(26, unionOwnerName);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref unionSearchRst);
        msgHead.Read(inByteArray, inLen, ref unionSearched);
        msgHead.Read(inByteArray, inLen, ref memberNum);
        msgHead.Read(inByteArray, inLen, 26, ref unionOwnerName);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionShopBuyRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_SHOP_BUY_RST;
    public const bool isTCP = true;
    public uint unionBuyRst;
    public MobileUnionShopItemInfo unionBuyItemInfo = new MobileUnionShopItemInfo();
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionShopBuyRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(unionBuyRst);
        msgHead.Write(unionBuyItemInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref unionBuyRst);
        msgHead.Read(inByteArray, inLen, ref unionBuyItemInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUnionShopInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UNION_SHOP_INFO_RST;
    public const bool isTCP = true;
    public uint shopQryRst;
    public uint unionID;
    public MobileUnionShopInfo unionShopInfo = new MobileUnionShopInfo();
    public MsgHead msgHead = new MsgHead();
    public GCMobileUnionShopInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 272; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(shopQryRst);
        msgHead.Write(unionID);
        msgHead.Write(unionShopInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref shopQryRst);
        msgHead.Read(inByteArray, inLen, ref unionID);
        msgHead.Read(inByteArray, inLen, ref unionShopInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileUseSkill : MsgBase
{
    public const ushort wCmd = Constants.GC_COPY_DOSKILLRESULT;
    public const bool isTCP = true;
    public MobileMoveInfo moveInfo = new MobileMoveInfo();
    public uint actorID;
    public uint skillID;
    public uint sectionID;
    public MsgHead msgHead = new MsgHead();
    public GCMobileUseSkill()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 48; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(moveInfo);
        msgHead.Write(actorID);
        msgHead.Write(skillID);
        msgHead.Write(sectionID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref moveInfo);
        msgHead.Read(inByteArray, inLen, ref actorID);
        msgHead.Read(inByteArray, inLen, ref skillID);
        msgHead.Read(inByteArray, inLen, ref sectionID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileVerifyActiveCodeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_VERIFY_ACTIVE_CODE_RST;
    public const bool isTCP = true;
    public uint response_code;
    public MsgHead msgHead = new MsgHead();
    public GCMobileVerifyActiveCodeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(response_code);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref response_code);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileVipInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_VIP_INFO_RST;
    public const bool isTCP = true;
    public VipData vipData = new VipData();
    public MsgHead msgHead = new MsgHead();
    public GCMobileVipInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 45; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(vipData);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref vipData);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileVipPickRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_VIP_PICKREWARD_RST;
    public const bool isTCP = true;
    public byte vipLevel;
    public int rst;
    public bool isDailyReward;
    public MsgHead msgHead = new MsgHead();
    public GCMobileVipPickRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 26; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(vipLevel);
        msgHead.Write(rst);
        msgHead.Write(isDailyReward);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref vipLevel);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref isDailyReward);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileWingActivateRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_WING_ACTIVEATE_RST;
    public const bool isTCP = true;
    public uint rst;
    public WingData wingData = new WingData();
    public uint wingCountDown;
    public MsgHead msgHead = new MsgHead();
    public GCMobileWingActivateRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 48; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(wingData);
        msgHead.Write(wingCountDown);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref wingData);
        msgHead.Read(inByteArray, inLen, ref wingCountDown);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileWingInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GUARDIAN_INFO_RST;
    public const bool isTCP = true;
    public WingData[] wingInfo = new WingData[10];
    public uint countDown;
    public MsgHead msgHead = new MsgHead();
    public GCMobileWingInfo()
    {
        for (int i = 0; i < 10; ++i)
            wingInfo[i] = new WingData();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 224; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(wingInfo);
        msgHead.Write(countDown);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref wingInfo);
        msgHead.Read(inByteArray, inLen, ref countDown);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileWingLevelUpRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_WING_LEVELUP_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint wingType;
    public uint costSoul;
    public uint currentLevelFailReturnSoul;
    public uint currentLevelFailCount;
    public MsgHead msgHead = new MsgHead();
    public GCMobileWingLevelUpRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 40; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(wingType);
        msgHead.Write(costSoul);
        msgHead.Write(currentLevelFailReturnSoul);
        msgHead.Write(currentLevelFailCount);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref wingType);
        msgHead.Read(inByteArray, inLen, ref costSoul);
        msgHead.Read(inByteArray, inLen, ref currentLevelFailReturnSoul);
        msgHead.Read(inByteArray, inLen, ref currentLevelFailCount);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileWingShowOnOffRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_WING_SHOWONOFF_RST;
    public const bool isTCP = true;
    public uint rst;
    public bool isOn;
    public MsgHead msgHead = new MsgHead();
    public GCMobileWingShowOnOffRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(isOn);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref isOn);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMobileWorldBossFightingEnd : MsgBase
{
    public const ushort wCmd = Constants.GC_WORLD_BOSS_FIGHTBOSS_END;
    public const bool isTCP = true;
    public bool isPassed;
    public MsgHead msgHead = new MsgHead();
    public GCMobileWorldBossFightingEnd()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isPassed);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isPassed);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMolRechargeRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOL_PAY_NOTI;
    public const bool isTCP = true;
    public uint errorCode;
    public string errorMsg = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public GCMolRechargeRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 88; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        msgHead.Write(64, errorMsg);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        msgHead.Read(inByteArray, inLen, 64, ref errorMsg);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCMoveItemResponse : MsgBase
{
    public const ushort wCmd = Constants.GC_MOVE_ITEM_RES;
    public const bool isTCP = true;
    public int rgnSrc;
    public uint response;
    public int rgnTgt;
    public uint bagType;
    public int slotTgt;
    public ItemInMsg_CSharp itemSrc = new ItemInMsg_CSharp();
    public ItemInMsg_CSharp itemTgt = new ItemInMsg_CSharp();
    public int slotSrc;
    public MsgHead msgHead = new MsgHead();
    public GCMoveItemResponse()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 110; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rgnSrc);
        msgHead.Write(response);
        msgHead.Write(rgnTgt);
        msgHead.Write(bagType);
        msgHead.Write(slotTgt);
        msgHead.Write(itemSrc);
        msgHead.Write(itemTgt);
        msgHead.Write(slotSrc);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rgnSrc);
        msgHead.Read(inByteArray, inLen, ref response);
        msgHead.Read(inByteArray, inLen, ref rgnTgt);
        msgHead.Read(inByteArray, inLen, ref bagType);
        msgHead.Read(inByteArray, inLen, ref slotTgt);
        msgHead.Read(inByteArray, inLen, ref itemSrc);
        msgHead.Read(inByteArray, inLen, ref itemTgt);
        msgHead.Read(inByteArray, inLen, ref slotSrc);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCNewLogicBuffStart : MsgBase
{
    public const ushort wCmd = Constants.GC_NEW_LOGIC_BUFF_START;
    public const bool isTCP = true;
    public uint targeterID;
    public uint buffIssuerID;
    public uint buffTypeID;
    public MsgHead msgHead = new MsgHead();
    public GCNewLogicBuffStart()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(targeterID);
        msgHead.Write(buffIssuerID);
        msgHead.Write(buffTypeID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref targeterID);
        msgHead.Read(inByteArray, inLen, ref buffIssuerID);
        msgHead.Read(inByteArray, inLen, ref buffTypeID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCNewLogicCopyMonsters : MsgBase
{
    public const ushort wCmd = Constants.GC_NEW_LOGIC_TRIGGER_MONSTERS;
    public const bool isTCP = true;
    public uint validInfoNum;
    public BasicMonsterInfo[] monsterInfos = new BasicMonsterInfo[15];
    public MsgHead msgHead = new MsgHead();
    public GCNewLogicCopyMonsters()
    {
        for (int i = 0; i < 15; ++i)
            monsterInfos[i] = new BasicMonsterInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 429; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(validInfoNum);
        msgHead.Write(monsterInfos);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref validInfoNum);
        msgHead.Read(inByteArray, inLen, ref monsterInfos);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCNewLogicObjBuffs : MsgBase
{
    public const ushort wCmd = Constants.GC_NEW_LOGIC_OBJ_BUFFS;
    public const bool isTCP = true;
    public uint objID;
    public BuffInfo[] objBuffs = new BuffInfo[10];
    public MsgHead msgHead = new MsgHead();
    public GCNewLogicObjBuffs()
    {
        for (int i = 0; i < 10; ++i)
            objBuffs[i] = new BuffInfo();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 184; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(objID);
        msgHead.Write(objBuffs);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref objID);
        msgHead.Read(inByteArray, inLen, ref objBuffs);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCNewLogicSkillRst : MsgBase
{
    public const ushort wCmd = Constants.GC_NEW_LOGIC_SKILL_RST;
    public const bool isTCP = true;
    public bool isSkillUserShadow;
    public uint skillUserID;
    public bool isSucceed;
    public uint skillTypeID;
    public MobileMoveInfo moveInfo = new MobileMoveInfo();
    public uint skillUsersMP;
    public uint sectionID;
    public MsgHead msgHead = new MsgHead();
    public GCNewLogicSkillRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 54; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isSkillUserShadow);
        msgHead.Write(skillUserID);
        msgHead.Write(isSucceed);
        msgHead.Write(skillTypeID);
        msgHead.Write(moveInfo);
        msgHead.Write(skillUsersMP);
        msgHead.Write(sectionID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isSkillUserShadow);
        msgHead.Read(inByteArray, inLen, ref skillUserID);
        msgHead.Read(inByteArray, inLen, ref isSucceed);
        msgHead.Read(inByteArray, inLen, ref skillTypeID);
        msgHead.Read(inByteArray, inLen, ref moveInfo);
        msgHead.Read(inByteArray, inLen, ref skillUsersMP);
        msgHead.Read(inByteArray, inLen, ref sectionID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCNoticeCliDailyTaskCompleteRes : MsgBase
{
    public const ushort wCmd = Constants.GC_NOTICE_CLI_DAILY_TASK_COMPLETE;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCNoticeCliDailyTaskCompleteRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCObjEventMobile : MsgBase
{
    public const ushort wCmd = Constants.GC_OBJ_EVENT_MOBILE;
    public const bool isTCP = true;
    public uint eventType;
    public int chgVal;
    public uint originVal;
    public int reason;
    public MsgHead msgHead = new MsgHead();
    public GCObjEventMobile()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(eventType);
        msgHead.Write(chgVal);
        msgHead.Write(originVal);
        msgHead.Write(reason);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref eventType);
        msgHead.Read(inByteArray, inLen, ref chgVal);
        msgHead.Read(inByteArray, inLen, ref originVal);
        msgHead.Read(inByteArray, inLen, ref reason);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCOneButtonGetTowerReward : MsgBase
{
    public const ushort wCmd = Constants.GC_ONE_BUTTON_GET_TOWER_AWARD;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCOneButtonGetTowerReward()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCOpenValueableBoxBroadcastRes : MsgBase
{
    public const ushort wCmd = Constants.GC_OPEN_VALUEABLE_BOX_BROADCAST;
    public const bool isTCP = true;
    public BroadcastInOpenValueableBox[] broadcastList = new BroadcastInOpenValueableBox[10];
    public MsgHead msgHead = new MsgHead();
    public GCOpenValueableBoxBroadcastRes()
    {
        for (int i = 0; i < 10; ++i)
            broadcastList[i] = new BroadcastInOpenValueableBox();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 360; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(broadcastList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref broadcastList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCOpenValueableBoxInfoRes : MsgBase
{
    public const ushort wCmd = Constants.GC_OPEN_VALUEABLE_BOX_INFO_RES;
    public const bool isTCP = true;
    public uint[] nextClickTime = new uint[10];
    public ushort[] todayOpenTimes = new ushort[10];
    public MsgHead msgHead = new MsgHead();
    public GCOpenValueableBoxInfoRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 80; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(nextClickTime);
        msgHead.Write(todayOpenTimes);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref nextClickTime);
        msgHead.Read(inByteArray, inLen, ref todayOpenTimes);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCOpenValueableBoxRes : MsgBase
{
    public const ushort wCmd = Constants.GC_OPEN_VALUEABLE_BOX_RES;
    public const bool isTCP = true;
    public uint result;
    public ItemInOpenValueableBoxReward[] itemList = new ItemInOpenValueableBoxReward[10];
    public MsgHead msgHead = new MsgHead();
    public GCOpenValueableBoxRes()
    {
        for (int i = 0; i < 10; ++i)
            itemList[i] = new ItemInOpenValueableBoxReward();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 144; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(itemList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref itemList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCOperateOtherActionRes : MsgBase
{
    public const ushort wCmd = Constants.GC_OPERATE_OTHER_ACTION_RES;
    public const bool isTCP = true;
    public uint operateOtherActionList;
    public MsgHead msgHead = new MsgHead();
    public GCOperateOtherActionRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(operateOtherActionList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref operateOtherActionList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPassAbyssLevelRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PASSLEVEL_RES;
    public const bool isTCP = true;
    public uint result;
    public uint levelIndex;
    public bool isSuccess;
    public MsgHead msgHead = new MsgHead();
    public GCPassAbyssLevelRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 29; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(levelIndex);
        msgHead.Write(isSuccess);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref levelIndex);
        msgHead.Read(inByteArray, inLen, ref isSuccess);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPetSoulQuickPlunderRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_PET_SOUL_QUICK_PLUNDER_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCPetSoulQuickPlunderRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPickBranchTaskRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_PICK_BRANCHTASK_REWARD_RST;
    public const bool isTCP = true;
    public uint rst;
    public int btType;
    public MsgHead msgHead = new MsgHead();
    public GCPickBranchTaskRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(btType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref btType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPickEscortProgressRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_PICK_ESCORT_PROGRESS_REWARD_RST;
    public const bool isTCP = true;
    public uint rst;
    public uint progressId;
    public MsgHead msgHead = new MsgHead();
    public GCPickEscortProgressRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(progressId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref progressId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPickFristRechargeRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_PICK_FRIST_RECHARGE_REWARD_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public MsgHead msgHead = new MsgHead();
    public GCPickFristRechargeRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPickMonthCardRewardRst : MsgBase
{
    public const ushort wCmd = Constants.GC_PICK_MONTHCARD_RRWARD_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public MsgHead msgHead = new MsgHead();
    public GCPickMonthCardRewardRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPlayerAppear : MsgBase
{
    public const ushort wCmd = Constants.GC_APPEAR_NOTIFY;
    public const bool isTCP = true;
    public RemotePlayerInfo playerInfo = new RemotePlayerInfo();
    public PetData[] playerPetInfo = new PetData[1];
    public uint playerPetId;
    public MsgHead msgHead = new MsgHead();
    public GCPlayerAppear()
    {
        for (int i = 0; i < 1; ++i)
            playerPetInfo[i] = new PetData();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 424; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerInfo);
        msgHead.Write(playerPetInfo);
        msgHead.Write(playerPetId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerInfo);
        msgHead.Read(inByteArray, inLen, ref playerPetInfo);
        msgHead.Read(inByteArray, inLen, ref playerPetId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPlayerCurSkillPageInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_CUR_PAGE_SKILL_INFO;
    public const bool isTCP = true;
    public uint curSkillPage;
    public bool isSkillPage2Open;
    public MsgHead msgHead = new MsgHead();
    public GCPlayerCurSkillPageInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(curSkillPage);
        msgHead.Write(isSkillPage2Open);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref curSkillPage);
        msgHead.Read(inByteArray, inLen, ref isSkillPage2Open);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPlayerDisappear : MsgBase
{
    public const ushort wCmd = Constants.GC_DISAPPEAR;
    public const bool isTCP = true;
    public uint playerID;
    public MsgHead msgHead = new MsgHead();
    public GCPlayerDisappear()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPlayerKicked : MsgBase
{
    public const ushort wCmd = Constants.GC_PLAYER_KICK;
    public const bool isTCP = true;
    public string kickReason = string.Empty;
    public int errorCode;
    public MsgHead msgHead = new MsgHead();
    public GCPlayerKicked()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 56; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(32, kickReason);
        msgHead.Write(errorCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 32, ref kickReason);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPlayerLevelUp : MsgBase
{
    public const ushort wCmd = Constants.GC_PLAYER_LEVEL_UP;
    public const bool isTCP = true;
    public uint playerID;
    public uint curLevel;
    public MsgHead msgHead = new MsgHead();
    public GCPlayerLevelUp()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerID);
        msgHead.Write(curLevel);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerID);
        msgHead.Read(inByteArray, inLen, ref curLevel);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPlayerQteRewardList : MsgBase
{
    public const ushort wCmd = Constants.GC_PLAYER_QTE_REWARD_LIST;
    public const bool isTCP = true;
    public PlayerQteReward[] raceItemArr = new PlayerQteReward[10];
    public PlayerQteReward[] genralItemArr = new PlayerQteReward[10];
    public MsgHead msgHead = new MsgHead();
    public GCPlayerQteRewardList()
    {
        for (int i = 0; i < 10; ++i)
            raceItemArr[i] = new PlayerQteReward();
        for (int i = 0; i < 10; ++i)
            genralItemArr[i] = new PlayerQteReward();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 180; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(raceItemArr);
        msgHead.Write(genralItemArr);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref raceItemArr);
        msgHead.Read(inByteArray, inLen, ref genralItemArr);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPlayerSceneLoadedAck : MsgBase
{
    public const ushort wCmd = Constants.CG_PLAYER_SCENE_LOADED_ACK;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCPlayerSceneLoadedAck()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCPropertyInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_PROP_INFO;
    public const bool isTCP = true;
    public uint insID;
    public uint propGroup;
    public uint[] propVal = new uint[10];
    public MsgHead msgHead = new MsgHead();
    public GCPropertyInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 68; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(insID);
        msgHead.Write(propGroup);
        msgHead.Write(propVal);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref insID);
        msgHead.Read(inByteArray, inLen, ref propGroup);
        msgHead.Read(inByteArray, inLen, ref propVal);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCQueryRankCenterTokenRst : MsgBase
{
    public const ushort wCmd = Constants.GC_QUERY_RANKCENTER_TOKEN_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public ulong playerUID;
    public string token = string.Empty;
    public string url = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public GCQueryRankCenterTokenRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 416; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        msgHead.Write(playerUID);
        msgHead.Write(256, token);
        msgHead.Write(128, url);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        msgHead.Read(inByteArray, inLen, ref playerUID);
        msgHead.Read(inByteArray, inLen, 256, ref token);
        msgHead.Read(inByteArray, inLen, 128, ref url);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCQueryRecvHeartInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_QUERY_RECVHEART_INFO_RST;
    public const bool isTCP = true;
    public uint usedTimes;
    public uint totalTimes;
    public MsgHead msgHead = new MsgHead();
    public GCQueryRecvHeartInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(usedTimes);
        msgHead.Write(totalTimes);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref usedTimes);
        msgHead.Read(inByteArray, inLen, ref totalTimes);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCQueryRoleVipLvRst : MsgBase
{
    public const ushort wCmd = Constants.GC_QUERY_ROLE_VIPLV_RST;
    public const bool isTCP = true;
    public RoleVipLvData[] datas = new RoleVipLvData[20];
    public MsgHead msgHead = new MsgHead();
    public GCQueryRoleVipLvRst()
    {
        for (int i = 0; i < 20; ++i)
            datas[i] = new RoleVipLvData();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 200; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(datas);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref datas);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCRankCenterRecvHeartRst : MsgBase
{
    public const ushort wCmd = Constants.GC_RANKCENTER_RECV_HEART_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCRankCenterRecvHeartRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCRankCenterSendHeartRst : MsgBase
{
    public const ushort wCmd = Constants.GC_RANKCENTER_SEND_HEART_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public uint openID;
    public ulong playerUID;
    public MsgHead msgHead = new MsgHead();
    public GCRankCenterSendHeartRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        msgHead.Write(openID);
        msgHead.Write(playerUID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        msgHead.Read(inByteArray, inLen, ref openID);
        msgHead.Read(inByteArray, inLen, ref playerUID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCReceiveBagItemList : MsgBase
{
    public const ushort wCmd = Constants.GC_RECEIVE_BAG_ITEM_LIST;
    public const bool isTCP = true;
    public uint bagType;
    public ItemInMsg_CSharp[] itemList = new ItemInMsg_CSharp[13];
    public uint ListNumber;
    public uint mark;
    public MsgHead msgHead = new MsgHead();
    public GCReceiveBagItemList()
    {
        for (int i = 0; i < 13; ++i)
            itemList[i] = new ItemInMsg_CSharp();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 461; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(bagType);
        msgHead.Write(itemList);
        msgHead.Write(ListNumber);
        msgHead.Write(mark);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref bagType);
        msgHead.Read(inByteArray, inLen, ref itemList);
        msgHead.Read(inByteArray, inLen, ref ListNumber);
        msgHead.Read(inByteArray, inLen, ref mark);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCReceiveBagMark : MsgBase
{
    public const ushort wCmd = Constants.GC_RECEIVE_BAG_MARK;
    public const bool isTCP = true;
    public int bagType;
    public int listLen;
    public int mark;
    public int unlockEndGrid_Normal;
    public MsgHead msgHead = new MsgHead();
    public GCReceiveBagMark()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(bagType);
        msgHead.Write(listLen);
        msgHead.Write(mark);
        msgHead.Write(unlockEndGrid_Normal);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref bagType);
        msgHead.Read(inByteArray, inLen, ref listLen);
        msgHead.Read(inByteArray, inLen, ref mark);
        msgHead.Read(inByteArray, inLen, ref unlockEndGrid_Normal);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCReceiveReachLevelGiftRes : MsgBase
{
    public const ushort wCmd = Constants.GC_RECEIVE_REACHLEVEL_GIFT_RES;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCReceiveReachLevelGiftRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCRechargeOrderRst : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_GET_ORDER_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCRechargeOrderRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCRechargePointExchangeItemRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_RECHARGE_POINT_EXCHANGE_ITEM_RST;
    public const bool isTCP = true;
    public RechargePointPlayerInfo playerInfo = new RechargePointPlayerInfo();
    public MsgHead msgHead = new MsgHead();
    public GCRechargePointExchangeItemRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 72; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCRechargeProductInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_RECHARGE_PRODUCT_INFO_RST;
    public const bool isTCP = true;
    public uint productInfoList;
    public MsgHead msgHead = new MsgHead();
    public GCRechargeProductInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(productInfoList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref productInfoList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCRechargeSuccessInfoNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_RECHARGE_SUCCESS_INFO_NTF;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCRechargeSuccessInfoNoti()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCRefreshAbyssLevelRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_REFRESHLEVEL_RES;
    public const bool isTCP = true;
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCRefreshAbyssLevelRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCRefreshBalanceRst : MsgBase
{
    public const ushort wCmd = Constants.GC_REFRESH_BALANCE_RST;
    public const bool isTCP = true;
    public uint errorCode;
    public uint productCode;
    public MsgHead msgHead = new MsgHead();
    public GCRefreshBalanceRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(errorCode);
        msgHead.Write(productCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref errorCode);
        msgHead.Read(inByteArray, inLen, ref productCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCResetSweepNumRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_RES_RESETSWEEPNUM_RES;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCResetSweepNumRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCRevPurcharseItem : MsgBase
{
    public const ushort wCmd = Constants.GC_REMOVE_PURCHASELIMIT_ITEM;
    public const bool isTCP = true;
    public int result;
    public MsgHead msgHead = new MsgHead();
    public GCRevPurcharseItem()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCRoleDetailInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_ROLE_DETAIL_INFO;
    public const bool isTCP = true;
    public DetailRoleInfo_CSharp detailRoleInfo = new DetailRoleInfo_CSharp();
    public uint roleID;
    public RoleInGroupPvpInfo inGroupPvpInfo = new RoleInGroupPvpInfo();
    public uint crossBattleGroupType;
    public MsgHead msgHead = new MsgHead();
    public GCRoleDetailInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 246; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(detailRoleInfo);
        msgHead.Write(roleID);
        msgHead.Write(inGroupPvpInfo);
        msgHead.Write(crossBattleGroupType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref detailRoleInfo);
        msgHead.Read(inByteArray, inLen, ref roleID);
        msgHead.Read(inByteArray, inLen, ref inGroupPvpInfo);
        msgHead.Read(inByteArray, inLen, ref crossBattleGroupType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCRoleSelectRst : MsgBase
{
    public const ushort wCmd = Constants.GC_ENTER_RST;
    public const bool isTCP = true;
    public uint roleID;
    public uint selectRst;
    public MsgHead msgHead = new MsgHead();
    public GCRoleSelectRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(roleID);
        msgHead.Write(selectRst);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref roleID);
        msgHead.Read(inByteArray, inLen, ref selectRst);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCSaveMayaAddAttRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_SAVEMAYAADDATT_RES;
    public const bool isTCP = true;
    public uint limbGroup;
    public uint holeIdx;
    public uint attribute;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCSaveMayaAddAttRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(limbGroup);
        msgHead.Write(holeIdx);
        msgHead.Write(attribute);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref limbGroup);
        msgHead.Read(inByteArray, inLen, ref holeIdx);
        msgHead.Read(inByteArray, inLen, ref attribute);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCSaveMobileRedEnvelopeRes : MsgBase
{
    public const ushort wCmd = Constants.GC_SAVE_MOBILE_RED_ENVELOPE_RES;
    public const bool isTCP = true;
    public uint tagID;
    public uint redEnvelopeStatusType;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCSaveMobileRedEnvelopeRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(tagID);
        msgHead.Write(redEnvelopeStatusType);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref tagID);
        msgHead.Read(inByteArray, inLen, ref redEnvelopeStatusType);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCScoopMineSysRes : MsgBase
{
    public const ushort wCmd = Constants.GC_SCOOP_MINE_SYS_RES;
    public const bool isTCP = true;
    public ScoopMineSysStruct scoopMineSys = new ScoopMineSysStruct();
    public uint scoopMineBuffStartTime;
    public uint coinAndExpByBuff;
    public uint coinAndExpByBuffOnFloor;
    public MsgHead msgHead = new MsgHead();
    public GCScoopMineSysRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 316; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(scoopMineSys);
        msgHead.Write(scoopMineBuffStartTime);
        msgHead.Write(coinAndExpByBuff);
        msgHead.Write(coinAndExpByBuffOnFloor);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref scoopMineSys);
        msgHead.Read(inByteArray, inLen, ref scoopMineBuffStartTime);
        msgHead.Read(inByteArray, inLen, ref coinAndExpByBuff);
        msgHead.Read(inByteArray, inLen, ref coinAndExpByBuffOnFloor);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCSecurityInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_SECURITY_INFO;
    public const bool isTCP = true;
    public uint eventType;
    public MsgHead msgHead = new MsgHead();
    public GCSecurityInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(eventType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref eventType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCSelectEscortRst : MsgBase
{
    public const ushort wCmd = Constants.GC_SELECT_ESCORT_RST;
    public const bool isTCP = true;
    public uint rst;
    public bool isCrystalEscort;
    public uint escortId;
    public MsgHead msgHead = new MsgHead();
    public GCSelectEscortRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 29; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(isCrystalEscort);
        msgHead.Write(escortId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref isCrystalEscort);
        msgHead.Read(inByteArray, inLen, ref escortId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCServerGroupInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_SERVER_GROUP_INFO;
    public const bool isTCP = true;
    public uint groupID;
    public MsgHead msgHead = new MsgHead();
    public GCServerGroupInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(groupID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref groupID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCSkillUpgrade : MsgBase
{
    public const ushort wCmd = Constants.GC_SKILL_UPGRADE;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCSkillUpgrade()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCSoloCopyFightReportReq : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_SOLOCOPY_FIGHT_REPORT_REQ;
    public const bool isTCP = true;
    public uint reportOption;
    public uint needHurtInfoNum;
    public MsgHead msgHead = new MsgHead();
    public GCSoloCopyFightReportReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(reportOption);
        msgHead.Write(needHurtInfoNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref reportOption);
        msgHead.Read(inByteArray, inLen, ref needHurtInfoNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCStartEscortOrPlunderRst : MsgBase
{
    public const ushort wCmd = Constants.GC_START_ESCORT_OR_PLTNDER_RST;
    public const bool isTCP = true;
    public uint rst;
    public bool isEscort;
    public MsgHead msgHead = new MsgHead();
    public GCStartEscortOrPlunderRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rst);
        msgHead.Write(isEscort);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rst);
        msgHead.Read(inByteArray, inLen, ref isEscort);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCStartScoopMineRes : MsgBase
{
    public const ushort wCmd = Constants.GC_START_SCOOP_MINE_RES;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCStartScoopMineRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCSwapSkillRes : MsgBase
{
    public const ushort wCmd = Constants.GC_SWAP_SKILL_RST;
    public const bool isTCP = true;
    public uint result;
    public uint position_from;
    public uint skillID_from;
    public uint position_to;
    public uint skillID_to;
    public uint skillPage;
    public MsgHead msgHead = new MsgHead();
    public GCSwapSkillRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 44; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(position_from);
        msgHead.Write(skillID_from);
        msgHead.Write(position_to);
        msgHead.Write(skillID_to);
        msgHead.Write(skillPage);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref position_from);
        msgHead.Read(inByteArray, inLen, ref skillID_from);
        msgHead.Read(inByteArray, inLen, ref position_to);
        msgHead.Read(inByteArray, inLen, ref skillID_to);
        msgHead.Read(inByteArray, inLen, ref skillPage);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCSwitchSkillPageRst : MsgBase
{
    public const ushort wCmd = Constants.GC_EXPENSE_RST_OF_SWITCH_SKILL_PAGE;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCSwitchSkillPageRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCTimeAdjust : MsgBase
{
    public const ushort wCmd = Constants.GC_TIME_ADJUST;
    public const bool isTCP = true;
    public ushort adjustID;
    public uint srvTick;
    public MsgHead msgHead = new MsgHead();
    public GCTimeAdjust()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 26; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(adjustID);
        msgHead.Write(srvTick);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref adjustID);
        msgHead.Read(inByteArray, inLen, ref srvTick);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCTimeBiasInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_TIME_BIAS_INFO;
    public const bool isTCP = true;
    public uint srvTime;
    public uint srvTick;
    public MsgHead msgHead = new MsgHead();
    public GCTimeBiasInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(srvTime);
        msgHead.Write(srvTick);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref srvTime);
        msgHead.Read(inByteArray, inLen, ref srvTick);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCTitleInvalidNoti : MsgBase
{
    public const ushort wCmd = Constants.GC_TITLE_INVALID_NOTI;
    public const bool isTCP = true;
    public int titleID;
    public MsgHead msgHead = new MsgHead();
    public GCTitleInvalidNoti()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(titleID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref titleID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCTransInfoRst : MsgBase
{
    public const ushort wCmd = Constants.GC_TRANS_INFO;
    public const bool isTCP = true;
    public PlayerTransInfo playerTransInfo = new PlayerTransInfo();
    public MsgHead msgHead = new MsgHead();
    public GCTransInfoRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 344; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerTransInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerTransInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCTransOpRst : MsgBase
{
    public const ushort wCmd = Constants.GC_TRANS_EAT;
    public const bool isTCP = true;
    public uint opRst;
    public uint opType;
    public int illustionIndex;
    public uint illustionTypeID;
    public int postOpValue;
    public uint illustionSkillIndex;
    public MsgHead msgHead = new MsgHead();
    public GCTransOpRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 44; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(opRst);
        msgHead.Write(opType);
        msgHead.Write(illustionIndex);
        msgHead.Write(illustionTypeID);
        msgHead.Write(postOpValue);
        msgHead.Write(illustionSkillIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref opRst);
        msgHead.Read(inByteArray, inLen, ref opType);
        msgHead.Read(inByteArray, inLen, ref illustionIndex);
        msgHead.Read(inByteArray, inLen, ref illustionTypeID);
        msgHead.Read(inByteArray, inLen, ref postOpValue);
        msgHead.Read(inByteArray, inLen, ref illustionSkillIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCTransToIllusion : MsgBase
{
    public const ushort wCmd = Constants.GC_TRANS_TO_ILLUSION;
    public const bool isTCP = true;
    public uint opRst;
    public uint playerInsID;
    public uint transLastTime;
    public TransTgtInfo tgtMonsterInfo = new TransTgtInfo();
    public MsgHead msgHead = new MsgHead();
    public GCTransToIllusion()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 72; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(opRst);
        msgHead.Write(playerInsID);
        msgHead.Write(transLastTime);
        msgHead.Write(tgtMonsterInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref opRst);
        msgHead.Read(inByteArray, inLen, ref playerInsID);
        msgHead.Read(inByteArray, inLen, ref transLastTime);
        msgHead.Read(inByteArray, inLen, ref tgtMonsterInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCTssClientReportEndRst : MsgBase
{
    public const ushort wCmd = Constants.CG_TSS_CLIENT_REPORT_END_RST;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public GCTssClientReportEndRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCTssClientReportRst : MsgBase
{
    public const ushort wCmd = Constants.CG_TSS_CLIENT_REPORT_RST;
    public const bool isTCP = true;
    public byte[] data = new byte[256];
    public uint len;
    public MsgHead msgHead = new MsgHead();
    public GCTssClientReportRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 280; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(data);
        msgHead.Write(len);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref data);
        msgHead.Read(inByteArray, inLen, ref len);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUnequipSkillRes : MsgBase
{
    public const ushort wCmd = Constants.GC_UNEQUIP_SKILL_RST;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCUnequipSkillRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUnlockBagGrid : MsgBase
{
    public const ushort wCmd = Constants.GC_UNLOCK_BAG_GRID_RES;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCUnlockBagGrid()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUnlockSkill : MsgBase
{
    public const ushort wCmd = Constants.GC_UNLOCK_SKILL;
    public const bool isTCP = true;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCUnlockSkill()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUpdateMayaAttRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UPDATE_MAYAATT_RES;
    public const bool isTCP = true;
    public CacheAddMayaAtt cacheAddMayaAtt = new CacheAddMayaAtt();
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCUpdateMayaAttRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(cacheAddMayaAtt);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref cacheAddMayaAtt);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUpdatePlayerFightNum : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UPDATE_PLAYER_FIGHT_NUM;
    public const bool isTCP = true;
    public int curDisplayFightNum;
    public MsgHead msgHead = new MsgHead();
    public GCUpdatePlayerFightNum()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(curDisplayFightNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref curDisplayFightNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUpdateQualityRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_UPDATE_QUALITY_RES;
    public const bool isTCP = true;
    public uint limbGroup;
    public uint holeIdx;
    public uint quality;
    public uint result;
    public MsgHead msgHead = new MsgHead();
    public GCUpdateQualityRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(limbGroup);
        msgHead.Write(holeIdx);
        msgHead.Write(quality);
        msgHead.Write(result);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref limbGroup);
        msgHead.Read(inByteArray, inLen, ref holeIdx);
        msgHead.Read(inByteArray, inLen, ref quality);
        msgHead.Read(inByteArray, inLen, ref result);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUpgradeMyAstrology : MsgBase
{
    public const ushort wCmd = Constants.GC_UPGRADE_ASTROLOGY_LEVEL;
    public const bool isTCP = true;
    public uint result;
    public uint curDecNum;
    public MsgHead msgHead = new MsgHead();
    public GCUpgradeMyAstrology()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(result);
        msgHead.Write(curDecNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref result);
        msgHead.Read(inByteArray, inLen, ref curDecNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUseBloodBottleRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_USE_BLOODSLAUGHTER_BOTTLERES;
    public const bool isTCP = true;
    public bool isSuccess;
    public uint oriHp;
    public MsgHead msgHead = new MsgHead();
    public GCUseBloodBottleRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isSuccess);
        msgHead.Write(oriHp);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isSuccess);
        msgHead.Read(inByteArray, inLen, ref oriHp);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUseBloodConditionRes : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_USE_BLOODSLAUGHTER_CONRES;
    public const bool isTCP = true;
    public uint price;
    public MsgHead msgHead = new MsgHead();
    public GCUseBloodConditionRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(price);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref price);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUseGoldenHandRes : MsgBase
{
    public const ushort wCmd = Constants.GC_USE_SMASH_EGG_RST;
    public const bool isTCP = true;
    public uint loopNum;
    public GoldenHandResStruct[] resultList = new GoldenHandResStruct[10];
    public uint init;
    public uint remainUseNum;
    public MsgHead msgHead = new MsgHead();
    public GCUseGoldenHandRes()
    {
        for (int i = 0; i < 10; ++i)
            resultList[i] = new GoldenHandResStruct();
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 192; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(loopNum);
        msgHead.Write(resultList);
        msgHead.Write(init);
        msgHead.Write(remainUseNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref loopNum);
        msgHead.Read(inByteArray, inLen, ref resultList);
        msgHead.Read(inByteArray, inLen, ref init);
        msgHead.Read(inByteArray, inLen, ref remainUseNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUseItemResponse : MsgBase
{
    public const ushort wCmd = Constants.GC_MOBILE_USE_ITEM_RES;
    public const bool isTCP = true;
    public uint useResult;
    public MsgHead msgHead = new MsgHead();
    public GCUseItemResponse()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(useResult);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref useResult);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GCUseScoopMineBuffRes : MsgBase
{
    public const ushort wCmd = Constants.GC_USE_SCOOP_MINE_BUFF_RES;
    public const bool isTCP = true;
    public uint rstCode;
    public MsgHead msgHead = new MsgHead();
    public GCUseScoopMineBuffRes()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rstCode);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rstCode);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GC_Mobile_AskWorldBossQuestion : MsgBase
{
    public const ushort wCmd = Constants.GC_WORLD_BOSS_QUESTION;
    public const bool isTCP = true;
    public int questionId;
    public MsgHead msgHead = new MsgHead();
    public GC_Mobile_AskWorldBossQuestion()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(questionId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref questionId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GC_Mobile_BossBuyBuffRst : MsgBase
{
    public const ushort wCmd = Constants.GC_WORLD_BOSS_BUY_BUFF;
    public const bool isTCP = true;
    public uint responseCode;
    public int buffIndex;
    public int buffId;
    public MsgHead msgHead = new MsgHead();
    public GC_Mobile_BossBuyBuffRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(responseCode);
        msgHead.Write(buffIndex);
        msgHead.Write(buffId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref responseCode);
        msgHead.Read(inByteArray, inLen, ref buffIndex);
        msgHead.Read(inByteArray, inLen, ref buffId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GC_Mobile_BuffListInBossFighting : MsgBase
{
    public const ushort wCmd = Constants.GC_WORLD_BOSS_BUFF_INFO;
    public const bool isTCP = true;
    public int buff1TypeID;
    public int buff2TypeID;
    public MsgHead msgHead = new MsgHead();
    public GC_Mobile_BuffListInBossFighting()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(buff1TypeID);
        msgHead.Write(buff2TypeID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref buff1TypeID);
        msgHead.Read(inByteArray, inLen, ref buff2TypeID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GC_Mobile_GetWorldBossListRst : MsgBase
{
    public const ushort wCmd = Constants.GC_GET_WORLD_BOSS_LIST_RST;
    public const bool isTCP = true;
    public uint curOpenWorldBossId;
    public uint curOpenWorldBossState;
    public int leftEnterWorldBossCopySeconds;
    public uint[] arrayWorldBoss = new uint[10];
    public MsgHead msgHead = new MsgHead();
    public GC_Mobile_GetWorldBossListRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 72; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(curOpenWorldBossId);
        msgHead.Write(curOpenWorldBossState);
        msgHead.Write(leftEnterWorldBossCopySeconds);
        msgHead.Write(arrayWorldBoss);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref curOpenWorldBossId);
        msgHead.Read(inByteArray, inLen, ref curOpenWorldBossState);
        msgHead.Read(inByteArray, inLen, ref leftEnterWorldBossCopySeconds);
        msgHead.Read(inByteArray, inLen, ref arrayWorldBoss);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GC_Mobile_JoinWorldBossFightRst : MsgBase
{
    public const ushort wCmd = Constants.GC_JOIN_WORLD_BOSS_RST;
    public const bool isTCP = true;
    public uint responseCode;
    public uint worldBossId;
    public uint createBossLeftSeconds;
    public MsgHead msgHead = new MsgHead();
    public GC_Mobile_JoinWorldBossFightRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(responseCode);
        msgHead.Write(worldBossId);
        msgHead.Write(createBossLeftSeconds);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref responseCode);
        msgHead.Read(inByteArray, inLen, ref worldBossId);
        msgHead.Read(inByteArray, inLen, ref createBossLeftSeconds);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GC_Mobile_NoticeWorldBossPosInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_WORLD_BOSS_POS_INFO;
    public const bool isTCP = true;
    public int yAngle;
    public PosInMsg_CSharp pos = new PosInMsg_CSharp();
    public int bossInsId;
    public MsgHead msgHead = new MsgHead();
    public GC_Mobile_NoticeWorldBossPosInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 40; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(yAngle);
        msgHead.Write(pos);
        msgHead.Write(bossInsId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref yAngle);
        msgHead.Read(inByteArray, inLen, ref pos);
        msgHead.Read(inByteArray, inLen, ref bossInsId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GC_Mobile_SystemBroadcast : MsgBase
{
    public const ushort wCmd = Constants.GC_SYSTEM_BROADCAST;
    public const bool isTCP = true;
    public uint reasonType;
    public string arg0 = string.Empty;
    public string arg1 = string.Empty;
    public string arg2 = string.Empty;
    public string arg3 = string.Empty;
    public ulong sendTime;
    public MsgHead msgHead = new MsgHead();
    public GC_Mobile_SystemBroadcast()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 288; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(reasonType);
        msgHead.Write(64, arg0);
        msgHead.Write(64, arg1);
        msgHead.Write(64, arg2);
        msgHead.Write(64, arg3);
        msgHead.Write(sendTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref reasonType);
        msgHead.Read(inByteArray, inLen, 64, ref arg0);
        msgHead.Read(inByteArray, inLen, 64, ref arg1);
        msgHead.Read(inByteArray, inLen, 64, ref arg2);
        msgHead.Read(inByteArray, inLen, 64, ref arg3);
        msgHead.Read(inByteArray, inLen, ref sendTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GC_Mobile_WorldBossIssueSkill : MsgBase
{
    public const ushort wCmd = Constants.GC_WORLD_BOSS_ISSUE_SKILL;
    public const bool isTCP = true;
    public uint actorID;
    public uint skillId;
    public MsgHead msgHead = new MsgHead();
    public GC_Mobile_WorldBossIssueSkill()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(actorID);
        msgHead.Write(skillId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref actorID);
        msgHead.Read(inByteArray, inLen, ref skillId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class GC_Mobile_WorldBossWhirl : MsgBase
{
    public const ushort wCmd = Constants.GC_WORLD_BOSS_WHIRL;
    public const bool isTCP = true;
    public uint yAngle;
    public MsgHead msgHead = new MsgHead();
    public GC_Mobile_WorldBossWhirl()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(yAngle);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref yAngle);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

public class SCUdpInfo : MsgBase
{
    public const ushort wCmd = Constants.GC_UDP_INFO;
    public const bool isTCP = true;
    public uint udpSrvIP;
    public uint udpSrvPort;
    public uint udpSelfSrvID;
    public uint udpSelfCheckInfo;
    public MsgHead msgHead = new MsgHead();
    public SCUdpInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(udpSrvIP);
        msgHead.Write(udpSrvPort);
        msgHead.Write(udpSelfSrvID);
        msgHead.Write(udpSelfCheckInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref udpSrvIP);
        msgHead.Read(inByteArray, inLen, ref udpSrvPort);
        msgHead.Read(inByteArray, inLen, ref udpSelfSrvID);
        msgHead.Read(inByteArray, inLen, ref udpSelfCheckInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}
