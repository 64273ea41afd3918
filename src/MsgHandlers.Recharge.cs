/*
 * Turns raw reply and notice bytes from the server into typed messages and routes their contents
 * to the rest of the client. For each message the network layer calls one static handler with the
 * receive buffer, an offset and a length, and the handler decodes into a fresh message object.
 * Most handlers then raise an event on GlobalEvent, GUIGlobalEvent or GamePlayEvent. Some instead
 * write into shared singletons such as GamePayManager, MyPlayerInfo or the local actor's data, or
 * send a follow-up request. The recharge handlers update GamePayManager before raising their
 * events, so listeners read the new state. The escort handlers use a second signature, with an int
 * length and a bool return.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MsgHandlers
{

    #region 金殿雷矛

    /// <summary>
    /// Each handler decodes its reply from rcvBuf, starting at bufOffset and reading msgLen bytes,
    /// into a new message object. It then hands the fields to an event hub and keeps nothing here.
    /// Because msgLen is a ushort, one message holds at most 65535 bytes.
    /// </summary>
    static void OnGoldenHallThunderInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        // A new message object is built for every call, so nothing decoded by an earlier reply can
        // leak into this one.
        GCGoldenHallThunderInfoRst message = new GCGoldenHallThunderInfoRst();
        // FromByteArray fills the message's fields in place, so every field read below depends on
        // this call having run first.
        message.FromByteArray(rcvBuf, bufOffset, msgLen);

        // canUseThunderTimes and thunderDmgInfo travel as two separate arguments, so a new field
        // in this reply would also need a new parameter on GoldenHallThunderInfoRst.
        GlobalEvent.Instance().GoldenHallThunderInfoRst(message.canUseThunderTimes, message.thunderDmgInfo);

    }
    #endregion

    #region 腾讯
    /// <summary>
    /// buffOffset has the same role as bufOffset in the other handlers: it is where this reply
    /// starts inside rcvBuf.
    /// </summary>
    private static void OnGCQueryRankCenterTokenRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCQueryRankCenterTokenRst messag = new GCQueryRankCenterTokenRst();
        // The arguments below are read from fields set by this decode, so the event must be raised
        // after it.
        messag.FromByteArray(rcvBuf, buffOffset, msgLen);
        // errorCode is passed through unchecked, so listeners decide what a failure means.
        GlobalEvent.Instance().SetTencentQueryToken(messag.errorCode, messag.playerUID, messag.token, messag.url);
    }

    /// <summary>
    /// Like the token query, this reply is passed on whether errorCode reports success or failure.
    /// </summary>
    private static void OnGCRankCenterSendHeartRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCRankCenterSendHeartRst message = new GCRankCenterSendHeartRst();
        message.FromByteArray(rcvBuf, buffOffset, msgLen);
        // The reply's openID and playerUID go to listeners alongside errorCode, so they can see
        // which ids the server named.
        GlobalEvent.Instance().SetTencentSendApRst(message.errorCode, message.openID, message.playerUID);
    }

    private static void OnGCRankCenterRecvHeartRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCRankCenterRecvHeartRst message = new GCRankCenterRecvHeartRst();
        message.FromByteArray(rcvBuf, buffOffset, msgLen);
        // This receive reply goes on as the whole message, unlike the send reply, so listeners
        // read its fields directly.
        GlobalEvent.Instance().SetTencentRcvApRst(message);
    }
    #endregion

    #region 接收赠送好友体力
    private static void OnGCGetFriendRecvAPInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetFriendRecvAPInfoRst message = new GCGetFriendRecvAPInfoRst();
        message.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Only recvInfo from the decoded reply reaches listeners.
        GlobalEvent.Instance().SetGetFriendRecvAPInfo(message.recvInfo);
    }

    private static void OnGCFriendSendAPRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCFriendSendAPRst message = new GCFriendSendAPRst();
        message.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Send replies reuse the receive event with an amount of 0. Listeners therefore cannot
        // tell a send from a receive that yielded nothing.
        GlobalEvent.Instance().SetOnGCFriendAPRst(message.errorCode, 0);
    }

    private static void OnGCFriendRecvAPRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCFriendRecvAPRst message = new GCFriendRecvAPRst();
        message.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Receive replies pass the server's recvAPNum unchanged, together with the error code.
        GlobalEvent.Instance().SetOnGCFriendAPRst(message.errorCode, message.recvAPNum);
    }

    private static void OnGCFriendBatchSendAPRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCFriendBatchSendAPRst message = new GCFriendBatchSendAPRst();
        message.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Batch send follows the single send: it raises the same event, and the amount is always
        // 0.
        GlobalEvent.Instance().SetOnGCFriendAPRst(message.errorCode, 0);
    }

    private static void OnGCFriendBatchRecvAPRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCFriendBatchRecvAPRst message = new GCFriendBatchRecvAPRst();
        message.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Batch receive matches the single receive: recvAPNum passes through unchanged, so one
        // event carries the amounts from both.
        GlobalEvent.Instance().SetOnGCFriendAPRst(message.errorCode, message.recvAPNum);
    }

    private static void OnGCQueryRecvHeartInfoRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCQueryRecvHeartInfoRst message = new GCQueryRecvHeartInfoRst();
        message.FromByteArray(rcvBuf, buffOffset, msgLen);
        // No remaining count is computed here. Listeners get usedTimes and totalTimes exactly as
        // the server sent them and do any subtraction themselves.
        GlobalEvent.Instance().SetRcvHeartTimes(message.usedTimes, message.totalTimes);
    }
    #endregion

    #region 好友功能
    private static void OnGCGetFriendListRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCGetFriendListRst message = new GCGetFriendListRst();
        message.FromByteArray(rcvBuf, buffOffset, msgLen);
        // The friend handlers pass the whole decoded message on, so listeners depend on that
        // message's fields rather than on arguments picked here.
        GlobalEvent.Instance().SetGCGetFriendListRst(message);
    }

    private static void OnGCGetFriendInviteListRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCGetFriendInviteListRst message = new GCGetFriendInviteListRst();
        message.FromByteArray(rcvBuf, buffOffset, msgLen);
        GlobalEvent.Instance().SetGCGetFriendInviteListRst(message);
    }

    private static void OnGCAddFriendRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCAddFriendRst message = new GCAddFriendRst();
        message.FromByteArray(rcvBuf, buffOffset, msgLen);
        GlobalEvent.Instance().SetGCAddFriendRst(message);
    }

    private static void OnGCAgreeFriendRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCAgreeFriendRst message = new GCAgreeFriendRst();
        message.FromByteArray(rcvBuf, buffOffset, msgLen);
        GlobalEvent.Instance().SetGCAgreeFriendRst(message);
    }

    private static void OnGCDelFriendRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCDelFriendRst message = new GCDelFriendRst();
        message.FromByteArray(rcvBuf, buffOffset, msgLen);
        GlobalEvent.Instance().SetGCDelFriendRst(message);
    }

    private static void OnGCGetFriendDetailInfoRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCGetFriendDetailInfoRst message = new GCGetFriendDetailInfoRst();
        message.FromByteArray(rcvBuf, buffOffset, msgLen);
        // Detail info breaks the pass-the-whole-message pattern of the other friend handlers: only
        // remoteInfo and signetList are forwarded.
        GlobalEvent.Instance().SetGCGetFriendDetailInfoRst(message.remoteInfo, message.signetList);
    }

    #endregion

    #region 腾讯防沉迷
    private static void OnGCTssClientReportRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCTssClientReportRst message = new GCTssClientReportRst();
        message.FromByteArray(rcvBuf, buffOffset, msgLen);
        // len is taken from the reply and sent alongside data, so the listener gets the length the
        // server stated rather than one worked out here from the array.
        GlobalEvent.Instance().TssClientReportRst(message.data, message.len);
    }
    private static void OnGCTssClientReportEndRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCTssClientReportEndRst message = new GCTssClientReportEndRst();
        message.FromByteArray(rcvBuf, buffOffset, msgLen);
        // The end reply sends no arguments. Listeners learn only that it arrived, and nothing
        // decoded from it is passed on.
        GlobalEvent.Instance().TssClientReportEndRst();
    }
    #endregion

    #region 黄金宝盒
    static void OnGCMobileDrawGoldenHallBoxRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileDrawGoldenHallBoxRst message = new GCMobileDrawGoldenHallBoxRst();
        message.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The draw result goes on as the whole message, and listeners read its fields themselves.
        GlobalEvent.Instance().SetGoldenHallBoxRst(message);
    }

    static void OnGCMobileGoldenHallBoxBaseInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileGoldenHallBoxBaseInfoRst message = new GCMobileGoldenHallBoxBaseInfoRst();
        message.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The base-info reply is passed whole to SetGoldHallLeftTimes. The event name is the only
        // place this handler ties the reply to remaining times.
        GlobalEvent.Instance().SetGoldHallLeftTimes(message);
    }
    #endregion

    static void OnGCGetRechargeListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        // Recharge entries go into GamePayManager, the singleton that holds the recharge state.
        // Listeners are not given the entries and are only told that an update happened.
        GCGetRechargeListRst temp = new GCGetRechargeListRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Only the first validEleNum entries are applied, and slots past it in rechargeList are
        // ignored. The update event fires once after all entries, even when validEleNum is 0.
        for (int i = 0; i < temp.validEleNum; i++)
        {
            // updatepaydata runs once per valid entry. With validEleNum 3 it is called for
            // rechargeList[0], [1] and [2] in that order, and the event below fires after the last
            // call.
            GamePayManager.Instance().updatepaydata(temp.rechargeList[i]);
        }
        GlobalEvent.Instance().OnRechargeListUpdate();
    }

    /// <summary>
    /// Composes a text in sContent from a currency prefix chosen by the currency and a label chosen
    /// by the type code.
    /// </summary>
    static void SetTalkingData(int type, int value, E_StoreCurrency currency)
    {
        // Labels are looked up by position, so each index must match the type code the caller
        // passes. The label at 18 appears again at 50, and both slots must stay. The same table is
        // repeated in SetCurrencyGold, so any index change must be made in both.
        string[] data = new string[] { "其他", // 0
                                       "装备强化 ok", // 1
                                       "占星 ok",  // 2
                                       "世界BOSS祈福 ok",
                                       "排位赛祈福 ok",
                                       "骑士团捐献",
                                       "商城",    // 6
                                       "无尽之塔祈福",
                                       "深渊",
                                       "寄售",
                                       "恶魔广场",
                                       "翅膀升级",
                                       "扫荡",   // 12 
                                       "怪物掉落",
                                       "副本结束",
                                       "邮件领取",
                                       "装备洗炼",
                                       "装备分解",
                                       "宝石合成",
                                       "引导完成", // 19
                                       "排位赛每日奖励",
                                       "排位赛挑战胜利",
                                       "宠魂抽取",
                                       "物品强化奖励",
                                       "每日任务",
                                       "挖矿",
                                       "卖出物品", // 26
                                       "任务",
                                       "血色城堡",
                                       "副本预分配",
                                       "使用物品",
                                       "战魂殿奖励",
                                       "装备合成",
                                       "黄金宝盒抽奖", //33
                                       "王城",
                                       "无尽之塔",
                                       "玛雅",
                                       "排位赛挑战至尊",
                                       "玩家复活",
                                       "宠魂开启",
                                       "排位赛挑战cd重置",
                                       "排位赛挑战次数重置",
                                       "增加体力值",
                                       "增加副本挑战次数",
                                       "解锁技能",
                                       "解锁背包格子",
                                       "进副本消耗",
                                       "打孔",
                                       "镶嵌宝石",
                                       "卸下宝石",
                                       "宝石合成",
                                       "副本",
                                       "签到",
                                       "等级奖励",
                                       "全局事件奖励",
                                       "成就奖励",
                                       "在线奖励",
                                       "vip奖励",
                                       "放入战魂殿",
                                       "翅膀激活",
                                       "宠物激活",
                                       "宠物进化",
                                       "首充奖励",
                                       "至尊福利奖励",
                                        };
        // sContent is replaced on both sides of the range check below, so it always holds a
        // composed label after that check.
        string sContent = string.Empty;
        // sType starts empty so the default branch of the switch leaves it defined.
        string sType = string.Empty;
        // Currencies other than the three listed leave the prefix empty, so the text starts with
        // the separating space.
        switch (currency)
        {
            // Each prefix literal already ends in a space, and the format below adds another.
            case E_StoreCurrency.Gold:
                sType = "金币 ";
                break;
            case E_StoreCurrency.RedCryStal:
                sType = "红钻 ";
                break;
            case E_StoreCurrency.BlueCryStal:
                sType = "蓝钻 ";
                break;
            default:
                break;
        }
        // The table holds 64 labels, indices 0 to 63. A type of -1 or 64 falls back to the label
        // at index 0.
        if (type < 0 || type >= data.Length)
        {
            // Traced example: type 70 against the 64-entry table fails the upper bound, so the
            // text uses the label at index 0 after the prefix.
            sContent = string.Format("{0} {1}", sType, data[0]);
        }
        else
        {
            // Traced example: currency Gold with type 6 gives the gold prefix, its own trailing
            // space, the format's space and then the label marked 6. The prefix and label are
            // therefore separated by two spaces.
            sContent = string.Format("{0} {1}", sType, data[type]);
        }
        if (value > 0)
        {
        }
        else if (value < 0)
        {
        }

    }

    /// <summary>
    /// Uses the same label lookup as SetTalkingData, but the prefix is always the gold label. The
    /// composed text is then paired with value in a dictionary.
    /// </summary>
    static void SetCurrencyGold(int type, int value)
    {
        // This table must stay identical to the one in SetTalkingData, or the same type code will
        // give different labels in the two methods.
        string[] data = new string[]{"其他", // 0
                                       "装备强化 ok", // 1
                                       "占星 ok",  // 2
                                       "世界BOSS祈福 ok",
                                       "排位赛祈福 ok",
                                       "骑士团捐献",
                                       "商城",    // 6
                                       "无尽之塔祈福",
                                       "深渊",
                                       "寄售",
                                       "恶魔广场",
                                       "翅膀升级",
                                       "扫荡",   // 12 
                                       "怪物掉落",
                                       "副本结束",
                                       "邮件领取",
                                       "装备洗炼",
                                       "装备分解",
                                       "宝石合成",
                                       "引导完成", // 19
                                       "排位赛每日奖励",
                                       "排位赛挑战胜利",
                                       "宠魂抽取",
                                       "物品强化奖励",
                                       "每日任务",
                                       "挖矿",
                                       "卖出物品", // 26
                                       "任务",
                                       "血色城堡",
                                       "副本预分配",
                                       "使用物品",
                                       "战魂殿奖励",
                                       "装备合成",
                                       "黄金宝盒抽奖", //33
                                       "王城",
                                       "无尽之塔",
                                       "玛雅",
                                       "排位赛挑战至尊",
                                       "玩家复活",
                                       "宠魂开启",
                                       "排位赛挑战cd重置",
                                       "排位赛挑战次数重置",
                                       "增加体力值",
                                       "增加副本挑战次数",
                                       "解锁技能",
                                       "解锁背包格子",
                                       "进副本消耗",
                                       "打孔",
                                       "镶嵌宝石",
                                       "卸下宝石",
                                       "宝石合成",
                                       "副本",
                                       "签到",
                                       "等级奖励",
                                       "全局事件奖励",
                                       "成就奖励",
                                       "在线奖励",
                                       "vip奖励",
                                       "放入战魂殿",
                                       "翅膀激活",
                                       "宠物激活",
                                       "宠物进化",
                                       "首充奖励",
                                       "至尊福利奖励",
                                        };
        // sContent is always overwritten by one of the two format calls below.
        string sContent = string.Empty;
        // The prefix here is always the gold label, whatever currency the value came from.
        string sType = "金币";
        // This uses the same range rule as SetTalkingData: any type outside 0 to 63 uses the label
        // at index 0.
        if (type < 0 || type >= data.Length)
        {
            // Unlike SetTalkingData, this prefix has no trailing space, so prefix and label are
            // separated by exactly one space from the format string.
            sContent = string.Format("{0} {1}", sType, data[0]);
        }
        else
        {
            // Traced example: type 33 selects the entry marked 33, the thirty-fourth label in the
            // table.
            sContent = string.Format("{0} {1}", sType, data[type]);
        }

        // A new dictionary is made on each call, so the single Add below can never hit a duplicate
        // key, which would make Dictionary.Add throw.
        Dictionary<string, object> temp = new Dictionary<string, object>();
        // The label text is the key, and value is boxed to object as the entry.
        temp.Add(sContent, value);
    }

    #region 充值系统

    /// <summary>
    /// Applies the whole recharge system state to GamePayManager and then tells both the general
    /// event hub and the UI hub.
    /// </summary>
    static void OnGCGetRechargeSysInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetRechargeSysInfoRst temp = new GCGetRechargeSysInfoRst();
        // rechargeInfo, firstRechargePickFlags and monthCardPickFlag all come from this one
        // decode, so the pay manager receives a consistent set from a single reply.
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The pay manager is updated first so that listeners of the events below read the new
        // recharge state.
        GamePayManager.Instance().updateRechargeInfo(
            temp.rechargeInfo,
            temp.firstRechargePickFlags,
            temp.monthCardPickFlag);

        // The general recharge event is raised before the three UI events, so its listeners run
        // first.
        GlobalEvent.Instance().OnRechargeSysInfoRst();

        // All three UI success events fire on every system-info reply, whatever changed, so each
        // dependent panel refreshes.
        GUIGlobalEvent.Instance().BuyMonthCardSuccess();
        GUIGlobalEvent.Instance().PickMonthCardRewardSuccess();
        GUIGlobalEvent.Instance().PickFristRechargeRewardSuccess();
    }

    static void OnPickMonthCardRewardRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        // The decoded reply is used only for its errorCode.
        GCPickMonthCardRewardRst temp = new GCPickMonthCardRewardRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Only a zero error code counts as success, and the recharge list is then fetched again so
        // the pick flags refresh. Failures are dropped without a message.
        if (temp.errorCode == 0)
        {
            // The same fetch is issued after picking either reward kind, so both kinds refresh the
            // recharge state in the same way.
            GamePayManager.Instance().getRechargeList();
            // PickRechargeRewardCuccessful takes no arguments and is shared by both reward
            // handlers, so listeners cannot tell from the event which reward was picked.
            GlobalEvent.Instance().PickRechargeRewardCuccessful();
        }
    }


    static void OnGCPickFristRechargeRewardRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCPickFristRechargeRewardRst temp = new GCPickFristRechargeRewardRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // This follows the same rule as the month-card reward: it acts only on 0 and otherwise
        // ignores the reply.
        if (temp.errorCode == 0)
        {
            // This is the same call pair as in OnPickMonthCardRewardRst. A change to the success
            // follow-up belongs in both.
            GamePayManager.Instance().getRechargeList();
            GlobalEvent.Instance().PickRechargeRewardCuccessful();
        }
    }

    //新增充值系统规则返回事件
    static void OnGC_RechargeProductInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCRechargeProductInfoRst message = new GCRechargeProductInfoRst();
        message.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The product list always goes to the pay manager. It goes to the Korea SDK manager only
        // when that instance exists.
        GamePayManager.Instance().m_ProductInfoList = message.productInfoList;
        // The null check lets this handler run when that manager was never created. Without it,
        // the property assignment would throw on a null Instance.
        if (KoreaSdkManager.Instance != null)
        {
            KoreaSdkManager.Instance.GoogleProductInfo = message.productInfoList;
        }
    }

    //新增充值成功玩家通知事件
    static void OnGC_RechargeSuccessInfoNoti(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCRechargeSuccessInfoNoti message = new GCRechargeSuccessInfoNoti();
        message.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The notice goes straight to GamePayManager. This handler raises no event of its own, so
        // any UI reaction has to come from HandleRechargeSuccessNoti.
        GamePayManager.Instance().HandleRechargeSuccessNoti(message);
    }
    // 刷新余额
    static void OnGC_RefreshBalanceRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCRefreshBalanceRst temp = new GCRefreshBalanceRst();
        // errorCode is compared as an unsigned value, which is why the constant below carries the
        // u suffix.
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // 69600 is the only result acted on. It completes the purchase for productCode through
        // SDKManager_NorthUSA, and any other code ends here with no feedback.
        if (temp.errorCode == 69600u)
        {
            // productCode comes from the reply, so the purchase completed is the one the server
            // names and not one remembered locally.
            SDKManager_NorthUSA.Instance.PayOver(temp.productCode);
        }
    }

    #endregion

    //展示玩家Vip 信息
    static void OnGCQueryRoleVipLvRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCQueryRoleVipLvRst temp = new GCQueryRoleVipLvRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // datas is forwarded as a whole, and this handler does not select a particular VIP level
        // from it.
        GlobalEvent.Instance().OnRequestRoleVipInfo(temp.datas);
    }

    #region 支线任务状态返回
    static void OnGC_GetBranchTaskRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetBranchTaskRst temp = new GCGetBranchTaskRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // branchTaskInfo goes on unchanged, and no result code is checked for this query.
        GlobalEvent.Instance().GetBranchTaskRst(temp.branchTaskInfo);
    }

    static void OnGC_PickBranchTaskRewardRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCPickBranchTaskRewardRst temp = new GCPickBranchTaskRewardRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // rst is cast to EBranchTaskRst. Success forwards the task type, and the listed failure
        // codes show an operation message. Any value outside these cases is ignored.
        switch ((EBranchTaskRst)temp.rst)
        {
            case EBranchTaskRst.EBranchTask_OK:
                GlobalEvent.Instance().PickBranchTaskRewardRst(temp.btType);
                break;
            case EBranchTaskRst.EBranchTask_TASK_TYPE_INVALID:
            case EBranchTaskRst.EBranchTask_CANNOT_PICK:
            case EBranchTaskRst.EBranchTask_HAVE_PICKED:
            case EBranchTaskRst.EBranchTask_RESOURCE_OVERFLOW:
                // The raw rst value is handed to showOpMsg, not the enum, so the message shown is
                // picked from the numeric result code.
                Helper.showOpMsg(temp.rst);
                break;
            case EBranchTaskRst.EBranchTask_NO_ENOUGH_SPACE:
                // NO_ENOUGH_SPACE has its own case but makes the same call, so its outcome matches
                // the grouped failures above.
                Helper.showOpMsg(temp.rst);
                break;
            default:
                break;
        }
    }

    static void OnGC_BranhTaskChangeNtf(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCBranchTaskChangeNtf temp = new GCBranchTaskChangeNtf();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The change notice forwards btType and newVal as sent, and no local task state is changed
        // here.
        GlobalEvent.Instance().BranhTaskChangeNtf(temp.btType, temp.newVal);
    }
    #endregion

    static void OnGCAccountServerNotiClient(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCAccountServerNotiClient temp = new GCAccountServerNotiClient();
        // The account field is decoded here and then normalised before it is stored.
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The server string carries unused trailing bytes, so they are stripped before the value
        // is used as a player id.
        var uid = GUIHelper.RemoveServerStringEndUnUseByte(temp.account);
        // MileTixUid and Account get the same stripped string, so they always match after this
        // notice.
        MyPlayerInfo.Instance().MileTixUid = uid;
        MyPlayerInfo.Instance().Account = uid;
        // Replace removes every "360__" in the id, not only a leading one. An id without it passes
        // through unchanged.
        MyPlayerInfo.Instance().QihooUid = uid.Replace("360__", string.Empty);
    }
    #region 日常活动状态管理
    static void OnGetOperationActionTaskInfoRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetOperationActionTaskInfoRes temp = new GCGetOperationActionTaskInfoRes();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // allActionTask goes on unchanged, and this handler keeps no running collection of tasks.
        GlobalEvent.Instance().GetOperationActionTaskInfoRes(temp.allActionTask);
    }

    static void OnGetOperationActionTaskInfoEndRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetOperationActionTaskInfoEndRes temp = new GCGetOperationActionTaskInfoEndRes();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // end and depositFundType are forwarded as sent. This handler does not test end itself.
        GlobalEvent.Instance().GetOperationActionTaskInfoEndRes(temp.end, temp.depositFundType);
    }

    static void OnGetOperationActionTaskInfoInThePlayerRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetOperationActionTaskInfoInThePlayerRes temp = new GCGetOperationActionTaskInfoInThePlayerRes();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // This reply and the config reply both carry a field named allActionTask but raise
        // different events, so a listener subscribed to one never receives the other.
        GlobalEvent.Instance().GetOperationActionTaskInfoInThePlayerRes(temp.allActionTask);
    }

    static void OnGetOperationActionTaskInfoInConfigRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetOperationActionTaskInfoInConfigRes temp = new GCGetOperationActionTaskInfoInConfigRes();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().GetOperationActionTaskInfoInConfigRes(temp.allActionTask);
    }

    static void OnGetOperationActionTaskAwardRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetOperationActionTaskAwardRes temp = new GCGetOperationActionTaskAwardRes();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // resCode is passed to listeners unchecked, so they handle both the award and the failure
        // cases.
        GlobalEvent.Instance().GetOperationActionTaskAwardRes(temp.resCode);
    }

    static void OnGetRechargePointExchangeInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetRechargePointExchangeInfoRst temp = new GCGetRechargePointExchangeInfoRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Activity data and player data are forwarded as a pair from the same reply.
        GlobalEvent.Instance().SetGetRechargePointExchangeInfoRst(temp.activityInfo, temp.playerInfo);
    }

    static void OnGetRechargePointExchangeItemRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCRechargePointExchangeItemRst temp = new GCRechargePointExchangeItemRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The exchange reply forwards only playerInfo, so listeners refresh the player side and
        // not the activity data.
        GlobalEvent.Instance().SetGetRechargePointExchangeItemRstDelegate(temp.playerInfo);
    }

    static void OnDepositFundRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCDepositFundRes temp = new GCDepositFundRes();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // As with the task award, resCode goes on without a success check here.
        GlobalEvent.Instance().DepositFundRes(temp.resCode);
    }

    static void OnGCGiftActiveCodeRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGiftActiveCodeRst msg = new GCGiftActiveCodeRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Every result code is handed to showOpMsg, with no success check here.
        Helper.showOpMsg(msg.errorCode);
    }

    #endregion

    #region 红包相关
    static void OnMobileNormalRedEnvelopeRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileNormalRedEnvelopeRes temp = new GCMobileNormalRedEnvelopeRes();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // baseInfo is the only field forwarded from this reply.
        GlobalEvent.Instance().GetNormalRedEnvelopeRes(temp.baseInfo);
    }

    static void OnMobileRedEnvelopeInfoInPlayerRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileRedEnvelopeInfoInPlayerRes temp = new GCMobileRedEnvelopeInfoInPlayerRes();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // redEnvelopeInfo goes on unchanged, and no result code is checked for this query.
        GlobalEvent.Instance().GetRedEnvelopeInfoInPlayerRes(temp.redEnvelopeInfo);
    }

    static void OnSaveMobileRedEnvelopeRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCSaveMobileRedEnvelopeRes temp = new GCSaveMobileRedEnvelopeRes();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // tagID, status type and result are forwarded together, so the listener knows which
        // envelope a save result refers to.
        GlobalEvent.Instance().SaveRedEnvelopeRes(temp.tagID, temp.redEnvelopeStatusType, temp.result);
    }

    static void OnGetMobileRedEnvelopeRewardRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetMobileRedEnvelopeRewardRes temp = new GCGetMobileRedEnvelopeRewardRes();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The reward reply uses the same three-value shape as the save reply, and result is not
        // checked here.
        GlobalEvent.Instance().GetRedEnvelopeRewardRes(temp.tagID, temp.redEnvelopeStatusType, temp.result);
    }
    #endregion
    
    #region 嗨狂欢相关

    static void OnGCCarnivalGetTaskListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCarnivalGetTaskListRst temp = new GCCarnivalGetTaskListRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The whole decoded list reply goes to listeners.
        GlobalEvent.Instance().CarnivalGetTaskListRst(temp);
    }

    static void OnGCCarnivalGetRoleTaskInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCarnivalGetRoleTaskInfoRst temp = new GCCarnivalGetRoleTaskInfoRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The role task info reply is raised as CarnivalGetTaskListInfoRst, a different event from
        // the task list one above despite the similar name.
        GlobalEvent.Instance().CarnivalGetTaskListInfoRst(temp);
    }

    static void OnGCCarnivalRewardRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCarnivalRewardRst temp = new GCCarnivalRewardRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The reward reply is passed whole, so success and failure are told apart by the listener.
        GlobalEvent.Instance().CarnivalRewardRst(temp);
    }
    #endregion
    #region
    static void OnGCGetPurcharseLimitItem(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetPurcharseLimitItem msg = new GCGetPurcharseLimitItem();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // tagName, item and isFirstDay are forwarded as three arguments in this order.
        GlobalEvent.Instance().GetPurcharseLimiItem(msg.tagName, msg.item, msg.isFirstDay);
    }
    static void OnGCRevPurcharseItem(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCRevPurcharseItem msg = new GCRevPurcharseItem();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // result goes to BuyLimitUseBlueCrystalRst unchecked, so listeners see both outcomes.
        GlobalEvent.Instance().BuyLimitUseBlueCrystalRst(msg.result);
    }

    #endregion

    static void OnGCBuyMonthCardRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCBuyMonthCardRst temp = new GCBuyMonthCardRst();
        temp.FromByteArray(rcvBuf, bufOffset, msgLen);
    }

    #region 宝箱
    static void OnGC_OpenValueableBoxInfoRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCOpenValueableBoxInfoRes msg = new GCOpenValueableBoxInfoRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // nextClickTime and todayOpenTimes are forwarded as sent. This is the reply that the info
        // request after a successful open brings back.
        GlobalEvent.Instance().OpenValueableBoxInfoRes(msg.nextClickTime, msg.todayOpenTimes);
    }
    static void OnGC_OpenValueableBoxRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCOpenValueableBoxRes msg = new GCOpenValueableBoxRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Only result 81000 delivers items. After that, box info is requested again so the next
        // click time and today's open count refresh. Other results are dropped without a message.
        if (msg.result == 81000)
        {
            // itemList is only forwarded when the result matches, so listeners of
            // GetValueableBoxRes never see a failed open.
            GlobalEvent.Instance().GetValueableBoxRes(msg.itemList);
            NetworkProxy.sendOnOpenValueableBoxInfoReq();
        }
    }

    static void OnGC_OpenValueableBoxBroadcast(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCOpenValueableBoxBroadcastRes msg = new GCOpenValueableBoxBroadcastRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // broadcastList goes on whole. These are broadcasts to listeners, not replies to this
        // client's own open.
        GlobalEvent.Instance().OpenValueableBoxBroadcast(msg.broadcastList);
    }
    #endregion

    #region 战斗界面
    //发送玩家愤怒值
    static void OnGC_MobileCopyPlayerRagePoint(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileCopyPlayerRagePoint msg = new GCMobileCopyPlayerRagePoint();
        // The rage message is decoded before the actor lookup, so the buffer is read even when no
        // local player exists.
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // With no locally controlled player, the rage value is dropped and not stored for later.
        var mainActor = ActorManager.Instance().GetLocalControlPlayer();
        // The bare truth test relies on the actor type converting to bool. For Unity objects that
        // conversion is false both for null and for destroyed objects.
        if (mainActor)
        {
            // ragePoint is cast to int before it is stored, and the stored value, not the message
            // field, drives the gauge and the button below.
            mainActor.ActorData.Rage = (int)msg.ragePoint;
            // The gauge maximum is fixed at 100, so a ragePoint of 50 fills half the bar.
            GUIGlobalEvent.Instance().RefreshEXFillAmount(mainActor.ActorData.Rage, 100);
            // The EX button is enabled only when rage equals exactly 100. Every other value, above
            // or below, disables it.
            if (mainActor.ActorData.Rage == 100)
                GUIGlobalEvent.Instance().ActiveEXButton(true);
            else
                GUIGlobalEvent.Instance().ActiveEXButton(false);
        }


    }

    //通知点亮卡牌
    static void OnGC_MOBILE_RandPickEvent(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileRandPickEvent msg = new GCMobileRandPickEvent();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Unlike most handlers here, the card event goes to GamePlayEvent and not GlobalEvent,
        // with the whole message attached.
        GamePlayEvent.Instance().ClearingDrawACardRst(msg);
    }
    #endregion

    #region Escort
    /// <summary>
    /// Escort handlers take the length as int rather than ushort, and they always return true, even
    /// when the result code is a failure.
    /// </summary>
    public static bool OnGetSelfEscortInfoRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        var message = new GCGetSelfEscortInfoRst();
        message.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // Only selfEscortData is forwarded, and no result code is checked for this query.
        GlobalEvent.Instance().GetSelfEscortInfoRst(message.selfEscortData);
        return true;
    }

    public static bool OnSelectEscortRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        var message = new GCSelectEscortRst();
        message.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // 82000 is the success code. Any other result is logged and shown to the player, and the
        // selection event is not raised.
        if (message.rst == 82000)
            GlobalEvent.Instance().SelectEscortRst(message.isCrystalEscort, message.escortId);
        else
        {
            // The numeric rst is written into the warning, so each failed selection leaves its
            // code in the log as well as on screen.
            Logger.LogWarning("GCSelectEscortRst : rst = " + message.rst);
            Helper.showOpMsg(message.rst);
        }
        return true;
    }

    public static bool OnCancelSelectEscortRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        var message = new GCCancelSelectEscortRst();
        message.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // Cancelling forwards only escortId, and no result check happens here.
        GlobalEvent.Instance().CancelSelectEscortRst(message.escortId);
        return true;
    }

    public static bool OnGetCanBePlunderListRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        var message = new GCGetCanBePlunderListRst();
        message.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // The plunder list goes on unchanged. This is the reply that result 82013 of the progress
        // reward asks for again.
        GlobalEvent.Instance().GetCanBePlunderListRst(message.canBePlunderList);
        return true;
    }

    public static bool OnGetPlunderEscortInfoRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        var message = new GCGetPlunderEscortInfoRst();
        message.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // The plunder info reply is passed whole, so listeners read its fields directly.
        GlobalEvent.Instance().GetPlunderEscortInfoRst(message);
        return true;
    }

    public static bool OnEscortObjChangeNtf(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        var message = new GCEscortObjChangeNtf();
        message.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // Tick, duration and both hurt totals are passed as four separate arguments in this fixed
        // order.
        GlobalEvent.Instance().EscortObjChangeNtf(message.gateSrvTick, message.escortDurationTime, message.goblingsTotalHurt, message.carrierTotalHurt);
        return true;
    }

    public static bool OnEscortResultNtf(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        var message = new GCEscortResultNtf();
        message.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // result, exp and gold are forwarded together and result is not checked, so listeners see
        // both outcomes.
        GlobalEvent.Instance().EscortResultNtf(message.result, message.exp, message.gold);
        return true;
    }

    public static bool OnPickEscortProgressRewardRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        var message = new GCPickEscortProgressRewardRst();
        // The decoded rst alone decides the branch below.
        message.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Success uses the same 82000 code as escort selection. Only then is the progress reward
        // event raised.
        if (message.rst == 82000)
            GlobalEvent.Instance().PickEscortProgressRewardRst(message.progressId);
        else
        {
            // Result 82013 also sends a request for the plunder list, in addition to the warning
            // and the message.
            if (message.rst == 82013)
                NetworkProxy.SendGetCanBePlunderListReq();

            // For result 82013 the plunder list request has already been sent by the time this
            // warning is logged and the message is shown.
            Logger.LogWarning("GCPickEscortProgressRewardRst : rst = " + message.rst);
            Helper.showOpMsg(message.rst);
        }
        return true;
    }
    #endregion
}
