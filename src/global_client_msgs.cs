/*
 * Request and reply messages for the connection, account, login, quit and role-selection steps,
 * each a MsgBase subclass with a command number, a TCP flag and its own MsgHead. GetBytes stamps
 * the head with the total length and command, writes the fields in a fixed order and returns the
 * head's innerBuf. FromByteArray parses the head and reads the same fields back in the same order
 * and widths. Every length equals 20 plus the field widths, so adding, removing or resizing a
 * field means changing GetMsgLen, GetBytes and FromByteArray together. Each constructor calls
 * IncKeyMsgSeq once, and PrepareForResend calls PrepareResendSeqID.
 */
using System;
using UnityEngine;

using System.Xml.Serialization;

//几个字段
public class  TestMsg1 : MsgBase
{
	/// <summary>
	/// Command number that GetBytes passes to SetHead. Every class in this list uses a distinct
	/// value.
	/// </summary>
	public const ushort wCmd = 4097;
	/// <summary>
	/// Every message in this list sets this to true, and IsTcp just returns it.
	/// </summary>
	public const bool isTCP = true;
	public int _testVal;
	public string _testString;
	/// <summary>
	/// Each message owns one MsgHead, which both GetBytes and FromByteArray go through for the head
	/// and body bytes.
	/// </summary>
	public MsgHead msgHead = new MsgHead();
	public TestMsg1()
	{
		msgHead.IncKeyMsgSeq();
	}

	/// <summary>
	/// 124 = 20 + 4 for the int + 100 for the fixed-width string.
	/// </summary>
	public override ushort GetMsgLen()
	{
		return 124;
	}
	public override bool IsTcp()
	{ 
		return isTCP;
	}

	public override byte[] GetBytes()
	{
		// SetHead runs first with the total length and command, and the body fields then follow in
		// the exact order FromByteArray reads them.
		msgHead.SetHead(GetMsgLen(), wCmd);

		msgHead.Write(_testVal);
		// The string is given a 100-byte width, and the matching Read must pass the same 100.
		msgHead.Write(100, _testString);

		return msgHead.innerBuf;
	}

	/// <summary>
	/// Reads mirror GetBytes field for field, each overwriting its field through ref. The method
	/// returns true in every case, whatever inLen is.
	/// </summary>
	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref _testVal);
		msgHead.Read(inByteArray,  inLen, 100, ref _testString);

		return true;
	}
	/// <summary>
	/// Only delegates to the head's PrepareResendSeqID and leaves the body fields alone, so a later
	/// GetBytes writes the same values again.
	/// </summary>
	public override void PrepareForResend()
    {
        msgHead.PrepareResendSeqID();
    }
}

public class  TestMsg2 : MsgBase
{
	public const ushort wCmd = 4098;
	public const bool isTCP = true;

	public ushort _testVal;
	public MsgHead msgHead = new MsgHead();
	public TestMsg2()
	{
		msgHead.IncKeyMsgSeq();
	}

	public override ushort GetMsgLen()
	{
		// 22 = 20 + 2 for the ushort value.
		return 22;
	}
	public override bool IsTcp()
	{ 
		return isTCP;
	}

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);

		msgHead.Write(_testVal);

		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref _testVal);

		return true;
	}
	public override void PrepareForResend()
    {
        msgHead.PrepareResendSeqID();
    }
}

//////////////////////////////////////////////////////////////////



public class CGInitCommRsa : MsgBase
{
	public const ushort wCmd = 1572;
	public const bool isTCP = true;
	/// <summary>
	/// GetMsgLen counts exactly 84 bytes for this block, so the array must keep this length.
	/// </summary>
	public byte[] publicKey = new byte[84];
	public uint protoVersion;
    // 玩家断线重连上一次的玩家ID
    public uint reconnPrePlayerID;
	public MsgHead msgHead = new MsgHead();
	public CGInitCommRsa()
	{
		msgHead.IncKeyMsgSeq();
	}
	/// <summary>
	/// 112 = 20 + 84 key bytes + 4 for protoVersion + 4 for reconnPrePlayerID.
	/// </summary>
	public override ushort GetMsgLen()  { return 112; }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
		msgHead.Write(publicKey);
		msgHead.Write(protoVersion);
        msgHead.Write(reconnPrePlayerID);
		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref publicKey);
		msgHead.Read(inByteArray,  inLen, ref protoVersion);
        msgHead.Read(inByteArray, inLen, ref reconnPrePlayerID);
		return true;
	}
	public override void PrepareForResend() { msgHead.PrepareResendSeqID();}
}

