/*
 * Decodes server replies and notifications for escort, item exchange, gold tree, crystal
 * conversion, supplication, role titles, crystal gathering, union buffs, dress, transformation,
 * cross-battle and payment features. Most handlers build a fresh message object, fill it with
 * FromByteArray from the given buffer slice, and pass it or some of its fields to a singleton:
 * GlobalEvent for most features, GamePlayEvent for crystal gathering, variant sync and in-battle
 * cross-battle state. Several handlers first compare a result code with one or more fixed values:
 * a match goes on to the feature, and any other code goes to Helper.showOpMsg. StEncDec is a fixed
 * six-byte TCP message holding a length and four check bytes, written into one static buffer that
 * all instances share.
 */
using System;
using UnityEngine;
using Phantom;
using Messenger;

public partial class MsgHandlers
{
    /// <summary>
    /// Unlike most handlers here, this one takes an int length and returns bool. If rst equals
    /// 82000, only isEscort goes to StartEscortOrPlunderRst. Any other value is shown through
    /// Helper.showOpMsg and nothing else happens.
    /// </summary>
    public static bool OnStartEscortOrPlunderRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCStartEscortOrPlunderRst msg = new GCStartEscortOrPlunderRst();
        msg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        if (msg.rst == 82000)
        {
            //压车
            GlobalEvent.Instance().StartEscortOrPlunderRst(msg.isEscort);
        }
        else
        {
            Helper.showOpMsg(msg.rst);
        }

