using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UiAScreensTests : UiATest
{
    // The server's standard time (seconds) of a moment from now, with the zone the login sets.
    static ulong StandardTime(TimeSpan fromNow)
    {
        GameInfo.Instance().UpdateTimeZone((int)TimeZoneInfo.Local.BaseUtcOffset.TotalHours);
        return (ulong)(DateTime.Now + fromNow - GameInfo.Instance().CurTimeZone).TotalSeconds;
    }

    [Fact]
    public void GoldTreeShowsItsOfferTimeLeftAndWinnersAndAShakeAsksTheServer()
    {
        GoldTreeManager.Instance().OnEnter();
        GCMobileGetGoldTreeInfoRst info = new GCMobileGetGoldTreeInfoRst();
        info.goldTreeID = 3;
        info.costItemID = 65534;
        info.costItemNum = 20;
        info.getItemID = 65529;
        info.getItemNumMin = 10;
        info.getItemNumMax = 50;
        info.startTime = StandardTime(TimeSpan.FromHours(-1));
        info.endTime = StandardTime(new TimeSpan(2, 5, 30));
        info.records[0] = new GoldTreeRecord { roleName = "Ann", getItemID = 65529, getItemNum = 500, costItemNum = 20 };
        Feed(info);

        Transform view = View<GoldTreeUI>();
        Assert.Equal("blue_crystal", view.Find("CostSprite").GetComponent<UISprite>().spriteName);
        Assert.Equal("20", Text(view, "CostLabel"));
        Assert.Equal("Shake for \\ue998 10 to 50.", Text(view, "GetLabel"));
        Assert.Equal("Time left:2h5min", Text(view, "LeftTimeLabel"));
        Assert.StartsWith("Ann", Text(view, "Winners/0/NameLabel"));
        Assert.Equal("[2fff2d]20[-]\\ue998[2fa0ff]500[-]\\ue998", Text(view, "Winners/0/GemLabel"));
        Assert.Equal(string.Empty, Text(view, "Winners/1/NameLabel"));

        int shakes = 0;
        GUIGlobalEventHandler.Instance().OnSetGoldTreeClickEvent += () => shakes++;
        Tap(view, "GetButton");
        Assert.Equal(1, shakes);
        Feed(new GCMobileGoldTreeBuyRst());
        Assert.NotNull(view.Find("ui_flash_17(Clone)"));

        Tap(view, "Close");
        Assert.False(ComponentSingleton<GoldTreeUI>.Ins.IsShow);
        info.goldTreeID = 0;
        Feed(info);
    }

    [Fact]
    public void GoldTreeOutsideItsHoursOrClosedTakesNoShake()
    {
        GoldTreeManager.Instance().OnEnter();
        GCMobileGetGoldTreeInfoRst info = new GCMobileGetGoldTreeInfoRst();
        info.goldTreeID = 3;
        info.costItemID = 65534;
        info.getItemID = 65529;
        info.startTime = StandardTime(TimeSpan.FromHours(1));
        info.endTime = StandardTime(TimeSpan.FromHours(2));
        Feed(info);
        Transform view = View<GoldTreeUI>();
        Assert.False(view.Find("GetButton").GetComponent<UIButton>().isEnabled);

        info.goldTreeID = 0;
        Feed(info);
        Assert.False(view.Find("Canbe").gameObject.activeSelf);
        Assert.True(view.Find("NotCanbe").gameObject.activeSelf);
        int shakes = 0;
        GUIGlobalEventHandler.Instance().OnSetGoldTreeClickEvent += () => shakes++;
        Tap(view, "GetButton");
        Assert.Equal(0, shakes);
    }

    [Fact]
    public void CrystalConvertShowsTheOfferListsEachResultAndCloses()
    {
        CrystalConvertManager.Instance().OnEnter();
        Feed(new GCGetBlueBuyRedCrystalInfoRst { attID = 7, costBlueCrystal = 100, willGetRedCrystal = 30 });
        Transform view = View<CrystalConvertUI>();
        Assert.Equal("100", Text(view, "GemLabel"));
        Assert.Equal("30", Text(view, "GoldLabl"));
        Assert.Equal("Trade 100 blue crystals for 30 red crystals.", Text(view, "DesLabel"));
        Assert.False(view.Find("ShowInfo").gameObject.activeSelf);

        int converts = 0;
        GUIGlobalEventHandler.Instance().OnSetCrystalConvertRequest += () => converts++;
        Tap(view, "ConvertBtn");
        Assert.Equal(1, converts);
        Feed(new GCBlueBuyRedCrystalRst { getRedCrystal = 30, costBlueCrystal = 100 });
        Feed(new GCBlueBuyRedCrystalRst { getRedCrystal = 60, costBlueCrystal = 100 });
        Wait(0.5f);
        Transform results = view.Find("ShowInfo/Results");
        Assert.Equal(2, results.childCount);
        Assert.Equal("60", results.GetChild(1).GetComponent<GoldenHandTemplate>().goldLabel.text);

        Feed(new GCGetBlueBuyRedCrystalInfoRst());
        Assert.False(view.Find("ConvertBtn").GetComponent<UIButton>().isEnabled);
        Assert.Equal("No trade is open now.", Text(view, "DesLabel"));
        Tap(view, "ConvertBtn");
        Assert.Equal(1, converts);
        Tap(view, "Close");
        Assert.False(ComponentSingleton<CrystalConvertUI>.Ins.IsShow);
    }
}
