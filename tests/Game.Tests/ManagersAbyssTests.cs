/*
 * Drives the abyss feature end to end through the engine test harness. It opens the menu and feeds
 * a level list built by Levels, then checks the redraw request, the entry to a level, a reward
 * claim and the power factor left in GameInfo. The second test calls AbyssLevelManager directly to
 * check the newcomer draw and the draw after the achievement. The third repeats the entry under a
 * comma-decimal culture. Before entering a level, the tests reset the static
 * NetworkProxy.ms_fLastSendEnterCopy.
 */
using System.Globalization;
using Xunit;

public class ManagersAbyssTests : EngineTest
{
    // The day's first answer: levels 1 to passed unlocked, the rest locked, no level drawn yet.
    static GCGetAbyssLevelRes Levels(int passed, bool first = false)
    {
        GCGetAbyssLevelRes res = new GCGetAbyssLevelRes { result = 39000, highFightNumYesterday = 10000 };
        res.abyssSys.isFirst = first;
        for (int i = 0; i < res.abyssSys.abyssLevel.Length; i++)
        {
            // Index 0 is unlocked too, and only index passed can claim an award. So Levels(3)
            // leaves 0 to 3 open, locks 4 onwards and makes reward 3 the claimable one.
            res.abyssSys.abyssLevel[i].isLock = i > passed;
            res.abyssSys.abyssLevel[i].canGetAward = i == passed;
        }
        return res;
    }

    [Fact]
    public void LevelsAreDrawnTheCurrentOneEnteredWithItsPowerFactorAndARewardClaimed()
    {
        EnterTown();
        GUIGlobalEventHandler.Instance().OpenAbyssMenu();
        CGGetAbyssLevelReq ask = Sent<CGGetAbyssLevelReq>();
        Feed(Levels(3));

        AbyssLevelManager abyss = AbyssLevelManager.Instance();
        // The first locked index, 4, becomes current for Levels(3).
        Assert.Equal(4, abyss.CurrentLevelIndex);
        CGRefreshAbyssLevelReq refresh = Sent<CGRefreshAbyssLevelReq>();
        Assert.True(refresh.first);
        int[] order = AbyssLevelConfigManager.Instance().RandomConfig.BeforeAchievementOrder;
        for (int i = 1; i <= 15; i++)
        {
            // Levels 1 to 3 are already passed and are sent as 0. Each later index takes the order
            // entry one below it, so index 4 carries order[3].
            Assert.Equal(i < 4 ? 0u : (uint)order[i - 1], refresh.newLevelID[i]);
        }

        // A fresh program has asked for no level yet (the static outlives the earlier tests' runs).
        NetworkProxy.ms_fLastSendEnterCopy = -100f;
        GUIGlobalEventHandler.Instance().RequestAbyssEnterLevel(4, false);
        Assert.Equal(4u, Sent<CGEnterAbyssLevelReq>().levelIndex);
        Feed(new GCEnterAbyssLevelRes { result = 39000 });
        // Level 4 was drawn as order[3], so its config supplies both the power factor and the copy
        // type that the team request must carry.
        AbyssLevelConfig cfg = AbyssLevelConfigManager.Instance().GetAbyssLevelConfig(order[3]);
        Assert.Equal(0.8f * cfg.PowerFactor, GameInfo.Instance().AdaptPowerFactor, 4);
        Assert.Equal((uint)cfg.LevelID, Sent<CGMobileCopyTeamReq>().copyTypeID);

        GUIGlobalEventHandler.Instance().RequestAbyssGetReward(3);
        Assert.Equal(3u, Sent<CGGetAbyssLevelRewardReq>().levelIndex);
        Feed(new GCGetAbyssLevelRewardRes { result = 39000 });
        // Claiming a reward makes the manager ask for the level list again.
        Sent(ask);
    }

    [Fact]
    public void ANewcomerStartsOnLevel19AndAfterTheAchievementNoTwoNeighboursRepeat()
    {
        AbyssLevelManager abyss = AbyssLevelManager.Instance();
        AbyssLevel[] levels = Levels(0, true).abyssSys.abyssLevel;
        abyss.AbyssLevels = levels;
        abyss.RefreshLevelData();
        // For a first-time list with nothing passed, index 1 becomes current and gets level 19 in
        // place of the drawn order.
        Assert.Equal(1, abyss.CurrentLevelIndex);
        Assert.Equal(19u, levels[1].abyssLevelID);

        AchievementManager.Instance();
        Feed(new GCMobileAchievementChangeRst { id = 3001, isEstablished = 1 });
        // Marks the teaching as finished, so the second refresh draws as for a player past it.
        abyss.m_isTeachFinish = true;
        abyss.RefreshLevelData();
        // Both draws offer {19;20}: with no equal neighbours the run alternates.
        for (int i = 2; i <= 15; i++)
        {
            Assert.Contains(levels[i].abyssLevelID, new uint[] { 19, 20 });
            Assert.NotEqual(levels[i - 1].abyssLevelID, levels[i].abyssLevelID);
        }
    }

    // A device whose locale writes decimals with a comma still reads level 4's factor 0.8 and the
    // level's 1.2 from the tables' decimal points.
    [Fact]
    public void ACommaLocaleEntersALevelWithItsPowerFactor()
    {
        CultureInfo locale = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            EnterTown();
            GUIGlobalEventHandler.Instance().OpenAbyssMenu();
            Feed(Levels(3));
            NetworkProxy.ms_fLastSendEnterCopy = -100f;
            GUIGlobalEventHandler.Instance().RequestAbyssEnterLevel(4, false);
            Feed(new GCEnterAbyssLevelRes { result = 39000 });
            // 0.96 is level 4's 0.8 times the level's 1.2, so a misread of either table value
            // would give another product.
            Assert.Equal(0.96f, GameInfo.Instance().AdaptPowerFactor, 4);
        }
        finally
        {
            // Restored in finally, so a failed assertion doesn't leave later tests running in the
            // German culture.
            CultureInfo.CurrentCulture = locale;
        }
    }
}
