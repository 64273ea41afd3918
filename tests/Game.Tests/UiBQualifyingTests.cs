using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The arena, opened by its manager, fed by the qualifying events.
public class UiBQualifyingTests : UiBTest
{
    static QualifyChallengePlayer Challenger(ulong uid, int rank)
    {
        return new QualifyChallengePlayer { uid = uid, name = "P" + uid, rank = rank, level = 20, force = 900 };
    }

    [Fact]
    public void ArenaAsksForTheRanksFillsTheLadderAndChallengesOrWorships()
    {
        List<string> asks = new List<string>();
        GUIGlobalEventHandler.Instance().OnRequestQualifyRankInfos += () => asks.Add("ranks");
        GUIGlobalEventHandler.Instance().OnQualifyChallengePlayer += (uid, type) => asks.Add("challenge " + uid);
        GUIGlobalEventHandler.Instance().OnMobileQualifyingWorship += (slot, uid) => asks.Add("worship " + slot + " " + uid);
        ChallengeManager.Instance().OnEnter();
        GameObject view = ComponentSingleton<QualifyingUI>.Ins.GetWinObj();
        Assert.Equal(13, Cells<QualifyVisitor>(view).Length);

        GUIGlobalEvent.Instance().RefreshQualifyRankPlayers(new[] { new QualifyRankPlayer { roleId = 7, name = "Top", rank = 1, level = 50 } });
        GUIGlobalEvent.Instance().RefreshQualifyChallengePlayers(new[] { Challenger(31, 40), Challenger(32, 41), Challenger(33, 42) });
        EngineLoop.RunFrames(5);
        Dictionary<string, QualifyVisitor> byButton = new Dictionary<string, QualifyVisitor>();
        foreach (QualifyVisitor v in Cells<QualifyVisitor>(view))
        {
            byButton[v.buttons[0].name] = v;
        }
        Assert.Equal("P32", byButton["32$0$12"].labels[0].text);
        Assert.Equal("Top", byButton["7$0$1"].labels[0].text);
        Click(byButton["32$0$12"].buttons[0]);
        Click(byButton["7$0$1"].buttons[0]);
        Assert.Equal(new[] { "ranks", "challenge 32", "worship 1 7" }, asks.ToArray());
    }

    [Fact]
    public void ArenaRankListSelectsTheTopRecordsShowAndExitCloses()
    {
        ChallengeManager.Instance().OnEnter();
        GameObject view = ComponentSingleton<QualifyingUI>.Ins.GetWinObj();
        Click(view, "QualifyButton");
        GUIGlobalEvent.Instance().RefreshQualifyRankPlayers(new[] { new QualifyRankPlayer { roleId = 7, name = "Top", rank = 1 }, new QualifyRankPlayer { roleId = 8, name = "Next", rank = 4 } });
        UIVisitor[] ranks = Cells<UIVisitor>(Find(view, "Ranks"));
        Assert.Equal("Next", ranks[1].labels[1].text);
        Assert.True(ranks[0].sprites[2].enabled);
        Assert.True(Find(view, "Second").activeSelf);

        int recordAsks = 0;
        GUIGlobalEventHandler.Instance().OnRequestQualifyRecords += () => recordAsks++;
        Click(view, "RecordButton");
        GUIGlobalEvent.Instance().RefreshQualifyRecords(new[] { new QualifyRecord(new QualifyingChallengeRecord { targetName = "Foe", challengeChangedRank = 3, challengeSuccess = 1, activeChallenge = 1 }) });
        UIVisitor record = Assert.Single(Cells<UIVisitor>(Find(view, "Records")));
        Assert.Equal("3", record.labels[1].text);
        Assert.Equal(Color.green, record.labels[3].color);
        Assert.Equal(1, recordAsks);
        Click(view, "ExitButton");
        Assert.False(ComponentSingleton<QualifyingUI>.Ins.IsShow);
    }

    [Fact]
    public void ArenaButtonRefreshesPaysTheCooldownOrBuysChallengesAndAwardsArePickedUp()
    {
        List<string> asks = new List<string>();
        GUIGlobalEventHandler.Instance().OnQualifyRefreshChallengePlayers += () => asks.Add("refresh");
        GUIGlobalEventHandler.Instance().OnQualifyRevertAgainTime += () => asks.Add("skip wait");
        GUIGlobalEventHandler.Instance().OnQualifyRevertTodayCount += () => asks.Add("buy");
        GUIGlobalEventHandler.Instance().OnQualifyGetAward += () => asks.Add("award");
        GUIGlobalEventHandler.Instance().OnBeginQualifyPray += () => asks.Add("pray");
        ChallengeManager.Instance().OnEnter();
        GameObject view = ComponentSingleton<QualifyingUI>.Ins.GetWinObj();
        GUIGlobalEvent.Instance().RefreshQualifyRemainCountAndAgainTime(0, 5, 0, 10, 20);
        Click(view, "RevertButton");
        GUIGlobalEvent.Instance().RefreshQualifyRemainCountAndAgainTime(3, 5, 2, 10, 20);
        Click(view, "RevertButton");
        EngineLoop.RunFrames(70);
        Click(view, "RevertButton");
        Assert.Equal("3/5", view.GetComponent<QualifyingAccessor>().m_remainCount.text);

        GUIGlobalEvent.Instance().RefreshQualifyAwardLeftTime(0);
        Assert.True(view.GetComponent<QualifyingAccessor>().m_box_btnRoot.gameObject.activeSelf);
        Click(view, "AwardButton");
        Click(view, "PrayButton");
        Assert.Equal("refresh buy skip wait refresh refresh award pray", string.Join(" ", asks));
    }
}