public class GCInitCommRsa : MsgBase
{
	public const ushort wCmd = 1573;
	public const bool isTCP = true;
	/// <summary>
	/// Fixed 64-byte block, written and read whole, and counted as 64 in GetMsgLen.
	/// </summary>
	public byte[] commInfo = new byte[64];
	public uint protoVersion;
	public uint srvVersion;
	public MsgHead msgHead = new MsgHead();
	public GCInitCommRsa()
	{
		msgHead.IncKeyMsgSeq();
	}
	/// <summary>
	/// 92 = 20 + 64 bytes of commInfo + 4 + 4 for the two version numbers.
	/// </summary>
	public override ushort GetMsgLen()  { return 92; }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
		msgHead.Write(commInfo);
		msgHead.Write(protoVersion);
		msgHead.Write(srvVersion);

		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref commInfo);
		msgHead.Read(inByteArray,  inLen, ref protoVersion);
		msgHead.Read(inByteArray,  inLen, ref srvVersion);

		return true;
	}
	public override void PrepareForResend()  { msgHead.PrepareResendSeqID();}
}

//注册账号
public class CGRegisterAccountReq:MsgBase
{
    public const ushort wCmd = 96;
    public const bool isTCP = true;
    public int regType;         //注册方式，详见eRegType
    public MsgHead msgHead = new MsgHead();
    public CGRegisterAccountReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 24 = 20 + the 4-byte regType.
    /// </summary>
    public override ushort GetMsgLen() { return 24; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);

        msgHead.Write(regType);

        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);

        msgHead.Read(inByteArray, inLen, ref regType);

        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

//注册账号回复
public class GCRegisterAccountRst : MsgBase
{
    public const ushort wCmd = 97;
    public const bool isTCP = true;
    public int regType;             //注册方式
    public bool registerSucc;		//是否注册成功
    public string account;          //账号，注册失败内容为空
    public string passwd;           //密码，注册失败内容为空
    public MsgHead msgHead = new MsgHead();
    public GCRegisterAccountRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 105 = 20 + 4 for regType + 1 for the bool + 60 for account + 20 for passwd. The one-byte
    /// bool makes the total odd.
    /// </summary>
    public override ushort GetMsgLen() { return 105; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);

        msgHead.Write(regType);
        msgHead.Write(registerSucc);
        // Uses the same 60- and 20-byte widths that VisitorInfo reserves for its account and
        // password strings.
        msgHead.Write(60, account);
        msgHead.Write(20, passwd);

        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);

        msgHead.Read(inByteArray, inLen, ref regType);
        msgHead.Read(inByteArray, inLen, ref registerSucc);
        msgHead.Read(inByteArray, inLen, 60, ref account);
        msgHead.Read(inByteArray, inLen, 20, ref passwd);

        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

//修改账号
public class CGAlterAccountReq : MsgBase
{
    public const ushort wCmd = 98;
    public const bool isTCP = true;
    public string oldAccount;
    public string oldPasswd;
    public string newAccount;
    public string newPasswd;
    public MsgHead msgHead = new MsgHead();
    public CGAlterAccountReq()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 180 = 20 + 60 + 20 + 60 + 20, because the old and new account-password pairs share one
    /// layout.
    /// </summary>
    public override ushort GetMsgLen() { return 180; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);

        msgHead.Write(60, oldAccount);
        msgHead.Write(20, oldPasswd);
        msgHead.Write(60, newAccount);
        msgHead.Write(20, newPasswd);

        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);

        msgHead.Read(inByteArray, inLen, 60, ref oldAccount);
        msgHead.Read(inByteArray, inLen, 20, ref oldPasswd);
        msgHead.Read(inByteArray, inLen, 60, ref newAccount);
        msgHead.Read(inByteArray, inLen, 20, ref newPasswd);

        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

//修改账号回复
public class GCAlterAccountRst : MsgBase
{
    public const ushort wCmd = 99;
    public const bool isTCP = true;
    public string newAccount;
    public string newPasswd;
    public int rstCode;             //修改结果码
    public MsgHead msgHead = new MsgHead();
    public GCAlterAccountRst()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 104 = 20 + 60 + 20 + 4. Unlike the request, this reply writes the result code after the
    /// strings.
    /// </summary>
    public override ushort GetMsgLen() { return 104; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);

