/*
 * Decodes server-to-client messages for daily rewards, sign-in, VIP, tasks, PVP, achievements,
 * guild manor, golden hall and related systems. Every handler builds a fresh message object and
 * fills it with FromByteArray, reading msgLen bytes of rcvBuf from the given offset. Most handlers
 * then pass either selected fields or the whole object to the GlobalEvent, GUIGlobalEvent or
 * GamePlayEvent singletons. A few do more than forward: they log a property comparison, apply
 * HP/MP or death changes to actors, write state into GameInfo, or send a follow-up request through
 * NetworkProxy. The handlers share no state of their own beyond these singletons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MsgHandlers
{   
    /// <summary>
    /// Only the alreadyUseNum count from the decoded message reaches GlobalEvent; nothing else is
    /// read here.
    /// </summary>
    static private void OnGetAddActionPointStatusRes( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        GCGetAddActionPointStatusRes gc_res = new GCGetAddActionPointStatusRes();
        gc_res.FromByteArray(rcvBuf, bufOffset, msgLen);
        // forward it to UI
        GlobalEvent.Instance().GetAddActionPointStatusRes(gc_res.alreadyUseNum);
    }
    
    /// <summary>
    /// Diagnostic only: it logs property values and changes no game state. For the local player it
    /// compares each locally computed property in the received group with the server value and logs
    /// only the mismatches. For a known remote player it logs every received value. Unknown
    /// instance IDs produce no output.
    /// </summary>
    static private void OnPropertyInfo( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        GCPropertyInfo propRes = new GCPropertyInfo();
        propRes.FromByteArray(rcvBuf, bufOffset, msgLen);
        List<string> notEqualList = new List<string>();
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        // The ID test selects which branch runs. The local branch compares values; the remote
        // branch only dumps what the server sent.
        if (propRes.insID == player.ID)
        {
            Logger.Log("********************************************");
            Logger.Log(((E_PROPERTY_ITEM_TYPE)propRes.propGroup).ToString());
            string str = string.Empty;
            // The loop covers property indices 0 to 67. A shorter propVal array ends the useful
            // work early through the length check below.
            int len = 68;
            for (int i = 0; i < len; ++i)
            {                
				// The local lookup runs before the length check. Indices past the end of propVal
				// are still queried locally, but they are never compared or logged.
				float tmpVal = player.GetProperty((E_PROPERTY_ITEM_TYPE)propRes.propGroup, (E_PROPERTY)i);
                
                // Here continue and the later break give the same result. Every index after the
                // array's end fails this same test, so nothing more is appended.
                if (i >= propRes.propVal.Length)
                    continue;                
                // Server values arrive as scaled integers and are converted back by multiplying by
                // 0.0001. For example, 15000 becomes 1.5 and 2500 becomes 0.25.
                float propVal = propRes.propVal[i] * 0.0001f;
                // The exact inequality is only a quick first filter. The tolerance test below
                // decides what gets reported.
                if (tmpVal != propVal)
                {
                    // Differences of 0.00001 or less are treated as equal, so rounding noise from
                    // the float scaling is ignored. For example, local 1.5 against server
                    // 1.50000012 differs by about 1.2e-7 and is skipped; local 1.5 against server
                    // 1.49 is logged.
                    if (Mathf.Abs(propVal - tmpVal) > 0.00001f)
                    {
                        // Each mismatch adds one line of the form "PropName  local:1.5  srv:1.49"
                        // followed by a newline. All lines are gathered into a single string and
                        // logged together below.
                        str += ((E_PROPERTY)i).ToString() + "  local:" + tmpVal + "  srv:" + propVal + "\n";                        
                    }                    
                }
	        }
            // The whole mismatch report goes out as one log entry, so an empty string is logged
            // when everything matches.
            Logger.Log(str);
            Logger.Log("**********" + ((E_PROPERTY_ITEM_TYPE)propRes.propGroup).ToString());
            for (int i = 0; i < notEqualList.Count; i++)
            {
                Logger.Log("********* Not Equal ***********");
                Logger.Log(notEqualList[i]);
            }
        }
        else
        {
            // A remote player missing from ActorManager ends the handler silently, with no log
            // output.
            RemotePlayer remplayer = ActorManager.Instance().GetRemotePlayer(propRes.insID);
            if (remplayer == null)
                return;
            string srvName = remplayer.name;
            string content = string.Empty;
            Logger.Log("********************************************");
            int len = 68;
            for (int i = 0; i < len; i++)
            {
                // Stops at the end of the server array, so at most 68 entries are logged, and
                // fewer if propVal is shorter.
                if (i >= propRes.propVal.Length)
                    break;
                // Uses the same 0.0001 scaling as the local branch. For example, 15000 is logged
                // as 1.5.
                float prop = propRes.propVal[i] * 0.0001f;
                string curStr = string.Format("{0}.{1}.{2}\t-\t{3}\r\n", srvName, ((E_PROPERTY_ITEM_TYPE)propRes.propGroup).ToString(),
                    ((E_PROPERTY)i).ToString(), prop);
                content += curStr;
            }
            // All remote values are combined into a single log entry instead of one entry per
            // property.
            Logger.Log(content);
        }
    }

    /// <summary>
    /// The message is decoded, but none of its fields are read. The event call carries no arguments
    /// and acts purely as a signal.
    /// </summary>
    static private void OnGCMobileErrorVersion( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        GCMobileErrorVersion gc_res = new GCMobileErrorVersion();
        gc_res.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().MobileErrorVersion();
    }

    /// <summary>
    /// Passes commInfo together with the server and protocol version values to GlobalEvent in one
    /// call, in that order.
    /// </summary>
    static private void OnGCInitCommRsa(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCInitCommRsa gcRes = new GCInitCommRsa();
        gcRes.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().InitCommRsa(gcRes.commInfo, gcRes.srvVersion, gcRes.protoVersion);
    }

    /// <summary>
    /// Forwards the signDailySys payload unchanged.
    /// </summary>
    static private void OnGetSignDailySysInfoRes( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        GCGetSignDailySysInfoRes gc_res = new GCGetSignDailySysInfoRes();
        gc_res.FromByteArray(rcvBuf, bufOffset, msgLen);
        // forward it to UI
        GlobalEvent.Instance().SetSignDailySysInfoRes(gc_res.signDailySys);
    }
    /// <summary>
    /// Passes the base-gift flag, the VIP-gift flag and the result code, in that argument order.
    /// </summary>
    static private void OnGetSignGiftRes( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        GCGetSignGiftRes gc_res = new GCGetSignGiftRes();
        gc_res.FromByteArray(rcvBuf, bufOffset, msgLen);
        // forward it to UI
        GlobalEvent.Instance().SetSignGiftRes(gc_res.alreadyReceiveBaseGift, gc_res.alreadyReceiveVipGift, gc_res.result);
    }
    /// <summary>
    /// Forwards the info field without inspecting it.
    /// </summary>
    static private void OnGetRewardToReachLevelInfo( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        GCGetRewardToReachLevelInfo gc_res = new GCGetRewardToReachLevelInfo();
        gc_res.FromByteArray(rcvBuf, bufOffset, msgLen);
        // forward it to UI
        GlobalEvent.Instance().SetRewardToReachLevelInfo(gc_res.info);
    }
    /// <summary>
    /// Only the result code is passed on.
    /// </summary>
    static private void OnReceiveReachLevelGiftRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCReceiveReachLevelGiftRes gc_res = new GCReceiveReachLevelGiftRes();
        gc_res.FromByteArray(rcvBuf, bufOffset, msgLen);
        // forward it to UI
        GlobalEvent.Instance().SetReceiveReachLevelGiftRes(gc_res.result);
    }

    /// <summary>
    /// Passes rewardId and pickRst to SetStrengthRewardRst, even though the message type is named
    /// differently.
    /// </summary>
    static private void OnPickItemUpRewardRst( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        GCMobilePickItemUpRewardRst gcRes = new GCMobilePickItemUpRewardRst();
        gcRes.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetStrengthRewardRst(gcRes.rewardId, gcRes.pickRst);
    }

    /// <summary>
    /// Only the pickFlags field is forwarded, to SetStrengthRewardBasicInfo.
    /// </summary>
    static private void OnItemUpRewardInfo( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        GCMobileItemUpRewardInfo gcRes = new GCMobileItemUpRewardInfo();
        gcRes.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetStrengthRewardBasicInfo(gcRes.pickFlags);
    }

    /// <summary>
    /// Passes the whole decoded object, so the receiver reads whichever fields it needs.
    /// </summary>
    static private void OnRefreshCopyLevelStatus(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen )
    {
        GCCopyLevelStatusRes gcRes = new GCCopyLevelStatusRes();
        gcRes.FromByteArray(rcvBuf, buffOffset, msgLen);
        GlobalEvent.Instance().RefreshCopyLevelRes(gcRes);
    }

    /// <summary>
    /// Reduces the response to its isSuccess flag before forwarding it.
    /// </summary>
    static private void OnAddCopyLevelChallengeRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCAddCopyChallnegeNumRes gcRes = new GCAddCopyChallnegeNumRes();
        gcRes.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AddCopyLevelRes(gcRes.isSuccess);
    }
    
    /// <summary>
    /// 锁定讨论用户改变倒计时返回
    /// </summary>
    static private void OnLockChatLeftTimeChangeRst( MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen )
    {
        // This handler and OnLockChatLeftTimeRst both end in SetLockChatLeftTime. Whichever
        // message arrives last sets the countdown value.
        GCMobileLockChatLeftTimeChangeRst gc_res = new GCMobileLockChatLeftTimeChangeRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);
        // forward it to UI
        GlobalEvent.Instance().SetLockChatLeftTime(gc_res.leftTime);
    }
    /// <summary>
    /// 锁定讨论用户改变倒计时返回
    /// </summary>
    static private void OnLockChatLeftTimeRst( MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen )
    {
        // Same target as the change handler above, so a full result and a change notice overwrite
        // one another.
        GCMobileLockChatLeftTimeRst gc_res = new GCMobileLockChatLeftTimeRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);
        // forward it to UI
        GlobalEvent.Instance().SetLockChatLeftTime(gc_res.leftTime);
    }
    
    /// <summary>
    /// Forwards vipData unchanged.
    /// </summary>
    static private void OnGCMobileVipInfo(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen )
    {
        GCMobileVipInfo gc_res = new GCMobileVipInfo();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);
        // forward it to UI
        GlobalEvent.Instance().SetMobileVipInfo(gc_res.vipData);
    }

    /// <summary>
    /// Passes vipLevel, the result code and the isDailyReward flag, in that order.
    /// </summary>
    static private void OnGCMobileVipPickRewardRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen )
    {
        GCMobileVipPickRewardRst gc_res = new GCMobileVipPickRewardRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);
        // forward it to UI
        GlobalEvent.Instance().SetMobileVipPickRewardRst(gc_res.vipLevel, gc_res.rst, gc_res.isDailyReward);
    }

    /// <summary>
    /// Forwards the operateOtherActionList collection as decoded.
    /// </summary>
    static private void OnOperateOtherActionRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCOperateOtherActionRes gc_res = new GCOperateOtherActionRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().SetOperateOtherActionRes(gc_res.operateOtherActionList);
    }

    /// <summary>
    /// The raw result is cast to EOperateActionRst. C# enum casts do not validate, so a code that
    /// is not a defined member still arrives as its bare number.
    /// </summary>
    static private void OnGetOperateOtherActionGiftRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCGetOperateOtherActionGiftRes gc_res = new GCGetOperateOtherActionGiftRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().SetGetOperateOtherActionGiftRes((EOperateActionRst)gc_res.result);
    }

    /// <summary>
    /// The status result is forwarded as received, without an enum cast, unlike the gift-claim
    /// handler below.
    /// </summary>
    static private void OnGCGetLoginSevenGiftStatusRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCGetLoginSevenGiftStatusRes gc_res = new GCGetLoginSevenGiftStatusRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().SetGCGetLoginSevenGiftStatusRes(gc_res.result);
    }

    /// <summary>
    /// The claim result is cast to ELoginSevenDaysRst and sent to SetRequestTotalLoginGiftRst.
    /// </summary>
    static private void OnGCGetLoginSevenGiftRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCGetLoginSevenGiftRes gc_res = new GCGetLoginSevenGiftRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().SetRequestTotalLoginGiftRst((ELoginSevenDaysRst)gc_res.result);
    }

    /// <summary>
    /// Passes the entire task-list message on.
    /// </summary>
    static private void OnGetDailyTaskListRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCGetDailyTaskListRes gc_res = new GCGetDailyTaskListRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().GetDailyTaskList(gc_res);
    }

    /// <summary>
    /// Only the isSuccess flag reaches GetActionPointRst.
    /// </summary>
    static private void OnAddActionPointTiming( MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen )
    {
        GCAddActionPointTiming gc_res = new GCAddActionPointTiming();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().GetActionPointRst(gc_res.isSuccess);
    }

    /// <summary>
    /// Forwards nextAddSixtyPointTime as received, with no conversion.
    /// </summary>
    static private void OnGetAddSixtyActionPointTime( MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen )
    {
        GCGetAddSixtyActionPointTime gc_res = new GCGetAddSixtyActionPointTime();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().GetActionPointTimePlus(gc_res.nextAddSixtyPointTime);
    }

    /// <summary>
    /// Without an access modifier this method is private by C# default, the same as the explicitly
    /// private handlers.
    /// </summary>
    static void OnDiceRes( MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen )
    {
        GCDiceRes gc_res = new GCDiceRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().DiceRes(gc_res);
    }

    /// <summary>
    /// Forwards the whole decoded message.
    /// </summary>
    static private void OnGetTaskGiftForDailyTaskRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCGetTaskGiftForDailytaskRes gc_res = new GCGetTaskGiftForDailytaskRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().GetDailyGiftForDailyTaskRes(gc_res);
    }

    /// <summary>
    /// Forwards the whole decoded message.
    /// </summary>
    static private void OnAbandonTaskRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCAbandonTaskRes gc_res = new GCAbandonTaskRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AbandonTaskRes(gc_res);
    }

    /// <summary>
    /// Forwards the whole decoded message.
    /// </summary>
    static private void OnCompleteTaskRNRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCCompleteTaskRNRes gc_res = new GCCompleteTaskRNRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().CompleteTaskRNRes(gc_res);
    }

    /// <summary>
    /// Forwards the whole decoded message.
    /// </summary>
    static private void OnRandGridAwardRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCGetRandGridAwardRes gc_res = new GCGetRandGridAwardRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().GetRandGridAwardRes(gc_res);
    }

    /// <summary>
    /// Forwards the whole decoded message.
    /// </summary>
    static private void OnGetValuableBoxInDailyBoxRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCGetValuableBoxInDailyBoxRes gc_res = new GCGetValuableBoxInDailyBoxRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().GetValuableBoxInDailyBoxRes(gc_res);
    }

    /// <summary>
    /// Forwards the whole decoded message.
    /// </summary>
    static private void OnAddDiceCountRes(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCAddDiceCountRes gc_res = new GCAddDiceCountRes();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AddDiceCountRes(gc_res);
    }

    /// <summary>
    /// Forwards the whole decoded message.
    /// </summary>
    static void OnFightingDefeatRateRst( MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen )
    {
        GCMobileFightingDefeatRateRst gc_res = new GCMobileFightingDefeatRateRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().FightingDefeatRateRst(gc_res);
    }

    /// <summary>
    /// Forwards the whole decoded message.
    /// </summary>
    static private void OnGCNoticeCliDailyTaskCompleteRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCNoticeCliDailyTaskCompleteRes gc_res = new GCNoticeCliDailyTaskCompleteRes();
        gc_res.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().NoticeCliDailyTaskCompleteRst(gc_res);
    }

    #region PVP
    #region 竞技场
    /// <summary>
    /// The outcome is logged first and then routed through GamePlayEvent rather than GlobalEvent,
    /// unlike the other PVP handlers in this region.
    /// </summary>
    static private void OnPvpFightEnd(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobilePvpFightEnd gc_res = new GCMobilePvpFightEnd();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        Logger.Log(string.Format("### PvpFightEnd WinOrLost:{0}", gc_res.winOrLost));
        GamePlayEvent.Instance().PvpFightEnd(gc_res);
    }
    /// <summary>
    /// Forwards the whole PVP info message.
    /// </summary>
    static private void OnPvpInfoRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobilePvpInfoRst gc_res = new GCMobilePvpInfoRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().PvpInfoRst(gc_res);
    }
    /// <summary>
    /// Forwards the whole prize result.
    /// </summary>
    static private void OnPvpGetPrizeRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobilePvpGetPrizeRst gc_res = new GCMobilePvpGetPrizeRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().PvpGetPrizeRst(gc_res);
    }
    /// <summary>
    /// Forwards the whole rank list.
    /// </summary>
    static private void OnPvpRankListRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobilePvpRankListRst gc_res = new GCMobilePvpRankListRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().PvpRankListRst(gc_res);
    }

    /// <summary>
    /// Forwards the whole double-prize timing message.
    /// </summary>
    static private void OnPvpDoublePrizeTimeInfo(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobilePvpDoublePrizeTimeInfo gc_res = new GCMobilePvpDoublePrizeTimeInfo();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().PvpDoublePrizeTimeInfo(gc_res);
    }

    /// <summary>
    /// 添加竞技场次数
    /// </summary>
    static private void OnPVPAddChallengeNum(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        // The result is cast to EAddPvpChallengeNumReturnCode. As with any C# enum cast, undefined
        // codes pass through unchecked.
        GCAddPvpChallengeNum gc_res = new GCAddPvpChallengeNum();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().PvpAddChallengeNum((EAddPvpChallengeNumReturnCode)gc_res.result);
    }
    #endregion

    #endregion

    /// <summary>
    /// 角色血量蓝量恢复
    /// </summary>
    static void OnObjHpMpRestore(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        // Applies server HP/MP values to the matching actor, refreshes its health bar and plays a
        // healing effect. An unknown objID skips all of this, including the effect.
        GCMobileObjHpMpRestore rst = new GCMobileObjHpMpRestore();
        rst.FromByteArray(rcvBuf, buffOffset, msgLen);
        Actor actor = ActorManager.Instance().FindActor(rst.objID);
        if (actor != null)
        {
            // The maximum values are written before the current values, so the actor never holds
            // new current values against old maximums.
            actor.ActorData.MaxHP = (int)rst.maxHp;
            actor.ActorData.MaxMP = (int)rst.maxMp;
            actor.ActorData.HP = (int)rst.curHp;
            actor.ActorData.MP = (int)rst.curMp;
            // The local player also needs its mirrored values updated in Helper and MyPlayerInfo.
            // These receive the uncast fields, unlike ActorData.
            if (MyPlayerInfo.Instance().ID == rst.objID)
            {
                Helper.SetLocalPlayerMpHp(rst.objID, rst.curHp, rst.curMp);
                MyPlayerInfo.Instance().CurrHP = rst.curHp;
                MyPlayerInfo.Instance().CurrMP = rst.curMp;
            }
            // The bar uses the new current and maximum HP, so for example 300 of 1000 shows 30
            // percent.
            GUIGlobalEvent.Instance().RefreshBattleHPslider(actor.HeadTransform, (int)rst.curHp, (int)rst.maxHp);
            // The effect is spawned at the actor's current position and rotation.
            VFX vfx = BattleHelper.PlayVFX("Prefabs/VFX/common/hp_healing",3,actor.Position,actor.Rotation);
            // If the effect fails to spawn, this step is skipped. Otherwise parenting it to the
            // actor makes it follow the actor's movement.
            if(vfx != null)
                vfx.Transform.parent = actor.Transform;
        }

    }

    #region 目标成就
    /// <summary>
    /// Begin and End carry only a signal, while Data passes each page on as it arrives. A receiver
    /// therefore sees Begin, the pages in arrival order, then End.
    /// </summary>
    static private void OnGCAchievementListPageBeginRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileAchievementListPageBeginRst gc_res = new GCMobileAchievementListPageBeginRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AchievementListPageBeginRst();
    }

    /// <summary>
    /// Forwards one page of achievement data per message.
    /// </summary>
    static private void OnGCAchievementListPageDataRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileAchievementListPageDataRst gc_res = new GCMobileAchievementListPageDataRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AchievementListPageDataRst(gc_res.page);
    }

    /// <summary>
    /// Signals the end of the page sequence with no payload.
    /// </summary>
    static private void OnGCAchievementListPageEndRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileAchievementListPageEndRst gc_res = new GCMobileAchievementListPageEndRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AchievementListPageEndRst();
    }

    /// <summary>
    /// Passes the achievement id with its isEstablished and isRewarded flags.
    /// </summary>
    static private void OnGCAchievementChangeRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileAchievementChangeRst gc_res = new GCMobileAchievementChangeRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AchievementChangeRst(gc_res.id, gc_res.isEstablished, gc_res.isRewarded);
    }

    /// <summary>
    /// Argument order is reward, rewardNum, id, result.
    /// </summary>
    static private void OnGCAchievementGetRewardRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileAchievementGetRewardRst gc_res = new GCMobileAchievementGetRewardRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AchievementGetRewardRst(gc_res.reward, gc_res.rewardNum, gc_res.id, gc_res.result);
    }

    /// <summary>
    /// Follows the same Begin/Data/End pattern as the achievement list, but for parameter pages.
    /// </summary>
    static private void OnGCAchievementParamListPageBeginRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileAchievementParamListPageBeginRst gc_res = new GCMobileAchievementParamListPageBeginRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AchievementParamListPageBeginRst();
    }

    /// <summary>
    /// Forwards one parameter page per message.
    /// </summary>
    static private void OnGCAchievementParamListPageDataRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileAchievementParamListPageDataRst gc_res = new GCMobileAchievementParamListPageDataRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AchievementParamListPageDataRst(gc_res.page);
    }

    /// <summary>
    /// Ends the parameter page sequence with no payload.
    /// </summary>
    static private void OnGCAchievementParamListPageEndRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileAchievementParamListPageEndRst gc_res = new GCMobileAchievementParamListPageEndRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AchievementParamListPageEndRst();
    }

    /// <summary>
    /// Passes a condition and its current param value.
    /// </summary>
    static private void OnGCAchievementParamChangeRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileAchievementParamChangeRst gc_res = new GCMobileAchievementParamChangeRst();
        gc_res.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().AchievementParamChangeRst(gc_res.condition, gc_res.param);
    }
    #endregion

    #region 恶魔广场
    /// <summary>
    /// Forwards the whole info message.
    /// </summary>
    static void OnGCDevilSquareInfoRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileGetDevilSquareInfoRst gc_ret = new GCMobileGetDevilSquareInfoRst();
        gc_ret.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().DevilSquareInfoRst(gc_ret);
    }

    /// <summary>
    /// Forwards the whole fight result.
    /// </summary>
    static void OnGCDevilSquareFightRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileDevilSquareFightRst gc_ret = new GCMobileDevilSquareFightRst();
        gc_ret.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().DevilSquareFightRst(gc_ret);
    }

    /// <summary>
    /// Forwards the whole reward result.
    /// </summary>
    static void OnGCDevilSquareFightRewardRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileDevilSquareFightRewardRst gc_ret = new GCMobileDevilSquareFightRewardRst();
        gc_ret.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().DevilSquareFightRewardRst(gc_ret);
    }

    /// <summary>
    /// Decodes GCMobileDevilSquareBuyTimesRst and forwards it unchanged.
    /// </summary>
    static void OnGCDevilSquareButTimesRst(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileDevilSquareBuyTimesRst gc_ret = new GCMobileDevilSquareBuyTimesRst();
        gc_ret.FromByteArray(rcvBuf, buffOffset, msgLen);

        GlobalEvent.Instance().DevilSquareBuyTimesRst(gc_ret);
    }

    /// <summary>
    /// Only a positive added time reaches the GUI. For example, 30 calls
    /// SetDevilSquareAddChallengeTime(30), while 0 logs "Wrong time:0" and changes nothing.
    /// </summary>
    static void OnGCDevilSquareAddTimeNoti(MComm inMComm, byte[] rcvBuf, int buffOffset, ushort msgLen)
    {
        GCMobileDevilSquareAddTimeNoti gc_ret = new GCMobileDevilSquareAddTimeNoti();
        gc_ret.FromByteArray(rcvBuf, buffOffset, msgLen);
        // The value is cast to int once, and both the check and the GUI call use that cast value.
        int sec = (int)gc_ret.addTimeSec;
        if (sec>0)
        {
            GUIGlobalEvent.Instance().SetDevilSquareAddChallengeTime(sec);
        }
        else
        {
            // The error log prints the raw field, not the cast value.
            Logger.LogError("Wrong time:" + gc_ret.addTimeSec);
        }
        
    }
    #endregion

    #region 公会据点系统
    /// <summary>
    /// Forwards the whole manor info message.
    /// </summary>
    static private void OnGCMobileUnionGetManorInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionGetManorInfoRst gcRes = new GCMobileUnionGetManorInfoRst();
        gcRes.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionManorInfo(gcRes);
    }

    /// <summary>
    /// Forwards the whole bid result.
    /// </summary>
    static private void OnGCMobileUnionBidRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionBidRst gcRes = new GCMobileUnionBidRst();
        gcRes.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionBidRst(gcRes);
    }

    /// <summary>
    /// Forwards the whole bid list.
    /// </summary>
    static private void OnGCMobileUnionGetBidListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionGetBidListRst gcRes = new GCMobileUnionGetBidListRst();
        gcRes.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionGetBidList(gcRes);
    }

    /// <summary>
    /// Forwards the whole fight info message.
    /// </summary>
    static private void OnGCMobileUnionGetFightInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionGetFightInfoRst gcRes = new GCMobileUnionGetFightInfoRst();
        gcRes.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionGetFightInfoRst(gcRes);
    }

    /// <summary>
    /// Forwards the whole fight-end notice.
    /// </summary>
    static private void OnGCMobileUnionFightEndNtf(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionFightEndNtf gcRes = new GCMobileUnionFightEndNtf();
        gcRes.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionFightEndNtf(gcRes);
    }

    /// <summary>
    /// Decodes GCMobileUnionFightRst and forwards it under the join-fight event.
    /// </summary>
    static private void OnGCMobileUnionJoinFightRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionFightRst gcRes = new GCMobileUnionFightRst();
        gcRes.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionJoinFightRst(gcRes);
    }

    /// <summary>
    /// Forwards the whole joined-fight info message.
    /// </summary>
    static private void OnGCMobileUnionFightJoinedInfo(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionFightJoinedInfo gcRes = new GCMobileUnionFightJoinedInfo();
        gcRes.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionFightJoinedInfo(gcRes);
    }

    /// <summary>
    /// Shows the operation message for rst and then re-requests manor info. The refresh is sent for
    /// every result value, because rst is not checked first.
    /// </summary>
    static private void OnGCMobileUnionFightPickRewardRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionFightPickRewardRst gcRes = new GCMobileUnionFightPickRewardRst();
        gcRes.FromByteArray(rcvBuf, bufOffset, msgLen);

        Helper.showOpMsg(gcRes.rst);
        NetworkProxy.SendUnionGetManorInfoReq();     // 领奖后更新公会据点信息
    }

    /// <summary>
    /// Forwards the whole death-data notice.
    /// </summary>
    static void OnGCMobileUnionFightDieDataNtf( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        var ret = new GCMobileUnionFightDieDataNtf();
        ret.FromByteArray( rcvBuf, bufOffset, msgLen );
        GlobalEvent.Instance().UnionFightDieDataNtf( ret );
    }

    /// <summary>
    /// Passes canEnter and the fight end time, cast to int.
    /// </summary>
    static void OnGCMobileUnionFightQuickEntryRst( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        var ret = new GCMobileUnionFightQuickEntryRst();
        ret.FromByteArray( rcvBuf, bufOffset, msgLen );
        GlobalEvent.Instance().UnionFightQuickEntryRst( ret.canEnter , (int) ret.unionFightEndTime );
    }
    #endregion

    #region 单兵
    /// <summary>
    /// Sends no event. It only overwrites ReportOption and ReportNum in the GameInfo singleton,
    /// casting the option to EMobileSoloReportOption.
    /// </summary>
    static void OnGCMobileSoloCopyFightReportReq(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCSoloCopyFightReportReq ret = new GCSoloCopyFightReportReq();
        ret.FromByteArray(rcvBuf, bufOffset, msgLen);
        GameInfo.Instance().ReportOption = (EMobileSoloReportOption)ret.reportOption;
        GameInfo.Instance().ReportNum = (int)ret.needHurtInfoNum;
    }
    #endregion

    #region 宿敌系统
    /// <summary>
    /// Each page travels with its index and the isLastPage flag, so the receiver can tell which
    /// page ends the list.
    /// </summary>
    static void OnGCMobilePetRevegeList(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobilePetRevengeListRst ret = new GCMobilePetRevengeListRst();
        ret.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().PetRevengeList(ret.pageIndex, ret.revengeList, ret.isLastPage);
    }

    /// <summary>
    /// Passes the success flag, the sequence id cast to int, and the soul fragment id and count.
    /// </summary>
    static void OnGCMobilePetRevegeRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobilePetRevengeRst ret = new GCMobilePetRevengeRst();
        ret.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().PetRevengeRst(ret.revengeSucc, (int)ret.revengeSeqId, ret.soulFragmentId, ret.soulFragmentNum);
    }
    #endregion

    #region 安全系统
    static void OnGCSecurityInfo(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCSecurityInfo ret = new GCSecurityInfo();
        ret.FromByteArray(rcvBuf, bufOffset, msgLen);

        // The cast lets the enum member name, not its number, be inserted into the string-table
        // format.
        ESecurityEvent ee = (ESecurityEvent)ret.eventType;
        String msg = String.Format(GUIHelper.ParseStringTable(1050123), ee.ToString());
    }
    #endregion

    #region 多人副本
    /// <summary>
    /// Marks each listed actor as dead. diePlayerNum must not exceed the length of diePlayerIDs, or
    /// the indexing below throws.
    /// </summary>
    static void OnGCMobileMultiPlayerDie(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileMultiPlayerDie gcRst = new GCMobileMultiPlayerDie();
        gcRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        for (int i = 0; i < gcRst.diePlayerNum; ++i)
        {
            uint playerID = gcRst.diePlayerIDs[i];
            Actor player = ActorManager.Instance().FindActor(playerID);
            // A monster ID is logged as an error but not skipped, so it still goes through the
            // death handling below.
            if(player && player.ActorType == EActorType.Monster)
            {
                Logger.LogError("GCMobileMultiPlayerDie actor is monster.");
            }

            // Unknown or already-dead actors are skipped, so a repeated notice does not kill an
            // actor twice.
            if (player != null && player.IsAlive)
            {
                // Subtracting the full MaxHP, with no source, takes HP to zero or below before the
                // actor is flagged dead and switched into the Die state.
                player.SubtractHPSync(null, player.ActorData.MaxHP);
                player.IsAlive = false;
                player.ChangeState(EActorState.Die);
            }
        }
    }
    #endregion

    #region 黄金据点
    /// <summary>
    /// Stores the whole hall message in GameInfo and derives whether the player's union is the
    /// guard. It then records the guard ID and refreshes the GUI and, when present, the city view.
    /// </summary>
    static void OnGCGoldenHall( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        var gcRst = new GCGoldenHallInfoRst();
        gcRst.FromByteArray( rcvBuf, bufOffset, msgLen );

        GameInfo.Instance().GoldenHallInfo = gcRst;

        // A guard ID of zero or less means no union is guarding. This check runs first, so if
        // GetUnionID also returns 0 the flag still ends up false rather than true.
        if (gcRst.goldenHallInfo.guardUnionID <= 0)
        {
            GameInfo.Instance().IsGoldenGuarder = false;
		}
		else if( gcRst.goldenHallInfo.guardUnionID == UnionManager.Instance().GetUnionID())
		{
			GameInfo.Instance().IsGoldenGuarder = true;
		}
		else
		{
			GameInfo.Instance().IsGoldenGuarder = false;
		}
		
		// The guard ID is stored whatever the branch result, including values of zero or less.
		GameInfo.Instance().CurrentGoldenGuarderID = gcRst.goldenHallInfo.guardUnionID;

        // GameInfo is fully updated before this event fires, so a listener reading it sees this
        // message's values.
        GUIGlobalEvent.Instance().GlobalCastleDateUpdate();

        // The city view is refreshed only while a GameStateCity instance exists. Otherwise this
        // step is skipped.
        if (GameStateCity.Instance() != null)
        {
            GameStateCity.Instance().ShowGoldenCastleCity();
        }
    }

    /// <summary>
    /// Forwards the whole fight-end message.
    /// </summary>
    static void OnGcGoldenHallFightEnd( MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen )
    {
        var gcFightEnd = new GCGoldenHallFightEnd();
        gcFightEnd.FromByteArray( rcvBuf, bufOffset, msgLen );
        GlobalEvent.Instance().GoldenHallFightEnd( gcFightEnd );
    }

    /// <summary>
    /// The decoded result is not read. Its only effect is to request the current thunder info from
    /// the server again.
    /// </summary>
    static void OnGoldenHallUseThunderRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        var gcRst = new GCGoldenHallUseThunderRst();
        gcRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        NetworkProxy.SendGoldenHallThunderInfoReq();
    }
    #endregion
}
