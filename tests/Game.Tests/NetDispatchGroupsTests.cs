/*
 * Feeds one message from each handler group and records what the subscribed GlobalEvent or
 * GUIGlobalEvent handlers receive. Each assert checks that the event fired and also the order and
 * values of its arguments, which often differ from the order of the message's fields. Most tests
 * need no town. The hero-bound ones start a level through LevelTester with config 1002 and wait
 * for the local player. Some handlers raise their event only for certain result codes, as the
 * artifact, worship, golden hand and month card tests show.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The handler groups that NetDispatchTests leaves out: each decodes its messages and raises its events;
// the bytes of the message classes are fed where MComm feeds them.
public class NetDispatchGroupsTests : EngineTest
{
    [Fact]
    public void EquipmentForging()
    {
        List<string> got = new List<string>();
        // Each line is built from the arguments in the order the event gives them, so a handler
        // that swaps two of them breaks the compare.
        GlobalEvent.Instance().OnItemUpRst += (rst, item, slot, region) => got.Add("up " + rst + " " + item + " " + slot + " " + region);
        GlobalEvent.Instance().OnItemInheritRst += (item, rst, region, slot) => got.Add("inherit " + item + " " + rst + " " + region + " " + slot);
        Feed(new GCItemUpRst { itemUpRst = 1, item = 88, slot = 4, region = 2 });
        Feed(new GCItemInheritRst { item = 77, itemRst = 3, destRegion = 5, destSlot = 6 });
        // The upgrade gives result, item, slot, region. The inherit gives item before its result,
        // and region before slot.
        Assert.Equal(new[] { "up 1 88 4 2", "inherit 77 3 5 6" }, got);
    }

    [Fact]
    public void DressOnOffAndTheDressChangeNotice()
    {
        int onOff = 0, changed = 0;
        GlobalEvent.Instance().OnGCItemDressOnOffRst += msg => onOff++;
        GlobalEvent.Instance().OnGCMobileDressChangeNtfrst += msg => changed++;
        Feed(new GCMobileDressOnoffRst());
        Feed(new GCMobileDressChangeNtf());
        // Each message raises only its own event, once.
        Assert.Equal(1, onOff);
        Assert.Equal(1, changed);
    }

    [Fact]
    public void ArtifactUpgradeIsRaisedOnlyOnSuccess()
    {
        List<uint> upgraded = new List<uint>();
        GlobalEvent.Instance().OnMobileArtifactUpRst += id => upgraded.Add(id);
        Feed(new GCMobileArtifactUpRst { errorCode = (uint)GameCmd.EmErrorCodeId.EC_Artifact_Success + 1, newArtifactID = 11 });
        Feed(new GCMobileArtifactUpRst { errorCode = (uint)GameCmd.EmErrorCodeId.EC_Artifact_Success, newArtifactID = 12 });
        // One above the success code is dropped, and only the success code passes newArtifactID
        // on.
        Assert.Equal(new uint[] { 12 }, upgraded);
    }

    [Fact]
    public void AstrologyFloorReset()
    {
        List<string> floors = new List<string>();
        GlobalEvent.Instance().OnAddAstrologyFloor += (result, curGet, from, to, decNum) => floors.Add(result + " " + curGet + " " + from + ">" + to + " " + decNum);
        Feed(new GCAddAstrologyFloor { result = 1, curGetAstrology = 305, fromFloor = 2, toFloor = 5, curDecNum = 40 });
        // All five fields come through in order: result, astrology got, from floor, to floor,
        // decNum.
        Assert.Equal(new[] { "1 305 2>5 40" }, floors);
    }

    [Fact]
    public void WingsAndGuardians()
    {
        List<string> got = new List<string>();
        GlobalEvent.Instance().OnWingLevelUpRst += (rst, type, cost, failReturn, failCount) => got.Add("wing " + rst + " " + type + " " + cost + " " + failReturn + " " + failCount);
        GlobalEvent.Instance().OnGuardianSelectRst += (rst, type) => got.Add("guardian " + rst + " " + type);
        Feed(new GCMobileWingLevelUpRst { rst = 1, wingType = 3, costSoul = 500, currentLevelFailReturnSoul = 20, currentLevelFailCount = 4 });
        Feed(new GCMobileGuardianSelectRst { rst = 2, selectGuardianType = 6 });
        // The wing gives its fail return and fail count after the cost. The guardian gives result,
        // then the chosen type.
        Assert.Equal(new[] { "wing 1 3 500 20 4", "guardian 2 6" }, got);
    }

    [Fact]
    public void MayaCube()
    {
        List<string> got = new List<string>();
        GlobalEvent.Instance().OnGetMayaDataRes += (limbs, holes, result, freeUsed) => got.Add("data " + result + " " + freeUsed);
        GlobalEvent.Instance().OnUpdateQualityRes += (limb, hole, quality, result) => got.Add("quality " + limb + " " + hole + " " + quality + " " + result);
        Feed(new GCGetMayaDataRes { result = 1, alreadyUse_freeUpdateQualityNum = 3 });
        Feed(new GCUpdateQualityRes { limbGroup = 2, holeIdx = 4, quality = 5, result = 6 });
        // The data event gives result and free uses. The quality event gives limb, hole, quality,
        // then result.
        Assert.Equal(new[] { "data 1 3", "quality 2 4 5 6" }, got);
    }

    [Fact]
    public void EquipGatherRewardPick()
    {
        List<string> picked = new List<string>();
        GlobalEvent.Instance().OnEquipGatherPickRewardRst += (rst, level, setIndex) => picked.Add(rst + " " + level + " " + setIndex);
        Feed(new GCMobileEquipGatherPickRewardRst { rst = 1, level = 7, setIndex = 2 });
        // The pick gives result, level and set index in that order.
        Assert.Equal(new[] { "1 7 2" }, picked);
    }

    [Fact]
    public void Mail()
    {
        List<string> got = new List<string>();
        GlobalEvent.Instance().OnReadMail += (mailId, mail, rst) => got.Add("read " + mailId + " " + mail.pszSenderName + " " + rst);
        GlobalEvent.Instance().OnDeleteMailRst += (mailId, rst) => got.Add("delete " + mailId + " " + rst);
        GCMobileReadMailRst read = new GCMobileReadMailRst { mailId = 21, rst = 1 };
        // The mail body travels with the read result, so its sender name reaches the handler.
        read.mail.pszSenderName = "Smith";
        Feed(read);
        // A delete gives the mail ID and deleteRst.
        Feed(new GCMobileDeleteMailRst { mailId = 22, deleteRst = 2 });
        Assert.Equal(new[] { "read 21 Smith 1", "delete 22 2" }, got);
    }

    [Fact]
    public void FriendActionPointGiftsAndRankCentreHearts()
    {
        List<string> got = new List<string>();
        GlobalEvent.Instance().OnSetOnGCFriendAPRst += (errorCode, apNum) => got.Add("ap " + errorCode + " " + apNum);
        GlobalEvent.Instance().OnSetRcvHeartTimes += (used, total) => got.Add("hearts " + used + "/" + total);
        GlobalEvent.Instance().OnSetTencentSendApRst += (errorCode, openID, uid) => got.Add("sent " + errorCode + " " + openID + " " + uid);
        // A send reuses the receive's event, with no points.
        Feed(new GCFriendSendAPRst { errorCode = 3 });
        Feed(new GCFriendRecvAPRst { errorCode = 4, recvAPNum = 5 });
        Feed(new GCQueryRecvHeartInfoRst { usedTimes = 2, totalTimes = 10 });
        // A UID above the 32-bit range, 9000000001, comes through whole.
        Feed(new GCRankCenterSendHeartRst { errorCode = 6, openID = 7, playerUID = 9000000001 });
        Assert.Equal(new[] { "ap 3 0", "ap 4 5", "hearts 2/10", "sent 6 7 9000000001" }, got);
    }

    [Fact]
    public void RankingLists()
    {
        List<string> got = new List<string>();
        // Only the first item's name and fighting are recorded, followed by isEnd, which prints as
        // True.
        GlobalEvent.Instance().OnSetGCMobileNewRankListRst += (type, page, items, isEnd) => got.Add(type + " " + page + " " + items[0].name + " " + items[0].fighting + " " + isEnd);
        GCMobileNewRankListRst list = new GCMobileNewRankListRst { rankListType = 3, pageIndex = 2, isEnd = true };
        list.items[0].name = "Hero";
        list.items[0].fighting = 12345;
        Feed(list);
        Assert.Equal(new[] { "3 2 Hero 12345 True" }, got);
    }

    [Fact]
    public void QualifyingWorshipIsRaisedOnlyOnItsSuccessCode()
    {
        List<string> worshipped = new List<string>();
        GlobalEvent.Instance().OnQualifyingWorshipRst += (rankIndex, uid) => worshipped.Add(rankIndex + " " + uid);
        Feed(new GCMobileQualifyingWorshipRst { rst = 29001, rankIndex = 1, targetRoleUID = 100 });
        Feed(new GCMobileQualifyingWorshipRst { rst = 29000, rankIndex = 2, targetRoleUID = 9000000002 });
        // 29001 is dropped. 29000 passes on the rank index and the 64-bit target UID.
        Assert.Equal(new[] { "2 9000000002" }, worshipped);
    }

    [Fact]
    public void UnionBuffs()
    {
        List<string> got = new List<string>();
        GlobalEvent.Instance().OnBuffInfoUnionRes += msg => got.Add("info");
        GlobalEvent.Instance().OnBuffInfoOfUnionInPlayerRes += msg => got.Add("inPlayer");
        GlobalEvent.Instance().OnActivityBuffOfUnionRes += msg => got.Add("activity");
        GlobalEvent.Instance().OnInventBuffOfUnionRes += msg => got.Add("invent");
        GlobalEvent.Instance().OnLevelUpBuffOfUnionRes += msg => got.Add("levelUp");
        GlobalEvent.Instance().OnBuffOfUnionActivityRecordRes += msg => got.Add("record");
        Feed(new GCBuffInfoOfUnionRes());
        Feed(new GCBuffInfoOfUnionInPlayerRes());
        Feed(new GCActivityBuffOfUnionRes());
        Feed(new GCInventBuffOfUnionRes());
        Feed(new GCLevelUpBuffOfUnionRes());
        Feed(new GCBuffOfUnionActivityRecordRes());
        // Six union messages each reach their own event, in the order they were fed.
        Assert.Equal(new[] { "info", "inPlayer", "activity", "invent", "levelUp", "record" }, got);
    }

    [Fact]
    public void HpMpRestoreAndRageReachTheHeroInALevel()
    {
        new GameObject("LevelTester").AddComponent<LevelTester>().m_LevelCfgID = 1002;
        // The second argument bounds how long RunUntil waits for the hero to spawn.
        Assert.True(RunUntil(() => ActorManager.Instance().LocalPlayer != null, 100));
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        EngineLoop.RunFrames(2);
        List<string> got = new List<string>();
        GUIGlobalEvent.Instance().OnRefreshBattleHPslider += (head, hp, maxHP) => got.Add("hp " + hp + "/" + maxHP);
        GUIGlobalEvent.Instance().OnRefreshEXFillAmount += (rage, maxRage) => got.Add("rage " + rage + "/" + maxRage);
        GUIGlobalEvent.Instance().OnActiveEXButton += active => got.Add("ex " + active);

        // The restore sets max HP, HP and MP on the hero and the player's stored current HP, then
        // raises one HP bar refresh, 600/900.
        Feed(new GCMobileObjHpMpRestore { objID = hero.ID, maxHp = 900, maxMp = 300, curHp = 600, curMp = 200 });
        Assert.Equal(900, hero.ActorData.MaxHP);
        Assert.Equal(600, hero.ActorData.HP);
        Assert.Equal(200, hero.ActorData.MP);
        Assert.Equal(600u, MyPlayerInfo.Instance().CurrHP);
        // Rage is out of 100. Each value raises a fill refresh, then the EX button state: off at
        // 50 and on at 100.
        Feed(new GCMobileCopyPlayerRagePoint { ragePoint = 50 });
        Feed(new GCMobileCopyPlayerRagePoint { ragePoint = 100 });
        Assert.Equal(100, hero.ActorData.Rage);
        Assert.Equal(new[] { "hp 600/900", "rage 50/100", "ex False", "rage 100/100", "ex True" }, got);
    }

    [Fact]
    public void TheAIControllerIsThePlayerTheServerNames()
    {
        MyPlayerInfo.Instance().SetID(7);
        // With the player's ID set to 7, naming 7 makes this client the controller. Naming 8
        // clears the flag but still stores 8.
        Feed(new GCMobileAICtrler { ctrlerPlayerID = 7 });
        Assert.True(GameInfo.Instance().AIController);
        Assert.Equal(7u, GameInfo.Instance().AIControllerID);
        Feed(new GCMobileAICtrler { ctrlerPlayerID = 8 });
        Assert.False(GameInfo.Instance().AIController);
        Assert.Equal(8u, GameInfo.Instance().AIControllerID);
    }

    [Fact]
    public void LevelEventsAreRelayedOnlyToAClientThatIsNotTheAIController()
    {
        new GameObject("LevelTester").AddComponent<LevelTester>().m_LevelCfgID = 1002;
        Assert.True(RunUntil(() => ActorManager.Instance().LocalPlayer != null && _Level.Instance() != null, 100));
        GameInfo.Instance().IsServerControl = true;
        // Server control is on and the spawn flag is cleared, so only the relayed event can set
        // it.
        _Level.Instance().m_bAutoMonsterSpawned = false;
        Feed(new GCMobileAICtrler { ctrlerPlayerID = MyPlayerInfo.Instance().ID });
        Feed(new GCMobileCliNotifyEventRst { eventType = GameCmd.n_Mobile_Cli_Notify_Event_Type.Type_Level_Auto_Spawn });
        // As the controller, this client ignores the relayed spawn.
        Assert.False(_Level.Instance().m_bAutoMonsterSpawned);

        Feed(new GCMobileAICtrler { ctrlerPlayerID = MyPlayerInfo.Instance().ID + 1 });
        Feed(new GCMobileCliNotifyEventRst { eventType = GameCmd.n_Mobile_Cli_Notify_Event_Type.Type_Level_Auto_Spawn });
        // Another player now controls, so the relayed spawn is applied.
        Assert.True(_Level.Instance().m_bAutoMonsterSpawned);
    }

    [Fact]
    public void ActivationCodes()
    {
        List<string> got = new List<string>();
        GlobalEvent.Instance().OnLoginAcquireActiveCode += data => got.Add("acquire " + data);
        GlobalEvent.Instance().OnLoginVerifyActiveCode += code => got.Add("verify " + code);
        Feed(new GCMobileAcquireActiveCode { reserved_data = 5 });
        Feed(new GCMobileVerifyActiveCodeRst { response_code = 6 });
        // Acquire gives reserved_data and verify gives response_code.
        Assert.Equal(new[] { "acquire 5", "verify 6" }, got);
    }

    [Fact]
    public void PlatformBindAndRename()
    {
        List<string> got = new List<string>();
        GlobalEvent.Instance().OnBindPlatformAccountNtf += rst => got.Add("bind " + rst);
        GlobalEvent.Instance().OnModifyRoleNameRst += (rst, name) => got.Add("rename " + rst + " " + name);
        Feed(new GCMobileBindPlatformAccountNtf { rst = 3 });
        Feed(new GCMobileModifyRoleNameRst { rst = 4, newName = "Knight" });
        // The bind gives its result, and the rename gives its result, then the new name.
        Assert.Equal(new[] { "bind 3", "rename 4 Knight" }, got);
    }

    [Fact]
    public void TssReportsAreRelayed()
    {
        List<string> got = new List<string>();
        GlobalEvent.Instance().OnTssClientReportRst += (data, len) => got.Add("report " + len + " " + data[0] + " " + data[2]);
        GlobalEvent.Instance().OnTssClientReportEndRst += () => got.Add("end");
        GCTssClientReportRst report = new GCTssClientReportRst { len = 3 };
        report.data[0] = 0x11;
        // The event passes the raw data with len 3, so 0x11 and 0xED print as 17 and 237.
        report.data[2] = 0xED;
        Feed(report);
        Feed(new GCTssClientReportEndRst());
        Assert.Equal(new[] { "report 3 17 237", "end" }, got);
    }

    [Fact]
    public void GoldenHandPassesOnOnlyTheSmashesWithTheSuccessCodeWithinTheCount()
    {
        List<string> got = new List<string>();
        GlobalEvent.Instance().OnSetUseGoldenHandRes += (init, remain, results) => got.Add(init + " " + remain + " " + string.Join(",", results.Select(r => r.getCoinNum)));
        // loopNum 3 limits the scan to entries 0 to 2. Entry 1's 53301 is dropped and entry 3 lies
        // past the count, which leaves 100 and 300.
        GCUseGoldenHandRes res = new GCUseGoldenHandRes { loopNum = 3, init = 1, remainUseNum = 4 };
        res.resultList[0].result = 53300;
        res.resultList[0].getCoinNum = 100;
        res.resultList[1].result = 53301;
        res.resultList[1].getCoinNum = 200;
        res.resultList[2].result = 53300;
        res.resultList[2].getCoinNum = 300;
        res.resultList[3].result = 53300;
        res.resultList[3].getCoinNum = 400;
        Feed(res);
        Assert.Equal(new[] { "1 4 100,300" }, got);
    }

    [Fact]
    public void RedEnvelopesAndCarnival()
    {
        List<string> got = new List<string>();
        GlobalEvent.Instance().OnSaveRedEnvelopeRes += (tagID, status, result) => got.Add("save " + tagID + " " + status + " " + result);
        GlobalEvent.Instance().OnCarnivalRewardRst += msg => got.Add("carnival");
        // The save gives tagID, status type and result.
        Feed(new GCSaveMobileRedEnvelopeRes { tagID = 12, redEnvelopeStatusType = 2, result = 3 });
        Feed(new GCCarnivalRewardRst());
        Assert.Equal(new[] { "save 12 2 3", "carnival" }, got);
    }

    [Fact]
    public void RechargeProductsOrdersAndTheMonthCardReward()
    {
        int orders = 0, picked = 0;
        GlobalEvent.Instance().OnSetGCRechargeOrderRst += msg => orders++;
        GlobalEvent.Instance().OnPickRechargeRewardCuccessful += () => picked++;
        // productInfoList is stored on GamePayManager, 6 here.
        Feed(new GCRechargeProductInfoRst { productInfoList = 6 });
        Feed(new GCRechargeOrderRst());
        Feed(new GCPickMonthCardRewardRst { errorCode = 1 });
        // errorCode 1 raises nothing, and 0 raises the pick event once.
        Feed(new GCPickMonthCardRewardRst { errorCode = 0 });
        Assert.Equal(6u, GamePayManager.Instance().m_ProductInfoList);
        // The order result raises exactly one event.
        Assert.Equal(1, orders);
        Assert.Equal(1, picked);
    }
}
