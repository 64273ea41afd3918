/*
 * Decodes inbound server messages about bags, item moves and pickups, level runs, player attribute
 * changes, skills, the tower, mail and the consignment shop, and hands each one to the client's
 * event singletons. Every handler follows the same sequence: build a fresh packet object, call
 * FromByteArray on the shared buffer at the given offset and length, and only then read its
 * fields. The decoded fields go to GlobalEvent, GamePlayEvent or GUIGlobalEvent, sometimes after
 * being reshaped into a local struct or UI item. A few handlers also write totals straight into
 * the MyPlayerInfo or GameInfo singletons before raising an event, so listeners see the new value.
 * Most handlers return true after dispatch; the mail and some reward handlers return nothing.
 */
using UnityEngine;

public partial class MsgHandlers
{
    /// <summary>
    /// Chooses one of two event paths based on the source region alone. Moves out of the picking
    /// region go to GamePlayEvent.PickItem with a boolean outcome; every other move goes to
    /// GlobalEvent.MoveItemRes with the raw response code. A get-item prompt can follow, but only
    /// when the response is 37000.
    /// </summary>
    public static bool OnMoveItemRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMoveItemResponse packlet = new GCMoveItemResponse();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // 防止移动后丢失共享属性，这里要存一份自动购买流程标记，提示框要用到
        bool bAuto = AutoBuyManager.Instance().IsWaitingGoods;
        if ((uint)EGridRegionType.EGRT_PBASE == packlet.rgnSrc)//from picking region, it doesn't need to change bag grid
        {
            // The outcome is passed as a boolean (response == 37000), and the numeric bagType is
            // cast to BagType. PickItem gets both items but only the target slot.
            GamePlayEvent.Instance().PickItem(packlet.response == 37000, packlet.rgnSrc, packlet.rgnTgt, (BagType)packlet.bagType, packlet.slotTgt, packlet.itemSrc, packlet.itemTgt);

            //通知BattleHUDUI把PVP玩家血条UI删除
            BattleHUDUI.Ins.RemovePVPIndicator((uint)packlet.itemSrc.itemUID);
        }
        else
        {
            // The raw response is passed on without filtering, so failed moves also reach
            // MoveItemRes listeners. They get both slots and both regions.
            GlobalEvent.Instance().MoveItemRes(packlet.response, packlet.bagType, packlet.itemSrc, packlet.itemTgt, packlet.rgnSrc, packlet.rgnTgt, packlet.slotSrc, packlet.slotTgt);
        }

        // 提示玩家获得物品
        if (packlet.response == 37000)
        {

            // The prompt depends only on the source region: the picking region or region 5
            // qualifies. Moves between other regions never produce a prompt, even when they
            // succeed.
            if (((uint)EGridRegionType.EGRT_PBASE == packlet.rgnSrc) ||
            (5 == packlet.rgnSrc))//摆摊物品也会触发
            {
                {
                    UIItem stuItem = new UIItem();
                    // The prompt describes itemSrc, not itemTgt: its type selects the CSV config,
                    // and its durable-or-num field gives the displayed count.
                    stuItem.Cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(packlet.itemSrc.itemType);
                    stuItem.Count = (int)packlet.itemSrc.itemDurableOrNum;

                    // 购买物品有单独的提示
                    bool bAutomLvUpShop = (GameInfo.Instance().LevelType != ELevelType.DevilSquare);//自动升级时商店购买NPC出的物品不需要显示
                    
                    // All four checks must pass: config type is not 8, is_pick_use is false, no
                    // auto-buy wait was pending when the message arrived, and the level is not
                    // DevilSquare. For example, an item picked while IsWaitingGoods was true is
                    // never queued here.
                    if (8 != stuItem.Cfg.type && ! stuItem.Cfg.is_pick_use && !bAuto && bAutomLvUpShop)
                    {
                        GetItemUI.Ins.AddGetItemQueue(stuItem);
                    }
                }
            }
        }

