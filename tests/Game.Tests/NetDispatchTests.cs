/*
 * Feeds hand-built server messages through the same dispatch the network layer uses, one handler
 * group per test, and checks the events and game state that result. Each test first subscribes
 * recording lambdas to GlobalEvent, GamePlayEvent or GUIGlobalEvent. Only then does it feed
 * messages in order and compare what was recorded, because a message fed before its subscription
 * leaves nothing behind. Many tests feed a refused result code next to an accepted one, to show
 * which handlers hold back their event or state change until the result succeeds. The unit
 * conversions of wire values are pinned down with worked numbers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Each handler group decodes its messages and raises its events: the bytes of the message classes
// are fed where MComm feeds them.
public class NetDispatchTests : EngineTest
{
    [Fact]
    public void AccountAndRole()
    {
        List<uint> roles = new List<uint>();
        int queued = 0;
        // The handler passes the role count and the array, so roleList[roleNum - 1] picks the last
        // listed role: with roleNum 2 that is index 1, roleID 42.
        GlobalEvent.Instance().OnRoleListRst += (roleNum, roleList) => roles.Add(roleList[roleNum - 1].roleID);
        GlobalEvent.Instance().OnLoginQueue += () => queued++;

        GCRoleList list = new GCRoleList { roleNum = 2 };
        list.roleList[1] = new BasicRoleInfo_CSharp { roleID = 42, roleName = "Hero" };
        Feed(list);
        Feed(new GCServerGroupInfo { groupID = 7 });
        // A kick whose reason is "need queue" is handled as a login queue: it sets
        // GameInfo.Queuing and raises OnLoginQueue exactly once, as the last two asserts show.
        Feed(new GCPlayerKicked { kickReason = "need queue" });

        Assert.Equal(new uint[] { 42 }, roles);
        Assert.Equal(7, GameInfo.Instance().SERVER_GROUP_ID);
        Assert.True(GameInfo.Instance().Queuing);
        Assert.Equal(1, queued);
    }

    [Fact]
    public void MovesOfOthersComeInHundredthsAndTheHeadingInSixtyFiveThousandths()
    {
        List<uint> ids = new List<uint>();
        List<Vector4> moves = new List<Vector4>();
        // The recorder packs x and z of the position with yaw and speed into one Vector4, so all
        // four converted values are checked from moves[0].
        GamePlayEvent.Instance().OnSyncPlayerMove += (id, pos, yaw, speed) =>
        {
            ids.Add(id);
            moves.Add(new Vector4(pos.x, pos.z, yaw, speed));
        };
        GCMobileMoveInfo move = new GCMobileMoveInfo { playerID = 9 };
        // Wire coordinates are hundredths: 150 becomes 1.5 in moves[0].x and -250 becomes -2.5 in
        // moves[0].y.
        move.moveInfo.stPt.vecX = 150;
        move.moveInfo.stPt.vecZ = -250;
        // 49151 is three quarters of the 16-bit range and arrives as about 270 degrees, which the
        // one-decimal check accepts.
        move.moveInfo.direction = 49151;
        // Speed is hundredths too: 350 arrives as 3.5.
        move.moveInfo.speed = 350;
        Feed(move);
        Assert.Equal(new uint[] { 9 }, ids);
        Assert.Equal(1.5f, moves[0].x, 4);
        Assert.Equal(-2.5f, moves[0].y, 4);
        Assert.Equal(270f, moves[0].z, 1);
        Assert.Equal(3.5f, moves[0].w, 4);
    }

    [Fact]
    public void CopyAndLevel()
    {
        List<int> levels = new List<int>();
        List<GlobalEvent.stLevelPrizeParam> scores = new List<GlobalEvent.stLevelPrizeParam>();
        GlobalEvent.Instance().OnSwitchLevel += levelID => levels.Add(levelID);
        GlobalEvent.Instance().OnMobileCopyScore += (ref GlobalEvent.stLevelPrizeParam param) => scores.Add(param);

        // 30001 is treated as a refused switch, so no OnSwitchLevel is raised for map 1001; 30000
        // raises it for 1002.
        Feed(new GCMobileSwitchMap { switchRst = 30001, tgtMapID = 1001 });
        Feed(new GCMobileSwitchMap { switchRst = 30000, tgtMapID = 1002 });
        // bossQTETime is in thousandths, so 2500 arrives as fQteDuration 2.5; money, stars and the
        // fastest flag are copied into the stLevelPrizeParam unchanged.
        Feed(new GCMobileCopyScore { moneyNum = 300, starNum = 3, bossQTETime = 2500, isFastest = true });

        Assert.Equal(new[] { 1002 }, levels);
        Assert.Equal(300, scores[0].iMoney);
        Assert.Equal(3, scores[0].iStar);
        Assert.Equal(2.5f, scores[0].fQteDuration);
        Assert.True(scores[0].bIsFastest);
    }

    [Fact]
    public void ItemsAndBag()
    {
        List<string> got = new List<string>();
        // Each event is turned into one string so that a single assert checks both the content and
        // the order of all five events.
        GlobalEvent.Instance().OnMoveItemRes += (response, bagType, itemSrc, itemTgt, rgnSrc, rgnTgt, slotSrc, slotTgt) =>
            got.Add("move " + response + " " + itemSrc.itemUID + " " + rgnSrc + ">" + rgnTgt + " " + slotSrc + ">" + slotTgt);
        GlobalEvent.Instance().OnCleanBag += result => got.Add("clean " + result);
        GlobalEvent.Instance().OnCleanBagNewRes += result => got.Add("cleanNew " + result);
        GamePlayEvent.Instance().OnUseBloodBottleRes += (bSuccess, hp) => got.Add("bottle " + bSuccess + " " + hp);
        GamePlayEvent.Instance().OnUseBloodConditionRes += price => got.Add("condition " + price);

        // Only itemUID is set on the source item; region and slot pairs are formatted as
        // source>target.
        GCMoveItemResponse move = new GCMoveItemResponse { response = 37001, rgnSrc = 1, rgnTgt = 2, slotSrc = 4, slotTgt = 6 };
        move.itemSrc.itemUID = 88;
        Feed(move);
        Feed(new GCCleanBag { result = 1 });
        Feed(new GCCleanBagNewRes { result = 2 });
        Feed(new GCUseBloodBottleRes { isSuccess = true, oriHp = 500 });
        Feed(new GCUseBloodConditionRes { price = 20 });

        // One entry per message, in the order they were fed.
        Assert.Equal(new[] { "move 37001 88 1>2 4>6", "clean 1", "cleanNew 2", "bottle True 500", "condition 20" }, got);
    }

    [Fact]
    public void UnionOperationAnswer()
    {
        List<string> ops = new List<string>();
        // Every field except member is recorded; the distinct values 1 to 6 fed below would expose
        // two swapped fields.
        GlobalEvent.Instance().OnUnionOpRst += (rst, applyID, member, cond, desc, unionID, opType) =>
            ops.Add(rst + " " + applyID + " " + cond + " " + desc + " " + unionID + " " + opType);
        Feed(new GCMobileUnionOpRst { unionOpRst = 1, applyRequestID = 2, unionApplyCond = 3, unionDesc = "guild", unionID = 5, unionOpType = 6 });
        Assert.Equal(new[] { "1 2 3 guild 5 6" }, ops);
    }

    [Fact]
    public void Tower()
    {
        List<LocalTowerInfo> selfInfo = new List<LocalTowerInfo>();
        List<float> energy = new List<float>();
        int full = 0;
        // The self tower reply is mapped into LocalTowerInfo: the PVE challenge floor goes to
        // uiPVEFloor, the occupied PVP floor to uiPVPOccupyFloor, and nextChallengeTime to
        // iAvaiableChallengeTimes.
        GlobalEvent.Instance().OnLocalTowerInfoRes += (ref LocalTowerInfo info) => selfInfo.Add(info);
        GlobalEvent.Instance().OnChallengeTowerRes += (result, floor, opponent, fEnergy, winner) => energy.Add(fEnergy);
        GlobalEvent.Instance().OnAddFullTowerEnergyRes += () => full++;

        Feed(new GCGetSelfTowerInfoRes { selfChallengePVETowerNum = 12, selfOccupantPVPTowerNum = 4, nextChallengeTime = 3 });
        // The reduction is in hundredths and the event carries what remains: 30 arrives as 0.7,
        // that is 1 - 30 / 100.
        Feed(new GCChallengeTowerRes { opponentReduceEnergyNum = 30 });
        // Only AddEnergy_Success raises OnAddFullTowerEnergyRes; the second message, with result
        // 1, leaves the count at one.
        Feed(new GCMobileAddFullTowerEnergyRes { result = (int)ETowerRst.AddEnergy_Success });
        Feed(new GCMobileAddFullTowerEnergyRes { result = 1 });

        Assert.Equal(12u, selfInfo[0].uiPVEFloor);
        Assert.Equal(4u, selfInfo[0].uiPVPOccupyFloor);
        Assert.Equal(3, selfInfo[0].iAvaiableChallengeTimes);
        Assert.Equal(0.7f, energy[0], 3);
        Assert.Equal(1, full);
    }

    [Fact]
    public void PvP()
    {
        List<EAddPvpChallengeNumReturnCode> added = new List<EAddPvpChallengeNumReturnCode>();
        List<GCMobilePvpInfoRst> infos = new List<GCMobilePvpInfoRst>();
        GlobalEvent.Instance().OnPvpAddChallengeNum += code => added.Add(code);
        GlobalEvent.Instance().OnPvpInfoRst += msg => infos.Add(msg);
        Feed(new GCAddPvpChallengeNum { result = (uint)EAddPvpChallengeNumReturnCode.AddPvpChallenge_SUCCESS });
        // Even an empty info message is raised, and the handler passes the message object itself.
        Feed(new GCMobilePvpInfoRst());
        Assert.Equal(new[] { EAddPvpChallengeNumReturnCode.AddPvpChallenge_SUCCESS }, added);
        Assert.Single(infos);
    }

    [Fact]
    public void DailyTasks()
    {
        List<GCDiceRes> dice = new List<GCDiceRes>();
        List<GCGetDailyTaskListRes> lists = new List<GCGetDailyTaskListRes>();
        GlobalEvent.Instance().OnDiceRes += res => dice.Add(res);
        GlobalEvent.Instance().OnGetDailyTaskListRes += res => lists.Add(res);
        // The dice reply is passed on whole, and curGridID 12 is read back from it.
        Feed(new GCDiceRes { result = 4, curGridID = 12 });
        Feed(new GCGetDailyTaskListRes());
        Assert.Equal(12u, dice[0].curGridID);
        Assert.Single(lists);
    }

    [Fact]
    public void WorldBossJoinedStartsItsClockOnlyOnSuccess()
    {
        List<uint> joined = new List<uint>();
        GlobalEvent.Instance().OnJoinWorldBossFightRst += (rst, bossID) => joined.Add(bossID);
        // The start time is kept so the next assert can show that a refused join does not touch
        // it.
        DateTime before = GameInfo.Instance().WorldBossStartTime;
        Feed(new GC_Mobile_JoinWorldBossFightRst { responseCode = 53001, worldBossId = 3, createBossLeftSeconds = 60 });
        Assert.Equal(before, GameInfo.Instance().WorldBossStartTime);
        // 53000 is the accepted code: createBossLeftSeconds 60 puts WorldBossStartTime one minute
        // after CurrentTime, and the range 59 to 60 allows for time passing.
        Feed(new GC_Mobile_JoinWorldBossFightRst { responseCode = 53000, worldBossId = 3, createBossLeftSeconds = 60 });
        Assert.InRange((GameInfo.Instance().WorldBossStartTime - GameInfo.Instance().CurrentTime).TotalSeconds, 59, 60);
        // The join event is raised for both answers, carrying boss 3 each time; only the clock
        // waits for success.
        Assert.Equal(new uint[] { 3, 3 }, joined);
    }

    [Fact]
    public void EscortSelectionIsRaisedOnlyOnSuccess()
    {
        List<uint> selected = new List<uint>();
        GlobalEvent.Instance().OnSelectEscortRst += (isCrystal, escortID) => selected.Add(escortID);
        // 82001 is refused and raises nothing; only escort 2, selected with 82000, is recorded.
        Feed(new GCSelectEscortRst { rst = 82001, escortId = 1 });
        Feed(new GCSelectEscortRst { rst = 82000, escortId = 2 });
        Assert.Equal(new uint[] { 2 }, selected);
    }

    [Fact]
    public void AbyssLevelsAreKeptOnlyOnSuccess()
    {
        int raised = 0;
        GlobalEvent.Instance().OnAbyssLevelRes += abyss => raised++;
        // With 39001 the high fight count stays 0 and no event is raised; 39000 stores 5000 and
        // raises the event once.
        Feed(new GCGetAbyssLevelRes { result = 39001, highFightNumYesterday = 1 });
        Assert.Equal(0, AbyssLevelManager.Instance().HighFightYesterday);
        Feed(new GCGetAbyssLevelRes { result = 39000, highFightNumYesterday = 5000 });
        Assert.Equal(5000, AbyssLevelManager.Instance().HighFightYesterday);
        Assert.Equal(1, raised);
    }

    [Fact]
    public void RewardsOfTheValuableBoxComeOnlyWithItsSuccessCode()
    {
        List<uint> items = new List<uint>();
        GlobalEvent.Instance().OnGetValueableBoxRes += reward => items.Add(reward[0].itemID);
        GCOpenValueableBoxRes box = new GCOpenValueableBoxRes { result = 81000 };
        box.itemList[0].itemID = 1201;
        Feed(box);
        // The same message object is fed twice, so the two feeds differ only in the result code.
        box.result = 81001;
        Feed(box);
        Assert.Equal(new uint[] { 1201 }, items);
    }

    [Fact]
    public void ChatIsPassedOnOnlyWithItsSuccessCode()
    {
        List<string> chats = new List<string>();
        GlobalEvent.Instance().OnReceiveChatData += chat => chats.Add(chat.chatCont);
        // The chat with 31001 is dropped; only the one with 31000 reaches OnReceiveChatData.
        Feed(new GCChat { errorCode = 31001, chatCont = "lost" });
        Feed(new GCChat { errorCode = 31000, chatCont = "hello" });
        Assert.Equal(new[] { "hello" }, chats);
    }

    [Fact]
    public void SkillUpgrade()
    {
        List<uint> results = new List<uint>();
        GlobalEvent.Instance().OnSkillUpgrade += result => results.Add(result);
        Feed(new GCSkillUpgrade { result = 5 });
        Assert.Equal(new uint[] { 5 }, results);
    }

    [Fact]
    public void DevilSquareTimeIsAddedOnlyWhenPositive()
    {
        List<int> added = new List<int>();
        GUIGlobalEvent.Instance().OnSetDevilSquareAddChallengeTime += sec => added.Add(sec);
        // Zero added seconds raises nothing; 30 is passed on.
        Feed(new GCMobileDevilSquareAddTimeNoti { addTimeSec = 0 });
        Feed(new GCMobileDevilSquareAddTimeNoti { addTimeSec = 30 });
        Assert.Equal(new[] { 30 }, added);
    }

    [Fact]
    public void FirstRechargeRewardIsTakenOnlyOnSuccess()
    {
        int picked = 0;
        GlobalEvent.Instance().OnPickRechargeRewardCuccessful += () => picked++;
        // For this message 0 is success and any other errorCode is a failure.
        Feed(new GCPickFristRechargeRewardRst { errorCode = 1 });
        Feed(new GCPickFristRechargeRewardRst { errorCode = 0 });
        Assert.Equal(1, picked);
    }

    [Fact]
    public void TasksAndBranchTaskRewards()
    {
        List<uint> refreshed = new List<uint>();
        List<int> picked = new List<int>();
        // taskID * 10 + rstType packs both values into one number: task 12 with type 3 gives 123.
        GlobalEvent.Instance().OnTaskStatusRefreshed += (taskID, rstType) => refreshed.Add(taskID * 10 + (uint)rstType);
        GlobalEvent.Instance().OnPickBranchTaskRewardRst += type => picked.Add(type);
        Feed(new GCMobileTaskRst { taskID = 12, rstType = 3 });
        // A reward that has already been picked raises nothing; only EBranchTask_OK passes btType
        // on.
        Feed(new GCPickBranchTaskRewardRst { rst = (uint)EBranchTaskRst.EBranchTask_HAVE_PICKED, btType = 1 });
        Feed(new GCPickBranchTaskRewardRst { rst = (uint)EBranchTaskRst.EBranchTask_OK, btType = 2 });
        Assert.Equal(new uint[] { 123 }, refreshed);
        Assert.Equal(new[] { 2 }, picked);
    }

    [Fact]
    public void BranchGuidesDoneInTheLocalAndInTheServersCopyAreAllKept()
    {
        StartDirector();
        // The local progress lives in PlayerPrefs under RoleID followed by "_branchGuide", so the
        // director must be running before the key is built.
        string key = MyPlayerInfo.Instance().RoleID + "_branchGuide";
        PlayerPrefs.SetInt(key, 1);
        GCClientSpaceRst space = new GCClientSpaceRst();
        // The server's copy marks 2 and the local value is 1; after the feed the local value is 3,
        // which keeps both.
        space.cliData.cliSpace[(int)EClientSpacePos.BranchGuideAchieved] = 2;
        Feed(space);
        Assert.Equal(3, PlayerPrefs.GetInt(key));
    }
}