        msgHead.Write(60, newAccount);
        msgHead.Write(20, newPasswd);
        msgHead.Write(rstCode);

        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);

        msgHead.Read(inByteArray, inLen, 60, ref newAccount);
        msgHead.Read(inByteArray, inLen, 20, ref newPasswd);
        msgHead.Read(inByteArray, inLen, ref rstCode);

        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

//登录帐号
public class CGAccount : MsgBase
{
    public const ushort wCmd = 88;
    public const bool isTCP = true;
    public string playerAccount;    //帐号名（5位+6位交叉码，定长60）
    public int platformType;        //平台类型
    public string token;            //token，平台验证
    public string platformId;       //用户平台ID（备用）
    public string clientVersion;    //客户端版本号
    public string systemHardware;   //客户端设备（如"iPhone5S"，定长32）
    public string network;          //客户端网络（如"WIFI",定长20）（如果是MAC地址的话，定长要32）
    public int telecomoper;         //手机移动运营商
    public string registerChannelId;//注册渠道号（定长20）
    public string loginChannelId;   //登陆渠道号（定长20）
    public int osType;              //客户端操作系统类型（EPlatformType），用于推送服务
    public int paymentPlatformType;                             //客户端支付平台类型

    public MsgHead msgHead = new MsgHead();
    public CGAccount()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 509 = 20 + 489 body bytes: strings of 60, 256, 45, 20, 32, 20, 20 and 20 bytes (473) plus
    /// four 4-byte ints (16).
    /// </summary>
    public override ushort GetMsgLen() { return 509; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);

        // Each string gets a fixed width, and the widths here must equal those in FromByteArray
        // field by field. Since the Read calls take no offset, each one depends on the widths of
        // everything before it.
        msgHead.Write(60, playerAccount);
        msgHead.Write(platformType);
        msgHead.Write(256, token);
        msgHead.Write(45, platformId);
        msgHead.Write(20, clientVersion);
        msgHead.Write(32, systemHardware);
        msgHead.Write(20, network);
        msgHead.Write(telecomoper);
        msgHead.Write(20, registerChannelId);
        msgHead.Write(20, loginChannelId);
        msgHead.Write(osType);
        msgHead.Write(paymentPlatformType);

        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);

        msgHead.Read(inByteArray, inLen, 60, ref playerAccount);
        msgHead.Read(inByteArray, inLen, ref platformType);
        msgHead.Read(inByteArray, inLen, 256, ref token);
        msgHead.Read(inByteArray, inLen, 45, ref platformId);
        msgHead.Read(inByteArray, inLen, 20, ref clientVersion);
        msgHead.Read(inByteArray, inLen, 32, ref systemHardware);
        msgHead.Read(inByteArray, inLen, 20, ref network);
        msgHead.Read(inByteArray, inLen, ref telecomoper);
        msgHead.Read(inByteArray, inLen, 20, ref registerChannelId);
        msgHead.Read(inByteArray, inLen, 20, ref loginChannelId);
        msgHead.Read(inByteArray, inLen, ref osType);
        msgHead.Read(inByteArray, inLen, ref paymentPlatformType);

        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

//下发随机码
public class GCRandStr : MsgBase
{
    public const ushort wCmd = 89;
    public const bool isTCP = true;
    public Byte[] randStr1 = new Byte[34];
    public Byte[] randStr2 = new Byte[34];
    public uint playerID;
    public MsgHead msgHead = new MsgHead();
    public GCRandStr()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 92 = 20 + 4 for playerID + 34 + 34 for the two byte blocks.
    /// </summary>
    public override ushort GetMsgLen() { return 92; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);
        // playerID is written and read before both byte blocks even though it is declared after
        // them; the wire order comes from these calls, not from field order.
        msgHead.Write(playerID);
        msgHead.Write(randStr1);
        msgHead.Write(randStr2);

        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, ref playerID);
        msgHead.Read(inByteArray, inLen, ref randStr1);
        msgHead.Read(inByteArray, inLen, ref randStr2);

        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

