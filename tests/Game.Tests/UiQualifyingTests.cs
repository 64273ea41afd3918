/*
 * Opens the arena from the town's main screen and checks it against server answers pushed through
 * m_Server. It covers the ladder of targets, the rank list, the records, prayer, award and reset
 * buttons, and the challenge that leads into an automatic duel and back. Each check after a push
 * waits with RunUntil rather than reading at once. OpenArena is the shared start: it reads back
 * the two requests sent when the arena opens and answers the base info. EnterArenaAndChallenge
 * builds on it, pushes three targets and taps the first one's challenge button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The arena from the town's main screen, fed by the game server stand-in.
public class UiQualifyingTownTests : EngineTest
{
    static QualifyingChallengeTarget Target(uint uid, uint rank)
    {
        // Each target is named "P" plus its id, with level 20 and force 900, so a slot's name
        // label shows which id filled it: 32 gives "P32".
        return new QualifyingChallengeTarget { targetId = uid, targetName = "P" + uid, targetRank = rank, targetLevel = 20, targetFightingCapable = 900 };
    }

    GameDirector EnterArenaAndChallenge()
    {
        OpenArena(40, 2);
        GCMobileQualifyingMatchChallengeTargetRst targets = new GCMobileQualifyingMatchChallengeTargetRst();
        // Three targets, ids 31 to 33 at ranks 30 to 32.
        for (uint i = 0; i < 3; i++)
        {
            targets.items[i] = Target(31 + i, 30 + i);
        }
        m_Server.Push(targets);
        // The button's name is matched exactly, and waiting for it ensures the targets are drawn
        // before the tap.
        Assert.True(RunUntil(() => Array.Exists(View<QualifyingUI>().GetComponentsInChildren<UIButton>(), b => b.name == "31$0$11")));
        Tap(Array.Find(View<QualifyingUI>().GetComponentsInChildren<UIButton>(), b => b.name == "31$0$11").gameObject);
        Sent<CGMobileQualifyingChallengeReq>();
        return GameDirector.Instance();
    }

    QualifyingAccessor OpenArena(uint rank, uint challengesLeft)
    {
        EnterTown(20);
        Tap(View<MainUI>(), "QualifyBtn");
        Sent<CGMobileQualifyingBaseInfoReq>();
        Sent<CGMobileQualifyingRankListReq>();
        // The base info carries only the rank, the challenges left and one worship target, id 7.
        GCMobileQualifyingBaseInfoRst info = new GCMobileQualifyingBaseInfoRst { rst = 29000 };
        info.QualifyingInfo.currentRank = rank;
        info.QualifyingInfo.challengeLeftCount = challengesLeft;
        info.QualifyingInfo.worshipTargets[0] = 7;
        m_Server.Push(info);
        QualifyingAccessor arena = View<QualifyingUI>().GetComponent<QualifyingAccessor>();
        // The wait ends once the rank label shows the given rank, "40" for 40, which means the
        // base info has been applied.
        Assert.True(RunUntil(() => arena.m_myRank.text == rank.ToString()));
        return arena;
    }

    [Fact]
    public void ArenaShowsTheServersLadderAndEachButtonSendsItsRequestAndShowsTheAnswer()
    {
        QualifyingAccessor arena = OpenArena(40, 2);
        Assert.Equal("2/3", arena.m_remainCount.text);
        Assert.Equal("1000", arena.RewardCoinLabel.text);
        Assert.Equal("300", arena.RewardNextHonorLabel.text);

        Sent<CGMobileQualifyingMatchChallengeTargetReq>();
        GCMobileQualifyingMatchChallengeTargetRst targets = new GCMobileQualifyingMatchChallengeTargetRst();
        targets.items[0] = Target(31, 30);
        targets.items[1] = Target(32, 31);
        targets.items[2] = Target(33, 32);
        m_Server.Push(targets);
        GCMobileQualifyingRankListRst ranks = new GCMobileQualifyingRankListRst();
        ranks.items[0] = new QualifyingRankListItem { roleId = 7, roleName = "Top", roleRank = 1 };
        ranks.items[1] = new QualifyingRankListItem { roleId = 8, roleName = "Next", roleRank = 2 };
        m_Server.Push(ranks);
        Dictionary<string, QualifyVisitor> slots = new Dictionary<string, QualifyVisitor>();
        // Each frame the slots are collected again, keyed by their first button's name, until both
        // the rank row 8$0$2 and the target 32$0$12 have been drawn.
        RunUntil(() =>
        {
            foreach (QualifyVisitor v in View<QualifyingUI>().GetComponentsInChildren<QualifyVisitor>())
            {
                slots[v.buttons[0].name] = v;
            }
            return slots.ContainsKey("8$0$2") && slots.ContainsKey("32$0$12");
        });
        Assert.Equal("P32", slots["32$0$12"].labels[0].text);
        // The top row's button is off because its id 7 is the base info's worship target.
        Assert.False(slots["7$0$1"].buttons[0].GetComponent<Collider>().enabled);
        // Drawing the rank list asks for each row's role info; the answer for rank 2 fills that
        // row's force label with "1234".
        Assert.Contains(Got<CGMobileQualifyingRankListRoleInfoReq>(), r => r.isRankListItem && r.rank == 2);
        GCMobileQualifyingRankListRoleInfoRst equip = new GCMobileQualifyingRankListRoleInfoRst { rank = 2, isRankListItem = true };
        equip.remoteInfo.roleUID = 8;
        equip.remoteInfo.playerFightNum = 1234;
        m_Server.Push(equip);
        Assert.True(RunUntil(() => slots["8$0$2"].labels[1].text == "1234"));

        Tap(slots["8$0$2"].buttons[0].gameObject);
        CGMobileQualifyingWorshipReq worship = Sent<CGMobileQualifyingWorshipReq>();
        Assert.Equal(2u, worship.rankIndex);
        Assert.Equal(8ul, worship.targetRoleUID);
        m_Server.Push(new GCMobileQualifyingWorshipRst { rst = 29000, rankIndex = 2, targetRoleUID = 8 });
        // Once the worship answer arrives, row 8's button turns off like row 7's.
        Assert.True(RunUntil(() => !slots["8$0$2"].buttons[0].GetComponent<Collider>().enabled));

        Tap(View<QualifyingUI>(), "RecordButton");
        Sent<CGMobileQualifyingChallengeRecordReq>();
        GCMobileQualifyingChallengeRecordRst records = new GCMobileQualifyingChallengeRecordRst();
        // challengeChangedRank 3 shows as "3", and the record's fourth label is coloured green.
        records.items[0] = new QualifyingChallengeRecord { targetName = "Foe", challengeTime = 1000, challengeChangedRank = 3, activeChallenge = 1, challengeSuccess = 1 };
        m_Server.Push(records);
        Assert.True(RunUntil(() => arena.m_recordEX.GetComponentsInChildren<UIVisitor>().Length == 1));
        UIVisitor record = arena.m_recordEX.GetComponentInChildren<UIVisitor>();
        Assert.Equal("3", record.labels[1].text);
        Assert.Equal(Color.green, record.labels[3].color);
        Tap(View<QualifyingUI>(), "QualifyButton");
        UIVisitor[] top = arena.m_rankEX.GetComponentsInChildren<UIVisitor>();
        Assert.Equal("Next", top[1].labels[1].text);
        Assert.True(top[0].sprites[2].enabled);

        Tap(View<QualifyingUI>(), "PrayButton");
        Sent<CGMobileQualifyingPrayReq>();
        m_Server.Push(new GCMobileQualifyingPrayRst { rst = 29000, buffId = 1, buffLeftTime = 300 });
        // buffId 1 shows as the buff name "Fury".
        Assert.True(RunUntil(() => arena.m_myPrayBuff.text == "Fury"));

        Tap(View<QualifyingUI>(), "AwardButton");
        Sent<CGMobileQualifyingPickRewardReq>();
        m_Server.Push(new GCMobileQualifyingPickRewardRst { rst = 29000 });
        // Taking the award hides the award button and shows its countdown instead.
        Assert.True(RunUntil(() => arena.m_box_cdRoot.gameObject.activeSelf && !arena.m_box_btnRoot.gameObject.activeSelf));

        // The button buys challenges once none is left, and pays off the wait while there is one.
        GCMobileQualifyingBaseInfoRst info = new GCMobileQualifyingBaseInfoRst { rst = 29000 };
        // challengeLeftCount keeps its default here, shown as "0/3", so RevertButton sends the buy
        // request.
        info.QualifyingInfo.currentRank = 40;
        m_Server.Push(info);
        Assert.True(RunUntil(() => arena.m_remainCount.text == "0/3"));
        Tap(View<QualifyingUI>(), "RevertButton");
        Sent<CGMobileQualifyingResetLeftCountReq>();
        info.QualifyingInfo.challengeLeftCount = 2;
        // The cooldown end is set 600 seconds past the current time less the time zone offset, so
        // a wait is still running and RevertButton sends the cooldown reset instead.
        info.QualifyingInfo.lastChallengeCdTime = (uint)(GameInfo.Instance().CurrentTime - GameInfo.Instance().CurTimeZone).TotalSeconds + 600;
        m_Server.Push(info);
        Assert.True(RunUntil(() => arena.m_remainCount.text == "2/3"));
        Tap(View<QualifyingUI>(), "RevertButton");
        Sent<CGMobileQualifyingResetChallengeCDReq>();

        Tap(slots["32$0$12"].buttons[0].gameObject);
        // The target's id 32 goes out as the challenge's playerId.
        Assert.Equal(32ul, Sent<CGMobileQualifyingChallengeReq>().playerId);
        Tap(View<QualifyingUI>(), "ExitButton");
        Assert.Null(View<QualifyingUI>());
        Assert.NotNull(View<MainUI>());
    }

    [Fact]
    public void AWonChallengeIsFoughtOutAndItsCoinAndHonourShowOnTheClearingScreen()
    {
        GameDirector director = EnterArenaAndChallenge();
        // The answer carries the opponent's ID, name and the new rank; RunUntil waits up to 300
        // frames for play under the auto PVP policy.
        GCMobileQualifyingChallengeRst won = new GCMobileQualifyingChallengeRst { rst = 29000, newSystemRank = 30 };
        won.remotePlayerInfo.playerID = 901;
        won.remotePlayerInfo.playerRoleName = "P31";
        m_Server.Push(won);
        Assert.True(RunUntil(() => GameStatePlay.Instance() != null && GameStatePlay.Instance().GamePolicy is GamePolicyAutoPVP, 300));
        Assert.Equal("P31", Label(View<AutoPVPUI>(), "Right/Name"));
        // The gold and honour events carry changes of 200 and 40, which the clearing screen shows
        // as its coin and honour.
        m_Server.Push(new GCObjEventMobile { eventType = (uint)GSEvt_ObjAttrChg.EET_GOLD, chgVal = 200, originVal = 1000 });
        m_Server.Push(new GCObjEventMobile { eventType = (uint)GSEvt_ObjAttrChg.EET_UPT_HONOR_POINT, chgVal = 40, originVal = 10 });
        Assert.True(RunUntil(() => View<LevelClearingUI>() != null, 300));
        // Four seconds pass before the clearing screen's labels are read.
        Wait(4f);
        LevelClearingAccessor clearing = View<LevelClearingUI>().GetComponent<LevelClearingAccessor>();
        Assert.Equal("200", clearing.m_q_coin.text);
        Assert.Equal("40", clearing.m_q_honor.text);
        Tap(MenuPlatform.Ins.ModalGO);
        // The modal tap leads back to the city with the arena screen open again.
        Assert.True(RunUntil(() => director.CurGameState is GameStateCity && View<QualifyingUI>() != null, 300));
        // The duel was the client's own: no copy is left on the server.
        Assert.Empty(Got<CGMobileLeaveCopyReq>());
    }

    [Fact]
    public void ARefusedChallengeSaysWhyAndTheArenaStaysOpen()
    {
        GameDirector director = EnterArenaAndChallenge();
        // The rst 29003 answer brings a message box, while the arena screen and the city state
        // remain.
        m_Server.Push(new GCMobileQualifyingChallengeRst { rst = 29003 });
        Assert.True(RunUntil(() => View<MSGBoxUI>() != null));
        Assert.NotNull(View<QualifyingUI>());
        Assert.IsType<GameStateCity>(director.CurGameState);
    }

    [Fact]
    public void ARefusedResetTurnsTheTappedButtonOff()
    {
        OpenArena(40, 0);
        Tap(View<QualifyingUI>(), "RevertButton");
        Sent<CGMobileQualifyingResetLeftCountReq>();
        m_Server.Push(new GCMobileQualifyingResetLeftCountRst { rst = 29001 });
        // The refused reset leaves RevertButton's collider off, so the button takes no more taps.
        Assert.True(RunUntil(() => !View<QualifyingUI>().Find("RevertButton").GetComponent<Collider>().enabled));
    }
}
