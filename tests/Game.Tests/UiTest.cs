/*
 * Screen tests that drive each window as the game does. Each test opens a window through its
 * singleton or a global event, then feeds it data through GUIGlobalEvent or GlobalEvent calls. It
 * clicks the window's NGUI widgets and steps EngineLoop frames so timers and coroutines run, then
 * checks labels, visibility and the events the window raised. To catch outgoing requests, a test
 * subscribes lists or counters to GUIGlobalEventHandler or GlobalEvent events before the click
 * that raises them. UiTest supplies the shared lookup helpers and starts the director before every
 * test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The screen tests' base: each screen opened the way its code opens it, fed by its events, its
// buttons clicked as NGUI clicks them.
public abstract class UiTest : EngineTest
{
    protected UiTest()
    {
        // This runs once per test, because xUnit constructs the test class anew for each fact, so
        // every screen test begins with a started director.
        StartDirector();
    }

    protected static GameObject Find(GameObject root, string name)
    {
        // Passing true includes inactive objects, so hidden panels and templates are found too.
        // The root itself is among the results, and when names repeat, the first in hierarchy
        // order wins.
        foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
        {
            if (t.name == name)
            {
                return t.gameObject;
            }
        }
        // When no object has the name, the result is null, which Click(root, name) passes on
        // unchanged.
        return null;
    }

    // The active cells of a list (under shown or hidden parents), templates left out.
    protected static T[] Cells<T>(GameObject root) where T : Component
    {
        // activeSelf is the object's own flag, so a cell whose parent is hidden still counts,
        // while a disabled template is dropped whatever state its parents are in.
        return System.Array.FindAll(root.GetComponentsInChildren<T>(true), c => c.gameObject.activeSelf);
    }

    protected static void Click(GameObject root, string name)
    {
        // The lookup comes first, so a misspelled name reaches Click as null.
        Click(Find(root, name));
    }

    protected static DragonData Pet(int index, uint cfg, bool locked, int force)
    {
        // The pet is built through the pet manager, and then its lock flag and force are
        // overwritten with the given values.
        DragonData data = PetManager.Instance().genDragonData(index, cfg, 1, 0);
        data.isLock = locked;
        data.force = force;
        return data;
    }
}

public class UiSmashGlassAndPlayGuideTests : UiTest
{
    [Fact]
    public void SmashGlassShowsTheGlassAndBloodThenHidesAfterItsTime()
    {
        // After SmashGlass(2f) the glass clone exists at once and the blood effect is active after
        // one frame. The window is still shown after 41 frames in all and is gone after 71.
        ComponentSingleton<SmashGlassUI>.Ins.SmashGlass(2f);
        GameObject view = ComponentSingleton<SmashGlassUI>.Ins.GetWinObj();
        Assert.NotNull(Find(view, "ui_glass_01(Clone)"));
        EngineLoop.RunFrame();
        Assert.True(Find(view, "BloodVFX").activeSelf);
        EngineLoop.RunFrames(40);
        Assert.True(ComponentSingleton<SmashGlassUI>.Ins.IsShow);
        EngineLoop.RunFrames(30);
        Assert.False(ComponentSingleton<SmashGlassUI>.Ins.IsShow);
    }

    [Fact]
    public void PlayGuideOpensWithTheTopicsOfThePlayersLevelAndJumpsOrExits()
    {
        // Level 10 is set before the guide manager enters, and the test expects exactly one topic
        // with one sub-topic and one link labelled Tower.
        MyPlayerInfo.Instance().Level = 10;
        TSingleton<PlayGuideManager>.Instance().OnEnter();
        GUIGlobalEventHandler.Instance().PlayGuideOpen();
        GameObject view = ComponentSingleton<PlayGuideUI>.Ins.GetWinObj();
        PlayGuideElement[] topics = view.GetComponentsInChildren<PlayGuideElement>();
        Assert.Single(topics);
        GameObject topic = topics[0].gameObject;
        Assert.Single(topic.GetComponentsInChildren<SubPlayGuideElement>());
        PlayGuideBtn[] links = topic.GetComponentsInChildren<PlayGuideBtn>();
        Assert.Equal("Tower", Assert.Single(links).m_text.text);

        List<int> jumps = new List<int>();
        // The handler records the id and calls the exit callback it is given, which is what closes
        // the guide. It is registered before the clicks so that both jumps are caught.
        GlobalEvent.Instance().OnJumpSystem += (id, exit) => { jumps.Add(id); exit(); };
        Click(links[0]);
        Click(topic, "IconBtn");
        // The link jumps with id 1 and the topic's icon with id 5, in the order of the clicks.
        Assert.Equal(new[] { 1, 5 }, jumps.ToArray());
        Assert.False(ComponentSingleton<PlayGuideUI>.Ins.IsActive);

        // The guide is reopened to check that the exit button alone also closes it.
        GUIGlobalEventHandler.Instance().PlayGuideOpen();
        Click(view, "ExitBtn");
        Assert.False(ComponentSingleton<PlayGuideUI>.Ins.IsActive);
    }
}

public class UiTowerTests : UiTest
{
    GameObject OpenTowerHUD()
    {
        // Floor 4 is stored before Show, so the HUD has it when it opens.
        TowerInfo.Instance().LocalTowerInfo = new LocalTowerInfo { uiPVEFloor = 4 };
        TowerHUDUI.Ins.Show();
        return TowerHUDUI.Ins.GetWinObj();
    }

    [Fact]
    public void TowerCountdownShowsTheBoostsBuysOneAndEndsWithItsCallback()
    {
        GameObject view = OpenTowerHUD();
        List<E_UI_TOWER_BTNTYPE> bought = new List<E_UI_TOWER_BTNTYPE>();
        GUIGlobalEventHandler.Instance().OnTowerAddBuff += t => bought.Add(t);
        int over = 0;
        // The callback counts how often the countdown ends, and 3f is the countdown length given
        // to the HUD.
        GUIGlobalEvent.Instance().RefreshTowerStartInfo(3f, string.Empty, () => over++);
        UIVisitor[] boosts = Cells<UIVisitor>(Find(view, "Boosts"));
        // Only active cells are read, so the boost template is skipped, and labels[1] holds each
        // boost's value.
        Assert.Equal(new[] { "10", "20", "30" }, System.Array.ConvertAll(boosts, b => b.labels[1].text));
        // Buying the second boost raises OnTowerAddBuff with GUARDS, but its description appears
        // only after the feedback call that follows.
        Click(boosts[1].buttons[1]);
        Assert.Equal(new[] { E_UI_TOWER_BTNTYPE.GUARDS }, bought.ToArray());
        GUIGlobalEvent.Instance().BuyTowerBuffFeedback(E_UI_TOWER_BTNTYPE.GUARDS, 1);
        // After 45 frames the time label starts with 2 and the start panel is still up. 80 more
        // frames end the countdown, which calls the callback exactly once and hides the panel.
        EngineLoop.RunFrames(45);
        Assert.Equal("Attack up 20%.", TowerHUDUI.Ins.m_accessor.m_lblBuffDesc.text);
        Assert.StartsWith("2", TowerHUDUI.Ins.m_accessor.m_timeLabel.text);
        Assert.True(Find(view, "Start").activeSelf);
        EngineLoop.RunFrames(80);
        Assert.Equal(1, over);
        Assert.False(Find(view, "Start").activeSelf);
    }

    [Fact]
    public void TowerDirectEnterStartsTheFloorOnceAndStopsTheCountdown()
    {
        GameObject view = OpenTowerHUD();
        int direct = 0, over = 0;
        GUIGlobalEventHandler.Instance().OnTowerStartDirect += () => direct++;
        GUIGlobalEvent.Instance().RefreshTowerStartInfo(3f, string.Empty, () => over++);
        EngineLoop.RunFrames(10);
        // Entering directly after 10 frames must raise OnTowerStartDirect once and cancel the
        // countdown, so the 120 frames that follow never reach the end callback.
        Click(view, "DirectEnter");
        EngineLoop.RunFrames(120);
        Assert.Equal(1, direct);
        Assert.Equal(0, over);
    }

    [Fact]
    public void TowerEndShowsTheRewardsOrTheDefeatAndItsButtonsSendTheirRequests()
    {
        GameObject view = OpenTowerHUD();
        List<string> sent = new List<string>();
        GUIGlobalEventHandler.Instance().OnNextTowerLayer += () => sent.Add("next");
        GUIGlobalEventHandler.Instance().OnQuitTower += () => sent.Add("quit");
        GUIGlobalEventHandler.Instance().OnTowerAgain += () => sent.Add("again");
        GUIGlobalEventHandler.Instance().OnAllSystemPowerReq += () => sent.Add("power");
        // Of the three reward slots, the middle one has id 0 and count 0 and gets no cell, so only
        // x1 and x4 are shown.
        GUIGlobalEvent.Instance().RefreshTowerEndInfo(true, 10, 20, new[] { 5001, 0, 5003 }, new[] { 1, 0, 4 });
        UIVisitor[] items = Find(view, "Items").GetComponentsInChildren<UIVisitor>();
        Assert.Equal(new[] { "x1", "x4" }, System.Array.ConvertAll(items, i => i.labels[0].text));
        Assert.True(Find(view, "End").activeSelf);
        // Next hides the end panel. The defeat call that follows shows the fail panel even with
        // null reward arrays.
        Click(view, "NextButton");
        Assert.False(Find(view, "End").activeSelf);
        GUIGlobalEvent.Instance().RefreshTowerEndInfo(false, 0, 0, null, null);
        Assert.True(Find(view, "Fail").activeSelf);
        Click(view, "AgainButton");
        Click(view, "ExitButton");
        // Three clicks yield four events, so one of the buttons raises two of them, in the order
        // listed.
        Assert.Equal(new[] { "next", "power", "again", "quit" }, sent.ToArray());
    }
}

public class UiSweepTests : UiTest
{
    [Fact]
    public void SpeedySweepShowsItsLevelSweepsAndShowsTheRewardsWithoutGaps()
    {
        // The bag state is fed before the sweep window opens.
        Feed(new GCReceiveBagMark { bagType = (int)BagType.Bag_Normal, unlockEndGrid_Normal = 40 });
        GameObject view = MenuPlatform.Ins.Show("SpeedySweepUI").GetComponent<SpeedySweepUI>().GetWinObj();
        LevelMap map = WorldMapManager.Instance().GetLevelMap(2);
        // Map 2's data fills the name, action point, coin and exp labels.
        GUIGlobalEvent.Instance().SpeedySweepRefreshData(map);
        SpeedySweepAccessor acc = view.GetComponent<SpeedySweepAccessor>();
        Assert.Equal(new[] { "Forest Camp", "8", "360", "150" }, new[] { acc.m_levelName.text, acc.m_costAp.text, acc.m_coin.text, acc.m_exp.text });
        Assert.True(acc.m_multiSweepBtn.isEnabled);
        // One sweep hands the map id to the world map and starts its wipe-out animation. The
        // rewards window comes later, from RefreshWipeOutDatas.
        Click(view, "OneSweepBtn");
        Assert.Equal(2, ComponentSingleton<WorldMapUI>.Ins.RaidMapId);
        Assert.True(ComponentSingleton<WorldMapUI>.Ins.playWipeOutAnim);

        GCMobileCopySweepRst rst = new GCMobileCopySweepRst { sweepExpVal = 150, sweepMoneyNum = 360 };
        // Slots 0 and 2 get items and slot 1 stays empty, so the reward row has a gap to close.
        rst.sweepPrizeItems[0].itemType = 5001;
        rst.sweepPrizeItems[0].itemDurableOrNum = 1;
        rst.sweepPrizeItems[2].itemType = 5003;
        rst.sweepPrizeItems[2].itemDurableOrNum = 3;
        GUIGlobalEvent.Instance().RefreshWipeOutDatas(new List<GCMobileCopySweepRst> { rst }, map);
        EngineLoop.RunFrames(60);
        GameObject rewards = ComponentSingleton<SweepRewardUI>.Ins.GetWinObj();
        LevelRewardDetail[] cells = rewards.GetComponentsInChildren<LevelRewardDetail>();
        // The cells are item 1, item 3, then exp 150 and money 360. The third cell sits at x 200,
        // where an unbroken row would put it, so the empty slot takes no place.
        Assert.Equal(new[] { "1", "3", "150", "360" }, System.Array.ConvertAll(cells, c => c.count.text));
        Assert.Equal(new Vector3(200, 0, 0), cells[2].transform.localPosition);
        Assert.False(ComponentSingleton<WorldMapUI>.Ins.playWipeOutAnim);
        // Once the rewards are shown, the world map's animation flag is cleared and the count
        // label ends with 5/5.
        Assert.EndsWith("5/5", acc.m_countLabel.text);
        Click(rewards, "Close");
        Assert.False(ComponentSingleton<SweepRewardUI>.Ins.IsShow);
    }
}

public class UiGiftAndNoticeTests : UiTest
{
    [Fact]
    public void TransSystemOpensOnItsInfoShowsTheFormsCostsAndSendsUpgrades()
    {
        // The window is expected open right after SetPlayerTransInfo, with the variant manager
        // entered first, and closed again after OnExit at the end.
        VariantManager.Instance().OnEnter();
        // Form index 2 is equipped, forms 0 and 1 have one star each, and form 1 has two skills at
        // level 1.
        PlayerTransInfo info = new PlayerTransInfo { equipedTransIndex = 2 };
        info.transTgtInfos[0].tgtMonsterStarNum = 1;
        info.transTgtInfos[1].tgtMonsterStarNum = 1;
        info.transTgtInfos[1].transSkillInfos[0] = new TransSkillInfo { transSkillTypeID = 10002, transSkillLevel = 1 };
        info.transTgtInfos[1].transSkillInfos[1] = new TransSkillInfo { transSkillTypeID = 20001, transSkillLevel = 1 };
        GlobalEvent.Instance().SetPlayerTransInfo(info);
        GameObject view = ComponentSingleton<TransSystemUI>.Ins.GetWinObj();
        Assert.Equal(2, Cells<transmonsterinfo>(Find(view, "List")).Length);
        TransAccessor acc = view.GetComponent<TransAccessor>();
        // labels[3] of each guard skill shows a colour-tagged count of 0 against 6, 7 and 8 in
        // turn.
        Assert.Equal("[ff0000]0/6", acc.m_GuardSkills[0].labels[3].text);
        Assert.Equal("[ff0000]0/7", acc.m_GuardSkills[1].labels[3].text);
        Assert.Equal("[ff0000]0/8", acc.m_GuardSkills[2].labels[3].text);
        Assert.Equal("Whirlwind Lv1", acc.m_GuardSkills[1].labels[0].text);

        List<string> ops = new List<string>();
        // The handler flattens each request into index, operation and skill, so the two clicks can
        // be compared as strings.
        GUIGlobalEventHandler.Instance().HandleOnTransOpRst += (index, op, skill) => ops.Add(index + " " + op + " " + skill);
        Click(acc.m_GuardSkills[2].buttons[0]);
        Click(acc.m_GuardSkills[0].buttons[0]);
        // Both requests carry index 2. Skill slot 2's button asks for a skill upgrade with skill
        // 1, and slot 0's button asks for a star upgrade with 0.
        Assert.Equal(new[] { "2 ETransUpgradeSkill 1", "2 ETransUpgradeStar 0" }, ops.ToArray());

        // The star count is raised in the same info object the window was given, before the result
        // call, and after that call the star button is disabled.
        info.transTgtInfos[1].tgtMonsterStarNum = 2;
        GUIGlobalEvent.Instance().SerTransOpRst(2, ETransOpType.ETransUpgradeStar);
        Assert.False(acc.m_GuardSkills[0].buttons[0].isEnabled);
        VariantManager.Instance().OnExit();
        Assert.False(ComponentSingleton<TransSystemUI>.Ins.IsShowAndActive());
    }

    static PopupData Notice(string title, string body)
    {
        // Each notice uses its title as both button text and heading, with three content lines of
        // which the middle one is the body the tests check.
        return new PopupData { m_btnTitle = title, m_contentTitle = title, m_contentList = new[] { "today", body, "mail us" } };
    }

    [Fact]
    public void PopupShowsTheNoticesAndClosesWithoutTheActivityCallback()
    {
        int closed = 0;
        GUIGlobalEvent.Instance().OnPopupUICloseCallback += () => closed++;
        ComponentSingleton<PopupUI>.Ins.Show();
        // With two notices and no banners, the first notice's body is shown at once.
        GUIGlobalEvent.Instance().PopupDataToUI(new[] { Notice("Update", "New maps."), Notice("Sale", "Half price.") }, null, false);
        GameObject view = ComponentSingleton<PopupUI>.Ins.GetWinObj();
        PopupUIAccessor acc = view.GetComponent<PopupUIAccessor>();
        UIVisitor[] buttons = Cells<UIVisitor>(Find(view, "Buttons"));
        Assert.Equal("Sale", buttons[1].labels[0].text);
        Assert.Equal("New maps.", acc.m_lblContent.text);
        // Clicking the second button swaps the content and moves the selected sprite to that
        // button.
        Click(buttons[1]);
        Assert.Equal("Half price.", acc.m_lblContent.text);
        Assert.True(buttons[1].sprites[0].enabled);
        Assert.False(buttons[0].sprites[0].enabled);
        Click(view, "ExitBtn");
        Assert.False(ComponentSingleton<PopupUI>.Ins.IsShow);
        // Closing through the exit button after notices alone never raises OnPopupUICloseCallback.
        Assert.Equal(0, closed);
    }

    [Fact]
    public void PopupBannersTurnEveryThreeSecondsOpenTheirSystemAndTheActivityPopupCallsBack()
    {
        // Banner 0 carries the lottery id, and banner 1 has id 0.
        PopupDataTexture[] banners = { new PopupDataTexture { m_ID = (int)POPUP_OPENSYS_ID.POS_LOTTERY, m_texture = new Texture2D(4, 4) },
            new PopupDataTexture { m_ID = 0, m_texture = new Texture2D(4, 4) } };
        int lottery = 0, closed = 0;
        GlobalEvent.Instance().OnOpenLotteryBoxUI += () => lottery++;
        GUIGlobalEvent.Instance().OnPopupUICloseCallback += () => closed++;
        ComponentSingleton<PopupUI>.Ins.Show();
        GUIGlobalEvent.Instance().PopupDataToUI(new[] { Notice("Update", "New maps.") }, banners, false);
        PopupUIAccessor acc = ComponentSingleton<PopupUI>.Ins.m_accessor;
        Assert.Same(banners[0].m_texture, acc.m_btnTexture.mainTexture);
        // After 120 frames the shown texture has turned to the second banner.
        EngineLoop.RunFrames(120);
        Assert.Same(banners[1].m_texture, acc.m_btnTexture.mainTexture);
        // Clicking the banner cell named 0 opens the lottery once and closes the popup.
        Click(Find(acc.gameObject, "Banners"), "0");
        Assert.Equal(1, lottery);
        Assert.False(ComponentSingleton<PopupUI>.Ins.IsShow);

        ComponentSingleton<PopupUI>.Ins.Show();
        // With no notices, the banners fill the pages list with one texture each, and confirming
        // raises the close callback once.
        GUIGlobalEvent.Instance().PopupDataToUI(null, banners, false);
        Assert.Equal(2, Cells<UITexture>(Find(ComponentSingleton<PopupUI>.Ins.GetWinObj(), "Pages")).Length);
        Click(ComponentSingleton<PopupUI>.Ins.GetWinObj(), "ConfirmBtn");
        Assert.Equal(1, closed);
    }
}