        // The method returns true for both branches, so a failing rst is reported only through
        // showOpMsg and never through the return value.
        return true;
    }

    /// <summary>
    /// The decoded message is not read: EscortUseInvincibleRst is called with no arguments whatever
    /// the reply holds.
    /// </summary>
    public static bool OnEscortUseInvincibleRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCEscortUseInvincibleRst msg = new GCEscortUseInvincibleRst();
        msg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().EscortUseInvincibleRst();
        return true;
    }

    /// <summary>
    /// The same bytes are decoded twice, and each copy goes to SetExchangeFromLocal, first with
    /// true and then with false.
    /// </summary>
    private static void OnGCMobileExchangeItemRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileExchangeItemRes msg = new GCMobileExchangeItemRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetExchangeFromLocal(msg, true);
        // secondMsg is a separate object decoded again from the same slice, so the two
        // SetExchangeFromLocal calls never share one message instance.
        GCMobileExchangeItemRes secondMsg = new GCMobileExchangeItemRes();
        secondMsg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetExchangeFromLocal(secondMsg, false);
    }

	/// <summary>
	/// Works the same way as the local exchange handler: two independent decodes, passed to
	/// SetExchangeFromGM with true and then with false.
	/// </summary>
	private static void OnGCMobileExchangeItemGMRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
	{
		GCMobileExchangeItemGMRes msg = new GCMobileExchangeItemGMRes();
		msg.FromByteArray(rcvBuf, bufOffset, msgLen);
		GlobalEvent.Instance().SetExchangeFromGM(msg, true);
		GCMobileExchangeItemGMRes secondMsg = new GCMobileExchangeItemGMRes();
		secondMsg.FromByteArray(rcvBuf, bufOffset, msgLen);
		GlobalEvent.Instance().SetExchangeFromGM(secondMsg, false);
	}

    private static void OnGCMobileExchangeInfoInPlayerRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileExchangeInfoInPlayerRes msg = new GCMobileExchangeInfoInPlayerRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().SetExchangeProgressData(msg);
    }

    private static void OnGCExeMobileExchangeItemRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCExeMobileExchangeItemRes msg = new GCExeMobileExchangeItemRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        // The raw result is cast straight to OperationActionSysRst. A C# enum cast keeps any
        // numeric value, so codes with no named member also pass through, together with activityID
        // and alreadyRevNum.
        GlobalEvent.Instance().SetGetExchangeItemRst((OperationActionSysRst)msg.result, msg.activityID, msg.alreadyRevNum);
    } 

	/// <summary>
	/// The gold tree info reply and the buy reply each hand the whole decoded message to their own
	/// GlobalEvent setter without checking any field.
	/// </summary>
	private static void OnGCMobileGetGoldTreeInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
	{
        GCMobileGetGoldTreeInfoRst msg = new GCMobileGetGoldTreeInfoRst();
		msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetGoldTreeBasicInfo(msg);
	}
    private static void OnGCMobileGoldTreeBuyRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileGoldTreeBuyRst msg = new GCMobileGoldTreeBuyRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetGoldTreeBuyRst(msg);
    }

    /// <summary>
    /// Crystal conversion info and buy results are forwarded whole. Any result checking happens
    /// inside the GlobalEvent methods, not here.
    /// </summary>
    public static void OnGCGetBlueBuyRedCrystalInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetBlueBuyRedCrystalInfoRst msg = new GCGetBlueBuyRedCrystalInfoRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetCrystalConvertBasicInfo(msg);
    }

    public static void OnGCBlueBuyRedCrystalRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCBlueBuyRedCrystalRst msg = new GCBlueBuyRedCrystalRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetCrstalConvertBuyRst(msg);
    }

    private static void OnGCMobileGetGoldenBoxTimeRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileGetGoldenBoxTimeRst msg = new GCMobileGetGoldenBoxTimeRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().GetGoldenBoxTimeRst(msg);
    }

    /// <summary>
    /// Only the supplicateInfo field is passed on; the rest of the reply is dropped.
    /// </summary>
    private static void OnMobileGetSupplicationRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileGetSupplicationRst msg = new GCMobileGetSupplicationRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().MobileGetSupplication(msg.supplicateInfo);
    }

    private static void OnMobileSupplicateRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileSupplicateRst msg = new GCMobileSupplicateRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Only rst 84000 passes the whole message to MobileSupplicateResult. Any other code is
        // shown through showOpMsg, and the feature gets no call.
        if (msg.rst == 84000)
        {
            GlobalEvent.Instance().MobileSupplicateResult(msg);
        }
        else
        {
            Helper.showOpMsg(msg.rst);
        }
    }

    /// <summary>
    /// Even on success this handler uses no data from the reply. Instead it sends a new request for
    /// supplication data.
    /// </summary>
    private static void OnMobileReopenSupplicationBoxRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileReopenSupplicationRst msg = new GCMobileReopenSupplicationRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        if (msg.rst == 84000)
        {
            // This re-requests supplication data after a successful reopen. The GlobalEvent state
            // is not touched here.
            NetworkProxy.SendMobileGetSupplicationReq();
        }
        else
        {
            Helper.showOpMsg(msg.rst);
        }
    }

    /// <summary>
    /// The role title list arrives as a begin message, then any number of list messages, then an
    /// end message. The three handlers forward each one to GlobalEvent in the order they arrive.
    /// </summary>
    private static void OnGCMobileRoleTitleListRstBegin(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileRoleTitleListRstBegin msg = new GCMobileRoleTitleListRstBegin();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().SetRoleTileListStart();
    }

    private static void OnGCMobileRoleTitleListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileRoleTitleListRst msg = new GCMobileRoleTitleListRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().SetRoleTitleListIng(msg);
    }

    /// <summary>
    /// From the closing message, only curTitleID is passed on as the end-of-list call.
    /// </summary>
    private static void OnGCMobileRoleTitleListRstEnd(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileRoleTitleListRstEnd msg = new GCMobileRoleTitleListRstEnd();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().SetRoleTitleListEnd(msg.curTitleID);
    }

    /// <summary>
    /// curTitleID and errorCode go on together without being checked here, so SetRoleTitleActiveRst
    /// has to deal with failure codes itself.
    /// </summary>
    private static void OnGCMobileRoleActiveTitleRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileRoleActiveTitleRst msg = new GCMobileRoleActiveTitleRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().SetRoleTitleActiveRst(msg.curTitleID, msg.errorCode);
    }

    /// <summary>
    /// The new-title and invalid-title notifications each forward just a titleID.
    /// </summary>
    private static void OnGCMobileRoleNewTitleNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileRoleNewTitleNoti msg = new GCMobileRoleNewTitleNoti();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().SetRoleTitleNewNoti(msg.titleID);
    }

    private static void OnGCTitleInvalidNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCTitleInvalidNoti msg = new GCTitleInvalidNoti();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().SetRoleTitleInvalidNoti(msg.titleID);
    }

    /// <summary>
    /// All three crystal-gather messages go to GamePlayEvent rather than GlobalEvent, and each is
    /// passed whole.
    /// </summary>
    private static void OnGCCrystalGatherPlayerInfo(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCrystalGatherPlayerInfo msg = new GCCrystalGatherPlayerInfo();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().CrystalGatherPlayerInfo(msg);
    }

    private static void OnGCCrystalGatherOpRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCrystalGatherOpRst msg = new GCCrystalGatherOpRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().CrystalGatherOpRst(msg);
    }

    private static void OnGCCrystalGatherCrystalInfo(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCrystalGatherCrystalInfo msg = new GCCrystalGatherCrystalInfo();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().CrystalGatherCrystalInfo(msg);
    }

    /// <summary>
    /// The six union-buff handlers below follow one pattern: decode, then pass the whole message to
    /// the matching GlobalEvent method, with no result-code check.
    /// </summary>
    private static void OnGCBuffInfoOfUnionRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCBuffInfoOfUnionRes msg = new GCBuffInfoOfUnionRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().BuffInfoUnionRes(msg);
    }

    private static void OnGCBuffInfoOfUnionInPlayerRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCBuffInfoOfUnionInPlayerRes msg = new GCBuffInfoOfUnionInPlayerRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().BuffInfoOfUnionInPlayerRes(msg);
    }

    private static void OnGCActivityBuffOfUnionRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCActivityBuffOfUnionRes msg = new GCActivityBuffOfUnionRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().ActivityBuffOfUnionRes(msg);
    }

    private static void OnGCInventBuffOfUnionRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCInventBuffOfUnionRes msg = new GCInventBuffOfUnionRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().InventBuffOfUnionRes(msg);
    }

    private static void OnGCLevelUpBuffOfUnionRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCLevelUpBuffOfUnionRes msg = new GCLevelUpBuffOfUnionRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().LevelUpBuffOfUnionRes(msg);
    }

    private static void OnGCBuffOfUnionActivityRecordRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCBuffOfUnionActivityRecordRes msg = new GCBuffOfUnionActivityRecordRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().BuffOfUnionActivityRecordRes(msg);
    }

    /// <summary>
    /// The dress on/off result is read as GCMobileDressOnoffRst and passed whole to
    /// GCItemDressOnOffRst.
    /// </summary>
    private static void OnGCItemDressOnOff(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileDressOnoffRst msg = new GCMobileDressOnoffRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().GCItemDressOnOffRst(msg);
    }

    private static void OnGCMobileDressChangeNtf(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileDressChangeNtf msg = new GCMobileDressChangeNtf();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().GCMobileDressChangeNtfrst(msg);
    }

    private static void OnGCIngroupPvpCurStatusRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCIngroupPvpCurStatusRst msg = new GCIngroupPvpCurStatusRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().IngroupPvpCurStatusRst(msg);
    }

    private static void OnGCInGroupPVPRankListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
    }

    /// <summary>
    /// The recharge order reply is forwarded whole. This handler does not check its fields.
    /// </summary>
    private static void OnGCRechargeOrderRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCRechargeOrderRst msg = new GCRechargeOrderRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetGCRechargeOrderRst(msg);
    }

	private static void OnGCMobileShopTotalSaleNtf(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
	{
		GCMobileShopTotalSaleNtf msg = new GCMobileShopTotalSaleNtf();
		msg.FromByteArray(rcvBuf, bufOffset, msgLen);
		// Writes the total straight into MyPlayerInfo.m_CurrSale without raising any event, so a
		// view only sees the new value when it next reads the field.
		MyPlayerInfo.Instance().m_CurrSale = msg.currentTotalSale;
	}
    private static void OnGCTransToIllusion(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCTransToIllusion msg = new GCTransToIllusion();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        // opRst picks the action. 84704 removes the player's variant, 84701 syncs it with its
        // duration and monster info, 84703 does nothing at all, and any other code is shown as a
        // message.
        if (msg.opRst == 84704)
        {
            VariantManager.Instance().RemoveVariant(msg.playerInsID, true);
        }
        else if (msg.opRst == 84701)
        {
            // playerInsID, transLastTime and tgtMonsterInfo go to GamePlayEvent, which sets the
            // variant state for that player.
            GamePlayEvent.Instance().SyncVariant(msg.playerInsID, msg.transLastTime, msg.tgtMonsterInfo);
        }
        else if (msg.opRst == 84703)
        {
        }
        else
        {
            Helper.showOpMsg(msg.opRst);
        }
    }

    /// <summary>
    /// Only playerTransInfo reaches GlobalEvent.
    /// </summary>
    private static void OnGCTransInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCTransInfoRst msg = new GCTransInfoRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetPlayerTransInfo(msg.playerTransInfo);
    }

    private static void OnGCTransOpRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCTransOpRst msg = new GCTransOpRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Exactly these four codes send the whole message to SerTransOpRst. Every other opRst goes
        // only to showOpMsg, so the feature never sees it.
        if (msg.opRst == 84721 ||
            msg.opRst == 84711 ||
            msg.opRst == 84741 ||
            msg.opRst == 84751)
        {
            GlobalEvent.Instance().SerTransOpRst(msg);
        }
        else
        {
            Helper.showOpMsg(msg.opRst);
        }
    }

    private static void GCAccountBindPlatformIDRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCAccountBindPlatformIDRst msg = new GCAccountBindPlatformIDRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
    }

    /// <summary>
    /// Only the rst code is forwarded.
    /// </summary>
    private static void OnGCBindPlatformAccountNtf(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileBindPlatformAccountNtf msg = new GCMobileBindPlatformAccountNtf();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().BindPlatformAccountNtf(msg.rst);
    }

    /// <summary>
    /// Both rst and newName are forwarded whatever rst holds, so ModifyRoleNameRst decides what a
    /// failing rst means.
    /// </summary>
    private static void OnModifyRoleNameRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileModifyRoleNameRst msg = new GCMobileModifyRoleNameRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().ModifyRoleNameRst(msg.rst, msg.newName);
    }

    /// <summary>
    /// Player info, halidom info and placed-item lists for the cross battle go to GamePlayEvent.
    /// The end, kill, status and group messages further down go to GlobalEvent instead.
    /// </summary>
    private static void OnGCCrossBattlePlayerInfoNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCrossBattlePlayerInfoNoti msg = new GCCrossBattlePlayerInfoNoti();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().CrossBattlePlayerInfoNoti(msg.playerInfo);
    }

    private static void OnGCCrossBattleHalidomNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCrossBattleHalidomNoti msg = new GCCrossBattleHalidomNoti();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().CrossBattleHalidomNoti(msg.halidomInfo);
    }

    private static void OnGCCrossBattlePlaceItemInfoNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCrossBattlePlaceItemInfoNoti msg = new GCCrossBattlePlaceItemInfoNoti();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().CrossBattlePlaceItemInfoNoti(msg.placeItemList);
    }

    private static void OnGCCrossBattleEndNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCrossBattleEndNoti msg = new GCCrossBattleEndNoti();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The result for the player's own group is passed with both reward lists, the win rewards
        // and the lose rewards.
        GlobalEvent.Instance().CrossBattleEndNoti(msg.selfGroupResult, msg.winRewards, msg.loseRewards);
    }

    private static void OnGCCrossBattleEndPlayerInfoNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCrossBattleEndPlayerInfoNoti msg = new GCCrossBattleEndPlayerInfoNoti();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // eleNum is passed next to the players collection so the receiver knows how many entries
        // to read.
        GlobalEvent.Instance().CrossBattleEndPlayerInfoNoti(msg.eleNum, msg.players);
    }

    private static void OnGCCrossBattleKillInfoNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCrossBattleKillInfoNoti msg = new GCCrossBattleKillInfoNoti();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Two role names and an infoID are passed as they arrive; this handler does no lookup.
        GlobalEvent.Instance().CrossBattleKillInfoNoti(msg.roleName, msg.infoID, msg.roleName2);
    }

    private static void OnGCCrossBattleStatusNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        // The message type read here is GCCrossBattleStatusRst, even though the handler is named
        // as a notification.
        GCCrossBattleStatusRst msg = new GCCrossBattleStatusRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // statusType is cast to ECrossBattleStatusType without a range check, and it is passed
        // together with the seconds value.
        GlobalEvent.Instance().CrossBattleStatusNoti((ECrossBattleStatusType)msg.statusType, msg.seconds);
    }

    private static void OnGCCrossBattleGroupInfoNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCrossBattleGroupInfoNoti msg = new GCCrossBattleGroupInfoNoti();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().CrossBattleGroupInfoNoti(msg.chgInfoList);
    }

    private static void OnGCCrossBattlePlayerKillInfoNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCrossBattlePlayerKillInfoNoti msg = new GCCrossBattlePlayerKillInfoNoti();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Per-player kill count, keyed by roleUID.
        GlobalEvent.Instance().CrossBattlePlayerKillInfoNoti(msg.roleUID, msg.killNum);
    }

    private static void OnGCMOLPayNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMolRechargeRst msg = new GCMolRechargeRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The payment result reaches MOLPayUI only while that UI is shown and active; otherwise
        // the decoded message is dropped.
        if (ComponentSingleton<MOLPayUI>.Ins.IsShowAndActive())
            ComponentSingleton<MOLPayUI>.Ins.MOLPayResult(msg);
    }
}


