/*
 * Checks the VIP screen, its package claims and the lookup of other players' VIP levels. Vip
 * builds the server's VIP info from a level, a total recharge and a rewards value; rewards 1 marks
 * level 1's package as claimed. Daily packages start at level 1 unless a test changes that.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ManagersVipTests : EngineTest
{
    static GCMobileVipInfo Vip(byte level, uint total, uint rewards)
    {
        GCMobileVipInfo info = new GCMobileVipInfo();
        info.vipData.vipLevel = level;
        info.vipData.totalRecharge = total;
        info.vipData.getRewards = rewards;
        info.vipData.startVipLevelOfDailyRewards = 1;
        return info;
    }

    [Fact]
    public void ScreenShowsTheLevelAPackageIsClaimedAndALevelUpIsAnnounced()
    {
        EnterTown();
        Feed(Vip(1, 150, 0));
        VipManager.Instance().OnEnter();
        Transform screen = VipUI.Ins.GetWinObj().transform;
        VipAccessor vip = screen.GetComponent<VipAccessor>();
        Assert.Equal("VIP1", vip.m_level.text);
        Assert.Equal("VIP1", vip.m_pageLevel.text);
        // A total of 150 of the 500 that level 2 needs fills 0.3 of the bar.
        Assert.Equal(0.3f, vip.m_chargeBar.value, 3);

        Click(screen.Find("PackageBtn"));
        Assert.True(vip.m_secondView.activeSelf);
        // Level 1's package costs 60.
        Assert.Equal("60", vip.m_price.text);
        Click(vip.m_getBtn);
        CGMobileVipPickRewardReq pick = Sent<CGMobileVipPickRewardReq>();
        Assert.Equal(1, pick.vipLevel);
        // isDailyReward false marks the one-time package.
        Assert.False(pick.isDailyReward);

        // The page the player turned to stays; the level-up shows its notice.
        Click(screen.Find("NextBtn"));
        // Level 2 with a total of 500 and rewards 1. The page already turned to VIP2 stays there
        // while the level label moves up.
        Feed(Vip(2, 500, 1));
        Assert.Equal("VIP2", vip.m_level.text);
        Assert.Equal("VIP2", vip.m_pageLevel.text);
        Assert.Equal("VIP2", VipShowUI.Ins.GetWinObj().GetComponentInChildren<UILabel>().text);
        Click(screen.Find("PrevBtn"));
        // Back on VIP1 the package shows as claimed, because of rewards 1.
        Assert.True(vip.m_packageGot.activeSelf);
    }

    [Fact]
    public void OthersLevelsAreAskedTenAtATimeAndThenAnsweredFromTheCache()
    {
        EnterTown();
        List<RoleVipLvData> shown = null;
        GUIGlobalEvent.Instance().OnRoleVipInfoRstDelegate += data => shown = data;
        ulong[] ids = new ulong[10];
        for (int i = 0; i < ids.Length; i++)
        {
            ids[i] = (ulong)(100 + i);
        }
        // A copy is passed so the test's own ids stay intact for the comparison.
        VipManager.Instance().RequestPlayerVipInfo((ulong[])ids.Clone());
        // Ten ids fill one request; no empty one follows.
        CGQueryRoleVipLvReq last = Sent<CGQueryRoleVipLvReq>();
        EngineLoop.RunFrames(10);
        // The last request received holds all ten ids, so the batch was not split.
        last = m_Server.Received<CGQueryRoleVipLvReq>();
        Assert.Equal(ids, last.roleUIDs);

        GCQueryRoleVipLvRst answer = new GCQueryRoleVipLvRst();
        for (int i = 0; i < ids.Length; i++)
        {
            answer.datas[i].roleUID = ids[i];
            answer.datas[i].vipLv = 3;
        }
        Feed(answer);
        // All ten answers reach the subscriber with level 3.
        Assert.Equal(10, shown.FindAll(d => d.vipLv == 3).Count);

        // Ten known ids and the player's own: nothing to ask.
        shown = null;
        ulong[] again = new ulong[11];
        System.Array.Copy(ids, again, 10);
        // The player's own role ID needs no lookup.
        again[10] = MyPlayerInfo.Instance().RoleID;
        VipManager.Instance().RequestPlayerVipInfo(again);
        // The answer comes from the cache at once, with no wait for the server.
        Assert.NotNull(shown);
        EngineLoop.RunFrames(10);
        // The last request received is still the earlier one.
        Assert.Equal(Seq(last), Seq(m_Server.Received<CGQueryRoleVipLvReq>()));
    }

    [Fact]
    public void PackagesAreOfferedOnlyUpToTheOwnLevelOnceAndDailyOnesFromTheirStartLevel()
    {
        // Started as GameDirector starts it at login.
        VipManager.Instance();
        GCMobileVipInfo info = Vip(2, 500, 1);
        // Daily packages start at level 2 here.
        info.vipData.startVipLevelOfDailyRewards = 2;
        Feed(info);
        VipManager.Instance().OnEnter();
        Transform screen = VipUI.Ins.GetWinObj().transform;
        VipAccessor vip = screen.GetComponent<VipAccessor>();
        Assert.Equal("VIP2", vip.m_pageLevel.text);

        // Level 2: its package is open, and its daily one.
        Click(screen.Find("DailyBtn"));
        // On VIP2 the daily button opens the second view.
        Assert.True(vip.m_secondView.activeSelf);
        Click(screen.Find("Second/SecondCloseBtn"));
        // Level 1: the package is claimed already and daily ones start at 2.
        Click(screen.Find("PrevBtn"));
        Click(screen.Find("PackageBtn"));
        Click(screen.Find("DailyBtn"));
        // On VIP1 neither button opens it: the package is claimed and daily packages start at 2.
        Assert.False(vip.m_secondView.activeSelf);
        // Level 3 is above the player's.
        Click(screen.Find("NextBtn"));
        Click(screen.Find("NextBtn"));
        Assert.Equal("VIP3", vip.m_pageLevel.text);
        Click(screen.Find("PackageBtn"));
        // VIP3 is above the player's level 2, so its package opens nothing.
        Assert.False(vip.m_secondView.activeSelf);
    }
}
