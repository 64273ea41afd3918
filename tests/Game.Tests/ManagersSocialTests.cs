using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ManagersSocialTests : ManagersTestBase
{
    [Fact]
    public void GuideJumpsOpenTheConfiguredFeatureAndCallItsScreenOnceOpen()
    {
        EnterTown();
        GCMobileVipInfo vip = new GCMobileVipInfo();
        vip.vipData.vipLevel = 1;
        Feed(vip);

        // Jump 2 opens the VIP screen, then turns its page (NextBtnOnClick) once the screen is open.
        GUIGlobalEventHandler.Instance().PlayGuideJumpSystem(2);
        VipAccessor screen = VipUI.Ins.GetWinObj().GetComponent<VipAccessor>();
        Assert.Equal("VIP1", screen.m_pageLevel.text);
        EngineLoop.RunFrames(10);
        Assert.Equal("VIP2", screen.m_pageLevel.text);

        // Jump 3 needs level 99: nothing happens.
        GUIGlobalEventHandler.Instance().PlayGuideJumpSystem(3);
        EngineLoop.RunFrames(10);
        Assert.True(VipUI.Ins.IsShowAndActive());
        Assert.False(AChievementUI.Ins.IsShow);

        // Jump 4 closes every menu and opens the achievements.
        GUIGlobalEventHandler.Instance().PlayGuideJumpSystem(4);
        Assert.False(VipUI.Ins.IsShowAndActive());
        Assert.True(AChievementUI.Ins.IsShowAndActive());
    }
}