/// <summary>
/// A six-byte TCP message: a two-byte length followed by four fixed check bytes. Its fields start
/// in the valid state and can be toggled with SetToInvalidStruct and SetToValidStruct.
/// </summary>
public class StEncDec : MsgBase
{
    /// <summary>
    /// 2 length bytes + 4 check bytes = 6, which is both the pkgLen value and what GetMsgLen
    /// reports.
    /// </summary>
    const int THIS_PKG_LEN = 2 + 1 + 1 + 1 + 1;
    /// <summary>
    /// Fixed marker values that IsValidStEncDec compares against. SetToValidStruct writes them
    /// back.
    /// </summary>
    const byte CHECKBT1 = 0x11;
    const byte CHECKBT2 = 0x5B;
    const byte CHECKBT3 = 0x1B;
    const byte CHECKBT4 = 0xED;

    public StEncDec() { }

    /// <summary>
    /// One static 16-byte buffer shared by every instance. Each GetBytes call overwrites it and
    /// returns that same array, so the caller must use the bytes before any instance calls GetBytes
    /// again.
    /// </summary>
    static byte[] _innerBuff = new byte[16];
    public UInt16 pkgLen = THIS_PKG_LEN;
    public byte checkbt1 = CHECKBT1;
    public byte checkbt2 = CHECKBT2;
    public byte checkbt3 = CHECKBT3;
    public byte checkbt4 = CHECKBT4;

