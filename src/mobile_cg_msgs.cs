//////////////////////////////////////////////////////////////////
// Client requests of the mobile protocol, in the shape of global_client_msgs.cs.

public class CGAbandonTaskReq : MsgBase
{
    /// <summary>
    /// wCmd is a const, so the command number is fixed per class and can be read from the type
    /// without an instance. GetBytes passes it to SetHead along with the declared length.
    /// </summary>
    public const ushort wCmd = Constants.CG_ABANDON_TASK_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// All serialization of this request goes through this one MsgHead. GetBytes hands back its
    /// innerBuf, and FromByteArray fills it from incoming bytes.
    /// </summary>
    public MsgHead msgHead = new MsgHead();
    public CGAbandonTaskReq()
    {
        // Each construction calls IncKeyMsgSeq exactly once. Sending the same object again goes
        // through PrepareForResend, which calls PrepareResendSeqID instead, so constructing and
        // resending are not interchangeable.
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// Every request without fields declares 20. The others in this file declare 20 plus the packed
    /// byte sizes of their fields, for instance 28 for one ulong and 21 for one bool.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header takes this class's length and command before anything else; with no fields,
        // nothing is written after it.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // There is no body to parse, so reading stops after the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // FromByteArray returns true on every path, whatever HeadFromByte met in the bytes.
        return true;
    }
    /// <summary>
    /// Only the header's sequence ID is prepared again. No field of the object is touched, so a
    /// resend carries the same values as the first send.
    /// </summary>
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A header-only request of 20 bytes. Its command number is the only thing that sets it apart from
/// the other empty requests in this file, so the receiver can tell them apart by wCmd alone.
/// </summary>
public class CGAddActionPointByCrystal : MsgBase
{
    public const ushort wCmd = Constants.CG_ADD_ACTION_POINT_BY_CRYSTAL;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGAddActionPointByCrystal()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// Stays at 20 because there is nothing to add. A new field would have to be counted here,
    /// written after SetHead and read after HeadFromByte at the same position, or the length and
    /// layout would disagree.
    /// </summary>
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

/// <summary>
/// Same body as CGAddActionPointByCrystal; the two differ only in wCmd, so they cannot be told
/// apart by their length.
/// </summary>
public class CGAddActionPointTiming : MsgBase
{
    public const ushort wCmd = Constants.CG_ADD_ACTION_POINT_TIMING;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGAddActionPointTiming()
    {
        // This runs when the object is built, whether or not it is ever sent, so build one
        // instance per request rather than spare ones.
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

/// <summary>
/// Header-only: the request is carried by its command alone, with no count or other value in the
/// body.
/// </summary>
public class CGAddDiceCountReq : MsgBase
{
    public const ushort wCmd = Constants.CG_ADD_DICE_COUNT_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGAddDiceCountReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Setting the header is the whole of serialization here, and the buffer returned is
        // msgHead's innerBuf as SetHead left it.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // With no body, the header is all FromByteArray has to read before it reports true.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Carries one 8-byte target ID after the header. CGDelFriendReq and CGGetFriendDetailInfoReq have
/// the identical layout and differ only in wCmd.
/// </summary>
public class CGAddFriendReq : MsgBase
{
    public const ushort wCmd = Constants.CG_ADD_FRIEND_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Unsigned 64 bits, so the full range 0 to 18446744073709551615 fits; it takes 8 bytes on the
    /// wire.
    /// </summary>
    public ulong targetId;
    public MsgHead msgHead = new MsgHead();
    public CGAddFriendReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 for the header plus 8 for the ulong targetId.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // targetId is the only field, so it follows the header directly, and FromByteArray reads
        // it from the same place.
        msgHead.Write(targetId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // Read takes no offset of its own, so it relies on running after HeadFromByte, in the
        // order GetBytes wrote the fields.
        msgHead.Read(inByteArray, inLen, ref targetId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One bool after the header, which the wire form counts as a single byte.
/// </summary>
public class CGAddPvpChallengeNum : MsgBase
{
    public const ushort wCmd = Constants.CG_ADD_PVP_CHALLENGE_NUM;
    public const bool isTCP = true;
    public bool ingroupOrCross;
    public MsgHead msgHead = new MsgHead();
    public CGAddPvpChallengeNum()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 21 = 20 + 1: the sum shows the bool is not padded to a wider size.
    /// </summary>
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The flag is the whole body, and both of its values produce a 21-byte message.
        msgHead.Write(ingroupOrCross);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref ingroupOrCross);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// An 8-byte ID followed by a 1-byte flag, in that order on the wire.
/// </summary>
public class CGAgreeFriendReq : MsgBase
{
    public const ushort wCmd = Constants.CG_AGREE_FRIEND_REQ;
    public const bool isTCP = true;
    public ulong targetId;
    public bool isagree;
    public MsgHead msgHead = new MsgHead();
    public CGAgreeFriendReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 29 = 20 + 8 (targetId) + 1 (isagree). The fields are packed, with no padding after the bool.
    /// </summary>
    public override ushort GetMsgLen() { return 29; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(targetId);
        // Written after targetId. Swapping these two Write calls without swapping the Reads in
        // FromByteArray would misread both fields, since their widths differ.
        msgHead.Write(isagree);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref targetId);
        msgHead.Read(inByteArray, inLen, ref isagree);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Sends one receipt string in a fixed 256-byte slot, so the message length never depends on the
/// receipt's actual length.
/// </summary>
public class CGAppStorePayReceipt : MsgBase
{
    public const ushort wCmd = Constants.CG_APP_STORE_PAY_RECEIPT;
    public const bool isTCP = true;
    /// <summary>
    /// Starts as the empty string rather than null, so the field has a value before any caller sets
    /// one.
    /// </summary>
    public string receipt = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public CGAppStorePayReceipt()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 276 = 20 + 256: the receipt slot is counted at its full width whatever the text length.
    /// </summary>
    public override ushort GetMsgLen() { return 276; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The width 256 appears here, in the matching Read and inside GetMsgLen. Changing one
        // without the others breaks their agreement.
        msgHead.Write(256, receipt);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 256, ref receipt);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One byte of card ID after the header.
/// </summary>
public class CGBeforeRechargeNoti : MsgBase
{
    public const ushort wCmd = Constants.CG_BEFORE_RECHARGE_NOTI;
    public const bool isTCP = true;
    /// <summary>
    /// A byte, so only card IDs 0 to 255 can be carried; a wider ID would need a wider field and a
    /// new length.
    /// </summary>
    public byte cardID;
    public MsgHead msgHead = new MsgHead();
    public CGBeforeRechargeNoti()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 21 = 20 + 1 for cardID.
    /// </summary>
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(cardID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref cardID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes. CGBloodyCastleStartMatchReq below has the same form, so cancelling and
/// starting a match differ only in wCmd.
/// </summary>
public class CGBloodyCastleCancelMatchReq : MsgBase
{
    public const ushort wCmd = Constants.CG_BLOODY_CASTLE_CANCEL_MATCH_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGBloodyCastleCancelMatchReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count, so the declared length equals the bare header's 20.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Nothing past the header is parsed, and the method reports true afterwards in every case.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Another header-only request of 20 bytes; the command alone says what is asked.
/// </summary>
public class CGBloodyCastleForceGetRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_BLOODY_CASTLE_FORCE_GET_REWARD_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGBloodyCastleForceGetRewardReq()
    {
        // Construction calls IncKeyMsgSeq once, while a resend of the same object calls
        // PrepareResendSeqID instead; keep one object per logical request.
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

/// <summary>
/// Same body as the cancel request above: nothing but the header, with its own wCmd.
/// </summary>
public class CGBloodyCastleStartMatchReq : MsgBase
{
    public const ushort wCmd = Constants.CG_BLOODY_CASTLE_START_MATCH_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGBloodyCastleStartMatchReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 20 means the header and nothing else; any parameter added to this request must also be added
    /// to this number.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    /// <summary>
    /// Reading back needs nothing beyond the header.
    /// </summary>
    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Carries one 4-byte unsigned attID.
/// </summary>
public class CGBlueBuyRedCrystalReq : MsgBase
{
    public const ushort wCmd = Constants.CG_BLUE_BUY_RED_CRYSTAL_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Unsigned 32 bits, 0 to 4294967295, written as 4 bytes.
    /// </summary>
    public uint attID;
    public MsgHead msgHead = new MsgHead();
    public CGBlueBuyRedCrystalReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4 for attID.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(attID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // attID is read from the one position GetBytes wrote it to, straight after the header.
        msgHead.Read(inByteArray, inLen, ref attID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes. Whatever status the name mentions is not part of the body this class
/// sends; the command number is all it carries.
/// </summary>
public class CGBroadcastWorldBossStatus : MsgBase
{
    public const ushort wCmd = Constants.CG_BROADCAST_WORLD_BOSS_STATUS;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGBroadcastWorldBossStatus()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows the header.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is parsed, and true is returned whatever it contains.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only request of 20 bytes.
/// </summary>
public class CGBuffInfoOfUnionReq : MsgBase
{
    /// <summary>
    /// The constant's name (CG_MOBILE_GET_BUFF_OF_UNION_REQ) does not follow the class name, so
    /// search for this constant rather than the class name when matching the request to a handler.
    /// </summary>
    public const ushort wCmd = Constants.CG_MOBILE_GET_BUFF_OF_UNION_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGBuffInfoOfUnionReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // With no body, SetHead is the whole of GetBytes.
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

/// <summary>
/// One uint escortId after the header.
/// </summary>
public class CGCancelSelectEscortReq : MsgBase
{
    public const ushort wCmd = Constants.CG_CANCEL_SELECT_ESCORT_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Unsigned, 4 bytes, so IDs 0 to 4294967295.
    /// </summary>
    public uint escortId;
    public MsgHead msgHead = new MsgHead();
    public CGCancelSelectEscortReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4 for escortId.
    /// </summary>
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
        // The single Read mirrors the single Write in GetBytes.
        msgHead.Read(inByteArray, inLen, ref escortId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes: the list it asks for is named only by its command.
/// </summary>
public class CGCarnivalGetTaskListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_CARNIVAL_GET_TASK_LIST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGCarnivalGetTaskListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone makes up the message.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // There is no body for FromByteArray to read, so it stops after the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint completeFloor after the header, the same layout as CGCompleteFloorReq. Only wCmd
/// separates the two, so swapping one class for the other changes the command and nothing else.
/// </summary>
public class CGChallengeTowerReq : MsgBase
{
    public const ushort wCmd = Constants.CG_CHALLENGE_TOWER_REQ;
    public const bool isTCP = true;
    public uint completeFloor;
    public MsgHead msgHead = new MsgHead();
    public CGChallengeTowerReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(completeFloor);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // The field is read back from the place GetBytes wrote it.
        msgHead.Read(inByteArray, inLen, ref completeFloor);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// The longest field list in this file: two names, two IDs, text and a trailing CliChatInfo. All of
/// them sit in fixed-size slots, so the message length does not vary with the text.
/// </summary>
public class CGChat : MsgBase
{
    public const ushort wCmd = Constants.CG_CHAT;
    public const bool isTCP = true;
    /// <summary>
    /// 26-byte slot, like tgtName. The width appears in both GetBytes and FromByteArray, and the
    /// two must stay equal.
    /// </summary>
    public string srcName = string.Empty;
    public ulong srcRoleUID;
    /// <summary>
    /// One byte, so levels 0 to 255.
    /// </summary>
    public byte vipLevel;
    public string tgtName = string.Empty;
    public ulong tgtRoleUID;
    public uint extInfo;
    public int chatType;
    /// <summary>
    /// Fixed 128-byte slot. Longer text cannot make the message longer, because GetMsgLen is a
    /// constant.
    /// </summary>
    public string chatCont = string.Empty;
    public ulong sendTime;
    public int chatAdditionType;
    /// <summary>
    /// Its size is not stated here; the declared length leaves 45 bytes for it, as traced at
    /// GetMsgLen.
    /// </summary>
    public CliChatInfo cliChatInfo = new CliChatInfo();
    public MsgHead msgHead = new MsgHead();
    public CGChat()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 282 = 20 + 26 (srcName) + 8 + 1 + 26 (tgtName) + 8 + 4 + 4 + 128 (chatCont) + 8 + 4 = 237,
    /// so 45 of the 282 bytes remain for cliChatInfo.
    /// </summary>
    public override ushort GetMsgLen() { return 282; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // Fields go out in declaration order, and FromByteArray mirrors it line for line. A new
        // field has to be added in both places at the same position and counted in GetMsgLen.
        msgHead.Write(26, srcName);
        msgHead.Write(srcRoleUID);
        msgHead.Write(vipLevel);
        msgHead.Write(26, tgtName);
        msgHead.Write(tgtRoleUID);
        msgHead.Write(extInfo);
        msgHead.Write(chatType);
        msgHead.Write(128, chatCont);
        msgHead.Write(sendTime);
        msgHead.Write(chatAdditionType);
        msgHead.Write(cliChatInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // Widths match GetBytes: 26 for each name, 128 for the text.
        msgHead.Read(inByteArray, inLen, 26, ref srcName);
        msgHead.Read(inByteArray, inLen, ref srcRoleUID);
        msgHead.Read(inByteArray, inLen, ref vipLevel);
        msgHead.Read(inByteArray, inLen, 26, ref tgtName);
        msgHead.Read(inByteArray, inLen, ref tgtRoleUID);
        msgHead.Read(inByteArray, inLen, ref extInfo);
        msgHead.Read(inByteArray, inLen, ref chatType);
        msgHead.Read(inByteArray, inLen, 128, ref chatCont);
        msgHead.Read(inByteArray, inLen, ref sendTime);
        msgHead.Read(inByteArray, inLen, ref chatAdditionType);
        // cliChatInfo is read last, matching its last place in GetBytes.
        msgHead.Read(inByteArray, inLen, ref cliChatInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes. The request names no bag or slot, so whatever is cleaned is decided by
/// the command alone.
/// </summary>
public class CGCleanBagNewReq : MsgBase
{
    public const ushort wCmd = Constants.CG_CLEAN_BAG_NEW_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGCleanBagNewReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing is written past the header.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is parsed.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A header-only notice of 20 bytes.
/// </summary>
public class CGClientPlayerInitComplete : MsgBase
{
    public const ushort wCmd = Constants.CG_CLIENT_PLAYER_INIT_COMPLETE;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGClientPlayerInitComplete()
    {
        // As with every request here, building the object makes the sequence call, so one instance
        // should stand for one notice.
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
        // No fields follow, so the header is all there is to read.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Wraps one ClientSpace structure after the header.
/// </summary>
public class CGClientSpaceSaveReq : MsgBase
{
    public const ushort wCmd = Constants.CG_CLIENT_SPACE_SAVE_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Created with the request, so it is never null unless a caller replaces it.
    /// </summary>
    public ClientSpace cliData = new ClientSpace();
    public MsgHead msgHead = new MsgHead();
    public CGClientSpaceSaveReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 84 = 20 + 64, so the declared length counts 64 bytes for cliData.
    /// </summary>
    public override ushort GetMsgLen() { return 84; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The whole structure is handed to Write as one field, right after the header.
        msgHead.Write(cliData);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // Read into the same field GetBytes wrote from, with no other field before or after it.
        msgHead.Read(inByteArray, inLen, ref cliData);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint completeFloor after the header, 24 bytes, the same layout as CGChallengeTowerReq.
/// </summary>
public class CGCompleteFloorReq : MsgBase
{
    public const ushort wCmd = Constants.CG_COMPLETE_FLOOR_REQ;
    public const bool isTCP = true;
    public uint completeFloor;
    public MsgHead msgHead = new MsgHead();
    public CGCompleteFloorReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4 for completeFloor.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The only field, written right after SetHead.
        msgHead.Write(completeFloor);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref completeFloor);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes; no task ID is sent with it.
/// </summary>
public class CGCompleteTaskRNReq : MsgBase
{
    public const ushort wCmd = Constants.CG_COMPLETE_TASK_RN_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGCompleteTaskRNReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Serialization ends with the header.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // The method reads the header and returns true; there is no body to check.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// An operation code and two arguments, each 4 bytes wide.
/// </summary>
public class CGCrossBattlePlayerOpReq : MsgBase
{
    public const ushort wCmd = Constants.CG_CROSS_BATTLE_PLAYER_OP_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Signed, while opArg and opArg2 are unsigned; all three are 4 bytes.
    /// </summary>
    public int opType;
    public uint opArg;
    public uint opArg2;
    public MsgHead msgHead = new MsgHead();
    public CGCrossBattlePlayerOpReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 32 = 20 + 4 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // Written as opType, opArg, opArg2, and FromByteArray reads them in that same order; the
        // two args are not interchangeable on the wire.
        msgHead.Write(opType);
        msgHead.Write(opArg);
        msgHead.Write(opArg2);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref opType);
        msgHead.Read(inByteArray, inLen, ref opArg);
        msgHead.Read(inByteArray, inLen, ref opArg2);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only status query, 20 bytes.
/// </summary>
public class CGCrossBattleStatusReq : MsgBase
{
    public const ushort wCmd = Constants.CG_CROSS_BATTLE_STATUS_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGCrossBattleStatusReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header is the whole message.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Nothing follows the header to be read.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Three scalars and a position after the header.
/// </summary>
public class CGCrystalGatherOpReq : MsgBase
{
    public const ushort wCmd = Constants.CG_CRYSTAL_GATHER_OP_REQ;
    public const bool isTCP = true;
    public uint opTgtID;
    public uint opType;
    /// <summary>
    /// One byte, sitting between the 4-byte opType and curPos with no padding.
    /// </summary>
    public byte opTgtMode;
    /// <summary>
    /// This position type is counted as 12 bytes here, in CGMobileCopyMoveInfoCheckRst and in
    /// CGMobileIncopyCustomMsg.
    /// </summary>
    public PosInMsg_CSharp curPos = new PosInMsg_CSharp();
    public MsgHead msgHead = new MsgHead();
    public CGCrystalGatherOpReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 41 = 20 + 4 (opTgtID) + 4 (opType) + 1 (opTgtMode) + 12 (curPos).
    /// </summary>
    public override ushort GetMsgLen() { return 41; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(opTgtID);
        msgHead.Write(opType);
        msgHead.Write(opTgtMode);
        // curPos is written last, after the one-byte mode, and read last in FromByteArray.
        msgHead.Write(curPos);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref opTgtID);
        msgHead.Read(inByteArray, inLen, ref opType);
        msgHead.Read(inByteArray, inLen, ref opTgtMode);
        msgHead.Read(inByteArray, inLen, ref curPos);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One ulong targetId, 28 bytes: the same layout as CGAddFriendReq, with only wCmd to tell them
/// apart.
/// </summary>
public class CGDelFriendReq : MsgBase
{
    public const ushort wCmd = Constants.CG_DEL_FRIEND_REQ;
    public const bool isTCP = true;
    public ulong targetId;
    public MsgHead msgHead = new MsgHead();
    public CGDelFriendReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 8.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The ID follows the header directly.
        msgHead.Write(targetId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref targetId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes; the request carries nothing but its command.
/// </summary>
public class CGDiceReq : MsgBase
{
    public const ushort wCmd = Constants.CG_DICE_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGDiceReq()
    {
        // The sequence call happens once per object, at construction.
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
        // The header is the only thing read back.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A level index and a flag after the header.
/// </summary>
public class CGEnterAbyssLevelReq : MsgBase
{
    public const ushort wCmd = Constants.CG_ENTER_ABYSS_LEVEL_REQ;
    public const bool isTCP = true;
    public uint levelIndex;
    /// <summary>
    /// One byte after the 4-byte levelIndex.
    /// </summary>
    public bool addBuff;
    public MsgHead msgHead = new MsgHead();
    public CGEnterAbyssLevelReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 25 = 20 + 4 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(levelIndex);
        // Written after levelIndex and read after it too; reversing only one side would mix up the
        // two fields.
        msgHead.Write(addBuff);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref levelIndex);
        msgHead.Read(inByteArray, inLen, ref addBuff);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes; the request carries nothing past the header.
/// </summary>
public class CGEscortUseInvincibleReq : MsgBase
{
    public const ushort wCmd = Constants.CG_ESCORT_USE_INVINCIBLE_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGEscortUseInvincibleReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// Stays at 20 since the body is empty.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is parsed.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One 2-byte activityID after the header; CGRevPurcharseItem has the same field and length.
/// </summary>
public class CGExeMobileExchangeItemReq : MsgBase
{
    public const ushort wCmd = Constants.CG_EXE_MOBILE_EXCHANGE_ITEM_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Unsigned 16 bits, so IDs 0 to 65535.
    /// </summary>
    public ushort activityID;
    public MsgHead msgHead = new MsgHead();
    public CGExeMobileExchangeItemReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 22 = 20 + 2.
    /// </summary>
    public override ushort GetMsgLen() { return 22; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(activityID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref activityID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// An array of union IDs after the header, one element long.
/// </summary>
public class CGFindUnionNameByUnionIDReq : MsgBase
{
    public const ushort wCmd = Constants.CG_FIND_UNION_NAME_BY_UNION_ID_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// A one-element array. GetMsgLen counts exactly 4 bytes for it, so a longer array would no
    /// longer match the 24 declared.
    /// </summary>
    public uint[] unionIDList = new uint[1];
    public MsgHead msgHead = new MsgHead();
    public CGFindUnionNameByUnionIDReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 1 × 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(unionIDList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // Read by ref into unionIDList, the same field GetBytes wrote from.
        msgHead.Read(inByteArray, inLen, ref unionIDList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetAbyssLevelReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_ABYSS_LEVEL_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetAbyssLevelReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No level index is counted, so the request is the bare header; compare
    /// CGGetAbyssLevelRewardReq, which adds one.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // SetHead is all of GetBytes.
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

/// <summary>
/// One uint levelIndex after the header.
/// </summary>
public class CGGetAbyssLevelRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_ABYSS_LEVEL_REWARD_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Same name and width as the levelIndex of CGEnterAbyssLevelReq and CGPassAbyssLevelReq, where
    /// it is also the first field.
    /// </summary>
    public uint levelIndex;
    public MsgHead msgHead = new MsgHead();
    public CGGetAbyssLevelRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(levelIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref levelIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only status query, 20 bytes.
/// </summary>
public class CGGetAddActionPointStatusReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_ADD_ACTION_POINT_STATUS_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetAddActionPointStatusReq()
    {
        // Construction alone makes the sequence call; reuse the object through PrepareForResend if
        // it must go again.
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing after the header.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetBloodyCastleInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_BLOODY_CASTLE_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetBloodyCastleInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // The header is all there is to read.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes, unlike CGBlueBuyRedCrystalReq, which adds a 4-byte attID.
/// </summary>
public class CGGetBlueBuyRedCrystalInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_BLUE_BUY_RED_CRYSTAL_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetBlueBuyRedCrystalInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is parsed.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetBranchTaskReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_BRANCH_TASK_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetBranchTaskReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length; a parameter added here must be counted in this number too.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // No body to read.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes; the list is named by its command alone.
/// </summary>
public class CGGetCanBePlunderListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_CAN_BE_PLUNDER_LIST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetCanBePlunderListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Nothing past the header is read.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetDailyTaskListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_DAILY_TASK_LIST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetDailyTaskListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows SetHead.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is parsed, and true follows whatever it contains.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One ulong targetId, 28 bytes, the same layout as the add and delete friend requests.
/// </summary>
public class CGGetFriendDetailInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_FRIEND_DETAIL_INFO_REQ;
    public const bool isTCP = true;
    public ulong targetId;
    public MsgHead msgHead = new MsgHead();
    public CGGetFriendDetailInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 8.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(targetId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // The only field, read from the position right after the header.
        msgHead.Read(inByteArray, inLen, ref targetId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetFriendListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_FRIEND_LIST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetFriendListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows the header.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetFriendRecvAPInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_FRIEND_RECV_AP_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetFriendRecvAPInfoReq()
    {
        // The sequence call runs once per instance, at construction.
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
        // Only the header is parsed.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint ID_Config after the header.
/// </summary>
public class CGGetLoginSevenGiftReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_LOGIN_SEVEN_GIFT_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Unsigned, 4 bytes: 0 to 4294967295.
    /// </summary>
    public uint ID_Config;
    public MsgHead msgHead = new MsgHead();
    public CGGetLoginSevenGiftReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // Written right after SetHead and read right after HeadFromByte.
        msgHead.Write(ID_Config);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref ID_Config);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only status query, 20 bytes, unlike CGGetLoginSevenGiftReq, which adds ID_Config.
/// </summary>
public class CGGetLoginSevenGiftStatusReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_LOGIN_SEVEN_GIFT_STATUS_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetLoginSevenGiftStatusReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is read.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Two flags after the header, one byte each.
/// </summary>
public class CGGetMineRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_MINE_REWARD_REQ;
    public const bool isTCP = true;
    public bool getGeneralReward;
    public bool consumeCrystal;
    public MsgHead msgHead = new MsgHead();
    public CGGetMineRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 22 = 20 + 1 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 22; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(getGeneralReward);
        // consumeCrystal follows getGeneralReward, and the Reads keep this order; swapping only
        // one side would swap the two flags' meanings.
        msgHead.Write(consumeCrystal);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref getGeneralReward);
        msgHead.Read(inByteArray, inLen, ref consumeCrystal);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A signed task value and an unsigned config ID, 4 bytes each.
/// </summary>
public class CGGetOperateOtherActionGiftReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_OPERATE_OTHER_ACTION_GIFT_REQ;
    public const bool isTCP = true;
    public int task;
    public uint ID_Config;
    public MsgHead msgHead = new MsgHead();
    public CGGetOperateOtherActionGiftReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(task);
        // ID_Config goes after task, and FromByteArray reads them in the same order.
        msgHead.Write(ID_Config);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref task);
        msgHead.Read(inByteArray, inLen, ref ID_Config);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetOperationActionTaskInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_OPERATION_ACTION_TASK_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetOperationActionTaskInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows the header.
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

/// <summary>
/// One uint playerLevel after the header.
/// </summary>
public class CGGetOtherPlayerInfoInMC : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_OTHER_PLAYER_INFO_IN_MC;
    public const bool isTCP = true;
    public uint playerLevel;
    public MsgHead msgHead = new MsgHead();
    public CGGetOtherPlayerInfoInMC()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerLevel);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // Read from the single position GetBytes filled.
        msgHead.Read(inByteArray, inLen, ref playerLevel);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetPlayerLevelStateReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_PLAYER_LEVEL_STATE_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetPlayerLevelStateReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // SetHead is all of GetBytes.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is read.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// An 8-byte owner ID followed by a 26-byte owner name.
/// </summary>
public class CGGetPlunderEscortInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_PLUNDER_ESCORT_INFO_REQ;
    public const bool isTCP = true;
    public ulong escortOwnerId;
    /// <summary>
    /// Empty rather than null at construction, and written in a 26-byte slot.
    /// </summary>
    public string escortOwnerName = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public CGGetPlunderEscortInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 54 = 20 + 8 + 26.
    /// </summary>
    public override ushort GetMsgLen() { return 54; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(escortOwnerId);
        // Width 26, the same as the Read below and the name slots in CGChat.
        msgHead.Write(26, escortOwnerName);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref escortOwnerId);
        msgHead.Read(inByteArray, inLen, 26, ref escortOwnerName);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetPurcharseLimitItem : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_PURCHARSE_LIMIT_ITEM;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetPurcharseLimitItem()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetRandGridAwardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_RAND_GRID_AWARD_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetRandGridAwardReq()
    {
        // Built once per request; the constructor's sequence call is not repeated on resend.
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
        // No body to parse.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One bool after the header.
/// </summary>
public class CGGetRechargeListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_RECHARGE_LIST_REQ;
    public const bool isTCP = true;
    public bool isios;
    public MsgHead msgHead = new MsgHead();
    public CGGetRechargeListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 21 = 20 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The flag is the whole body.
        msgHead.Write(isios);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isios);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetRechargeSysInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_RECHARGE_SYS_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetRechargeSysInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetRewardToReachLevelInfo : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_REWARD_TO_REACH_LEVEL_INFO;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetRewardToReachLevelInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows SetHead.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is read.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes; it names no escort, so the command alone says what is wanted.
/// </summary>
public class CGGetSelfEscortInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_SELF_ESCORT_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetSelfEscortInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows SetHead.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is parsed.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetSignDailySysInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_SIGN_DAILY_SYS_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetSignDailySysInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // No body.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetSignGiftReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_SIGN_GIFT_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetSignGiftReq()
    {
        // The sequence call runs at construction, once per instance.
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetTaskGiftForDailytaskReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_TASK_GIFT_FOR_DAILYTASK_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetTaskGiftForDailytaskReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing past the header.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGetTowerInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_TOWER_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGetTowerInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// One uint round after the header.
/// </summary>
public class CGGetValuableBoxInDailyBoxReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GET_VALUABLE_BOX_IN_DAILY_BOX_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Unsigned, 4 bytes.
    /// </summary>
    public uint round;
    public MsgHead msgHead = new MsgHead();
    public CGGetValuableBoxInDailyBoxReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(round);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref round);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint after the header.
/// </summary>
public class CGGoldenHallInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GOLDEN_HALL_INFO_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Four bytes wide; the 24 declared in GetMsgLen counts it as a uint.
    /// </summary>
    public uint selfRoleUID;
    public MsgHead msgHead = new MsgHead();
    public CGGoldenHallInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(selfRoleUID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref selfRoleUID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGGoldenHallThunderInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GOLDEN_HALL_THUNDER_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGoldenHallThunderInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Header-only, 20 bytes, the same form as CGGoldenHallThunderInfoReq above with a different wCmd.
/// </summary>
public class CGGoldenHallUseThunderReq : MsgBase
{
    public const ushort wCmd = Constants.CG_GOLDEN_HALL_USE_THUNDER_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGGoldenHallUseThunderReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Three uints after the header.
/// </summary>
public class CGIncopyKillTaskMonsterReq : MsgBase
{
    public const ushort wCmd = Constants.CG_INCOPY_KILL_TASK_MONSTER_REQ;
    public const bool isTCP = true;
    public uint taskTypeID;
    public uint monsterTypeID;
    public uint monsterInsID;
    public MsgHead msgHead = new MsgHead();
    public CGIncopyKillTaskMonsterReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 32 = 20 + 4 × 3.
    /// </summary>
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The order is taskTypeID, monsterTypeID, monsterInsID, mirrored by FromByteArray; all
        // three are the same width, so a swap would pass silently with the wrong values.
        msgHead.Write(taskTypeID);
        msgHead.Write(monsterTypeID);
        msgHead.Write(monsterInsID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref taskTypeID);
        msgHead.Read(inByteArray, inLen, ref monsterTypeID);
        msgHead.Read(inByteArray, inLen, ref monsterInsID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Two uints after the header.
/// </summary>
public class CGIncopyMoneyExpGainReq : MsgBase
{
    public const ushort wCmd = Constants.CG_INCOPY_MONEY_EXP_GAIN_REQ;
    public const bool isTCP = true;
    public uint moneyNum;
    public uint expNum;
    public MsgHead msgHead = new MsgHead();
    public CGIncopyMoneyExpGainReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(moneyNum);
        // expNum goes after moneyNum, and the Reads follow the same order; both are 4 bytes, so a
        // one-sided swap would not change the length.
        msgHead.Write(expNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref moneyNum);
        msgHead.Read(inByteArray, inLen, ref expNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint extraInfo after the header.
/// </summary>
public class CGIngroupPvpCurStatusReq : MsgBase
{
    public const ushort wCmd = Constants.CG_INGROUP_PVP_CUR_STATUS_REQ;
    public const bool isTCP = true;
    public uint extraInfo;
    public MsgHead msgHead = new MsgHead();
    public CGIngroupPvpCurStatusReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(extraInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // The only field, read where GetBytes wrote it.
        msgHead.Read(inByteArray, inLen, ref extraInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A signed region and a one-byte slot.
/// </summary>
public class CGItemCastReq : MsgBase
{
    public const ushort wCmd = Constants.CG_ITEM_CAST_REQ;
    public const bool isTCP = true;
    public int region;
    /// <summary>
    /// One byte, so slots 0 to 255.
    /// </summary>
    public byte slot;
    public MsgHead msgHead = new MsgHead();
    public CGItemCastReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 25 = 20 + 4 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(region);
        // The slot goes after the region, and FromByteArray reads them in the same order.
        msgHead.Write(slot);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref region);
        msgHead.Read(inByteArray, inLen, ref slot);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint after the header, 24 bytes.
/// </summary>
public class CGKeepAlive : MsgBase
{
    public const ushort wCmd = Constants.CG_KEEP_ALIVE;
    public const bool isTCP = true;
    /// <summary>
    /// The only body field, written whatever value it holds, 0 included.
    /// </summary>
    public uint keepAliveInfo;
    public MsgHead msgHead = new MsgHead();
    public CGKeepAlive()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(keepAliveInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref keepAliveInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobile5StarReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE5_STAR_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobile5StarReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// One signed int id after the header.
/// </summary>
public class CGMobileAchievementGetRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ACHIEVEMENT_GET_REWARD_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Signed, so negative values are representable; it is 4 bytes either way.
    /// </summary>
    public int id;
    public MsgHead msgHead = new MsgHead();
    public CGMobileAchievementGetRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(id);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref id);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileAchievementListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ACHIEVEMENT_LIST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileAchievementListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is parsed.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes, differing from CGMobileAchievementListReq above only in wCmd.
/// </summary>
public class CGMobileAchievementParamListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ACHIEVEMENT_PARAM_LIST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileAchievementParamListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Only the header.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileAddFullTowerEnergyReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ADD_FULL_TOWER_ENERGY_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileAddFullTowerEnergyReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileArtifactRankUpReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ARTIFACT_RANK_UP_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileArtifactRankUpReq()
    {
        // Construction makes the sequence call once.
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // No body.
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

/// <summary>
/// A signed signet type and an unsigned exp amount.
/// </summary>
public class CGMobileArtifactSignetAddExpReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ARTIFACT_SIGNET_ADD_EXP_REQ;
    public const bool isTCP = true;
    public int signetType;
    public uint exp;
    public MsgHead msgHead = new MsgHead();
    public CGMobileArtifactSignetAddExpReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(signetType);
        // exp goes after signetType, and the Reads keep that order.
        msgHead.Write(exp);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref signetType);
        msgHead.Read(inByteArray, inLen, ref exp);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Three 2-byte element IDs.
/// </summary>
public class CGMobileArtifactSignetCompoundReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ARTIFACT_SIGNET_COMPOUND_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Unsigned 16 bits each: 0 to 65535.
    /// </summary>
    public ushort elementID1;
    public ushort elementID2;
    public ushort elementID3;
    public MsgHead msgHead = new MsgHead();
    public CGMobileArtifactSignetCompoundReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 26 = 20 + 2 × 3.
    /// </summary>
    public override ushort GetMsgLen() { return 26; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // Written as elementID1, elementID2, elementID3, and the Reads follow the same order.
        msgHead.Write(elementID1);
        msgHead.Write(elementID2);
        msgHead.Write(elementID3);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref elementID1);
        msgHead.Read(inByteArray, inLen, ref elementID2);
        msgHead.Read(inByteArray, inLen, ref elementID3);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Two ushorts, an int and a bool.
/// </summary>
public class CGMobileArtifactSignetEquipElementReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ARTIFACT_SIGNET_EQUIP_ELEMENT_REQ;
    public const bool isTCP = true;
    public ushort elementPos;
    public ushort elementID;
    public int signetType;
    public bool isUnEquip;
    public MsgHead msgHead = new MsgHead();
    public CGMobileArtifactSignetEquipElementReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 29 = 20 + 2 + 2 + 4 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 29; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // Position comes before ID, and both come before signetType; FromByteArray reads in this
        // order.
        msgHead.Write(elementPos);
        msgHead.Write(elementID);
        msgHead.Write(signetType);
        // The flag is last, one byte with no padding after it.
        msgHead.Write(isUnEquip);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref elementPos);
        msgHead.Read(inByteArray, inLen, ref elementID);
        msgHead.Read(inByteArray, inLen, ref signetType);
        msgHead.Read(inByteArray, inLen, ref isUnEquip);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileArtifactUpReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ARTIFACT_UP_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileArtifactUpReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Four uints after the header.
/// </summary>
public class CGMobileBossQTEResult : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_BOSS_QTE_RESULT;
    public const bool isTCP = true;
    public uint bossInsID;
    public uint bossTypeID;
    public uint qteResult;
    public uint qteScritchScreenTimes;
    public MsgHead msgHead = new MsgHead();
    public CGMobileBossQTEResult()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 36 = 20 + 4 × 4.
    /// </summary>
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The order is bossInsID, bossTypeID, qteResult, qteScritchScreenTimes, mirrored in
        // FromByteArray.
        msgHead.Write(bossInsID);
        msgHead.Write(bossTypeID);
        msgHead.Write(qteResult);
        msgHead.Write(qteScritchScreenTimes);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref bossInsID);
        msgHead.Read(inByteArray, inLen, ref bossTypeID);
        msgHead.Read(inByteArray, inLen, ref qteResult);
        msgHead.Read(inByteArray, inLen, ref qteScritchScreenTimes);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Two uints and a flag.
/// </summary>
public class CGMobileBuyMallGoodsReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_BUY_MALL_GOODS_REQ;
    public const bool isTCP = true;
    public uint goodsId;
    public uint goodsCount;
    public bool autoBuyGoods;
    public MsgHead msgHead = new MsgHead();
    public CGMobileBuyMallGoodsReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 29 = 20 + 4 + 4 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 29; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(goodsId);
        msgHead.Write(goodsCount);
        // The flag goes last, after both counts.
        msgHead.Write(autoBuyGoods);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref goodsId);
        msgHead.Read(inByteArray, inLen, ref goodsCount);
        msgHead.Read(inByteArray, inLen, ref autoBuyGoods);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Two uints and a 32-byte string.
/// </summary>
public class CGMobileCliNotifyEventReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_CLI_NOTIFY_EVENT_REQ;
    public const bool isTCP = true;
    public uint eventType;
    public uint eventMark;
    /// <summary>
    /// Empty at construction, and sent in a fixed 32-byte slot.
    /// </summary>
    public string eventParam = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public CGMobileCliNotifyEventReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 60 = 20 + 4 + 4 + 32.
    /// </summary>
    public override ushort GetMsgLen() { return 60; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(eventType);
        msgHead.Write(eventMark);
        // Width 32, matching the Read and the count in GetMsgLen.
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

/// <summary>
/// Five uints and a byte.
/// </summary>
public class CGMobileCopyBossDie : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_COPY_BOSS_DIE;
    public const bool isTCP = true;
    public uint bossInsID;
    public uint bossTypeID;
    public uint killerInsID;
    /// <summary>
    /// One byte placed between two uints, with no padding on either side.
    /// </summary>
    public byte killerPlayerOrMonster;
    public uint killerTypeID;
    public uint beDebuffedTotal;
    public MsgHead msgHead = new MsgHead();
    public CGMobileCopyBossDie()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 41 = 20 + 4 + 4 + 4 + 1 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 41; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(bossInsID);
        msgHead.Write(bossTypeID);
        msgHead.Write(killerInsID);
        // The one-byte field sits in the middle of the body, so every field after it depends on it
        // staying one byte wide.
        msgHead.Write(killerPlayerOrMonster);
        msgHead.Write(killerTypeID);
        msgHead.Write(beDebuffedTotal);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref bossInsID);
        msgHead.Read(inByteArray, inLen, ref bossTypeID);
        msgHead.Read(inByteArray, inLen, ref killerInsID);
        msgHead.Read(inByteArray, inLen, ref killerPlayerOrMonster);
        msgHead.Read(inByteArray, inLen, ref killerTypeID);
        msgHead.Read(inByteArray, inLen, ref beDebuffedTotal);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint map ID.
/// </summary>
public class CGMobileCopyLoadingComplete : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_COPY_LOADING_COMPLETE;
    public const bool isTCP = true;
    public uint tgtMapID;
    public MsgHead msgHead = new MsgHead();
    public CGMobileCopyLoadingComplete()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(tgtMapID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // The only field, read right after the header.
        msgHead.Read(inByteArray, inLen, ref tgtMapID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Two positions, a player ID, an index and a result.
/// </summary>
public class CGMobileCopyMoveInfoCheckRst : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_COPY_MOVE_INFO_CHECK_RST;
    public const bool isTCP = true;
    /// <summary>
    /// Twelve bytes each for startPos and endPos, by the count in GetMsgLen.
    /// </summary>
    public PosInMsg_CSharp startPos = new PosInMsg_CSharp();
    public PosInMsg_CSharp endPos = new PosInMsg_CSharp();
    public ulong toCheckPlayerID;
    public uint toCheckIndex;
    public uint checkResult;
    public MsgHead msgHead = new MsgHead();
    public CGMobileCopyMoveInfoCheckRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 60 = 20 + 12 + 12 + 8 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 60; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The two positions go first, start before end, and FromByteArray keeps that order.
        msgHead.Write(startPos);
        msgHead.Write(endPos);
        msgHead.Write(toCheckPlayerID);
        msgHead.Write(toCheckIndex);
        msgHead.Write(checkResult);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref startPos);
        msgHead.Read(inByteArray, inLen, ref endPos);
        msgHead.Read(inByteArray, inLen, ref toCheckPlayerID);
        msgHead.Read(inByteArray, inLen, ref toCheckIndex);
        msgHead.Read(inByteArray, inLen, ref checkResult);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Who died and who killed, each as an instance ID, a one-byte kind and a type ID, plus a debuff
/// total.
/// </summary>
public class CGMobileCopyObjDie : MsgBase
{
    /// <summary>
    /// C#'s default numbering makes Player 0, Monster 1 and Pet 2 in EBeKilledType, and EKillerType
    /// numbers its members the same way.
    /// </summary>
    public enum EBeKilledType { Player, Monster, Pet }
    public enum EKillerType { Player, Monster, Pet }
    public const ushort wCmd = Constants.CG_MOBILE_COPY_OBJ_DIE;
    public const bool isTCP = true;
    public uint beKilledInsID;
    /// <summary>
    /// A byte, wide enough for any of those three values.
    /// </summary>
    public byte beKilledPlayerOrMonster;
    public uint beKilledTypeID;
    public uint killerInsID;
    public byte killerPlayerOrMonster;
    public uint killerTypeID;
    public uint beDebuffedTotal;
    public MsgHead msgHead = new MsgHead();
    public CGMobileCopyObjDie()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 42 = 20 + 4 + 1 + 4 + 4 + 1 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 42; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The killed side goes first, then the killer, then beDebuffedTotal; both kind bytes sit
        // between 4-byte IDs with no padding.
        msgHead.Write(beKilledInsID);
        msgHead.Write(beKilledPlayerOrMonster);
        msgHead.Write(beKilledTypeID);
        msgHead.Write(killerInsID);
        msgHead.Write(killerPlayerOrMonster);
        msgHead.Write(killerTypeID);
        msgHead.Write(beDebuffedTotal);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref beKilledInsID);
        msgHead.Read(inByteArray, inLen, ref beKilledPlayerOrMonster);
        msgHead.Read(inByteArray, inLen, ref beKilledTypeID);
        msgHead.Read(inByteArray, inLen, ref killerInsID);
        msgHead.Read(inByteArray, inLen, ref killerPlayerOrMonster);
        msgHead.Read(inByteArray, inLen, ref killerTypeID);
        msgHead.Read(inByteArray, inLen, ref beDebuffedTotal);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileCopyPlayerRagePointReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_COPY_PLAYER_RAGE_POINT_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileCopyPlayerRagePointReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// A signed rebirth type and an unsigned coin count.
/// </summary>
public class CGMobileCopyRebirth : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_COPY_REBIRTH;
    public const bool isTCP = true;
    public int rebirthType;
    public uint useReviveCoinNum;
    public MsgHead msgHead = new MsgHead();
    public CGMobileCopyRebirth()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rebirthType);
        // The coin count goes after the type.
        msgHead.Write(useReviveCoinNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rebirthType);
        msgHead.Read(inByteArray, inLen, ref useReviveCoinNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Two uints after the header.
/// </summary>
public class CGMobileCopySweepReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_COPY_SWEEP_REQ;
    public const bool isTCP = true;
    public uint levelTypeID;
    public uint stoneUsed;
    public MsgHead msgHead = new MsgHead();
    public CGMobileCopySweepReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(levelTypeID);
        // stoneUsed follows levelTypeID, as the Reads expect.
        msgHead.Write(stoneUsed);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref levelTypeID);
        msgHead.Read(inByteArray, inLen, ref stoneUsed);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Eleven fields, mostly one-byte flags, packed back to back.
/// </summary>
public class CGMobileCopyTeamReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_COPY_TEAM_REQ;
    public const bool isTCP = true;
    public uint copyTypeID;
    public byte reqType;
    public bool isSolo;
    public bool isReconnEnterCopy;
    public bool isInviteStrongRobot;
    public uint willingToUseStone;
    public bool isInviteMode;
    public bool isAcceptInvite;
    public uint inviteCopyTeamID;
    public int copyDiffcult;
    public byte crystalGatherLine;
    public MsgHead msgHead = new MsgHead();
    public CGMobileCopyTeamReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 43 = 20 + 4 (copyTypeID) + 1 (reqType) + 1 + 1 + 1 (three flags) + 4 (willingToUseStone) + 1
    /// + 1 (two flags) + 4 (inviteCopyTeamID) + 4 (copyDiffcult) + 1 (crystalGatherLine).
    /// </summary>
    public override ushort GetMsgLen() { return 43; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The order here is the wire order. Four one-byte fields sit between copyTypeID and
        // willingToUseStone, so inserting a field anywhere shifts everything after it.
        msgHead.Write(copyTypeID);
        msgHead.Write(reqType);
        msgHead.Write(isSolo);
        msgHead.Write(isReconnEnterCopy);
        msgHead.Write(isInviteStrongRobot);
        msgHead.Write(willingToUseStone);
        msgHead.Write(isInviteMode);
        msgHead.Write(isAcceptInvite);
        msgHead.Write(inviteCopyTeamID);
        msgHead.Write(copyDiffcult);
        msgHead.Write(crystalGatherLine);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref copyTypeID);
        msgHead.Read(inByteArray, inLen, ref reqType);
        msgHead.Read(inByteArray, inLen, ref isSolo);
        msgHead.Read(inByteArray, inLen, ref isReconnEnterCopy);
        msgHead.Read(inByteArray, inLen, ref isInviteStrongRobot);
        msgHead.Read(inByteArray, inLen, ref willingToUseStone);
        msgHead.Read(inByteArray, inLen, ref isInviteMode);
        msgHead.Read(inByteArray, inLen, ref isAcceptInvite);
        msgHead.Read(inByteArray, inLen, ref inviteCopyTeamID);
        msgHead.Read(inByteArray, inLen, ref copyDiffcult);
        // crystalGatherLine is read last, matching its last place in GetBytes.
        msgHead.Read(inByteArray, inLen, ref crystalGatherLine);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A union name in a fixed 26-byte slot.
/// </summary>
public class CGMobileCreateUnionReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_CREATE_UNION_REQ;
    public const bool isTCP = true;
    public string unionName = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public CGMobileCreateUnionReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 46 = 20 + 26.
    /// </summary>
    public override ushort GetMsgLen() { return 46; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // Width 26, the same as the other name fields in this file.
        msgHead.Write(26, unionName);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 26, ref unionName);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileDevilSquareBuyTimesReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_DEVIL_SQUARE_BUY_TIMES_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileDevilSquareBuyTimesReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileDevilSquareForceGetRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_DEVIL_SQUARE_FORCE_GET_REWARD_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileDevilSquareForceGetRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // SetHead is all of GetBytes.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is read.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileDevilSquareSyncMonsterReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_DEVIL_SQUARE_SYNC_MONSTER_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileDevilSquareSyncMonsterReq()
    {
        // Construction makes the sequence call once per object.
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// A signed box type and a one-byte count.
/// </summary>
public class CGMobileDrawGoldenHallBoxReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_DRAW_GOLDEN_HALL_BOX_REQ;
    public const bool isTCP = true;
    public int boxType;
    /// <summary>
    /// One byte, so at most 255 per request.
    /// </summary>
    public byte requestNum;
    public MsgHead msgHead = new MsgHead();
    public CGMobileDrawGoldenHallBoxReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 25 = 20 + 4 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(boxType);
        msgHead.Write(requestNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref boxType);
        msgHead.Read(inByteArray, inLen, ref requestNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileElemenBagReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ELEMEN_BAG_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileElemenBagReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// Header-only, 20 bytes, unlike CGExeMobileExchangeItemReq, which adds an activityID.
/// </summary>
public class CGMobileExchangeItemReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_EXCHANGE_ITEM_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileExchangeItemReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header is parsed.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileFightingDefeatRateReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_FIGHTING_DEFEAT_RATE_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileFightingDefeatRateReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint page index.
/// </summary>
public class CGMobileFightingRankListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_FIGHTING_RANK_LIST_REQ;
    public const bool isTCP = true;
    public uint pageIndex;
    public MsgHead msgHead = new MsgHead();
    public CGMobileFightingRankListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4. The same page field and length appear in the level, union list and union rank
    /// list requests.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(pageIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint after the header.
/// </summary>
public class CGMobileFightingSelfRankReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_FIGHTING_SELF_RANK_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Despite its name it is written and read like any field, and the 24 declared bytes count it.
    /// </summary>
    public uint unusedArg;
    public MsgHead msgHead = new MsgHead();
    public CGMobileFightingSelfRankReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(unusedArg);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref unusedArg);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint roleRank after the header.
/// </summary>
public class CGMobileFightingTargetInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_FIGHTING_TARGET_INFO_REQ;
    public const bool isTCP = true;
    public uint roleRank;
    public MsgHead msgHead = new MsgHead();
    public CGMobileFightingTargetInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4, the same layout as CGMobileLevelRankListTargetInfoReq.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(roleRank);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref roleRank);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileGetArtifactInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_GET_ARTIFACT_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileGetArtifactInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileGetDevilSquareInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_GET_DEVIL_SQUARE_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileGetDevilSquareInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // SetHead is all of GetBytes.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileGetGoldTreeInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_GET_GOLD_TREE_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileGetGoldTreeInfoReq()
    {
        // The sequence call runs at construction.
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileGetOnlineRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_GET_ONLINE_REWARD_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileGetOnlineRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // No body.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One bool after the header.
/// </summary>
public class CGMobileGetOtherShopListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_GET_OTHER_SHOP_LIST_REQ;
    public const bool isTCP = true;
    public bool clientFlag;
    public MsgHead msgHead = new MsgHead();
    public CGMobileGetOtherShopListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 21 = 20 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The flag is the whole body.
        msgHead.Write(clientFlag);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref clientFlag);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A shop ID, a flag and a fixed list of ten shop IDs.
/// </summary>
public class CGMobileGetShopDetailInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_GET_SHOP_DETAIL_INFO_REQ;
    public const bool isTCP = true;
    public uint nShopId;
    public bool singleShop;
    /// <summary>
    /// Ten elements, all counted in GetMsgLen. Every slot is written, whether it holds a shop ID or
    /// 0, and an array of another length would not match the 65 declared.
    /// </summary>
    public uint[] shopList = new uint[10];
    public MsgHead msgHead = new MsgHead();
    public CGMobileGetShopDetailInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 65 = 20 + 4 (nShopId) + 1 (singleShop) + 10 × 4 (shopList).
    /// </summary>
    public override ushort GetMsgLen() { return 65; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(nShopId);
        msgHead.Write(singleShop);
        // The list follows the one-byte flag directly, with no padding, as the count in GetMsgLen
        // shows.
        msgHead.Write(shopList);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref nShopId);
        msgHead.Read(inByteArray, inLen, ref singleShop);
        msgHead.Read(inByteArray, inLen, ref shopList);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileGetSupplicationReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_GET_SUPPLICATION_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileGetSupplicationReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// One uint goldTreeID.
/// </summary>
public class CGMobileGoldTreeBuyReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_GOLD_TREE_BUY_REQ;
    public const bool isTCP = true;
    public uint goldTreeID;
    public MsgHead msgHead = new MsgHead();
    public CGMobileGoldTreeBuyReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(goldTreeID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // Read right after the header.
        msgHead.Read(inByteArray, inLen, ref goldTreeID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileGoldenHallBoxBaseInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_GOLDEN_HALL_BOX_BASE_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileGoldenHallBoxBaseInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// One uint guideID.
/// </summary>
public class CGMobileGuideFinish : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_GUIDE_FINISH;
    public const bool isTCP = true;
    public uint guideID;
    public MsgHead msgHead = new MsgHead();
    public CGMobileGuideFinish()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(guideID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // The only field, read where it was written.
        msgHead.Read(inByteArray, inLen, ref guideID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// An attacker ID and one MobileHurtInfo.
/// </summary>
public class CGMobileHurtInfo : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_HURT_INFO;
    public const bool isTCP = true;
    public uint attackerID;
    /// <summary>
    /// Counted as 20 bytes, the same size CGMobileHurtInfoArray gives each of its four entries.
    /// </summary>
    public MobileHurtInfo hurtInfo = new MobileHurtInfo();
    public MsgHead msgHead = new MsgHead();
    public CGMobileHurtInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 44 = 20 + 4 + 20.
    /// </summary>
    public override ushort GetMsgLen() { return 44; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(attackerID);
        // The structure follows the attacker ID.
        msgHead.Write(hurtInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref attackerID);
        msgHead.Read(inByteArray, inLen, ref hurtInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// An attacker ID, a count and four fixed MobileHurtInfo slots.
/// </summary>
public class CGMobileHurtInfoArray : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_HURT_INFO_ARRAY;
    public const bool isTCP = true;
    public uint attackerID;
    /// <summary>
    /// Sent as its own value; all four slots of arrHurtInfo are written whatever it holds.
    /// </summary>
    public uint hurtInfoNum;
    /// <summary>
    /// Exactly four, matching the loop in the constructor and the 108 declared.
    /// </summary>
    public MobileHurtInfo[] arrHurtInfo = new MobileHurtInfo[4];
    public MsgHead msgHead = new MsgHead();
    public CGMobileHurtInfoArray()
    {
        // Fills every slot first, so no slot is null when the object is new.
        for (int i = 0; i < 4; ++i)
            arrHurtInfo[i] = new MobileHurtInfo();
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 108 = 20 + 4 + 4 + 4 × 20.
    /// </summary>
    public override ushort GetMsgLen() { return 108; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(attackerID);
        msgHead.Write(hurtInfoNum);
        msgHead.Write(arrHurtInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref attackerID);
        msgHead.Read(inByteArray, inLen, ref hurtInfoNum);
        msgHead.Read(inByteArray, inLen, ref arrHurtInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A message type, four custom arguments and two positions, interleaved.
/// </summary>
public class CGMobileIncopyCustomMsg : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_INCOPY_CUSTOM_MSG;
    public const bool isTCP = true;
    public uint cliMsgType;
    public uint customArg1;
    public uint customArg2;
    public uint customArg3;
    public PosInMsg_CSharp srcPos = new PosInMsg_CSharp();
    /// <summary>
    /// Written between srcPos and tgtPos, not with the other three arguments; GetBytes and
    /// FromByteArray fix that order.
    /// </summary>
    public uint customArg4;
    public PosInMsg_CSharp tgtPos = new PosInMsg_CSharp();
    public MsgHead msgHead = new MsgHead();
    public CGMobileIncopyCustomMsg()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 64 = 20 + 4 × 4 + 12 (srcPos) + 4 (customArg4) + 12 (tgtPos).
    /// </summary>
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileItemUpRewardInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ITEM_UP_REWARD_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileItemUpRewardInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// A monster's type and instance IDs with ten fixed AttackInfo entries.
/// </summary>
public class CGMobileKillProcedure : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_KILL_PROCEDURE;
    public const bool isTCP = true;
    public uint monsterTypeID;
    public uint monsterInsID;
    /// <summary>
    /// Ten slots, each created in the constructor and all written on every send.
    /// </summary>
    public AttackInfo[] atkInfo = new AttackInfo[10];
    public MsgHead msgHead = new MsgHead();
    public CGMobileKillProcedure()
    {
        // Runs before IncKeyMsgSeq, so every slot holds a fresh AttackInfo when the object is new.
        for (int i = 0; i < 10; ++i)
            atkInfo[i] = new AttackInfo();
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 188 = 20 + 4 + 4 + 10 × 16, so each AttackInfo is counted as 16 bytes.
    /// </summary>
    public override ushort GetMsgLen() { return 188; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(monsterTypeID);
        msgHead.Write(monsterInsID);
        msgHead.Write(atkInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref monsterTypeID);
        msgHead.Read(inByteArray, inLen, ref monsterInsID);
        msgHead.Read(inByteArray, inLen, ref atkInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileKindomBossInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_KINDOM_BOSS_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileKindomBossInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// One uint curMapID.
/// </summary>
public class CGMobileLeaveCopyReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_LEAVE_COPY_REQ;
    public const bool isTCP = true;
    public uint curMapID;
    public MsgHead msgHead = new MsgHead();
    public CGMobileLeaveCopyReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(curMapID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        // Read right after the header.
        msgHead.Read(inByteArray, inLen, ref curMapID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint pageIndex, 24 bytes, the same layout as the other page requests.
/// </summary>
public class CGMobileLevelRankListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_LEVEL_RANK_LIST_REQ;
    public const bool isTCP = true;
    public uint pageIndex;
    public MsgHead msgHead = new MsgHead();
    public CGMobileLevelRankListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(pageIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint roleRank, the same layout as CGMobileFightingTargetInfoReq.
/// </summary>
public class CGMobileLevelRankListTargetInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_LEVEL_RANK_LIST_TARGET_INFO_REQ;
    public const bool isTCP = true;
    public uint roleRank;
    public MsgHead msgHead = new MsgHead();
    public CGMobileLevelRankListTargetInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(roleRank);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref roleRank);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileLockChatLeftTimeReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_LOCK_CHAT_LEFT_TIME_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileLockChatLeftTimeReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// A new name in a 26-byte slot, the same form as CGMobileCreateUnionReq and
/// CGMobileUnionSearchReq.
/// </summary>
public class CGMobileModifyShopNameReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_MODIFY_SHOP_NAME_REQ;
    public const bool isTCP = true;
    public string newName = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public CGMobileModifyShopNameReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 46 = 20 + 26.
    /// </summary>
    public override ushort GetMsgLen() { return 46; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // Width 26, matching the Read in FromByteArray.
        msgHead.Write(26, newName);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 26, ref newName);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A single MobileMoveInfo after the header.
/// </summary>
public class CGMobileMoveInfo : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_MOVE_INFO;
    public const bool isTCP = true;
    /// <summary>
    /// Counted as 16 bytes, as in the two skill requests that also carry one.
    /// </summary>
    public MobileMoveInfo moveInfo = new MobileMoveInfo();
    public MsgHead msgHead = new MsgHead();
    public CGMobileMoveInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 36 = 20 + 16.
    /// </summary>
    public override ushort GetMsgLen() { return 36; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(moveInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref moveInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One signed rankListType.
/// </summary>
public class CGMobileNewRankListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_NEW_RANK_LIST_REQ;
    public const bool isTCP = true;
    public int rankListType;
    public MsgHead msgHead = new MsgHead();
    public CGMobileNewRankListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rankListType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rankListType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Two signed ints.
/// </summary>
public class CGMobileNormalAttackCompleteRpt : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_NORMAL_ATTACK_COMPLETE_RPT;
    public const bool isTCP = true;
    public int normalAttackIndex;
    public int curTimes;
    public MsgHead msgHead = new MsgHead();
    public CGMobileNormalAttackCompleteRpt()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(normalAttackIndex);
        // curTimes goes after normalAttackIndex, in both methods.
        msgHead.Write(curTimes);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref normalAttackIndex);
        msgHead.Read(inByteArray, inLen, ref curTimes);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileOpenConsignmentReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_OPEN_CONSIGNMENT_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileOpenConsignmentReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Three uints: an operation, a pet index and a fighting index.
/// </summary>
public class CGMobilePetBaseReq : MsgBase
{
    // The operations its answer (GCMobilePetBaseRst) serves, in the order its handler names them.
    public enum EOperateType { Fighting, Evolution }
    public const ushort wCmd = Constants.CG_MOBILE_PET_BASE_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// C#'s default numbering makes EOperateType.Fighting 0 and Evolution 1; the field itself is a
    /// plain uint.
    /// </summary>
    public uint operateType;
    public uint petIndex;
    public uint fightingIndex;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePetBaseReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 32 = 20 + 4 × 3.
    /// </summary>
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The order is operateType, petIndex, fightingIndex, mirrored by FromByteArray.
        msgHead.Write(operateType);
        msgHead.Write(petIndex);
        msgHead.Write(fightingIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref operateType);
        msgHead.Read(inByteArray, inLen, ref petIndex);
        msgHead.Read(inByteArray, inLen, ref fightingIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobilePetInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PET_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePetInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// A pet index and a soul type.
/// </summary>
public class CGMobilePetLevelupReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PET_LEVEL_UP_REQ;
    public const bool isTCP = true;
    public uint petIndex;
    public uint soulType;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePetLevelupReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(petIndex);
        // soulType follows petIndex.
        msgHead.Write(soulType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref petIndex);
        msgHead.Read(inByteArray, inLen, ref soulType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint soulType, 24 bytes. The draw, plunder match, start and quick plunder requests share
/// this exact layout.
/// </summary>
public class CGMobilePetSoulCompositeReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PET_SOUL_COMPOSITE_REQ;
    public const bool isTCP = true;
    public uint soulType;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePetSoulCompositeReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(soulType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref soulType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint soulType, 24 bytes; only wCmd separates it from its siblings.
/// </summary>
public class CGMobilePetSoulDrawReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PET_SOUL_DRAW_REQ;
    public const bool isTCP = true;
    public uint soulType;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePetSoulDrawReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(soulType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref soulType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint soulType.
/// </summary>
public class CGMobilePetSoulPlunderMatchReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PET_SOUL_PLUNDER_MATCH_REQ;
    public const bool isTCP = true;
    public uint soulType;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePetSoulPlunderMatchReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(soulType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref soulType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint roleIndex rather than a soul type, still 24 bytes.
/// </summary>
public class CGMobilePetSoulPlunderReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PET_SOUL_PLUNDER_REQ;
    public const bool isTCP = true;
    public uint roleIndex;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePetSoulPlunderReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(roleIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref roleIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint soulType.
/// </summary>
public class CGMobilePetSoulStartReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PET_SOUL_START_REQ;
    public const bool isTCP = true;
    public uint soulType;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePetSoulStartReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(soulType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref soulType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint globalEventId.
/// </summary>
public class CGMobilePickGlobalRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PICK_GLOBAL_REWARD_REQ;
    public const bool isTCP = true;
    public uint globalEventId;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePickGlobalRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(globalEventId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref globalEventId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint rewardId.
/// </summary>
public class CGMobilePickItemUpRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PICK_ITEM_UP_REWARD_REQ;
    public const bool isTCP = true;
    public uint rewardId;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePickItemUpRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rewardId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rewardId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Two signed ints.
/// </summary>
public class CGMobilePvpGetPrizeReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PVP_GET_PRIZE_REQ;
    public const bool isTCP = true;
    public int rankSection;
    public int crossGroupOrInGroup;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePvpGetPrizeReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rankSection);
        // crossGroupOrInGroup is written after rankSection, and the Reads follow.
        msgHead.Write(crossGroupOrInGroup);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rankSection);
        msgHead.Read(inByteArray, inLen, ref crossGroupOrInGroup);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobilePvpInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PVP_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePvpInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// One signed rankSection, the same type as in CGMobilePvpGetPrizeReq.
/// </summary>
public class CGMobilePvpRankListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_PVP_RANK_LIST_REQ;
    public const bool isTCP = true;
    public int rankSection;
    public MsgHead msgHead = new MsgHead();
    public CGMobilePvpRankListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rankSection);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rankSection);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileQualifyingBaseInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUALIFYING_BASE_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQualifyingBaseInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileQualifyingChallengeRecordReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUALIFYING_CHALLENGE_RECORD_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQualifyingChallengeRecordReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // SetHead is all of GetBytes.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// An 8-byte player ID and a 4-byte target type.
/// </summary>
public class CGMobileQualifyingChallengeReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUALIFYING_CHALLENGE_REQ;
    public const bool isTCP = true;
    public ulong playerId;
    public uint targetType;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQualifyingChallengeReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 32 = 20 + 8 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(playerId);
        // targetType follows the 8-byte ID.
        msgHead.Write(targetType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerId);
        msgHead.Read(inByteArray, inLen, ref targetType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileQualifyingMatchChallengeTargetReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUALIFYING_MATCH_CHALLENGE_TARGET_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQualifyingMatchChallengeTargetReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileQualifyingPickRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUALIFYING_PICK_REWARD_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQualifyingPickRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // No body.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileQualifyingPrayReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUALIFYING_PRAY_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQualifyingPrayReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileQualifyingRankListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUALIFYING_RANK_LIST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQualifyingRankListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // SetHead is all of GetBytes.
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A flag, a rank, an 8-byte role UID and a robot data ID.
/// </summary>
public class CGMobileQualifyingRankListRoleInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUALIFYING_RANK_LIST_ROLE_INFO_REQ;
    public const bool isTCP = true;
    public bool isRankListItem;
    public uint rank;
    public ulong roleUID;
    public uint robotDataId;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQualifyingRankListRoleInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 37 = 20 + 1 + 4 + 8 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 37; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The flag goes first with no padding after it; the order here and in FromByteArray must
        // stay the same.
        msgHead.Write(isRankListItem);
        msgHead.Write(rank);
        msgHead.Write(roleUID);
        msgHead.Write(robotDataId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isRankListItem);
        msgHead.Read(inByteArray, inLen, ref rank);
        msgHead.Read(inByteArray, inLen, ref roleUID);
        msgHead.Read(inByteArray, inLen, ref robotDataId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileQualifyingResetChallengeCDReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUALIFYING_RESET_CHALLENGE_CD_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQualifyingResetChallengeCDReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileQualifyingResetLeftCountReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUALIFYING_RESET_LEFT_COUNT_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQualifyingResetLeftCountReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A 4-byte rank index, then an 8-byte role UID.
/// </summary>
public class CGMobileQualifyingWorshipReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUALIFYING_WORSHIP_REQ;
    public const bool isTCP = true;
    public uint rankIndex;
    public ulong targetRoleUID;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQualifyingWorshipReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 32 = 20 + 4 + 8.
    /// </summary>
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rankIndex);
        // The UID follows the index.
        msgHead.Write(targetRoleUID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rankIndex);
        msgHead.Read(inByteArray, inLen, ref targetRoleUID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileQueryGlobalEventReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUERY_GLOBAL_EVENT_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQueryGlobalEventReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileQueryOnlineRewardStateReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_QUERY_ONLINE_REWARD_STATE_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileQueryOnlineRewardStateReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A 2-byte region ID and a flag.
/// </summary>
public class CGMobileRegionEndReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_REGION_END_REQ;
    public const bool isTCP = true;
    public ushort rgnID;
    public bool resendFlag;
    public MsgHead msgHead = new MsgHead();
    public CGMobileRegionEndReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 23 = 20 + 2 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 23; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rgnID);
        // The flag travels in the body. PrepareForResend does not change it, so a resent object
        // keeps whatever value it had.
        msgHead.Write(resendFlag);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rgnID);
        msgHead.Read(inByteArray, inLen, ref resendFlag);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileReopenSupplicationReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_REOPEN_SUPPLICATION_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileReopenSupplicationReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileResetBloodBottlePriceReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_RESET_BLOOD_BOTTLE_PRICE_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileResetBloodBottlePriceReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // No body.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Two one-byte fields.
/// </summary>
public class CGMobileRoleActiveTitleReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ROLE_ACTIVE_TITLE_REQ;
    public const bool isTCP = true;
    public byte titleID;
    /// <summary>
    /// A byte rather than a bool, though the wire size is the same one byte.
    /// </summary>
    public byte isActive;
    public MsgHead msgHead = new MsgHead();
    public CGMobileRoleActiveTitleReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 22 = 20 + 1 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 22; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(titleID);
        msgHead.Write(isActive);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref titleID);
        msgHead.Read(inByteArray, inLen, ref isActive);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileRoleTitleListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_ROLE_TITLE_LIST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileRoleTitleListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileSelfUnionInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_SELF_UNION_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileSelfUnionInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Free text in a fixed 128-byte slot.
/// </summary>
public class CGMobileSendFeedBackReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_SEND_FEED_BACK_REQ;
    public const bool isTCP = true;
    public string content = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public CGMobileSendFeedBackReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 148 = 20 + 128.
    /// </summary>
    public override ushort GetMsgLen() { return 148; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // Width 128, the same as chatCont in CGChat.
        msgHead.Write(128, content);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 128, ref content);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A shop ID, an item index, an item type and count, and a crystal total.
/// </summary>
public class CGMobileShopBuyItemReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_SHOP_BUY_ITEM_REQ;
    public const bool isTCP = true;
    public uint shopId;
    public byte itemIndex;
    public ushort itemType;
    public ushort itemNum;
    public uint totalCrystal;
    public MsgHead msgHead = new MsgHead();
    public CGMobileShopBuyItemReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 33 = 20 + 4 + 1 + 2 + 2 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 33; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(shopId);
        // One byte between the 4-byte shopId and two 2-byte fields, packed with no padding.
        msgHead.Write(itemIndex);
        msgHead.Write(itemType);
        msgHead.Write(itemNum);
        msgHead.Write(totalCrystal);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref shopId);
        msgHead.Read(inByteArray, inLen, ref itemIndex);
        msgHead.Read(inByteArray, inLen, ref itemType);
        msgHead.Read(inByteArray, inLen, ref itemNum);
        msgHead.Read(inByteArray, inLen, ref totalCrystal);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A flag, a bag type, a slot, a count, a shop index and a price.
/// </summary>
public class CGMobileShopItemOnOffReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_SHOP_ITEM_ON_OFF_REQ;
    public const bool isTCP = true;
    public bool isOn;
    public int bagType;
    public byte slot;
    public ushort itemCount;
    public byte shopIdx;
    public uint price;
    public MsgHead msgHead = new MsgHead();
    public CGMobileShopItemOnOffReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 33 = 20 + 1 + 4 + 1 + 2 + 1 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 33; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // isOn leads the body; the six fields go out and come back in this order.
        msgHead.Write(isOn);
        msgHead.Write(bagType);
        msgHead.Write(slot);
        msgHead.Write(itemCount);
        msgHead.Write(shopIdx);
        msgHead.Write(price);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isOn);
        msgHead.Read(inByteArray, inLen, ref bagType);
        msgHead.Read(inByteArray, inLen, ref slot);
        msgHead.Read(inByteArray, inLen, ref itemCount);
        msgHead.Read(inByteArray, inLen, ref shopIdx);
        msgHead.Read(inByteArray, inLen, ref price);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A one-byte index and a 4-byte price.
/// </summary>
public class CGMobileShopItemRestartReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_SHOP_ITEM_RESTART_REQ;
    public const bool isTCP = true;
    public byte itemIndex;
    public uint price;
    public MsgHead msgHead = new MsgHead();
    public CGMobileShopItemRestartReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 25 = 20 + 1 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(itemIndex);
        // The price follows the index.
        msgHead.Write(price);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref itemIndex);
        msgHead.Read(inByteArray, inLen, ref price);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A flag and a cost.
/// </summary>
public class CGMobileSupplicateReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_SUPPLICATE_REQ;
    public const bool isTCP = true;
    public bool useGold;
    public uint SupplicationCost;
    public MsgHead msgHead = new MsgHead();
    public CGMobileSupplicateReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 25 = 20 + 1 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(useGold);
        // The cost follows the flag.
        msgHead.Write(SupplicationCost);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref useGold);
        msgHead.Read(inByteArray, inLen, ref SupplicationCost);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A task ID and a request type.
/// </summary>
public class CGMobileTaskReq : MsgBase
{
    /// <summary>
    /// C#'s default numbering makes Accept 0 and Submit 1; reqType is a plain int on the wire.
    /// </summary>
    public enum EReqType { Accept, Submit }
    public const ushort wCmd = Constants.CG_MOBILE_TASK_REQ;
    public const bool isTCP = true;
    public uint taskID;
    public int reqType;
    public MsgHead msgHead = new MsgHead();
    public CGMobileTaskReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(taskID);
        msgHead.Write(reqType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref taskID);
        msgHead.Read(inByteArray, inLen, ref reqType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint bufNo.
/// </summary>
public class CGMobileTowerBufReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_TOWER_BUF_REQ;
    public const bool isTCP = true;
    public uint bufNo;
    public MsgHead msgHead = new MsgHead();
    public CGMobileTowerBufReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(bufNo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref bufNo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileUnionApplyListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_APPLY_LIST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionApplyListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// One uint union ID.
/// </summary>
public class CGMobileUnionApplyReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_APPLY_REQ;
    public const bool isTCP = true;
    public uint unionToApply;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionApplyReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(unionToApply);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref unionToApply);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A manor ID and a bid amount.
/// </summary>
public class CGMobileUnionBidReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_BID_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Four bytes here, while CGMobileUnionGetFightInfoReq and CGMobileUnionFightPickRewardReq
    /// carry their manorId in one byte.
    /// </summary>
    public uint manorId;
    public uint bidUnionMoney;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionBidReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(manorId);
        msgHead.Write(bidUnionMoney);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref manorId);
        msgHead.Read(inByteArray, inLen, ref bidUnionMoney);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileUnionBossFastestKillInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_BOSS_FASTEST_KILL_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionBossFastestKillInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Two buff type IDs and a crystal amount.
/// </summary>
public class CGMobileUnionBossFightingBuffBuyReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_BOSS_FIGHTING_BUFF_BUY_REQ;
    public const bool isTCP = true;
    public uint buff1TypeID;
    public uint buff2TypeID;
    public uint useCrystal;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionBossFightingBuffBuyReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 32 = 20 + 4 × 3.
    /// </summary>
    public override ushort GetMsgLen() { return 32; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(buff1TypeID);
        msgHead.Write(buff2TypeID);
        // The amount goes after both buff IDs.
        msgHead.Write(useCrystal);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref buff1TypeID);
        msgHead.Read(inByteArray, inLen, ref buff2TypeID);
        msgHead.Read(inByteArray, inLen, ref useCrystal);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A boss index and a union money amount.
/// </summary>
public class CGMobileUnionBossFightingReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_BOSS_FIGHTING_REQ;
    public const bool isTCP = true;
    public uint bossIndex;
    public uint useUnionMoney;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionBossFightingReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(bossIndex);
        msgHead.Write(useUnionMoney);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref bossIndex);
        msgHead.Read(inByteArray, inLen, ref useUnionMoney);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint selfUnionID.
/// </summary>
public class CGMobileUnionBossInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_BOSS_INFO_REQ;
    public const bool isTCP = true;
    public uint selfUnionID;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionBossInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(selfUnionID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref selfUnionID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint donateId.
/// </summary>
public class CGMobileUnionDonateReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_DONATE_REQ;
    public const bool isTCP = true;
    public uint donateId;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionDonateReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(donateId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref donateId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A one-byte manor ID.
/// </summary>
public class CGMobileUnionFightPickRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_FIGHT_PICK_REWARD_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// A byte, so IDs 0 to 255; the bid requests use 4 bytes for their manorId.
    /// </summary>
    public byte manorId;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionFightPickRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 21 = 20 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(manorId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref manorId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileUnionFightQuickEntryReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_FIGHT_QUICK_ENTRY_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionFightQuickEntryReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// A one-byte fight ID.
/// </summary>
public class CGMobileUnionFightReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_FIGHT_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// One byte wide, so fight IDs above 255 cannot be carried.
    /// </summary>
    public byte fightId;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionFightReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 21 = 20 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(fightId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref fightId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint manorId.
/// </summary>
public class CGMobileUnionGetBidListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_GET_BID_LIST_REQ;
    public const bool isTCP = true;
    public uint manorId;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionGetBidListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(manorId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref manorId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A one-byte manor ID.
/// </summary>
public class CGMobileUnionGetFightInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_GET_FIGHT_INFO_REQ;
    public const bool isTCP = true;
    public byte manorId;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionGetFightInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 21 = 20 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(manorId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref manorId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileUnionGetManorInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_GET_MANOR_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionGetManorInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// One uint pageIndex.
/// </summary>
public class CGMobileUnionGetUnionListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_GET_UNION_LIST_REQ;
    public const bool isTCP = true;
    public uint pageIndex;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionGetUnionListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(pageIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileUnionMemberListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_MEMBER_LIST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionMemberListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A general union operation: a request ID, a member record, a condition, a description, a union ID
/// and the operation type.
/// </summary>
public class CGMobileUnionOpReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_OP_REQ;
    public const bool isTCP = true;
    public uint applyRequestID;
    /// <summary>
    /// Not sized here; the declared length leaves 54 bytes for it, as traced at GetMsgLen.
    /// </summary>
    public MobileUnionMemberSimpleInfo tgtRoleInfo = new MobileUnionMemberSimpleInfo();
    public uint unionApplyCond;
    /// <summary>
    /// Sent in a 91-byte slot, a width found nowhere else in this file.
    /// </summary>
    public string unionDesc = string.Empty;
    public uint unionID;
    public uint unionOpType;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionOpReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 181 = 20 + 4 + 54 (tgtRoleInfo) + 4 + 91 (unionDesc) + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 181; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(applyRequestID);
        msgHead.Write(tgtRoleInfo);
        msgHead.Write(unionApplyCond);
        msgHead.Write(91, unionDesc);
        msgHead.Write(unionID);
        // unionOpType is the last field written and the last read.
        msgHead.Write(unionOpType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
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

/// <summary>
/// One uint pageIndex.
/// </summary>
public class CGMobileUnionRankListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_RANK_LIST_REQ;
    public const bool isTCP = true;
    public uint pageIndex;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionRankListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(pageIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref pageIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A union name in a 26-byte slot.
/// </summary>
public class CGMobileUnionSearchReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_SEARCH_REQ;
    public const bool isTCP = true;
    public string unionName = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionSearchReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 46 = 20 + 26, the same as CGMobileCreateUnionReq.
    /// </summary>
    public override ushort GetMsgLen() { return 46; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(26, unionName);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 26, ref unionName);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint itemIndex.
/// </summary>
public class CGMobileUnionShopBuyReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_SHOP_BUY_REQ;
    public const bool isTCP = true;
    public uint itemIndex;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionShopBuyReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(itemIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref itemIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGMobileUnionShopInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_UNION_SHOP_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUnionShopInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// A skill use: user, skill type, start time, section, movement and an auto flag.
/// </summary>
public class CGMobileUseSkill : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_USE_SKILL;
    public const bool isTCP = true;
    public uint skillUserID;
    /// <summary>
    /// Two bytes here, as in CGNewLogicSkillReq.
    /// </summary>
    public ushort skillTypeID;
    public uint skillStartTime;
    public uint sectionID;
    public MobileMoveInfo moveInfo = new MobileMoveInfo();
    public bool isAuto;
    public MsgHead msgHead = new MsgHead();
    public CGMobileUseSkill()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 51 = 20 + 4 + 2 + 4 + 4 + 16 (moveInfo) + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 51; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(skillUserID);
        // The order is skillUserID, skillTypeID, skillStartTime, sectionID. CGNewLogicSkillReq
        // writes sectionID before skillStartTime and adds skillFlag, so the two layouts are not
        // interchangeable.
        msgHead.Write(skillTypeID);
        msgHead.Write(skillStartTime);
        msgHead.Write(sectionID);
        msgHead.Write(moveInfo);
        msgHead.Write(isAuto);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref skillUserID);
        msgHead.Read(inByteArray, inLen, ref skillTypeID);
        msgHead.Read(inByteArray, inLen, ref skillStartTime);
        msgHead.Read(inByteArray, inLen, ref sectionID);
        msgHead.Read(inByteArray, inLen, ref moveInfo);
        msgHead.Read(inByteArray, inLen, ref isAuto);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A one-byte VIP level and a flag.
/// </summary>
public class CGMobileVipPickRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_VIP_PICK_REWARD_REQ;
    public const bool isTCP = true;
    public byte vipLevel;
    public bool isDailyReward;
    public MsgHead msgHead = new MsgHead();
    public CGMobileVipPickRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 22 = 20 + 1 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 22; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(vipLevel);
        msgHead.Write(isDailyReward);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref vipLevel);
        msgHead.Read(inByteArray, inLen, ref isDailyReward);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A card number, an amount, a card type and a card password.
/// </summary>
public class CGMolRechargeReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOL_RECHARGE_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Fixed 32-byte slot.
    /// </summary>
    public string molCardNo = string.Empty;
    public uint money;
    public int molCardType;
    /// <summary>
    /// Fixed 20-byte slot, a width used only by this field.
    /// </summary>
    public string molCardPassword = string.Empty;
    public MsgHead msgHead = new MsgHead();
    public CGMolRechargeReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 80 = 20 + 32 + 4 + 4 + 20.
    /// </summary>
    public override ushort GetMsgLen() { return 80; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(32, molCardNo);
        msgHead.Write(money);
        msgHead.Write(molCardType);
        msgHead.Write(20, molCardPassword);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 32, ref molCardNo);
        msgHead.Read(inByteArray, inLen, ref money);
        msgHead.Read(inByteArray, inLen, ref molCardType);
        msgHead.Read(inByteArray, inLen, 20, ref molCardPassword);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Source and target region and slot, a bag type and the source item.
/// </summary>
public class CGMoveItemRequest : MsgBase
{
    public const ushort wCmd = Constants.CG_MOVE_ITEM_REQUEST;
    public const bool isTCP = true;
    public int rgnSrc;
    public int rgnTgt;
    public int slotSrc;
    public int slotTgt;
    public byte bagType;
    /// <summary>
    /// Counted as 33 bytes, as traced at GetMsgLen; CGUseItemRequest counts the same type the same
    /// way.
    /// </summary>
    public ItemInMsg_CSharp itemSrc = new ItemInMsg_CSharp();
    public MsgHead msgHead = new MsgHead();
    public CGMoveItemRequest()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 70 = 20 + 4 × 4 + 1 + 33 (itemSrc).
    /// </summary>
    public override ushort GetMsgLen() { return 70; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The region pair comes first, then the slot pair, each with source before target; the
        // Reads keep this order.
        msgHead.Write(rgnSrc);
        msgHead.Write(rgnTgt);
        msgHead.Write(slotSrc);
        msgHead.Write(slotTgt);
        msgHead.Write(bagType);
        msgHead.Write(itemSrc);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rgnSrc);
        msgHead.Read(inByteArray, inLen, ref rgnTgt);
        msgHead.Read(inByteArray, inLen, ref slotSrc);
        msgHead.Read(inByteArray, inLen, ref slotTgt);
        msgHead.Read(inByteArray, inLen, ref bagType);
        msgHead.Read(inByteArray, inLen, ref itemSrc);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Issuer, target, skill type, a flag and a buff index.
/// </summary>
public class CGNewLogicBuffReq : MsgBase
{
    public const ushort wCmd = Constants.CG_NEW_LOGIC_BUFF_REQ;
    public const bool isTCP = true;
    public uint skillIssuerID;
    public uint targetID;
    public ushort skillTypeID;
    public bool isNormalSkill;
    public ushort buffIndex;
    public MsgHead msgHead = new MsgHead();
    public CGNewLogicBuffReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 33 = 20 + 4 + 4 + 2 + 1 + 2.
    /// </summary>
    public override ushort GetMsgLen() { return 33; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(skillIssuerID);
        msgHead.Write(targetID);
        msgHead.Write(skillTypeID);
        msgHead.Write(isNormalSkill);
        msgHead.Write(buffIndex);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref skillIssuerID);
        msgHead.Read(inByteArray, inLen, ref targetID);
        msgHead.Read(inByteArray, inLen, ref skillTypeID);
        msgHead.Read(inByteArray, inLen, ref isNormalSkill);
        msgHead.Read(inByteArray, inLen, ref buffIndex);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// An effect time, sixteen fixed effect slots, a count and a hit number.
/// </summary>
public class CGNewLogicEffectArrayReq : MsgBase
{
    public const ushort wCmd = Constants.CG_NEW_LOGIC_EFFECT_ARRAY_REQ;
    public const bool isTCP = true;
    public uint effectTime;
    /// <summary>
    /// Sixteen slots, filled in the constructor and all written every time.
    /// </summary>
    public FightEffectInfo[] effectInfos = new FightEffectInfo[16];
    /// <summary>
    /// Written after the array, not before it; all sixteen slots go out whatever it holds.
    /// </summary>
    public uint effectNum;
    public uint curMaxContHitNum;
    public MsgHead msgHead = new MsgHead();
    public CGNewLogicEffectArrayReq()
    {
        // Gives every slot its own object when the request is built.
        for (int i = 0; i < 16; ++i)
            effectInfos[i] = new FightEffectInfo();
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 320 = 20 + 4 + 16 × 18 + 4 + 4, so each FightEffectInfo is counted as 18 bytes, as in
    /// CGNewLogicEffectReq.
    /// </summary>
    public override ushort GetMsgLen() { return 320; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(effectTime);
        msgHead.Write(effectInfos);
        msgHead.Write(effectNum);
        msgHead.Write(curMaxContHitNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref effectTime);
        msgHead.Read(inByteArray, inLen, ref effectInfos);
        msgHead.Read(inByteArray, inLen, ref effectNum);
        msgHead.Read(inByteArray, inLen, ref curMaxContHitNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// An effect time, one effect and a hit number.
/// </summary>
public class CGNewLogicEffectReq : MsgBase
{
    public const ushort wCmd = Constants.CG_NEW_LOGIC_EFFECT_REQ;
    public const bool isTCP = true;
    public uint effectTime;
    public FightEffectInfo effectInfo = new FightEffectInfo();
    public uint curMaxContHitNum;
    public MsgHead msgHead = new MsgHead();
    public CGNewLogicEffectReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 46 = 20 + 4 + 18 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 46; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(effectTime);
        msgHead.Write(effectInfo);
        msgHead.Write(curMaxContHitNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref effectTime);
        msgHead.Read(inByteArray, inLen, ref effectInfo);
        msgHead.Read(inByteArray, inLen, ref curMaxContHitNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One signed HP change.
/// </summary>
public class CGNewLogicRgnHurt : MsgBase
{
    public const ushort wCmd = Constants.CG_NEW_LOGIC_RGN_HURT;
    public const bool isTCP = true;
    /// <summary>
    /// Signed, so the value can be negative; it is 4 bytes wide.
    /// </summary>
    public int rgnChgHp;
    public MsgHead msgHead = new MsgHead();
    public CGNewLogicRgnHurt()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rgnChgHp);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rgnChgHp);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Like CGMobileUseSkill plus a flag, with sectionID and skillStartTime in the other order.
/// </summary>
public class CGNewLogicSkillReq : MsgBase
{
    public const ushort wCmd = Constants.CG_NEW_LOGIC_SKILL_REQ;
    public const bool isTCP = true;
    public uint skillUserID;
    public int skillFlag;
    public ushort skillTypeID;
    public uint sectionID;
    public uint skillStartTime;
    public MobileMoveInfo moveInfo = new MobileMoveInfo();
    public bool isAuto;
    public MsgHead msgHead = new MsgHead();
    public CGNewLogicSkillReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 55 = 20 + 4 + 4 + 2 + 4 + 4 + 16 (moveInfo) + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 55; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The order is skillUserID, skillFlag, skillTypeID, sectionID, skillStartTime, moveInfo,
        // isAuto, and FromByteArray matches it.
        msgHead.Write(skillUserID);
        msgHead.Write(skillFlag);
        msgHead.Write(skillTypeID);
        msgHead.Write(sectionID);
        msgHead.Write(skillStartTime);
        msgHead.Write(moveInfo);
        msgHead.Write(isAuto);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref skillUserID);
        msgHead.Read(inByteArray, inLen, ref skillFlag);
        msgHead.Read(inByteArray, inLen, ref skillTypeID);
        msgHead.Read(inByteArray, inLen, ref sectionID);
        msgHead.Read(inByteArray, inLen, ref skillStartTime);
        msgHead.Read(inByteArray, inLen, ref moveInfo);
        msgHead.Read(inByteArray, inLen, ref isAuto);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint rewardMultiple.
/// </summary>
public class CGOccupyTowerRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_OCCUPY_TOWER_REWARD_REQ;
    public const bool isTCP = true;
    public uint rewardMultiple;
    public MsgHead msgHead = new MsgHead();
    public CGOccupyTowerRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rewardMultiple);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rewardMultiple);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint Multiple, the same layout as CGOccupyTowerRewardReq.
/// </summary>
public class CGOneButtonGetTowerReward : MsgBase
{
    public const ushort wCmd = Constants.CG_ONE_BUTTON_GET_TOWER_REWARD;
    public const bool isTCP = true;
    public uint Multiple;
    public MsgHead msgHead = new MsgHead();
    public CGOneButtonGetTowerReward()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(Multiple);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref Multiple);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGOpenValueableBoxBroadcastReq : MsgBase
{
    public const ushort wCmd = Constants.CG_OPEN_VALUEABLE_BOX_BROADCAST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGOpenValueableBoxBroadcastReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGOpenValueableBoxInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_OPEN_VALUEABLE_BOX_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGOpenValueableBoxInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Two one-byte fields.
/// </summary>
public class CGOpenValueableBoxReq : MsgBase
{
    public const ushort wCmd = Constants.CG_OPEN_VALUEABLE_BOX_REQ;
    public const bool isTCP = true;
    public bool oneTime;
    public byte paper;
    public MsgHead msgHead = new MsgHead();
    public CGOpenValueableBoxReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 22 = 20 + 1 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 22; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(oneTime);
        // paper follows oneTime.
        msgHead.Write(paper);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref oneTime);
        msgHead.Read(inByteArray, inLen, ref paper);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGOperateOtherActionReq : MsgBase
{
    public const ushort wCmd = Constants.CG_OPERATE_OTHER_ACTION_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGOperateOtherActionReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// A level index, two flags and a fight count.
/// </summary>
public class CGPassAbyssLevelReq : MsgBase
{
    public const ushort wCmd = Constants.CG_PASS_ABYSS_LEVEL_REQ;
    public const bool isTCP = true;
    public uint levelIndex;
    public bool sweep;
    public uint fightNum;
    public bool isSuccess;
    public MsgHead msgHead = new MsgHead();
    public CGPassAbyssLevelReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 30 = 20 + 4 + 1 + 4 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 30; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(levelIndex);
        // The flags alternate with the uints, and this order is the one FromByteArray reads.
        msgHead.Write(sweep);
        msgHead.Write(fightNum);
        msgHead.Write(isSuccess);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref levelIndex);
        msgHead.Read(inByteArray, inLen, ref sweep);
        msgHead.Read(inByteArray, inLen, ref fightNum);
        msgHead.Read(inByteArray, inLen, ref isSuccess);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint soulType, the same layout as the other pet soul requests.
/// </summary>
public class CGPetSoulQuickPlunderReq : MsgBase
{
    /// <summary>
    /// The constant carries MOBILE_PET_SOUL in its name while the class name does not, so search by
    /// this constant when matching.
    /// </summary>
    public const ushort wCmd = Constants.CG_MOBILE_PET_SOUL_QUICK_PLUNDER_REQ;
    public const bool isTCP = true;
    public uint soulType;
    public MsgHead msgHead = new MsgHead();
    public CGPetSoulQuickPlunderReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(soulType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref soulType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One signed btType.
/// </summary>
public class CGPickBranchTaskRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_PICK_BRANCH_TASK_REWARD_REQ;
    public const bool isTCP = true;
    public int btType;
    public MsgHead msgHead = new MsgHead();
    public CGPickBranchTaskRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(btType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref btType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A one-byte progress ID.
/// </summary>
public class CGPickEscortProgressRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_PICK_ESCORT_PROGRESS_REWARD_REQ;
    public const bool isTCP = true;
    public byte progressId;
    public MsgHead msgHead = new MsgHead();
    public CGPickEscortProgressRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 21 = 20 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(progressId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref progressId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A 2-byte day.
/// </summary>
public class CGPickFristRechargeRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_PICK_FRIST_RECHARGE_REWARD_REQ;
    public const bool isTCP = true;
    public ushort day;
    public MsgHead msgHead = new MsgHead();
    public CGPickFristRechargeRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 22 = 20 + 2.
    /// </summary>
    public override ushort GetMsgLen() { return 22; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(day);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref day);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGPickMonthCardRewardReq : MsgBase
{
    public const ushort wCmd = Constants.CG_PICK_MONTH_CARD_REWARD_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGPickMonthCardRewardReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// An instance ID and a property group.
/// </summary>
public class CGPropertyInfo : MsgBase
{
    public const ushort wCmd = Constants.CG_PROPERTY_INFO;
    public const bool isTCP = true;
    public uint insID;
    public uint propGroup;
    public MsgHead msgHead = new MsgHead();
    public CGPropertyInfo()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 28 = 20 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 28; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(insID);
        msgHead.Write(propGroup);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref insID);
        msgHead.Read(inByteArray, inLen, ref propGroup);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A single win flag.
/// </summary>
public class CGPvpSoloFightRst : MsgBase
{
    public const ushort wCmd = Constants.CG_PVP_SOLO_FIGHT_RST;
    public const bool isTCP = true;
    public bool isWin;
    public MsgHead msgHead = new MsgHead();
    public CGPvpSoloFightRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 21 = 20 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isWin);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isWin);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGQueryRankCenterTokenReq : MsgBase
{
    public const ushort wCmd = Constants.CG_QUERY_RANK_CENTER_TOKEN_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGQueryRankCenterTokenReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGQueryRecvHeartInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_QUERY_RECV_HEART_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGQueryRecvHeartInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Ten 8-byte role UIDs in a fixed array.
/// </summary>
public class CGQueryRoleVipLvReq : MsgBase
{
    public const ushort wCmd = Constants.CG_QUERY_ROLE_VIP_LV_REQ;
    public const bool isTCP = true;
    /// <summary>
    /// Ten elements, all counted. Unused slots are sent as whatever they hold, which is 0 when the
    /// object is new.
    /// </summary>
    public ulong[] roleUIDs = new ulong[10];
    public MsgHead msgHead = new MsgHead();
    public CGQueryRoleVipLvReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 100 = 20 + 10 × 8.
    /// </summary>
    public override ushort GetMsgLen() { return 100; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(roleUIDs);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref roleUIDs);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// An ID string in a 35-byte slot and an 8-byte player UID.
/// </summary>
public class CGRankCenterRecvHeartReq : MsgBase
{
    public const ushort wCmd = Constants.CG_RANK_CENTER_RECV_HEART_REQ;
    public const bool isTCP = true;
    public string openID = string.Empty;
    public ulong playerUID;
    public MsgHead msgHead = new MsgHead();
    public CGRankCenterRecvHeartReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 63 = 20 + 35 + 8.
    /// </summary>
    public override ushort GetMsgLen() { return 63; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // Width 35, matching the Read and CGRankCenterSendHeartReq.
        msgHead.Write(35, openID);
        msgHead.Write(playerUID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 35, ref openID);
        msgHead.Read(inByteArray, inLen, ref playerUID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Identical layout to CGRankCenterRecvHeartReq; only wCmd differs.
/// </summary>
public class CGRankCenterSendHeartReq : MsgBase
{
    public const ushort wCmd = Constants.CG_RANK_CENTER_SEND_HEART_REQ;
    public const bool isTCP = true;
    public string openID = string.Empty;
    public ulong playerUID;
    public MsgHead msgHead = new MsgHead();
    public CGRankCenterSendHeartReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 63 = 20 + 35 + 8.
    /// </summary>
    public override ushort GetMsgLen() { return 63; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(35, openID);
        msgHead.Write(playerUID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 35, ref openID);
        msgHead.Read(inByteArray, inLen, ref playerUID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint giftID.
/// </summary>
public class CGReceiveReachLevelGiftReq : MsgBase
{
    public const ushort wCmd = Constants.CG_RECEIVE_REACH_LEVEL_GIFT_REQ;
    public const bool isTCP = true;
    public uint giftID;
    public MsgHead msgHead = new MsgHead();
    public CGReceiveReachLevelGiftReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(giftID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref giftID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A one-byte index, a point amount and an item ID.
/// </summary>
public class CGRechargePointExchangeItemReq : MsgBase
{
    public const ushort wCmd = Constants.CG_RECHARGE_POINT_EXCHANGE_ITEM_REQ;
    public const bool isTCP = true;
    public byte index;
    public uint usePoint;
    public uint itemID;
    public MsgHead msgHead = new MsgHead();
    public CGRechargePointExchangeItemReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 29 = 20 + 1 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 29; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(index);
        msgHead.Write(usePoint);
        msgHead.Write(itemID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref index);
        msgHead.Read(inByteArray, inLen, ref usePoint);
        msgHead.Read(inByteArray, inLen, ref itemID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A flag and sixteen level IDs.
/// </summary>
public class CGRefreshAbyssLevelReq : MsgBase
{
    public const ushort wCmd = Constants.CG_REFRESH_ABYSS_LEVEL_REQ;
    public const bool isTCP = true;
    public bool first;
    /// <summary>
    /// Sixteen fixed slots, all sent.
    /// </summary>
    public uint[] newLevelID = new uint[16];
    public MsgHead msgHead = new MsgHead();
    public CGRefreshAbyssLevelReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 85 = 20 + 1 + 16 × 4.
    /// </summary>
    public override ushort GetMsgLen() { return 85; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(first);
        msgHead.Write(newLevelID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref first);
        msgHead.Read(inByteArray, inLen, ref newLevelID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Six 32-byte strings and two uints.
/// </summary>
public class CGRefreshBalanceReq : MsgBase
{
    public const ushort wCmd = Constants.CG_REFRESH_BALANCE_REQ;
    public const bool isTCP = true;
    public string orderID = string.Empty;
    public string paymentType = string.Empty;
    public string nonce = string.Empty;
    public string paymentSeq = string.Empty;
    public string signData = string.Empty;
    public string signature = string.Empty;
    public uint cardID;
    public uint cardType;
    public MsgHead msgHead = new MsgHead();
    public CGRefreshBalanceReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 220 = 20 + 6 × 32 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 220; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The six strings go out in declaration order, each at width 32, before the two card
        // fields; FromByteArray uses the same widths and order.
        msgHead.Write(32, orderID);
        msgHead.Write(32, paymentType);
        msgHead.Write(32, nonce);
        msgHead.Write(32, paymentSeq);
        msgHead.Write(32, signData);
        msgHead.Write(32, signature);
        msgHead.Write(cardID);
        msgHead.Write(cardType);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 32, ref orderID);
        msgHead.Read(inByteArray, inLen, 32, ref paymentType);
        msgHead.Read(inByteArray, inLen, 32, ref nonce);
        msgHead.Read(inByteArray, inLen, 32, ref paymentSeq);
        msgHead.Read(inByteArray, inLen, 32, ref signData);
        msgHead.Read(inByteArray, inLen, 32, ref signature);
        msgHead.Read(inByteArray, inLen, ref cardID);
        msgHead.Read(inByteArray, inLen, ref cardType);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGReportedEnterNextTower : MsgBase
{
    public const ushort wCmd = Constants.CG_REPORTED_ENTER_NEXT_TOWER;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGReportedEnterNextTower()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGReturnToRoleSelect : MsgBase
{
    public const ushort wCmd = Constants.CG_RETURN_TO_ROLE_SELECT;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGReturnToRoleSelect()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One 2-byte activityID, the same layout as CGExeMobileExchangeItemReq.
/// </summary>
public class CGRevPurcharseItem : MsgBase
{
    public const ushort wCmd = Constants.CG_REV_PURCHARSE_ITEM;
    public const bool isTCP = true;
    public ushort activityID;
    public MsgHead msgHead = new MsgHead();
    public CGRevPurcharseItem()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 22 = 20 + 2.
    /// </summary>
    public override ushort GetMsgLen() { return 22; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(activityID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref activityID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGScoopMineSysReq : MsgBase
{
    public const ushort wCmd = Constants.CG_SCOOP_MINE_SYS_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGScoopMineSysReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// A single flag.
/// </summary>
public class CGSelectEscortReq : MsgBase
{
    public const ushort wCmd = Constants.CG_SELECT_ESCORT_REQ;
    public const bool isTCP = true;
    public bool isCrystalEscort;
    public MsgHead msgHead = new MsgHead();
    public CGSelectEscortReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 21 = 20 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 21; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isCrystalEscort);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isCrystalEscort);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A region count and seven fixed kill records.
/// </summary>
public class CGSoloCopyFightKillMonsterReport : MsgBase
{
    public const ushort wCmd = Constants.CG_SOLO_COPY_FIGHT_KILL_MONSTER_REPORT;
    public const bool isTCP = true;
    /// <summary>
    /// Written first, ahead of the array; all seven records are sent whatever it holds.
    /// </summary>
    public uint reportRegionNum;
    public RgnKillMonsterInfo[] monsterInfo = new RgnKillMonsterInfo[7];
    public MsgHead msgHead = new MsgHead();
    public CGSoloCopyFightKillMonsterReport()
    {
        // Fills all seven slots when the request is built.
        for (int i = 0; i < 7; ++i)
            monsterInfo[i] = new RgnKillMonsterInfo();
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 458 = 20 + 4 + 7 × 62, so each RgnKillMonsterInfo is counted as 62 bytes.
    /// </summary>
    public override ushort GetMsgLen() { return 458; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(reportRegionNum);
        msgHead.Write(monsterInfo);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref reportRegionNum);
        msgHead.Read(inByteArray, inLen, ref monsterInfo);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Nine uint statistics, ten skill records, nine hurt records and a count.
/// </summary>
public class CGSoloCopyFightReport : MsgBase
{
    public const ushort wCmd = Constants.CG_SOLO_COPY_FIGHT_REPORT;
    public const bool isTCP = true;
    public uint beDmgedAmount;
    public uint maxDmgVal;
    public uint monsterKilled;
    public uint maxContHitNum;
    public uint playerAtkTimes;
    public uint playerBeAtkedTimes;
    public uint playerBlockTimes;
    public uint playerCritAtkTimes;
    public uint playerMissTimes;
    /// <summary>
    /// Ten slots, all filled in the constructor and all sent.
    /// </summary>
    public SkillCDInfo[] skillInfo = new SkillCDInfo[10];
    /// <summary>
    /// Nine slots, likewise all sent; reportHurtInfoNum travels separately after them.
    /// </summary>
    public ReportHurtInfo[] arrHurtInfo = new ReportHurtInfo[9];
    public uint reportHurtInfoNum;
    public MsgHead msgHead = new MsgHead();
    public CGSoloCopyFightReport()
    {
        // Both arrays are filled before IncKeyMsgSeq, so no slot is null when the object is new.
        for (int i = 0; i < 10; ++i)
            skillInfo[i] = new SkillCDInfo();
        for (int i = 0; i < 9; ++i)
            arrHurtInfo[i] = new ReportHurtInfo();
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 365 = 20 + 9 × 4 + 4 (reportHurtInfoNum) + 305, the 305 being shared between the ten
    /// SkillCDInfo and nine ReportHurtInfo entries.
    /// </summary>
    public override ushort GetMsgLen() { return 365; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(beDmgedAmount);
        msgHead.Write(maxDmgVal);
        msgHead.Write(monsterKilled);
        msgHead.Write(maxContHitNum);
        msgHead.Write(playerAtkTimes);
        msgHead.Write(playerBeAtkedTimes);
        msgHead.Write(playerBlockTimes);
        msgHead.Write(playerCritAtkTimes);
        msgHead.Write(playerMissTimes);
        // The arrays follow the nine counters and the count comes after both; FromByteArray reads
        // in the same order.
        msgHead.Write(skillInfo);
        msgHead.Write(arrHurtInfo);
        msgHead.Write(reportHurtInfoNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref beDmgedAmount);
        msgHead.Read(inByteArray, inLen, ref maxDmgVal);
        msgHead.Read(inByteArray, inLen, ref monsterKilled);
        msgHead.Read(inByteArray, inLen, ref maxContHitNum);
        msgHead.Read(inByteArray, inLen, ref playerAtkTimes);
        msgHead.Read(inByteArray, inLen, ref playerBeAtkedTimes);
        msgHead.Read(inByteArray, inLen, ref playerBlockTimes);
        msgHead.Read(inByteArray, inLen, ref playerCritAtkTimes);
        msgHead.Read(inByteArray, inLen, ref playerMissTimes);
        msgHead.Read(inByteArray, inLen, ref skillInfo);
        msgHead.Read(inByteArray, inLen, ref arrHurtInfo);
        msgHead.Read(inByteArray, inLen, ref reportHurtInfoNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGSoloEnterBloodyCastleReq : MsgBase
{
    public const ushort wCmd = Constants.CG_SOLO_ENTER_BLOODY_CASTLE_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGSoloEnterBloodyCastleReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// A flag, an 8-byte owner ID and a second flag.
/// </summary>
public class CGStartEscortOrPlunderReq : MsgBase
{
    public const ushort wCmd = Constants.CG_START_ESCORT_OR_PLUNDER_REQ;
    public const bool isTCP = true;
    public bool isEscort;
    public ulong escortOwnerId;
    public bool crystalEscort;
    public MsgHead msgHead = new MsgHead();
    public CGStartEscortOrPlunderReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 30 = 20 + 1 + 8 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 30; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(isEscort);
        msgHead.Write(escortOwnerId);
        msgHead.Write(crystalEscort);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isEscort);
        msgHead.Read(inByteArray, inLen, ref escortOwnerId);
        msgHead.Read(inByteArray, inLen, ref crystalEscort);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGStartScoopMineReq : MsgBase
{
    public const ushort wCmd = Constants.CG_START_SCOOP_MINE_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGStartScoopMineReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGStartWingCountDownReq : MsgBase
{
    public const ushort wCmd = Constants.CG_START_WING_COUNT_DOWN_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGStartWingCountDownReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        // Only the header.
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint rgnID.
/// </summary>
public class CGTowerFloorReset : MsgBase
{
    public const ushort wCmd = Constants.CG_TOWER_FLOOR_RESET;
    public const bool isTCP = true;
    /// <summary>
    /// Four bytes here, while CGMobileRegionEndReq carries its rgnID in two.
    /// </summary>
    public uint rgnID;
    public MsgHead msgHead = new MsgHead();
    public CGTowerFloorReset()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(rgnID);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref rgnID);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGTransInfoReq : MsgBase
{
    public const ushort wCmd = Constants.CG_TRANS_INFO_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGTransInfoReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// An op type, two index and type pairs, two byte values, and a resource type and count.
/// </summary>
public class CGTransOpReq : MsgBase
{
    public const ushort wCmd = Constants.CG_TRANS_OP_REQ;
    public const bool isTCP = true;
    public int opType;
    public byte illustionIndex;
    public uint illustionTypeID;
    public byte illustionSkillIndex;
    public uint illustionSkillTypeID;
    public byte preOpValue;
    public byte postOpValue;
    public uint resTypeID;
    public uint resTypeNum;
    public MsgHead msgHead = new MsgHead();
    public CGTransOpReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 44 = 20 + 4 + 1 + 4 + 1 + 4 + 1 + 1 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 44; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // Each one-byte index is written just before a 4-byte type ID, and FromByteArray follows
        // this order exactly.
        msgHead.Write(opType);
        msgHead.Write(illustionIndex);
        msgHead.Write(illustionTypeID);
        msgHead.Write(illustionSkillIndex);
        msgHead.Write(illustionSkillTypeID);
        msgHead.Write(preOpValue);
        msgHead.Write(postOpValue);
        msgHead.Write(resTypeID);
        msgHead.Write(resTypeNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref opType);
        msgHead.Read(inByteArray, inLen, ref illustionIndex);
        msgHead.Read(inByteArray, inLen, ref illustionTypeID);
        msgHead.Read(inByteArray, inLen, ref illustionSkillIndex);
        msgHead.Read(inByteArray, inLen, ref illustionSkillTypeID);
        msgHead.Read(inByteArray, inLen, ref preOpValue);
        msgHead.Read(inByteArray, inLen, ref postOpValue);
        msgHead.Read(inByteArray, inLen, ref resTypeID);
        msgHead.Read(inByteArray, inLen, ref resTypeNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint reqTime.
/// </summary>
public class CGTransToIllusion : MsgBase
{
    public const ushort wCmd = Constants.CG_TRANS_TO_ILLUSION;
    public const bool isTCP = true;
    public uint reqTime;
    public MsgHead msgHead = new MsgHead();
    public CGTransToIllusion()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(reqTime);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref reqTime);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// One uint oriHp.
/// </summary>
public class CGUseBloodBottleReq : MsgBase
{
    public const ushort wCmd = Constants.CG_USE_BLOOD_BOTTLE_REQ;
    public const bool isTCP = true;
    public uint oriHp;
    public MsgHead msgHead = new MsgHead();
    public CGUseBloodBottleReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(oriHp);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref oriHp);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGUseBloodConditionReq : MsgBase
{
    public const ushort wCmd = Constants.CG_USE_BLOOD_CONDITION_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGUseBloodConditionReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// Two flags around a use count.
/// </summary>
public class CGUseGoldenHandReq : MsgBase
{
    public const ushort wCmd = Constants.CG_USE_GOLDEN_HAND_REQ;
    public const bool isTCP = true;
    public bool init;
    public uint useNum;
    public bool isFree;
    public MsgHead msgHead = new MsgHead();
    public CGUseGoldenHandReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 26 = 20 + 1 + 4 + 1.
    /// </summary>
    public override ushort GetMsgLen() { return 26; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(init);
        msgHead.Write(useNum);
        msgHead.Write(isFree);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref init);
        msgHead.Read(inByteArray, inLen, ref useNum);
        msgHead.Read(inByteArray, inLen, ref isFree);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// An item, its bag position, the bag type and a used count.
/// </summary>
public class CGUseItemRequest : MsgBase
{
    public const ushort wCmd = Constants.CG_USE_ITEM_REQUEST;
    public const bool isTCP = true;
    /// <summary>
    /// Counted as 33 bytes, as in CGMoveItemRequest.
    /// </summary>
    public ItemInMsg_CSharp toUseItem = new ItemInMsg_CSharp();
    public byte itemPosInBag;
    public int bagType;
    public uint usedNum;
    public MsgHead msgHead = new MsgHead();
    public CGUseItemRequest()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 62 = 20 + 33 + 1 + 4 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 62; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The item goes first here, while CGMoveItemRequest puts its item last.
        msgHead.Write(toUseItem);
        msgHead.Write(itemPosInBag);
        msgHead.Write(bagType);
        msgHead.Write(usedNum);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref toUseItem);
        msgHead.Read(inByteArray, inLen, ref itemPosInBag);
        msgHead.Read(inByteArray, inLen, ref bagType);
        msgHead.Read(inByteArray, inLen, ref usedNum);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CGUseScoopMineBuffReq : MsgBase
{
    public const ushort wCmd = Constants.CG_USE_SCOOP_MINE_BUFF_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CGUseScoopMineBuffReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// The bare header length.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // The header alone.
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

/// <summary>
/// One signed useGoldCoin.
/// </summary>
public class CG_Mobile_BossBuyBuffReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_BOSS_BUY_BUFF_REQ;
    public const bool isTCP = true;
    public int useGoldCoin;
    public MsgHead msgHead = new MsgHead();
    public CG_Mobile_BossBuyBuffReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(useGoldCoin);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref useGoldCoin);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// Header-only, 20 bytes.
/// </summary>
public class CG_Mobile_GetWorldBossListReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_GET_WORLD_BOSS_LIST_REQ;
    public const bool isTCP = true;
    public MsgHead msgHead = new MsgHead();
    public CG_Mobile_GetWorldBossListReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// No field to count.
    /// </summary>
    public override ushort GetMsgLen() { return 20; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        // Nothing follows.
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

/// <summary>
/// One signed worldBossId.
/// </summary>
public class CG_Mobile_JoinWorldBossFightReq : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_JOIN_WORLD_BOSS_FIGHT_REQ;
    public const bool isTCP = true;
    public int worldBossId;
    public MsgHead msgHead = new MsgHead();
    public CG_Mobile_JoinWorldBossFightReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(worldBossId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref worldBossId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

/// <summary>
/// A flag, then a signed question ID.
/// </summary>
public class CG_Mobile_ReplyWorldBossQuestion : MsgBase
{
    public const ushort wCmd = Constants.CG_MOBILE_REPLY_WORLD_BOSS_QUESTION;
    public const bool isTCP = true;
    public bool isRight;
    public int questionId;
    public MsgHead msgHead = new MsgHead();
    public CG_Mobile_ReplyWorldBossQuestion()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 25 = 20 + 1 + 4.
    /// </summary>
    public override ushort GetMsgLen() { return 25; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // The flag goes first, so questionId follows it with no padding; FromByteArray reads them
        // in this order.
        msgHead.Write(isRight);
        msgHead.Write(questionId);
        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref isRight);
        msgHead.Read(inByteArray, inLen, ref questionId);
        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}