//上送加密串（作废）
public class CGChkStr : MsgBase
{
    public const ushort wCmd = 90;
    public const bool isTCP = true;
    public Byte[] chkStr = new Byte[34];
    public VisitorInfo visitorAccountToBind = new VisitorInfo();
    public MsgHead msgHead = new MsgHead();
    public CGChkStr()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// Computed rather than hard-coded: VisitorInfo's 81 bytes + 34 for chkStr + 20 gives 135, so
    /// this follows any change to VisitorInfo.GetMsgLen. The cast is needed because the sum
    /// includes a method call.
    /// </summary>
    public override ushort GetMsgLen()
    {
        return (ushort)(VisitorInfo.GetMsgLen() + 34 + 20);
    }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);

        // The embedded visitor record goes before chkStr when writing and when reading.
        msgHead.Write(visitorAccountToBind);
        msgHead.Write(chkStr);

        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);

        msgHead.Read(inByteArray, inLen, ref visitorAccountToBind);
        msgHead.Read(inByteArray, inLen, ref chkStr);

        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

//客户端上送openKey（ios）
public class CGOpenKey : MsgBase
{
    public const ushort wCmd = 94;
    public const bool isTCP = true;
    public string openKey;       //used for iOS
    public string pf;            //平台自定义标识
    public MsgHead msgHead = new MsgHead();
    public CGOpenKey()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 406 = 20 + 256 for openKey + 130 for pf.
    /// </summary>
    public override ushort GetMsgLen() { return 406; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);

        msgHead.Write(256, openKey);
        msgHead.Write(130, pf);

        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 256, ref openKey);
        msgHead.Read(inByteArray, inLen, 130, ref pf);

        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}

//客户端上送支付token（安卓）
public class CGPayToken : MsgBase
{
    public const ushort wCmd = 95;
    public const bool isTCP = true;
    public string payToken;      //used for android
    public string pfkey;         //used for android
    public MsgHead msgHead = new MsgHead();
    public CGPayToken()
    {
        msgHead.IncKeyMsgSeq();
    }
    /// <summary>
    /// 311 = 20 + 256 for payToken + 35 for pfkey.
    /// </summary>
    public override ushort GetMsgLen() { return 311; }
    public override bool IsTcp() { return isTCP; }

    public override byte[] GetBytes()
    {
        msgHead.SetHead(GetMsgLen(), wCmd);

        msgHead.Write(256, payToken);
        msgHead.Write(35, pfkey);

        return msgHead.innerBuf;
    }

    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        msgHead.HeadFromByte(inByteArray, arrOffset, inLen);

        msgHead.Read(inByteArray, inLen, 256, ref payToken);
        msgHead.Read(inByteArray, inLen, 35, ref pfkey);

        return true;
    }
    public override void PrepareForResend() { msgHead.PrepareResendSeqID(); }
}


//登录流程服务器告知客户端是否ok/超时

public class GCOnlineRst : MsgBase
{
    public const ushort wCmd = 91;
    public const bool isTCP = true;
	public int onlineRst;	//=0ok,=1timeout,=2failed
    public int timeZone;
	public MsgHead msgHead = new MsgHead();
	public GCOnlineRst()
	{
		msgHead.IncKeyMsgSeq();
	}
	/// <summary>
	/// 28 = 20 + two 4-byte ints, onlineRst first and then timeZone.
	/// </summary>
	public override ushort GetMsgLen()  { return 28; }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
		msgHead.Write(onlineRst);
        msgHead.Write(timeZone);
		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref onlineRst);
        msgHead.Read(inByteArray, inLen, ref timeZone);
		return true;
	}
	public override void PrepareForResend()  { msgHead.PrepareResendSeqID();}
}

//通知退出游戏
public class CGQuitGame : MsgBase
{
    public const ushort wCmd = 92;
    public const bool isTCP = true;
	public uint quitFlag;           //0为登陆退出，1为选角色退出，2为角色内角色退出
	public MsgHead msgHead = new MsgHead();
	public CGQuitGame()
	{
		msgHead.IncKeyMsgSeq();
	}
	/// <summary>
	/// 24 = 20 + the 4-byte quitFlag. GCQuitGame below has the same layout under command 93.
	/// </summary>
	public override ushort GetMsgLen() { return 24; }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
		msgHead.Write(quitFlag);

		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref quitFlag);

		return true;
	}
	public override void PrepareForResend() { msgHead.PrepareResendSeqID();}
}