    public static int ValidPkgLen()
    {
        return THIS_PKG_LEN;
    }

    /// <summary>
    /// Zeroes pkgLen and all four check bytes, so IsValidStEncDec returns false until
    /// SetToValidStruct runs.
    /// </summary>
    public void SetToInvalidStruct()
    {
        pkgLen = 0;
        checkbt1 = 0x00;
        checkbt2 = 0x00;
        checkbt3 = 0x00;
        checkbt4 = 0x00;
    }

    public void SetToValidStruct()
    {
        pkgLen = THIS_PKG_LEN;
        checkbt1 = CHECKBT1;
        checkbt2 = CHECKBT2;
        checkbt3 = CHECKBT3;
        checkbt4 = CHECKBT4;
    }

    /// <summary>
    /// Only the four check bytes are compared; pkgLen plays no part, so a struct with a zero length
    /// but correct check bytes still counts as valid.
    /// </summary>
    public bool IsValidStEncDec()
    {
        return (CHECKBT1 == checkbt1 &&
            CHECKBT2 == checkbt2 &&
            CHECKBT3 == checkbt3 &&
            CHECKBT4 == checkbt4);
    }

    /// <summary>
    /// Always 6, whatever pkgLen currently holds.
    /// </summary>
    public override UInt16 GetMsgLen()
    {
        return (UInt16)(ValidPkgLen());
    }

