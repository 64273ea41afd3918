/*
 * Checks the achievement screen and its manager by feeding server messages through the harness.
 * The list and the parameter list arrive as begin, data and end pages, after which the screen's
 * rows show names, progress and claim buttons. A claim goes out through GUIGlobalEventHandler or a
 * row button, and the reward answer moves the row on to the next achievement in its chain. With
 * the screen closed, a newly established achievement shows a popup that hides itself after some
 * frames. Item claims are held back while the bag has no free slot.
 */
using UnityEngine;
using Xunit;

public class ManagersAchievementTests : EngineTest
{
    static GCMobileAchievementListPageDataRst Page(params int[] idEstablishedRewarded)
    {
        // Reads the values as triples of id, established flag and rewarded flag. Three values make
        // one item, and a length that isn't a multiple of three drops the remainder.
        GCMobileAchievementListPageDataRst page = new GCMobileAchievementListPageDataRst();
        page.page.itemNum = (uint)(idEstablishedRewarded.Length / 3);
        for (int i = 0; i < page.page.itemNum; i++)
        {
            page.page.achievementListPage[i].id = idEstablishedRewarded[i * 3];
            page.page.achievementListPage[i].isEstablished = (byte)idEstablishedRewarded[i * 3 + 1];
            page.page.achievementListPage[i].isRewarded = (byte)idEstablishedRewarded[i * 3 + 2];
        }
        return page;
    }

    [Fact]
    public void ListShowsOnTheScreenARewardIsClaimedAndANewAchievementPopsUp()
    {
        EnterTown();
        AchievementManager.Instance().OnEnter();
        Sent<CGMobileAchievementListReq>();

        Feed(new GCMobileAchievementListPageBeginRst());
        Feed(Page(3001, 1, 0));
        Feed(new GCMobileAchievementListPageEndRst());
        // The end of the achievement pages is what triggers the request for the parameter list.
        Sent<CGMobileAchievementParamListReq>();
        GCMobileAchievementParamListPageDataRst param = new GCMobileAchievementParamListPageDataRst();
        param.page.achievementParamListPage[0].condition = 1;
        // Condition 1 with param 1 is the progress that the first row shows as "1".
        param.page.achievementParamListPage[0].param = 1;
        Feed(new GCMobileAchievementParamListPageBeginRst());
        Feed(param);
        Feed(new GCMobileAchievementParamListPageEndRst());

        AChievementAccessor screen = AChievementUI.Ins.GetWinObj().GetComponent<AChievementAccessor>();
        UIVisitor[] rows = screen.m_list.GetComponentsInChildren<UIVisitor>();
        // The combo chain belongs to another job than the warrior's: the screen leaves it out.
        Assert.Equal(2, rows.Length);
        // Nothing in the second chain was fed as established, so its claim button stays hidden.
        Assert.False(rows[1].buttons[0].gameObject.activeSelf);
        Assert.Equal("[ffd700]Abyss Walker[-]", rows[0].labels[0].text);
        Assert.Equal("1", rows[0].labels[1].text);
        // 3001 is established and not yet rewarded, which makes its row claimable.
        Assert.True(rows[0].buttons[0].gameObject.activeSelf);

        Click(rows[0].buttons[0]);
        Assert.Equal(3001, Sent<CGMobileAchievementGetRewardReq>().id);
        Feed(new GCMobileAchievementGetRewardRst { id = 3001, reward = 65535, rewardNum = 1 });
        // After the reward, the row moves on to the chain's next achievement and hides its button,
        // since that one has nothing to claim.
        Assert.Equal("[ffd700]Abyss Master[-]", rows[0].labels[0].text);
        Assert.False(rows[0].buttons[0].gameObject.activeSelf);

        AchievementManager.Instance().OnExit();
        Feed(new GCMobileAchievementChangeRst { id = 3002, isEstablished = 1 });
        // With OnExit called, the change shows as a popup naming the newly established
        // achievement.
        Assert.Equal("[ffd700]Abyss Master[-]", ACPopupUI.Ins.m_accessor.m_lblName.text);
        EngineLoop.RunFrames(80);
        Assert.False(ACPopupUI.Ins.IsShow);
    }

    [Fact]
    public void AnItemRewardWaitsForAFreeBagSlotWhileACurrencyNeedsNone()
    {
        EnterTown();
        AchievementManager.Instance().OnEnter();
        // A bag whose normal grid ends at 1, with that one slot holding item 5001, has no free
        // slot.
        Feed(new GCReceiveBagMark { bagType = 2, unlockEndGrid_Normal = 1 });
        GCReceiveBagItemList bag = new GCReceiveBagItemList { bagType = 2 };
        bag.itemList[0].itemType = 5001;
        Feed(bag);

        // 3001 gives a currency, 3201 potions.
        GUIGlobalEventHandler.Instance().AchievementPrizes(3001);
        CGMobileAchievementGetRewardReq claim = Sent<CGMobileAchievementGetRewardReq>();
        Assert.Equal(3001, claim.id);
        GUIGlobalEventHandler.Instance().AchievementPrizes(3201);
        EngineLoop.RunFrames(10);
        // Ten frames later, the last claim the server saw is still 3001, so the potion claim was
        // held and not sent.
        Assert.Equal(3001, m_Server.Received<CGMobileAchievementGetRewardReq>().id);

        // Unlocking a second slot frees room, so the repeated claim for 3201 goes out.
        Feed(new GCReceiveBagMark { bagType = 2, unlockEndGrid_Normal = 2 });
        GUIGlobalEventHandler.Instance().AchievementPrizes(3201);
        Assert.Equal(3201, Sent(claim).id);
    }

    // The warrior's screen leaves out the combo chain (second in the table), so the potion chain's
    // changes go to the second row.
    [Fact]
    public void ARowAfterALeftOutChainShowsItsProgressAchievementAndClaim()
    {
        EnterTown();
        AchievementManager.Instance().OnEnter();
        // No begin page is fed here: the data and end pages alone are enough to build the rows.
        Feed(Page(3201, 0, 0));
        Feed(new GCMobileAchievementListPageEndRst());
        Feed(new GCMobileAchievementParamListPageEndRst());
        UIVisitor row = AChievementUI.Ins.GetWinObj().GetComponent<AChievementAccessor>().m_list.GetComponentsInChildren<UIVisitor>()[1];

        // Progress with condition 3 lands in the second row, the one after the left-out chain.
        Feed(new GCMobileAchievementParamChangeRst { condition = 3, param = 4 });
        Assert.Equal("4", row.labels[1].text);
        Feed(new GCMobileAchievementChangeRst { id = 3201, isEstablished = 1 });
        Assert.True(row.buttons[0].gameObject.activeSelf);
        Feed(new GCMobileAchievementGetRewardRst { id = 3201, reward = 5003, rewardNum = 1 });
        Assert.False(row.buttons[0].gameObject.activeSelf);
    }
}
