/*
 * Decodes reply and notification packets from the server and hands their fields to the GlobalEvent
 * singleton. The packets cover shops, the astrology system, tasks, friend and enemy info, union
 * name lookup, pets, wings, guardians, item use, unions, abyss levels, qualifying and the mutation
 * cube. Most handlers follow the same path: create the packet object, let FromByteArray parse the
 * msgLen bytes that start at the given offset in the receive buffer, then pass chosen fields on in
 * one call. The public handlers return true, while the private ones take a UInt16 length and
 * return nothing. A few abyss and qualifying handlers test the result code first. Depending on it,
 * they update AbyssLevelManager, send a follow-up request or show feedback instead of raising an
 * event.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// Summary:
///     catching and handling received messages
/// </summary>
public partial class MsgHandlers
{
    /// <summary>
    /// Shop item restart reply: forwards rst, itemIndex and leftTime to ShopItemRestart in that
    /// order. It returns true whatever rst holds, so only the GlobalEvent listener decides what a
    /// failing rst means.
    /// </summary>
    public static bool OnGC_MOBILE_SHOP_ITEM_RESTART_RST(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileShopItemRestartRst cRes = new GCMobileShopItemRestartRst();
        // FromByteArray parses only the msgLen bytes starting at msgBufOffset, so the buffer may
        // hold other data around this packet. Offset and length must describe exactly this one
        // message, or the fields read will be shifted or cut short.
        cRes.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().ShopItemRestart(cRes.rst, cRes.itemIndex, cRes.leftTime);
        return true;
    }

    /// <summary>
    /// Buy reply: shopId and itemIndex identify the bought slot, and itemType and itemNewNum are
    /// passed on as parsed, with no arithmetic done here.
    /// </summary>
    public static bool OnGC_MOBILE_SHOP_BUY_ITEM_RST(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileShopBuyItemRst cRes = new GCMobileShopBuyItemRst();
        cRes.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().ShopBuyItem(cRes.rst,cRes.shopId, cRes.itemIndex, cRes.itemType, cRes.itemNewNum);
        return true;
    }

    //------------------------新星占星系统回复-------------------------start

    /// <summary>
    /// 魂师占星
    /// </summary>
    public static bool OnGCGetEquipAstrology(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Only equipAstrologyList is taken from this packet and goes unchanged to
        // GetEquipAstrology, with no result code.
        GCGetEquipAstrology getEquipAstrology = new GCGetEquipAstrology();
        getEquipAstrology.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().GetEquipAstrology(getEquipAstrology.equipAstrologyList);

        return true;
    }

    /// <summary>
    /// 进入新星占星系统
    /// </summary>
    public static bool OnGCEnterAstrologySys(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Entering the astrology system yields a snapshot of seven values in one call: result, the
        // cache list, the obtained list, curFloor, curGetAstrology, decNum and toSixFloorFirst.
        // Listeners therefore get all of them from the same packet.
        GCEnterAstrologySys getEnterAstrologySys = new GCEnterAstrologySys();
        getEnterAstrologySys.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // The arguments are positional and must follow EnterAstrologySys's parameter order. Where
        // neighbouring values share a type, a swapped pair would still compile but deliver the
        // wrong field.
        GlobalEvent.Instance().EnterAstrologySys(getEnterAstrologySys.result,getEnterAstrologySys.cacheAstrologyList, getEnterAstrologySys.getAstrologyList, getEnterAstrologySys.curFloor, getEnterAstrologySys.curGetAstrology, getEnterAstrologySys.decNum,getEnterAstrologySys.toSixFloorFirst);

        return true;
    }

    /// <summary>
    /// 展示魂师装备的新星
    /// </summary>
    public static bool OnGCEnterMyGuardAstrology(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Forwards result, the count of grids already holding astrology, decNum and the grid
        // limit. The used and limit grid counts arrive together, so they always come from the same
        // packet.
        GCEnterMyGuardAstrology getMyGuardAstrology = new GCEnterMyGuardAstrology();
        getMyGuardAstrology.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().EnterMyGuardAstrology(getMyGuardAstrology.result, getMyGuardAstrology.alreadyEquipAstrologyGridNum,
            getMyGuardAstrology.decNum, getMyGuardAstrology.equipAstrologyLimitGridNum);

        return true;
    }

    //=============================占星具体功能=============================

    /// <summary>
    /// 玩家在新星系统中，重置占星
    /// </summary>
    public static bool OnGCAddAstrologyFloor(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Reset reply: forwards result, the astrology obtained, fromFloor, toFloor and the updated
        // curDecNum. Listeners receive the full floor transition, not just the final floor.
        GCAddAstrologyFloor addAstrologyFloor = new GCAddAstrologyFloor();
        addAstrologyFloor.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().AddAstrologyFloor(addAstrologyFloor.result, addAstrologyFloor.curGetAstrology, addAstrologyFloor.fromFloor, addAstrologyFloor.toFloor, addAstrologyFloor.curDecNum);

        return true;
    }

    /// <summary>
    /// 获取当前星级的新星
    /// </summary>
    public static bool OnGCGetAstrologyCurFloor(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Forwards result, astrologyID, gridNumInCache and curFloor to GetAstrologyCurFloor in
        // that order.
        GCGetAstrologyCurFloor getAstrologyCurFloor = new GCGetAstrologyCurFloor();
        getAstrologyCurFloor.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().GetAstrologyCurFloor(getAstrologyCurFloor.result, getAstrologyCurFloor.astrologyID, getAstrologyCurFloor.gridNumInCache, getAstrologyCurFloor.curFloor);

        return true;
    }

    /// <summary>
    /// 新星占星系统中，**装备占星**请求回复
    /// </summary>
    public static bool OnGCEquipMyAstrology(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Equip reply: a move is described by four values, the source bag and its grid plus the
        // target equip list and its grid. All four are forwarded after result.
        GCEquipMyAstrology equipMyAstrology = new GCEquipMyAstrology();
        equipMyAstrology.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().EquipMyAstrology(equipMyAstrology.result, equipMyAstrology.from_Astrology_Bag, equipMyAstrology.from_Grid_Bag,
            equipMyAstrology.to_Astrology_EquipList, equipMyAstrology.to_Grid_EuqipList);

        return true;
    }
    /// <summary>
    /// 新星占星系统中，**分解占星数量**请求回复
    /// </summary>
    public static bool OnGCDecMyAstrology(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Decompose reply: forwards only result and the new decNum, so no list of removed entries
        // comes with it.
        GCDecMyAstrology decAstrology = new GCDecMyAstrology();
        decAstrology.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().DecMyAstrology(decAstrology.result, decAstrology.decNum);

        return true;
    }

    /// <summary>
    /// 新星占星系统中，**占星升级**请求回复
    /// </summary>
    public static bool OnGCUpgradeMyAstrology(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Upgrade reply: forwards result and curDecNum. No identity of the upgraded astrology is
        // passed on here.
        GCUpgradeMyAstrology upgradeAstrology = new GCUpgradeMyAstrology();
        upgradeAstrology.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().UpgradeMyAstrology(upgradeAstrology.result, upgradeAstrology.curDecNum);

        return true;
    }

    /// <summary>
    /// 新星占星系统中，**增加占星阵图格子**请求回复
    /// </summary>
    public static bool OnGCAddEquipGridNumInAstrology(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Grid expansion reply: forwards result and newLimit as parsed.
        GCAddEquipGridNumInAstrology addGridNum = new GCAddEquipGridNumInAstrology();
        addGridNum.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().AddEquipGridNumInAstrology(addGridNum.result, addGridNum.newLimit);

        return true;
    }

    /// <summary>
    /// 新星占星系统中，**从临时背包MC放入背包MA**请求回复
    /// </summary>
    public static bool OnGCFromCacheToBagInAstrology(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Reply to moving entries from the temporary bag into the bag. Only the result code is
        // forwarded, with no item data.
        GCFromCacheToBagInAstrology fromCache2Bag = new GCFromCacheToBagInAstrology();
        fromCache2Bag.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().FromCacheToBagInAstrology(fromCache2Bag.result);

        return true;
    }

    /// <summary>
    /// 儿瓜vip新星重置
    /// </summary>
    public static bool OnGCAddAstrologyFloorVIPRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // VIP reset reply: compare OnGCAddAstrologyFloor above. This one passes a single curFloor
        // instead of a from/to pair, in the order result, curDecNum, curFloor, curGetAstrology.
        GCAddAstrologyFloorVIPRes addFloorVIPRes = new GCAddAstrologyFloorVIPRes();
        addFloorVIPRes.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().AddAstrologyFloorVIPRes(addFloorVIPRes.result, addFloorVIPRes.curDecNum, addFloorVIPRes.curFloor, addFloorVIPRes.curGetAstrology);

        return true;
    }

    //新星系统回复
    public static bool OnGCAddAstrologyFragment(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        return true;
    }

    /// <summary>
    /// 清空新星背包的回复
    /// </summary>
    public static bool OnGCClearAstrologyBagRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Clear-bag reply: forwards only result to ClearAstrologyBagRes.
        GCClearAstrologyBagRes res = new GCClearAstrologyBagRes();
        res.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().ClearAstrologyBagRes(res.result);

        return true;
    }
    //------------------------新星占星系统回复-------------------------end


    //---------------------------委托---------------------------

    /// <summary>
    /// 当前任务信息
    /// </summary>
    public static bool OnGCMobileCurrentTaskInfo(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Current task info: the whole parsed playerTaskInfo is passed to CurrentTaskInfo.
        GCMobileCurrentTaskInfo getInfo = new GCMobileCurrentTaskInfo();
        getInfo.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().CurrentTaskInfo(getInfo.playerTaskInfo);

        return true;
    }

    /// <summary>
    /// 任务状态刷新
    /// </summary>
    public static bool OnGCMobileTaskRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileTaskRst mobileTaskRst = new GCMobileTaskRst();
        mobileTaskRst.FromByteArray(msgBuf, msgBufOffset, msgLen);

        // rstType is cast to EMobileTaskRstType. A C# enum cast does not check the value, so a
        // number with no named member still reaches TaskStatusRefreshed as that raw value.
        GlobalEvent.Instance().TaskStatusRefreshed(mobileTaskRst.taskID, (EMobileTaskRstType)mobileTaskRst.rstType);

        return true;
    }



    //---------------------------好友、仇敌信息---------------------------

    public static bool OnGCGetOtherPlayerInfoInMC(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Forwards the remote player info list together with relationship. A separate end message
        // is handled by the next method, so listeners receive the list and its end field through
        // two different events.
        GCGetOtherPlayerInfoInMC playerInfo = new GCGetOtherPlayerInfoInMC();
        playerInfo.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().GetOtherPlayerInfoInMC(playerInfo.remotePlayerInfoList,playerInfo.relationship);

        return true;
    }

    /// <summary>
    /// Forwards only the end field of the companion message to GetOtherPlayerInfoInMCEnd. No player
    /// data travels with it.
    /// </summary>
    public static bool OnGCGetOtherPlayerInfoInMCEnd(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCGetOtherPlayerInfoInMCEnd playerInfoInMCEnd = new GCGetOtherPlayerInfoInMCEnd();
        playerInfoInMCEnd.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().GetOtherPlayerInfoInMCEnd(playerInfoInMCEnd.end);

        return true;
    }



    /// <summary>
    /// Union name lookup by ID: resultList goes whole to FindUnionNameByUnionIDRes.
    /// </summary>
    public static bool OnGCFindUnionNameByUnionIDRes(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCFindUnionNameByUnionIDRes cRes = new GCFindUnionNameByUnionIDRes();
        cRes.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().FindUnionNameByUnionIDRes(cRes.resultList);

        return true;
    }
    /**宠物相关**/


    /// <summary>
    /// 宠物信息
    /// </summary>
    public static bool OnGCMobilePetInfo(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Pet info: the parsed petInfo is passed unchanged to PetInfo.
        GCMobilePetInfo getPetInfo = new GCMobilePetInfo();
        getPetInfo.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().PetInfo(getPetInfo.petInfo);

        return true;
    }
    /// <summary>
    /// 宠物换战斗宠物的更新信息
    /// </summary>
    public static bool OnGCMobilePetNewFightingNtf(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobilePetNewFightingNtf newPetNtf = new GCMobilePetNewFightingNtf();
        newPetNtf.FromByteArray(msgBuf, msgBufOffset, msgLen);

        PlayerInfo petOwner = PlayerInfoManager.Instance().GetPlayerInfo(newPetNtf.petOwnerInsId);
        if ((null == petOwner) && (MyPlayerInfo.Instance().ID == newPetNtf.petOwnerInsId))
        {
            petOwner = MyPlayerInfo.Instance();
        }

        // Forwards petDieFlag, the new fighting pet data, its current hp, playerPetId and the
        // owner's instance id. Listeners can therefore tell whose pet changed.
        GlobalEvent.Instance().PetNewFighting(newPetNtf.petDieFlag, newPetNtf.newPetData, newPetNtf.petCurHp, newPetNtf.playerPetId, newPetNtf.petOwnerInsId);

        return true;
    }
    /// <summary>
    /// 宠物换战斗宠物、修炼宠物、喂养活动宠物的响应
    /// </summary>
    public static bool OnGCMobilePetBaseRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // operateType is forwarded first so the listener can tell which operation this answers.
        // The same packet shape carries petIndex, fightingIndex, rst and newEvolutionLevel for all
        // of them.
        GCMobilePetBaseRst baseRst = new GCMobilePetBaseRst();
        baseRst.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().PetBaseRst(baseRst.operateType, baseRst.petIndex, baseRst.fightingIndex, baseRst.rst, baseRst.newEvolutionLevel);

        return true;
    }
    /// <summary>
    /// 宠物喂养\升级 的响应
    /// </summary>
    public static bool OnGCMobilePetLevelUpRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Level-up reply: forwards petIndex, soulType, rst, newPetType, newSoul and newExp as
        // parsed, in that order.
        GCMobilePetLevelupRst levelUpRst = new GCMobilePetLevelupRst();
        levelUpRst.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().PetLevelUpRst(levelUpRst.petIndex, levelUpRst.soulType, levelUpRst.rst, levelUpRst.newPetType,
                                                                      levelUpRst.newSoul, levelUpRst.newExp);

        return true;
    }
    /// <summary>
    /// 宠物魂魄修炼时增加的魂魄
    /// </summary>
    public static bool OnGCMobilePetSoulChangeNTF(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Soul change notification: forwards soul, soulFragment and soulType.
        GCMobilePetSoulChangeNtf soulChangeNtf = new GCMobilePetSoulChangeNtf();
        soulChangeNtf.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().PetSoulChangeNtf(soulChangeNtf.soul, soulChangeNtf.soulFragment, soulChangeNtf.soulType);

        return true;
    }
    /// <summary>
    /// 宠物魂魄重铸后的属性
    /// </summary>
    public static bool OnGCMobilePetSoulCompositeRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Recast reply: forwards only rst and soulType, with no attribute values passed here.
        GCMobilePetSoulCompositeRst soulCompositeRst = new GCMobilePetSoulCompositeRst();
        soulCompositeRst.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().PetSoulCompositeRst(soulCompositeRst.rst, soulCompositeRst.soulType);

        return true;
    }
    /// <summary>
    /// 宠物魂魄抽奖的响应
    /// </summary>
    public static bool OnGCMobilePetSoulDrawRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Soul draw reply: forwards rst and soulType, plus leftDrawCount as reported in the
        // packet.
        GCMobilePetSoulDrawRst soulDrawRst = new GCMobilePetSoulDrawRst();
        soulDrawRst.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().PetSoulDrawRst(soulDrawRst.rst, soulDrawRst.soulType, soulDrawRst.leftDrawCount);

        return true;
    }
    /// <summary>
    /// 您掠夺的玩家列表
    /// </summary>
    public static bool OnGCMobilePetSoulPlunderMatchRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // Plunder matching reply: forwards rst, the roleList of candidates and soulType.
        GCMobilePetSoulPlunderMatchRst plunderMatchRst = new GCMobilePetSoulPlunderMatchRst();
        plunderMatchRst.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().PetSoulPlunderMatchRst(plunderMatchRst.rst, plunderMatchRst.roleList, plunderMatchRst.soulType);

        return true;
    }
    /// <summary>
    /// 宠物掠夺别人的宠物战斗结果
    /// </summary>
    public static bool OnGCMobilePetSoulPlunderRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        // The plunder count left is computed here rather than read:
        // PetManager.GetPlunderTotalTimes() minus the packet's plunderCount, cast to byte. For
        // example, a total of 5 and a plunderCount of 2 pass 3. The cast keeps only the low 8
        // bits, so the difference must lie in 0 to 255 to arrive unchanged.
        GCMobilePetSoulPlunderRst plunderRst = new GCMobilePetSoulPlunderRst();
        plunderRst.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().PetSoulPlunderRst(plunderRst.rst, plunderRst.roleIndex, plunderRst.soulType,plunderRst.remotePlayerInfo, (byte)(PetManager.GetPlunderTotalTimes() - plunderRst.plunderCount), plunderRst.robotExtraAttr);

        return true;
    }
    /// <summary>
    /// 宠物魂魄修炼开始的响应
    /// </summary>
    public static bool OnGCMobilePetSoulStartRst(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobilePetSoulStartRst startRst = new GCMobilePetSoulStartRst();
        startRst.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().PetSoulStartRst(startRst.rst, startRst.soulType);

        return true;
    }

    /// <summary>
    /// 宠物快速掠夺响应
    /// </summary>
    public static bool OnGCMobilePetSoulQuickPlunderRst(MComm inMcom, byte[] msgBuff, int msgBuffOffset, int msgLen)
    {
        // Unlike most handlers here, the whole parsed GCPetSoulQuickPlunderRst object goes to
        // PeSoultQuickRobRst instead of single fields. Listeners read whichever fields they need
        // from it.
        GCPetSoulQuickPlunderRst rst = new GCPetSoulQuickPlunderRst();
        rst.FromByteArray(msgBuff, msgBuffOffset, msgLen);
        GlobalEvent.Instance().PeSoultQuickRobRst(rst);
        return true;
    }

    //    OnGCMobileWingLevelUpRst
    private static void OnGCMobileWingLevelUpRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // From here on, handlers are private, return void and take msgLen as UInt16; parsing and
        // forwarding work as above. Wing level-up forwards rst, wingType, costSoul,
        // currentLevelFailReturnSoul and currentLevelFailCount.
        GCMobileWingLevelUpRst levelUpRst = new GCMobileWingLevelUpRst();
        levelUpRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().WingLevelUpRst(levelUpRst.rst, levelUpRst.wingType, levelUpRst.costSoul, levelUpRst.currentLevelFailReturnSoul, levelUpRst.currentLevelFailCount);
    }

    private static void OnGCMobileWingShowOnOffRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Wing show toggle reply: forwards rst and the resulting isOn flag.
        GCMobileWingShowOnOffRst showOffRst = new GCMobileWingShowOnOffRst();
        showOffRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().ShowOnOffWingRst(showOffRst.rst, showOffRst.isOn);
    }

    private static void OnGCMobileWingActiveateRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Wing activation reply: forwards rst, wingData and wingCountDown.
        GCMobileWingActivateRst gameRst = new GCMobileWingActivateRst();
        gameRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().ActiveWingRst(gameRst.rst, gameRst.wingData, gameRst.wingCountDown);
    }

    private static void OnGCMobileGuardianResumeRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Guardian resume reply: forwards rst, newLeftTime, guardianType, isAutoResume and
        // specialGuardians. The same specialGuardians field also arrives with
        // OnGCMobileGuardianInfo below.
        GCMobileGuardianResumeRst retMsg = new GCMobileGuardianResumeRst();
        retMsg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().GuardianResumeRst(retMsg.rst, retMsg.newLeftTime, retMsg.guardianType, retMsg.isAutoResume, retMsg.specialGuardians);
    }

    private static void OnGCMobileGuardianSelectRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Guardian select reply: forwards rst and selectGuardianType.
        GCMobileGuardianSelectRst retMsg = new GCMobileGuardianSelectRst();
        retMsg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().GuardianSelectRst(retMsg.rst, retMsg.selectGuardianType);
    }

    private static void OnGC_MOBILE_GUARDIAN_AUTO_RESUME_ONOFF_RST(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Auto-resume toggle reply: forwards rst and isOn to GuardianGuardianAutoResumeOnOffRst.
        GCMobileGuardianAutoResumeOnOffRst retMsg = new GCMobileGuardianAutoResumeOnOffRst();
        retMsg.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().GuardianGuardianAutoResumeOnOffRst(retMsg.rst, retMsg.isOn);
    }

    private static void OnGCMobileGuardianInfo(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Full guardian info: forwards guardianInfo together with specialGuardians.
        GCMobileGuardianInfo gameRst = new GCMobileGuardianInfo();
        gameRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().GetMobileGuardianInfo(gameRst.guardianInfo, gameRst.specialGuardians);
    }

    private static void OnGCMobileWingInfo(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Wing info: forwards wingInfo together with countDown.
        GCMobileWingInfo gameRst = new GCMobileWingInfo();
        gameRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().GetMobileWingInfo(gameRst.wingInfo, gameRst.countDown);
    }

    private static void OnGCMobileUseItemRes(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Item use reply: forwards only useResult to UserPropsRes.
        GCUseItemResponse gameRst = new GCUseItemResponse();
        gameRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UserPropsRes(gameRst.useResult);
    }


    #region 公会相关

    /// <summary>
    /// 玩家创建门派的相应
    /// </summary>
    private static void OnGCMobileCreateUnionRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Union creation reply: forwards unionCreateRst with the created union's info.
        GCMobileCreateUnionRst rst = new GCMobileCreateUnionRst();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().CreateUnionRst(rst.unionCreateRst, rst.unionCreateInfo);
    }

    /// <summary>
    /// 玩家自身门派信息的相应
    /// </summary>
    private static void OnGCMobileSelfUnionInfo(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Own union info: forwards the query result, the union info, the player's own member info
        // and bidManorId.
        GCMobileSelfUnionInfoRst rst = new GCMobileSelfUnionInfoRst();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().SelfUnionInfo(rst.selfUnionQryRst, rst.selfUnionInfo, rst.selfMemberInfo, rst.bidManorId);
    }

    /// <summary>
    /// 获取门派成员列表的相应
    /// </summary>
    private static void OnGCMobileUnionMemberList(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Member list reply: forwards startIndex, unionMemberList, validEleNum and memberQryRst.
        // Here the result code comes last, while most handlers in this file pass it first.
        GCMobileUnionMemberList rst = new GCMobileUnionMemberList();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionMemberList(rst.startIndex, rst.unionMemberList, rst.validEleNum, rst.memberQryRst);
    }

    /// <summary>
    /// 获取成员列表额外信息
    /// </summary>
    private static void OnGCMobielUnionMemberListExtinfo(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Extra member list info is passed as the whole parsed object, the same way as the quick
        // plunder reply.
        GCMobileUnionMemberListExtInfo memberListExtInfo = new GCMobileUnionMemberListExtInfo();
        memberListExtInfo.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionMemberListExtraInfo(memberListExtInfo);
    }

    /// <summary>
    /// 门派申请列表的相应
    /// </summary>
    private static void OnMobileUnionApplyListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Apply list reply: the result leads, followed by startIndex, applyList and validEleNum.
        // This differs from the member list handler's order, so the two calls cannot be copied
        // into each other.
        GCMobileUnionApplyListRst rst = new GCMobileUnionApplyListRst();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionApplyListRst(rst.applyListGetRst, rst.startIndex, rst.applyList, rst.validEleNum);
    }

    /// <summary>
    /// 获取门派申请信息
    /// </summary>
    private static void OnGCMobileUnionApplyRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Apply reply: forwards unionApplyRst and unionToApply.
        GCMobileUnionApplyRst rst = new GCMobileUnionApplyRst();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionApplyRst(rst.unionApplyRst, rst.unionToApply);
    }

    /// <summary>
    /// 门派搜索
    /// </summary>
    private static void OnGCMobileUnionSearchRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Search reply raises two events in this order: UnionSearchRst with the result, the union
        // found and memberNum, then SetCastleKingName with unionOwnerName. No result check happens
        // here, so the owner name is passed on whatever unionSearchRst holds.
        GCMobileUnionSearchRst rst = new GCMobileUnionSearchRst();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionSearchRst(rst.unionSearchRst, rst.unionSearched, rst.memberNum);
        GlobalEvent.Instance().SetCastleKingName(rst.unionOwnerName);
    }


    /// <summary>
    /// 门派列表获取
    /// </summary>
    private static void OnGCMobileUnionGetUnionListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Union list reply: forwards the isListStart and isListEnd flags ahead of unionList,
        // validEleNum and the result code.
        GCMobileUnionGetUnionListRst rst = new GCMobileUnionGetUnionListRst();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionGetUnionListRst(rst.isListStart, rst.isListEnd, rst.unionList, rst.validEleNum, rst.unionListGetRst);
    }

    /// <summary>
    /// 门派操作回应
    /// </summary>
    private static void OnGCMobileUnionOpRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Union operation reply: forwards seven fields in one call. They are the result,
        // applyRequestID, the target role info, the apply condition, the description, unionID and
        // unionOpType.
        GCMobileUnionOpRst rst = new GCMobileUnionOpRst();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionOpRst(rst.unionOpRst, rst.applyRequestID, rst.tgtRoleInfo, rst.unionApplyCond, rst.unionDesc,
            rst.unionID, rst.unionOpType);
    }

    /// <summary>
    /// 门派成员捐赠信息
    /// </summary>
    private static void OnGCMobileUnionDonateRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Donate reply: forwards the result, unionID and the updated self member info.
        GCMobileUnionDonateRst rst = new GCMobileUnionDonateRst();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionDonateRst(rst.unionOpRst, rst.unionID, rst.selfMemberInfo);
    }


    /// <summary>
    /// 门派商店信息
    /// </summary>
    private static void OnGCMobileUnionShopInfo(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Union shop info: forwards the query result, unionID and the shop contents.
        GCMobileUnionShopInfoRst rst = new GCMobileUnionShopInfoRst();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionShopInfo(rst.shopQryRst, rst.unionID, rst.unionShopInfo);
    }


    /// <summary>
    /// 门派商店购买
    /// </summary>
    private static void OnGCMobileUnionShopBuyRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Union shop buy reply: forwards the result and the bought item info.
        GCMobileUnionShopBuyRst rst = new GCMobileUnionShopBuyRst();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionShopBuyRst(rst.unionBuyRst, rst.unionBuyItemInfo);
    }


    /// <summary>
    /// 购买无间隔限制
    /// </summary>
    private static void OnBuyIntervalLimitMeet(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Forwards needBuyInterval from this message to BuyIntervalLimitMeet.
        GCBuyIntervalLimitMeet rst = new GCBuyIntervalLimitMeet();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().BuyIntervalLimitMeet(rst.needBuyInterval);
    }


    /// <summary>
    /// 门派Boss抢杀记录
    /// </summary>
    private static void OnGCMobileUnionBossFastestKillInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        // Union boss fastest-kill records: killInfo goes whole to UnionBossKillRecord.
        GCMobileUnionBossFastestKillInfoRst rst = new GCMobileUnionBossFastestKillInfoRst();
        rst.FromByteArray(rcvBuf, bufOffset, msgLen);

        GlobalEvent.Instance().UnionBossKillRecord(rst.killInfo);
    }

    #endregion

    #region AbyssSystem

    private static void OnGCMobileGetAbyssLevelRes(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCGetAbyssLevelRes getAbyssLevelRes = new GCGetAbyssLevelRes();
        getAbyssLevelRes.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Nothing at all happens unless result equals 39000, not even feedback. On that value,
        // three AbyssLevelManager fields are written first and AbyssLevelRes is raised last.
        // Anything that reads the manager while handling that event therefore sees the new values.
        if (39000 == getAbyssLevelRes.result)
        {
            // highFightNumYesterday is cast to int because the HighFightYesterday property is
            // assigned an int here.
            AbyssLevelManager.Instance().HighFightYesterday = (int)getAbyssLevelRes.highFightNumYesterday;
            AbyssLevelManager.Instance().DontFightInLevel = getAbyssLevelRes.dontFightInLevel;
            AbyssLevelManager.Instance().AbyssRefreshFightNumTime = getAbyssLevelRes.abyssRefreshFightNumTime;
            GlobalEvent.Instance().AbyssLevelRes(getAbyssLevelRes.abyssSys);
        }
    }

    private static void OnGCMobilePassAbyssLevelRes(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCPassAbyssLevelRes passAbyssLevelRes = new GCPassAbyssLevelRes();
        passAbyssLevelRes.FromByteArray(rcvBuf, bufOffset, msgLen);

        // PassAbyssLevelRes gets levelIndex and isSuccess only when result is 39000. Any other
        // value is dropped without feedback, while the refresh and enter handlers below show it.
        if (39000 == passAbyssLevelRes.result)
        {
            GlobalEvent.Instance().PassAbyssLevelRes(passAbyssLevelRes.levelIndex, passAbyssLevelRes.isSuccess);
        }
    }

    private static void OnGCMobileRefreshAbyssLevelRes(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCRefreshAbyssLevelRes refreshAbyssLevelRes = new GCRefreshAbyssLevelRes();
        refreshAbyssLevelRes.FromByteArray(rcvBuf, bufOffset, msgLen);
        // On 39000 only RefreshAbyssLevelRes fires, and it carries no data. Any other result is
        // shown through Helper.ShowOpFeedback, and the AbyssUI big collider is then disabled.
        if (39000 == refreshAbyssLevelRes.result)
        {
            GlobalEvent.Instance().RefreshAbyssLevelRes();
        }
        else
        {
            Helper.ShowOpFeedback(refreshAbyssLevelRes.result);
            // The collider is switched off only while AbyssUI is shown and active. When the UI is
            // hidden, this branch touches nothing.
            if (ComponentSingleton<AbyssUI>.Ins.IsShowAndActive())
            {
                ComponentSingleton<AbyssUI>.Ins.EnableBigCollider(false);
            }
        }
    }


    private static void OnGCMobileEnterAbyssLevelRes(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCEnterAbyssLevelRes enterAbyssLevelRes = new GCEnterAbyssLevelRes();
        enterAbyssLevelRes.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Enter reply: the buff is passed to EnterAbyssLevelRes on 39000. Any other result goes to
        // Helper.ShowOpFeedback instead of an event.
        if (39000 == enterAbyssLevelRes.result)
        {
            GlobalEvent.Instance().EnterAbyssLevelRes(enterAbyssLevelRes.buff);
        }
        else
        {
            Helper.ShowOpFeedback(enterAbyssLevelRes.result);
        }

    }

    private static void OnGCMobileGetAbyssLevelRewardRes(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCGetAbyssLevelRewardRes getAbyssLevelRewardRes = new GCGetAbyssLevelRewardRes();
        getAbyssLevelRewardRes.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The reward reply raises no event itself. On 39000 it sends SendGetAbyssLevelReq, so the
        // abyss state after a reward comes from that new request, not from this packet.
        if (39000 == getAbyssLevelRewardRes.result)
        {
            NetworkProxy.SendGetAbyssLevelReq();
        }
    }

    #endregion

    #region 创世幻境

    private static void OnGCMobileQualifyingPrayRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingPrayRst qualifyingPrayRst = new GCMobileQualifyingPrayRst();
        qualifyingPrayRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Pray reply: forwards rst, buffId, buffLeftTime and prayCount.
        GlobalEvent.Instance().QualifyingPrayRst(qualifyingPrayRst.rst, qualifyingPrayRst.buffId, qualifyingPrayRst.buffLeftTime, qualifyingPrayRst.prayCount);
    }

    private static void OnGCMobileQualifyingRankListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingRankListRst qualifyingRankListRst = new GCMobileQualifyingRankListRst();
        qualifyingRankListRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Rank list page: forwards pageIndex with that page's items.
        GlobalEvent.Instance().QualifyingRankListRst(qualifyingRankListRst.pageIndex, qualifyingRankListRst.items);
    }
    private static void OnGCMobileQualifyingChallengeRecordRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingChallengeRecordRst qualifyingChallengeRecordRst = new GCMobileQualifyingChallengeRecordRst();
        qualifyingChallengeRecordRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Challenge record page: forwards pageIndex with its items, the same shape as the rank
        // list reply.
        GlobalEvent.Instance().QualifyingChallengeRecordRst(qualifyingChallengeRecordRst.pageIndex, qualifyingChallengeRecordRst.items);
    }

    private static void OnGCMobileQualifyingMatchChallengeTargetRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingMatchChallengeTargetRst qualifyingMatchChallengeTargetRst = new GCMobileQualifyingMatchChallengeTargetRst();
        qualifyingMatchChallengeTargetRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Match reply: forwards only the items found, with no result code.
        GlobalEvent.Instance().QualifyingMatchChallengeTargetRst(qualifyingMatchChallengeTargetRst.items);
    }

    private static void OnGCMobileQualifyingChallengeRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingChallengeRst qualifyingChallengeRst = new GCMobileQualifyingChallengeRst();
        qualifyingChallengeRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Challenge reply: forwards rst, newSystemRank, the opponent's remotePlayerInfo and
        // robotExtraAttr. The pet plunder result above passes the same remote info and
        // robotExtraAttr pair.
        GlobalEvent.Instance().QualifyingChallengeRst(qualifyingChallengeRst.rst, qualifyingChallengeRst.newSystemRank, qualifyingChallengeRst.remotePlayerInfo, qualifyingChallengeRst.robotExtraAttr);
    }

    private static void OnGCMobileQualifyingResetChallengeCDRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingResetChallengeCDRst qualifyingResetChallengeCDRst = new GCMobileQualifyingResetChallengeCDRst();
        qualifyingResetChallengeCDRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Challenge cooldown reset reply: forwards only rst.
        GlobalEvent.Instance().QualifyingResetChallengeCDRst(qualifyingResetChallengeCDRst.rst);
    }

    private static void OnGCMobileQualifyingResetLeftCountRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingResetLeftCountRst qualifyingResetLeftCountRst = new GCMobileQualifyingResetLeftCountRst();
        qualifyingResetLeftCountRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Count reset reply: forwards rst, leftCount and resetChallengeLeftCountTimes.
        GlobalEvent.Instance().QualifyingResetLeftCountRst(qualifyingResetLeftCountRst.rst, qualifyingResetLeftCountRst.leftCount, qualifyingResetLeftCountRst.resetChallengeLeftCountTimes);
    }

    private static void OnGCMobileQualifyingBaseInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingBaseInfoRst qualifyingResetLeftCountRst = new GCMobileQualifyingBaseInfoRst();
        qualifyingResetLeftCountRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Base info reply: forwards rst, QualifyingInfo and createRoleTime.
        GlobalEvent.Instance().QualifyingBaseInfoRst(qualifyingResetLeftCountRst.rst, qualifyingResetLeftCountRst.QualifyingInfo, qualifyingResetLeftCountRst.createRoleTime);
    }

    private static void OnGCMobileQualifyingPickRewardRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingPickRewardRst qualifyingPickRewardRst = new GCMobileQualifyingPickRewardRst();
        qualifyingPickRewardRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Reward pick reply: forwards only rst.
        GlobalEvent.Instance().QualifyingPickRewardRst(qualifyingPickRewardRst.rst);
    }

    private static void OnGCMobileQualifyingNewChallengeRecordNTF(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingNewChallengeRecordNtf qualifyingNewChallengeRecordNtf = new GCMobileQualifyingNewChallengeRecordNtf();
        qualifyingNewChallengeRecordNtf.FromByteArray(rcvBuf, bufOffset, msgLen);

        // New challenge record notification: forwards newRecord alone.
        GlobalEvent.Instance().QualifyingNewChallengeRecordNtf(qualifyingNewChallengeRecordNtf.newRecord);
    }

    private static void OnGCMobileQualifyingRankListRoleInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingRankListRoleInfoRst qualifyingRankListRoleInfoRst = new GCMobileQualifyingRankListRoleInfoRst();
        qualifyingRankListRoleInfoRst.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Forwards rank, remoteInfo and the isRankListItem flag together to
        // QualifyingRankListRoleInfoRst.
        GlobalEvent.Instance().QualifyingRankListRoleInfoRst(qualifyingRankListRoleInfoRst.rank, qualifyingRankListRoleInfoRst.remoteInfo, qualifyingRankListRoleInfoRst.isRankListItem);
    }

    private static void OnGCMobileQualifyingWorshipRst(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCMobileQualifyingWorshipRst qualifyingWorshipRst = new GCMobileQualifyingWorshipRst();
        qualifyingWorshipRst.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Worship reply compares against 29000, not the 39000 used by the abyss handlers. On
        // 29000, rankIndex and targetRoleUID are forwarded. Otherwise the code goes to
        // Helper.showOpMsg, a different helper from the ShowOpFeedback used above.
        if (29000 == qualifyingWorshipRst.rst)
        {
            GlobalEvent.Instance().QualifyingWorshipRst(qualifyingWorshipRst.rankIndex, qualifyingWorshipRst.targetRoleUID);
        }
        else
        {
            Helper.showOpMsg(qualifyingWorshipRst.rst);
        }
    }

    #endregion

    #region 变异魔方

    private static void OnGCMOBILEGetMayaDataRes(MComm inMComm, byte[] rcvBuf, int bufOffset, UInt16 msgLen)
    {
        GCGetMayaDataRes resFromServer = new GCGetMayaDataRes();
        resFromServer.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Mutation cube data: forwards limbGroup, holeList, result and
        // alreadyUse_freeUpdateQualityNum. The result comes third and is not checked here, so the
        // data reaches the listener whatever result holds.
        GlobalEvent.Instance().GetMayaDataRes(resFromServer.limbGroup, resFromServer.holeList,resFromServer.result,resFromServer.alreadyUse_freeUpdateQualityNum);
    }

    #endregion
}