    public override bool IsTcp()
    {
        return true;
    }

    public override byte[] GetBytes()
    {
        // Clearing the whole buffer leaves bytes 6 to 15 zero. Without it, those bytes could still
        // hold whatever an earlier writer left, although only the first six are written here.
        System.Array.Clear(_innerBuff, 0, _innerBuff.Length);
        // pkgLen goes into bytes 0 and 1 in the byte order BitConverter uses on the running
        // machine. For example, 6 on a little-endian machine is written as 0x06, 0x00.
        System.Buffer.BlockCopy(BitConverter.GetBytes(pkgLen), 0, _innerBuff, 0, 2);
        _innerBuff[2] = checkbt1;
        _innerBuff[3] = checkbt2;
        _innerBuff[4] = checkbt3;
        _innerBuff[5] = checkbt4;
        // Returns the full 16-byte shared array, not a six-byte copy, so its length is not the
        // message length; GetMsgLen gives 6.
        return _innerBuff;
    }

    /// <summary>
    /// Decoding is not supported: any call throws, so this type can only be built from its fields
    /// and serialized.
    /// </summary>
    public override bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen)
    {
        throw new Exception("error call StEncDec.FromByteArray");
    }

    /// <summary>
    /// Nothing to reset, since GetBytes rebuilds the bytes from the fields on every call.
    /// </summary>
    public override void PrepareForResend()
    {

    }
}