//通知退出已经完成,客户端需要断开连接
public class GCQuitGame : MsgBase
{
    public const ushort wCmd = 93;
    public const bool isTCP = true;
	public uint quitFlag;           //0为登陆退出，1为选角色退出，2为角色内角色退出
	public MsgHead msgHead = new MsgHead();
	public GCQuitGame()
	{
		msgHead.IncKeyMsgSeq();
	}
	public override ushort GetMsgLen() { return 24; }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
		msgHead.Write(quitFlag);

		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref quitFlag);

		return true;
	}
	public override void PrepareForResend() { msgHead.PrepareResendSeqID();}
}

//角色列表 
public class GCRoleList : MsgBase
{
    public const ushort wCmd = 30;
    public const bool isTCP = true;
	public int roleNum;
	public BasicRoleInfo_CSharp[] roleList = new BasicRoleInfo_CSharp[5];
	public MsgHead msgHead = new MsgHead();
	/// <summary>
	/// All five slots get an object before IncKeyMsgSeq runs, so no entry in roleList is null when
	/// it is written or read.
	/// </summary>
	public GCRoleList()
	{
		for (int i = 0; i < 5; ++i)
			roleList[i] = new BasicRoleInfo_CSharp();
		msgHead.IncKeyMsgSeq();
	}
	/// <summary>
	/// Reserves five BasicRoleInfo_CSharp records whatever roleNum holds, plus 4 for roleNum and
	/// the 20 that every length here adds.
	/// </summary>
	public override ushort GetMsgLen()  { return (ushort)(4 + 5 * BasicRoleInfo_CSharp.GetMsgLen() + 20); }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
		msgHead.Write(roleNum);
		msgHead.Write(roleList);

		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref roleNum);
		msgHead.Read(inByteArray,  inLen, ref roleList);

		return true;
	}
	public override void PrepareForResend() { msgHead.PrepareResendSeqID();}
}

//角色选择界面装备通知
public class GCRoleSelectEquips : MsgBase
{
    public const ushort wCmd = 33;
    public const bool isTCP = true;
	public ulong roleUID;                                          //数据库id,用来搜索装备的
	public ItemInMsg_CSharp[] playerEquips =
                new ItemInMsg_CSharp[8];   //角色装备
    public ushort wingType;                                        //翅膀类型
	public MsgHead msgHead = new MsgHead();
	/// <summary>
	/// Fills all eight equipment slots so that no entry is null, and the loop count must match the
	/// array size.
	/// </summary>
	public GCRoleSelectEquips()
	{
		for (int i = 0; i < 8; ++i)
			playerEquips[i] = new ItemInMsg_CSharp();
		msgHead.IncKeyMsgSeq();
	}
	/// <summary>
	/// 8 for roleUID, eight equipment records, 2 for wingType and 20. The count 8 must match the
	/// array and the constructor loop.
	/// </summary>
	public override ushort GetMsgLen()  { return (ushort)(8 + 8 * ItemInMsg_CSharp.GetMsgLen() + 2 + 20); }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
		msgHead.Write(roleUID);
		msgHead.Write(playerEquips);
        msgHead.Write(wingType);

		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref roleUID);
		msgHead.Read(inByteArray,  inLen, ref playerEquips);
        msgHead.Read(inByteArray, inLen, ref wingType);

		return true;
	}
	public override void PrepareForResend() { msgHead.PrepareResendSeqID();}
}

//创建角色
public class CGCreateRole : MsgBase
{
    public const ushort wCmd = 134;
    public const bool isTCP = true;
	public string accountName;  ///< 用户创建角色所在的账号
    public string createRoleName;
    /// <summary>
    /// Same value as the 26-byte width passed for createRoleName in GetBytes and FromByteArray.
    /// </summary>
    public const uint MAX_ROLENAME_LEN = 26;
    public int createJob;   ///< 创建角色的职业
    public uint innerGroupID;   ///<内挂的小组ID
	public MsgHead msgHead = new MsgHead();
	public CGCreateRole()
	{
		msgHead.IncKeyMsgSeq();
	}
	/// <summary>
	/// 114 = 20 + 60 for accountName + 26 for createRoleName + 4 for createJob + 4 for
	/// innerGroupID.
	/// </summary>
	public override ushort GetMsgLen()  { return 114; }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
        msgHead.Write(60, accountName);
        msgHead.Write(26, createRoleName);
        msgHead.Write(createJob);
        msgHead.Write(innerGroupID);

		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
        msgHead.Read(inByteArray, inLen, 60, ref accountName);
        msgHead.Read(inByteArray, inLen, 26, ref createRoleName);
        msgHead.Read(inByteArray, inLen, ref createJob);
        msgHead.Read(inByteArray, inLen, ref innerGroupID);