		// Returns true whatever the response code or branch taken.
		return true;
	}
	
	public static bool OnBagRemoveItem(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCBagRemoveItemRes packlet = new GCBagRemoveItemRes();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Forwards the error code, item, bag type and grid number as they are. Any check on the
        // error code is left to the BagRemoveItem listeners.
        GlobalEvent.Instance().BagRemoveItem(packlet.nErrorCode, packlet.equipItem, packlet.bagType, packlet.gridNum);

        return true;
    }
	
	public static bool OnUnlockBagGrid(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCUnlockBagGrid packlet = new GCUnlockBagGrid();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Only the result code is forwarded; the grid that was unlocked is not part of this
        // message.
        GlobalEvent.Instance().UnlockBagGrid(packlet.result);

        return true;
    }

    public static bool OnSendBagCleanMark(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        
        return true;
    }

    public static bool OnCleanBag(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCCleanBag packlet = new GCCleanBag();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Each of the three bag-clean messages forwards a single result code to its own
        // GlobalEvent method.
        GlobalEvent.Instance().CleanBag(packlet.result);
        return true;
    }

    public static bool OnCleanBagNewRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCCleanBagNewRes packlet = new GCCleanBagNewRes();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().CleanBagNewRes(packlet.result);

        return true;
    }
    
    public static bool OnGCEndCleanBagRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCEndCleanBagRes packlet = new GCEndCleanBagRes();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().EndCleanBagRes(packlet.result);

        return true;
    }
	
	
    public static bool OnGetPlayerEnergy(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCGetPlayerEnergy packlet = new GCGetPlayerEnergy();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // The energy count and the next refresh time are forwarded together, so listeners can
        // schedule the next update from the same message.
        GlobalEvent.Instance().GetPlayerEnergy(packlet.energyNum, packlet.nextUpdateEnergyTime);
        return true;
    }
	
	//切换当前副本后返回SWITCH
    public static bool OnSwitchMap(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileSwitchMap packlet = new GCMobileSwitchMap();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Every result is logged, including ones that do not switch levels.
        Logger.Log("OnSwitchMap rst:" + packlet.switchRst.ToString());
        // Only switchRst 30000 starts the level switch. Any other value is logged and then
        // dropped.
        if (packlet.switchRst == 30000)
        {
            // tgtMapID is narrowed to int before it becomes the level ID.
            GlobalEvent.Instance().SwitchLevel((int)packlet.tgtMapID);
        }

        return true;
    }
	
	//副本时间和星时
    public static bool OnCopyTimeAndStarNotify(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileCopyTimeAndStarNtf packlet = new GCMobileCopyTimeAndStarNtf();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Elapsed time and stars are forwarded as decoded.
        GlobalEvent.Instance().TimeAndStarNotify(packlet.passTime, packlet.stars);
        return true;
    }
	
	public static bool OnCopyObjectRebirthResult(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCMobileCopyRebirthRst packlet = new GCMobileCopyRebirthRst();
		
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
		// A false rst is ignored entirely, so no listener learns that a rebirth failed.
		if(packlet.rst == true)
		{
            // Only rebirthType 2 gives auto = false; every other type, including 0 and 1, gives
            // true.
            bool auto = packlet.rebirthType != 2;
            GlobalEvent.Instance().RebirthResult(packlet.playerID, auto);
		}
		
		return true;
	}
	
    public static bool OnCopyScore(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileCopyScore packlet = new GCMobileCopyScore();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The level ID logged comes from GameInfo, not from the packet, so it shows whichever
        // level the client thinks is current.
        Logger.Log("### Receive GCMobileCopyScore level ID:" + GameInfo.Instance().LevelID);

        // Packet fields are copied into the prize struct one by one, each narrowed to int. The
        // struct is then passed by ref to MobileCopyScore.
        GlobalEvent.stLevelPrizeParam stLevelPrize;
        stLevelPrize = new GlobalEvent.stLevelPrizeParam();
        stLevelPrize.iMoney = (int)packlet.moneyNum;
        stLevelPrize.iExp = (int)packlet.expNum;
        stLevelPrize.iReputation = (int)packlet.honourVal;
        stLevelPrize.iStar = (int)packlet.starNum;

        stLevelPrize.iMaxHit = (int)packlet.maxHitVal;
        stLevelPrize.iMaxHitPrize = (int)packlet.hitPrize;
        stLevelPrize.iMaxDamage = (int)packlet.maxDmgVal;
        stLevelPrize.iMaxDamagePrize = (int)packlet.dmgPrize;
        stLevelPrize.iKillCount = (int)packlet.monsterKilled;
        stLevelPrize.iKillPrize = (int)packlet.monsterKillPrize;

        stLevelPrize.timeUsed = packlet.timeUsed;
        stLevelPrize.bIsFastest = packlet.isFastest;
        // The QTE time arrives in milliseconds: a bossQTETime of 2500 becomes 2.5f.
        stLevelPrize.fQteDuration = packlet.bossQTETime * 0.001f; //ms to s

        GlobalEvent.Instance().MobileCopyScore(ref stLevelPrize);

        return true;
    }
	
	//不需要广播　msgLen <= 247
	public static bool OnGCMobilePickableItems(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
	{
		GCMobilePickableItems packlet = new GCMobilePickableItems();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);
		
        // Drop coordinates arrive as integers scaled by 100: intX 1250, intY 0, intZ -340 becomes
        // (12.5, 0, -3.4).
        Vector3 pos = new Vector3(
                                    packlet.dropPos.intX * 0.01f,
                                    packlet.dropPos.intY * 0.01f,
                                    packlet.dropPos.intZ * 0.01f
                                 );
		
		// The drop is dispatched before the bag-full check, so the items are spawned whether or
		// not the bag is full.
		GamePlayEvent.Instance().DropPickableItems(packlet.monsterID, packlet.pickableItems, pos);
        // The bag-full log and tip are extra. They do not stop the drop above.
        if (packlet.isPkgFull)
        {
            Logger.Log("Bag is full.");
            PickableItem.ShowBagFullTip();
        }
		return true;
	}
	
    /// <summary>
    /// Applies one attribute change for the local player, chosen by eventType through an else-if
    /// chain. Only the first matching branch runs, and unknown types are ignored. Most branches
    /// rebuild the new total as chgVal + originVal. For example, originVal 100 and chgVal -30 gives
    /// 70.
    /// </summary>
    public static bool OnGCObjEventMobile(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCObjEventMobile packlet = new GCObjEventMobile();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Every branch targets the local player's ID; nothing from the packet identifies the
        // player.
        uint playerID = MyPlayerInfo.Instance().ID;

        // This is true outside DevilSquare. It controls the get animations for gold, both gem
        // types, revive coins and knowledge, and each of those also requires chgVal > 0.
        bool bFromMonster = (GameInfo.Instance().LevelType != ELevelType.DevilSquare);//打怪得
        // EXP and EXP_REBIRTH share one path: the delta and the new total go to AddExp.
        if ((uint)GSEvt_ObjAttrChg.EET_EXP == packlet.eventType ||
            (uint)GSEvt_ObjAttrChg.EET_EXP_REBIRTH == packlet.eventType)
        {
            GamePlayEvent.Instance().AddExp(playerID, packlet.chgVal, (uint)(packlet.chgVal + packlet.originVal));
        }
        else if ((uint)GSEvt_ObjAttrChg.EET_MP == packlet.eventType)
        {
            // MP is clamped at zero. originVal 20 with chgVal -50 gives -30, which becomes 0. The
            // clamped total is used both for the local player update and for the sync event, while
            // the raw delta is passed as the change.
            int newMp = packlet.chgVal + (int)packlet.originVal;
            if (newMp < 0)
                newMp = 0;

            Helper.SetLocalPlayerMpHp(MyPlayerInfo.Instance().ID, 0, (uint)newMp);
            GamePlayEvent.Instance().SyncMPChange(packlet.chgVal, (uint)newMp);
        }

        //金钱变化
        else if ((uint)GSEvt_ObjAttrChg.EET_GOLD == packlet.eventType)
        {
            // AddMoney gets the delta and the new total. The animation only plays for gains
            // outside DevilSquare.
            GamePlayEvent.Instance().AddMoney(playerID, packlet.chgVal, (uint)(packlet.chgVal + packlet.originVal));
            if (packlet.chgVal > 0 && bFromMonster)
                Helper.ShowGetAnim((uint)EPrizeType.ERT_MONEY, packlet.chgVal, Color.white);
            // SetCurrencyGold runs on every gold change, gain or loss, with the server's reason
            // code.
            SetCurrencyGold(packlet.reason, packlet.chgVal);
        }

        //红Gems变化
        else if ((uint)GSEvt_ObjAttrChg.EET_REDGEMS == packlet.eventType)
        {
            // Unlike gold, the gem events get only the delta, never a total.
            GamePlayEvent.Instance().AddRedCrystal(playerID, packlet.chgVal);
            if (packlet.chgVal > 0 && bFromMonster)
                Helper.ShowGetAnim((uint)EPrizeType.ERT_REDCRY, packlet.chgVal, Color.white);
            // SetTalkingData gets the same reason and delta, plus the currency kind, for red and
            // blue gems alike.
            SetTalkingData(packlet.reason, packlet.chgVal, E_StoreCurrency.RedCryStal);
        }
        //蓝Gems变化
        else if ((uint)GSEvt_ObjAttrChg.EET_BLUEGEMS == packlet.eventType)
        {
            GamePlayEvent.Instance().AddBlueCrystal(playerID, packlet.chgVal);
            if (packlet.chgVal > 0 && bFromMonster)
                Helper.ShowGetAnim((uint)EPrizeType.ERT_BLUECRY, packlet.chgVal, Color.white);
            SetTalkingData(packlet.reason, packlet.chgVal, E_StoreCurrency.BlueCryStal);
        }
        //行动力变化
        else if ((uint)GSEvt_ObjAttrChg.EET_TIRED == packlet.eventType)
        {
            // The TIRED and AP event types both end up in ChangeActionPoint with identical
            // arguments.
            GlobalEvent.Instance().ChangeActionPoint(playerID, packlet.chgVal, (uint)(packlet.chgVal + packlet.originVal));
        }
        else if ((uint)GSEvt_ObjAttrChg.EET_AP == packlet.eventType)//mine restore energy
        {
            GlobalEvent.Instance().ChangeActionPoint(playerID, packlet.chgVal, (uint)(packlet.chgVal + packlet.originVal));
        }
        else if ((uint)GSEvt_ObjAttrChg.EET_REVIVE_COINS == packlet.eventType)//复活Coin改变
        {
            // Revive coins are refreshed from the delta alone.
            GamePlayEvent.Instance().RefreshReviveCoin(playerID, packlet.chgVal);
            if (packlet.chgVal > 0 && bFromMonster)
                Helper.ShowGetAnim((uint)EPrizeType.ERT_REVIVEACCUMULATION, packlet.chgVal, Color.white);
        }
        else if ((uint)GSEvt_ObjAttrChg.EET_KNOWLEDGE == packlet.eventType)//知识变化
        {
            // Knowledge follows the gold pattern: the delta and the total go to the event, with an
            // animation only for gains outside DevilSquare.
            GamePlayEvent.Instance().AddKnowledge(playerID, packlet.chgVal, (uint)(packlet.chgVal + packlet.originVal));
            if (packlet.chgVal > 0 && bFromMonster)
                Helper.ShowGetAnim((uint)EPrizeType.ERT_KNOWLEDGE, packlet.chgVal, Color.white);
        }
        else if ((uint)GSEvt_ObjAttrChg.EET_UPT_HONOR_POINT == packlet.eventType)
        {
            // Honor points get no animation in any level.
            GlobalEvent.Instance().ChangeHonorPoint(playerID, packlet.chgVal, (uint)(packlet.chgVal + packlet.originVal));
        }
        else if ((uint)GSEvt_ObjAttrChg.EET_UP_ASTROLOGY == packlet.eventType)//magic stone//星盘碎片变化
        {
            GlobalEvent.Instance().AddAstrologyFragment((uint)packlet.chgVal);
        }
        else if ((uint)GSEvt_ObjAttrChg.EET_UPT_PVP_TIMES == packlet.eventType)
        {
            // The new total is stored on MyPlayerInfo before the event fires, so anything
            // refreshing on it reads the updated count. The success code is passed no matter what
            // the sign of the change is.
            MyPlayerInfo.Instance().LeftPVPTimes = packlet.chgVal + (int)packlet.originVal;

            GlobalEvent.Instance().PvpAddChallengeNum(EAddPvpChallengeNumReturnCode.AddPvpChallenge_SUCCESS);  //刷新ui
        }
        else if ((uint)GSEvt_ObjAttrChg.EET_UPT_PRESTIGE == packlet.eventType)
        {
            // Unlike the other currencies, the medal animation ignores bFromMonster and the sign
            // of chgVal, so it plays for every prestige change.
            Helper.ShowGetAnim((uint)EPrizeType.ERT_PVPMEDOL, packlet.chgVal, Color.white);
            // The total is stored first, and the refresh then reads it back from the same field.
            MyPlayerInfo.Instance().MyAssetProperty.pvpMedalNum = (uint)(packlet.originVal + packlet.chgVal);
            GUIGlobalEvent.Instance().RefreshPVPMedal(MyPlayerInfo.Instance().MyAssetProperty.pvpMedalNum);
        }
        else if ((uint)GSEvt_ObjAttrChg.EET_UPT_WAR_TIMES == packlet.eventType)
        {
            // The left-times total is narrowed to ushort. The whole localPvpInfo object is then
            // re-broadcast, not just this field.
            GameInfo.Instance().localPvpInfo.ingroupPvpLeftTimes = (ushort)(packlet.originVal + packlet.chgVal);
            GlobalEvent.Instance().InGroupPvpInfoRcved(GameInfo.Instance().localPvpInfo);
        }

         else if ((uint)GSEvt_ObjAttrChg.EET_UPT_CRY_GATHER_TIMES == packlet.eventType)
        {
            // Crystal gather times are only stored; no event is raised for them.
            MyPlayerInfo.Instance().CrystalGatherLeftTimes = (uint)(packlet.originVal + packlet.chgVal);
        }
        else if ((uint)GSEvt_ObjAttrChg.EET_SACREDSEAL == packlet.eventType)
        {
            // The stored total and the refresh argument are computed the same way, so both carry
            // the same value.
            MyPlayerInfo.Instance().MyAssetProperty.sacredSeal = (uint)(packlet.originVal + packlet.chgVal);
            GUIGlobalEvent.Instance().RefreshSacredSeal((uint)(packlet.originVal + packlet.chgVal));
        }
        // Returns true for every eventType, including ones no branch matched.
        return true;
    }

    public static bool OnPlayerLevelUp(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCPlayerLevelUp packlet = new GCPlayerLevelUp();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // LevelUp runs first. The analytics call below reads MyPlayerInfo.Level rather than
        // packet.curLevel, so it logs whatever level the player info holds once LevelUp returns.
        GamePlayEvent.Instance().LevelUp(packlet.playerID, packlet.curLevel);

        SDKManager_NorthUSA.Instance.LogEvent_Level(MyPlayerInfo.Instance().Level);

        // These two trackers are only notified when their singleton instance is non-null.
        if (null != KoreaTrackingTool.Instance)
        {
            KoreaTrackingTool.Instance.UpgradeLevelAdbrix(packlet.curLevel);
        }

        if (null != TnkSdkManager.instance)
        {
            TnkSdkManager.instance.ApplicationLevelCompleted();
        }
        // World parameter 334 acts as an on-switch (parValue > 0), and parameter 335 gives the
        // exact level that triggers the evaluation prompt. For example, with 335 set to 20, only
        // the message for reaching level 20 shows it; levels 19 and 21 do not.
        WorldParConfig evalSwitch1 = WorldParConfigManager.Instance().getParConfig(334);
        if (null != evalSwitch1 && evalSwitch1.parValue > 0)
        {
            WorldParConfig level = WorldParConfigManager.Instance().getParConfig(335);
            if (null != level && level.parValue > 0 && packlet.curLevel == level.parValue)
            {
                ShareInfoUI.Ins.Evaluation();
            }
        }
        return true;
    }

    public static bool OnTimeOutPickableItems(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileTimeOutPickableItems packlet = new GCMobileTimeOutPickableItems();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The timed-out list is forwarded whole, so listeners remove those drops.
        GamePlayEvent.Instance().TimeOutPickableItems(packlet.timeoutPickableItems);

        return true;
    }

    public static bool OnGCGetPlayerLevelState(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCGetPlayerLevelState packlet = new GCGetPlayerLevelState();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The level states and the pack number are forwarded together without being inspected.
        GlobalEvent.Instance().InitLevelInfs(packlet.playerLevelState, packlet.packNo);

        return true;
    }

    public static bool OnCG_MOBILE_CopySweepRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileCopySweepRst packlet = new GCMobileCopySweepRst();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The whole sweep packet is handed over, so RefreshWipOutData reads any fields it needs.
        GlobalEvent.Instance().RefreshWipOutData(packlet);
 
        return true;
    }

    public static bool OnGCGETWORLDMAPAWARDRES(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCGetWorldMapAwardRes packlet = new GCGetWorldMapAwardRes();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // Map ID, award level and result are forwarded; checking the result is left to listeners.
        GlobalEvent.Instance().GetWorldMapAward(packlet.worldMapId, packlet.awardLevel, packlet.result);
        return true;
    }

    /// <summary>
    /// This one returns nothing and takes a ushort length, unlike the bool-returning handlers
    /// around it.
    /// </summary>
    public static void OnGCMobileGetPlayerLevelRewardRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCGetPlayerLevelRewardRes packlet = new GCGetPlayerLevelRewardRes();
        packlet.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The field names are passed exactly as the packet declares them.
        GlobalEvent.Instance().GetPlayerLevelRewardRst(packlet.wroldMapRewardRecord, packlet.worldMapLevelStarNum);
    }

    public static void OnCGMobileResetSweepNumRes(MComm inMComm, byte[] rcvBuff, int buffOffset, ushort msgLen)
    {
        GCResetSweepNumRes packlet = new GCResetSweepNumRes();
        packlet.FromByteArray(rcvBuff, buffOffset, msgLen);
        // The whole packet is passed to ResetRaidCount.
        GlobalEvent.Instance().ResetRaidCount(packlet);
    }

    public static bool OnItemUpRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCItemUpRst packlet = new GCItemUpRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The item-operation handlers below all forward an item, a result and a region/slot pair,
        // but the argument order differs per event. ItemUpRst takes the result first, while
        // ItemRefineRst takes it last, so keep each call's order matched to its target method.
        GlobalEvent.Instance().ItemUpRst(packlet.itemUpRst, packlet.item, packlet.slot, packlet.region);
        return true;
    }

    public static bool OnItemRefineRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCItemRefineRst packlet = new GCItemRefineRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().ItemRefineRst(packlet.item, packlet.region, packlet.slot, packlet.itemUpRst);
        return true;
    }

    public static bool OnItemRefineSaveRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCItemRefineSaveRst packlet = new GCItemRefineSaveRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The save variants for refine and baptize send no result code, only the item and where it
        // sits.
        GlobalEvent.Instance().ItemRefineSaveRst(packlet.item, packlet.region, packlet.slot);
        return true;
    }

    public static bool OnItemBaptizeRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCItemBaptizeRst packlet = new GCItemBaptizeRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().ItemBaptizeRst(packlet.item, packlet.itemRst, packlet.region, packlet.slot);
        return true;
    }

    public static bool OnItemBaptizeSaveRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCItemBaptizeSaveRst packlet = new GCItemBaptizeSaveRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().ItemBaptizeSaveRst(packlet.item, packlet.region, packlet.slot);
        return true;
    }

    public static bool OnItemDecomposeRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCItemDecomposeRst packlet = new GCItemDecomposeRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Decompose forwards the result and location with no item.
        GlobalEvent.Instance().ItemDecomposeRst(packlet.rst, packlet.region, packlet.slot);
        return true;
    }

    public static bool OnItemStoneOperateRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCItemStoneOperateRst packlet = new GCItemStoneOperateRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().ItemStoneOperateRst(packlet.item, packlet.itemRst, packlet.region, packlet.slot);
        return true;
    }

    public static bool OnItemInheritRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCItemInheritRst packlet = new GCItemInheritRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Inherit reports the destination region and slot, not the source.
        GlobalEvent.Instance().ItemInheritRst(packlet.item, packlet.itemRst, packlet.destRegion, packlet.destSlot);
        return true;
    }

    public static bool OnItemCastRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCItemCastRst packlet = new GCItemCastRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Cast also passes the detached stone type, so listeners can account for a stone returned
        // by the operation.
        GlobalEvent.Instance().ItemCastRst(packlet.item, packlet.itemRst, packlet.region, packlet.slot, packlet.detachedStoneType);
        return true;
    }

    public static bool OnItemStoneCompositeRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCItemStoneCompositeRst packlet = new GCItemStoneCompositeRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().ItemStoneCompositeRst(packlet.item, packlet.region, packlet.slot, packlet.itemRst);
        return true;
    }
    /// <summary>
    /// Returns nothing, but keeps the int length of the bool handlers.
    /// </summary>
    public static void OnNewItemDecomposed(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileNewItemDecomposed packlet = new GCMobileNewItemDecomposed();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().NewItemDecomposed(packlet.newItemType, packlet.newItemNum);
    }

    public static bool OnGetPlayerAllSkillInfo(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCGetPlayerAllSkillInfo packlet = new GCGetPlayerAllSkillInfo();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The full skill picture arrives in one message: page, equipped skills, active and passive
        // lists, remaining points and result.
        GlobalEvent.Instance().GetPlayerAllSkillInfo(packlet.skillPage, packlet.curEquipSkills, packlet.initiativeSkills, packlet.passiveSkills,packlet.remainPoint, packlet.result);

        return true;
    }

    public static bool OnPlayerCurSkillPageInfo(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCPlayerCurSkillPageInfo packlet = new GCPlayerCurSkillPageInfo();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Gives the current page and whether the second page is open.
        GlobalEvent.Instance().GetPlayerCurSkillPageInfo(packlet.curSkillPage, packlet.isSkillPage2Open);

        return true;
    }

    public static bool OnActiveSkillPageRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCActiveSkillPageRst packlet = new GCActiveSkillPageRst();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().ActiveSkillPageRst(packlet.result);

        return true;

    }

    public static bool OnSwitchSkillPageRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCSwitchSkillPageRst packlet = new GCSwitchSkillPageRst();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().SwitchSkillPageRst(packlet.result);

        return true;
    }

    public static bool OnSkillUpgrade(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCSkillUpgrade packlet = new GCSkillUpgrade();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The UI event runs before the guide handler, and both get the same result code.
        GlobalEvent.Instance().SkillUpgrade(packlet.result);

        //新手引导
        GuideHandler.Instance().GuideHandler_OnSkillUpgrade(packlet.result);

        return true;
    }

    public static bool OnEquipSkill(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCEquipSkill packlet = new GCEquipSkill();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Equip results carry the slot position, skill ID and page, so listeners can update one
        // slot without a full refresh.
        GlobalEvent.Instance().EquipSkill(packlet.result, packlet.equipSkillPos, packlet.equipSkillID, packlet.skillPage);

        return true;
    }

    public static bool OnClearSkillPoint(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCClearSkillPoint packlet = new GCClearSkillPoint();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Clearing points returns the remaining points for the page that was reset.
        GlobalEvent.Instance().ClearSkillPoint(packlet.result, packlet.remainPoint, packlet.skillPage);

        return true;
    }

    public static bool OnUnlockSkill(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCUnlockSkill packlet = new GCUnlockSkill();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().UnlockSkill(packlet.result);

        return true;
    }

    public static bool OnUnequipSkillRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCUnequipSkillRes packlet = new GCUnequipSkillRes();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().UnequipSkillReq(packlet.result);

        return true;
    }

    public static bool OnSwapSkillRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCSwapSkillRes packlet = new GCSwapSkillRes();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Swap results name both ends: from position and skill, to position and skill, on the
        // given page.
        GlobalEvent.Instance().SwapSkillRes(packlet.result, packlet.position_from, packlet.skillID_from, packlet.position_to, packlet.skillID_to, packlet.skillPage);

        return true;
    }

    public static bool OnGCGetTowerInfoRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCGetTowerInfoRes packlet = new GCGetTowerInfoRes();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Occupant info and the result are forwarded together.
        GlobalEvent.Instance().TowerInfoRes(packlet.occupantInfo, packlet.result);

        return true;
    }


    public static bool OnGCGetSelfTowerInfoRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCGetSelfTowerInfoRes packlet = new GCGetSelfTowerInfoRes();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Tower state is copied field by field into a LocalTowerInfo, split into PVE and PVP
        // groups, then passed by ref.
        LocalTowerInfo tower = new LocalTowerInfo();

        tower.uiPVEFloor = packlet.selfChallengePVETowerNum;
        tower.uiLastPVEFloor = packlet.selfChallengePVELastTowerNum;
        tower.uiPVERewardUpdateTime = packlet.oneButtonRewardUpdateTime;
        tower.uiPVEOneButtonRewardTowerFloor = packlet.oneButton_TowerNum;

        tower.uiPVPOccupyFloor = packlet.selfOccupantPVPTowerNum;
        tower.uiPVPOccupantRemainTime = packlet.selfOccupantRemainTime;
        tower.uiPVPAlreadyGetRes = packlet.selfAlreadyGetRes;
        tower.uiPVPProtectedTime = packlet.protectionTimeOfFloor;

        // nextChallengeTime, narrowed to int, is stored in iAvaiableChallengeTimes.
        tower.iAvaiableChallengeTimes = (int)packlet.nextChallengeTime;

        GlobalEvent.Instance().LocalTowerInfoRes(ref tower);

        return true;
    }

    public static bool OnGCOneButtonGetTowerReward(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCOneButtonGetTowerReward packlet = new GCOneButtonGetTowerReward();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        return true;
    }

    public static bool OnGCOccupyTowerRewardRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        return true;
    }

    public static bool OnGCAddFullTowerEnergyRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileAddFullTowerEnergyRes packlet = new GCMobileAddFullTowerEnergyRes();

        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Any result other than AddEnergy_Success is shown as operation feedback and no event is
        // raised. Success raises an event with no arguments.
        if (packlet.result != (uint)ETowerRst.AddEnergy_Success)
        {
            Helper.ShowOpFeedback(packlet.result);
        }
        else
        {
            GlobalEvent.Instance().AddFullTowerEnergyRes();
        }

        return true;
    }

    public static bool OnGCChallengeTowerRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCChallengeTowerRes packlet = new GCChallengeTowerRes();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The opponent's energy is passed as a remaining fraction: an opponentReduceEnergyNum of
        // 30 gives (100 - 30) * 0.01 = 0.7f.
        GlobalEvent.Instance().ChallengeTowerRes(packlet.result, packlet.floor, packlet.remotePlayerInfo, (100 - packlet.opponentReduceEnergyNum) * 0.01f, packlet.winnerID);

        return true;
    }

    public static bool OnGCCompleteFloorRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCCompleteFloorRes packlet = new GCCompleteFloorRes();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // GamePlayEvent gets the whole packet for every result code. Only the GlobalEvent call
        // below depends on the result.
        GamePlayEvent.Instance().TowerCompleteFloor(packlet);
        // A floor done (38015, as the tower's rules read it) is the player's best tower floor.
        if (packlet.result == 38015)
        {
            GlobalEvent.Instance().CompleteFloorRes(packlet.completeFloor);
        }

        return true;


    }

    public static bool OnGCTowerBuffRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileTowerBufRes packlet = new GCMobileTowerBufRes();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // Result and buff ID are forwarded together, so listeners handle failures as well.
        GamePlayEvent.Instance().TowerBuffRes(packlet.result, packlet.bufID);

        return true;
    }

    public static void OnGC_MOBILE_GET_MAIL_LIST_RST(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileGetMailListRst packlet = new GCMobileGetMailListRst();
        packlet.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Mail arrives in pages; isLastPage tells the listener whether more pages follow.
        GlobalEvent.Instance().RefreshMailDatas(packlet.mails, packlet.isLastPage);
    }

    public static void OnGC_MOBILE_READ_MAIL_RST(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileReadMailRst packlet = new GCMobileReadMailRst();
        packlet.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Read results carry both the mail ID and the mail body, plus the result code.
        GlobalEvent.Instance().ReadMail(packlet.mailId, packlet.mail, packlet.rst);
    }

    public static void OnGC_MOBILE_PICK_MAIL_ATTACHMENT_RST(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobilePickMailAttachmentRst packlet = new GCMobilePickMailAttachmentRst();
        packlet.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Attachment pick, delete and new-mail messages each forward only what their event needs:
        // an ID and result, or the new mail itself.
        GlobalEvent.Instance().PickAttachmentRst(packlet.mailId, packlet.rst);
    }
    
    public static void OnGC_MOBILE_DELETE_MAIL_RST(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileDeleteMailRst packlet = new GCMobileDeleteMailRst();
        packlet.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().DeleteMailRst(packlet.mailId, packlet.deleteRst);
    }

    public static void OnGC_MOBILE_NEW_MAIL_NTF(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileNewMailNtf packlet = new GCMobileNewMailNtf();
        packlet.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().ReceiveNewMail(packlet.newMail);
    }

    public static bool OnGC_MOBILE_OPEN_CONSIGNMENT_RST(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileOpenConsignmentRst packlet = new GCMobileOpenConsignmentRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // The consignment open result code is forwarded as is.
        GlobalEvent.Instance().OpenConsignment(packlet.rst);
        return true;
    }

    public static bool OnGC_MOBILE_GET_SHOP_DETAIL_INFO_RST(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileGetShopDetailInfoRst packlet = new GCMobileGetShopDetailInfoRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // Shop details can span several messages; isEnd marks the last one for this shop.
        GlobalEvent.Instance().GetShopDetailInfo(packlet.nShopId, packlet.shopName, packlet.detailInfo, packlet.singleShop, packlet.isEnd);
        return true;
    }

    public static bool OnGC_MOBILE_MODIFY_SHOP_NAME_RST(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileModifyShopNameRst packlet = new GCMobileModifyShopNameRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // The new name is forwarded together with the result, so listeners can apply it only when
        // the result allows.
        GlobalEvent.Instance().ModifyShopName(packlet.rst, packlet.newName);
        return true;
    }

    public static bool OnGC_MOBILE_GET_OTHER_SHOP_LIST_RST(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileGetOtherShopListRst packlet = new GCMobileGetOtherShopListRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // clientFlag from the packet is passed back with the shop list, so a listener can match
        // the list to its request.
        GlobalEvent.Instance().GetOtherShopList(packlet.shopList, packlet.clientFlag);
        return true;
    }

    public static bool OnGC_MOBILE_SHOP_ITEM_ONOFF_RST(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileShopItemOnOffRst packlet = new GCMobileShopItemOnOffRst();
        packlet.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // On/off results carry the bag slot, the shop index and the remaining time, which lets
        // listeners update the item's listing in place.
        GlobalEvent.Instance().ShopItemOnOff(packlet.rst, packlet.isOn, packlet.bagType, packlet.slot, packlet.shopIdx, packlet.leftTime);
        return true;
    }
}