		return true;
	}
	public override void PrepareForResend() { msgHead.PrepareResendSeqID();}
}

// 创建角色结果 
public class GCCreateRoleRst : MsgBase
{
    public const ushort wCmd = 135;
    public const bool isTCP = true;
	public int createRst;
    public string createRoleName;
    public int createJob;
    public ulong roleDBID;     //角色UID
	public MsgHead msgHead = new MsgHead();
	public GCCreateRoleRst()
	{
		msgHead.IncKeyMsgSeq();
	}
	/// <summary>
	/// 62 = 20 + 4 for createRst + 26 for the name + 4 for the job + 8 for roleDBID.
	/// </summary>
	public override ushort GetMsgLen()  { return 62; }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
		msgHead.Write(createRst);
        msgHead.Write(26, createRoleName);
        msgHead.Write(createJob);
        msgHead.Write(roleDBID);

		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref createRst);
        msgHead.Read(inByteArray, inLen, 26, ref createRoleName);
        msgHead.Read(inByteArray, inLen, ref createJob);
        msgHead.Read(inByteArray, inLen, ref roleDBID);

		return true;
	}
	public override void PrepareForResend() { msgHead.PrepareResendSeqID();}
}

//删除角色 
public class CGDelRole : MsgBase
{
    public const ushort wCmd = 136;
    public const bool isTCP = true;
    public string accountName;	///< 用户删除角色所在的账号
	public ulong roleDBID;     //角色UID
    public bool isUnionOwnerDelUnion; // 是不是会长删除公会
    public uint innerGroupID;
	public MsgHead msgHead = new MsgHead();
	public CGDelRole()
	{
		msgHead.IncKeyMsgSeq();
	}
	/// <summary>
	/// 93 = 20 + 60 + 8 + 1 + 4. The one-byte bool sits between the 8-byte role id and the 4-byte
	/// group id on both paths.
	/// </summary>
	public override ushort GetMsgLen()  { return 93; }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
		msgHead.Write(60, accountName);
		msgHead.Write(roleDBID);
        msgHead.Write(isUnionOwnerDelUnion);
        msgHead.Write(innerGroupID);
		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, 60, ref accountName);
		msgHead.Read(inByteArray,  inLen, ref roleDBID);
        msgHead.Read(inByteArray, inLen, ref isUnionOwnerDelUnion);
        msgHead.Read(inByteArray, inLen, ref innerGroupID);
		return true;
	}
	public override void PrepareForResend() { msgHead.PrepareResendSeqID();}
}

// 删除角色回复
public class GCDelRoleRst : MsgBase
{
    public const ushort wCmd = 137;
    public const bool isTCP = true;
    public int delRst;		///<删除角色的结果
	public ulong roleDBID;		///<删除角色的UID
	public MsgHead msgHead = new MsgHead();
	public GCDelRoleRst()
	{
		msgHead.IncKeyMsgSeq();
	}
	/// <summary>
	/// 32 = 20 + 4 for delRst + 8 for roleDBID.
	/// </summary>
	public override ushort GetMsgLen()  { return 32; }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
		msgHead.Write(delRst);
		msgHead.Write(roleDBID);

		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref delRst);
		msgHead.Read(inByteArray,  inLen, ref roleDBID);

		return true;
	}
	public override void PrepareForResend() { msgHead.PrepareResendSeqID();}
}

//选择角色
public class CGSelectRole : MsgBase
{
    public const ushort wCmd = 6;
    public const bool isTCP = true;
    public ulong roleID;        //UID
	public MsgHead msgHead = new MsgHead();
	public CGSelectRole()
	{
		msgHead.IncKeyMsgSeq();
	}
	/// <summary>
	/// 28 = 20 + the 8-byte roleID.
	/// </summary>
	public override ushort GetMsgLen()  { return 28; }
	public override bool IsTcp() { return isTCP; }

	public override byte[] GetBytes()
	{
		msgHead.SetHead(GetMsgLen(), wCmd);
		msgHead.Write(roleID);

		return msgHead.innerBuf;
	}

	public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
	{
		msgHead.HeadFromByte(inByteArray, arrOffset, inLen);
		msgHead.Read(inByteArray,  inLen, ref roleID);
		return true;
	}
	public override void PrepareForResend() { msgHead.PrepareResendSeqID();}
}
