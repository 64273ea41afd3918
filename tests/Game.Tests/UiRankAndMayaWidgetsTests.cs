/*
 * Drives the rank-list and Maya widgets through the engine loop as a scene would. Each component
 * is added to an inactive object and its fields are wired. The object is then activated, so its
 * enable and start callbacks run with the wiring already in place. Assertions read sprite names,
 * label texts, alphas and positions after frames or waits have passed, and lambdas handed to the
 * widgets record what they report. The tests share no state, except that the Maya test switches UI
 * animation off on the player info singleton.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The widgets whose screens are not in the program run as the engine runs them: made inactive as in
// their prefab, wired, then shown.
public class UiRankAndMayaWidgetsTests : EngineTest
{
    // A widget as its prefab holds it: inactive until shown.
    static T Prefab<T>(string name) where T : Component
    {
        GameObject go = new GameObject(name);
        // Deactivating before AddComponent holds back the component's Awake and OnEnable until the
        // test has set its fields and calls SetActive(true).
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    [Fact]
    public void ForceRankPanelFadesInAndItsRowsShowTheirRankSelectionAndCallBack()
    {
        ForceRankAccessor panel = Prefab<ForceRankAccessor>("ForceRank");
        UISprite[] parts = { Make<UISprite>("First", panel), Make<UISprite>("Second", panel), Make<UISprite>("Third", panel) };
        panel.FirstTween = parts[0].gameObject;
        panel.SecondTween = parts[1].gameObject;
        panel.ThirdTween = parts[2].gameObject;
        // Activation comes only after the three tween targets are assigned, so the fade-in starts
        // with them in place; one frame in, the third part is still fully transparent.
        panel.gameObject.SetActive(true);
        EngineLoop.RunFrame();
        Assert.Equal(0f, parts[2].alpha);
        // 1.2 s of game time is enough for all three parts to reach alpha 1.
        Wait(1.2f);
        Assert.Equal(new[] { 1f, 1f, 1f }, System.Array.ConvertAll(parts, p => p.alpha));

        UISprite badge = Make<UISprite>("Badge", panel);
        UILabel number = Make<UILabel>("Number", panel);
        // The three calls cover a top-three rank, the rank 998 and an ordinary rank. Rank 2 shows
        // the "2nd" badge with the number hidden, 998 gets its own badge sprite, and 12 is written
        // into the label with the badge hidden.
        panel.SetRank(2, badge, number);
        Assert.Equal("2nd", badge.spriteName);
        Assert.False(number.enabled);
        panel.SetRank(998, badge, number);
        Assert.Equal("weishangbang", badge.spriteName);
        panel.SetRank(12, badge, number);
        Assert.Equal("12", number.text);
        Assert.False(badge.enabled);

        ForceRankItem row = Prefab<ForceRankItem>("Row");
        row.RankLabel = Make<UILabel>("Rank", row);
        row.RankSprite = Make<UISprite>("RankSprite", row);
        row.SelectSprite = Make<UISprite>("Select", row);
        row.SelectSprite000 = Make<UISprite>("Unselected", row);
        row.gameObject.SetActive(true);
        // Here the rank comes from the second argument: rank 1 gives the "1st" sprite and rank 5
        // falls through to the plain label.
        row.SetIndexAndRank(0, 1);
        Assert.Equal("1st", row.RankSprite.spriteName);
        row.SetIndexAndRank(4, 5);
        Assert.Equal("5", row.RankLabel.text);
        ulong clicked = 0;
        // The callback gets five arguments but only the id is kept, so the click below must hand
        // back the 77 given here.
        row.SetInfo(77, "Ann", 5, ForceRankManager.EType.Force, (id, name, rank, type, t) => clicked = id);
        // SendMessage calls the row's ClickItem handler by name, as a button message would.
        row.SendMessage("ClickItem");
        Assert.Equal(77ul, clicked);
        // SetSelect compares against the id from SetInfo: 77 matches and hides the unselected
        // sprite, and 78 does not, so that sprite shows again.
        Assert.True(row.SetSelect(77));
        Assert.False(row.SelectSprite000.enabled);
        Assert.False(row.SetSelect(78));
        Assert.True(row.SelectSprite000.enabled);
    }

    [Fact]
    public void ForceRankTabTellsItsTypeOnlyWhenSwitchedOnAndTheWingTipShowsWhilePressed()
    {
        // Built by hand rather than through Prefab, because the tab needs a UIToggle on the same
        // object before it is activated.
        GameObject tabObject = new GameObject("LevelTab");
        tabObject.SetActive(false);
        tabObject.AddComponent<UIToggle>();
        ForceRankToggle tab = tabObject.AddComponent<ForceRankToggle>();
        List<ForceRankManager.EType> chosen = new List<ForceRankManager.EType>();
        tab.type = ForceRankManager.EType.Level;
        tab.callback = chosen.Add;
        tabObject.SetActive(true);
        // Two taps: the first switches the tab on and reports Level, and the second adds nothing,
        // so the type is reported exactly once.
        Tap(tabObject);
        Tap(tabObject);
        Assert.Equal(new[] { ForceRankManager.EType.Level }, chosen);

        ForceRankWingPress wing = Prefab<ForceRankWingPress>("Wing");
        wing.wingTipRoot = new GameObject("Tip");
        wing.wingName = Make<UILabel>("Name", wing);
        wing.wingRank = Make<UILabel>("Rank", wing);
        // The tip name joins the name, "Lv" and the level, so Storm at level 3 reads "StormLv3";
        // rank 2 goes to the rank label as "2".
        wing.wc = new WingConfig { name = "Storm", level = 3, rank = 2 };
        wing.gameObject.SetActive(true);
        EngineLoop.RunFrame();
        // After the first frame the tip root is hidden; OnPress true shows it and OnPress false
        // hides it again.
        Assert.False(wing.wingTipRoot.activeSelf);
        wing.SendMessage("OnPress", true);
        Assert.True(wing.wingTipRoot.activeSelf);
        Assert.Equal("StormLv3", wing.wingName.text);
        Assert.Equal("2", wing.wingRank.text);
        wing.SendMessage("OnPress", false);
        Assert.False(wing.wingTipRoot.activeSelf);
    }

    [Fact]
    public void FriendRankRowShowsItsRankAndSelectionAndFriendIconsAreDownloaded()
    {
        FriendRankAccessor panel = Prefab<FriendRankAccessor>("FriendRank");
        panel.gameObject.SetActive(true);
        UISprite badge = Make<UISprite>("Badge", panel);
        UILabel number = Make<UILabel>("Number", panel);
        // Rank 3 maps to the "3rd" badge, in the same way as the force panel maps rank 2.
        panel.SetRank(3, badge, number);
        Assert.Equal("3rd", badge.spriteName);

        FriendRankItem row = Prefab<FriendRankItem>("Row");
        row.RankLabel = Make<UILabel>("Rank", row);
        row.RankSprite = Make<UISprite>("RankSprite", row);
        row.SelectSprite = Make<UISprite>("Select", row);
        row.SelectSprite000 = Make<UISprite>("Unselected", row);
        // targetId 42 is the id SetSelect compares against below.
        row._friendinfo = new FriendListItem { targetId = 42 };
        row.gameObject.SetActive(true);
        // This overload takes only the index and shows index + 1 as the rank: index 1 gives the
        // "2nd" sprite and index 5 gives the label "6".
        row.SetIndexAndRank(1);
        Assert.Equal("2nd", row.RankSprite.spriteName);
        row.SetIndexAndRank(5);
        Assert.Equal("6", row.RankLabel.text);
        Assert.True(row.SetSelect(42));
        Assert.False(row.SetSelect(43));

        string icon = Path.Combine(Application.persistentDataPath, "friend.png");
        // Any small file serves as the icon source, since the test checks only which callbacks
        // fire.
        File.WriteAllBytes(icon, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
        List<string> got = new List<string>();
        FriendIconDownload download = Prefab<FriendIconDownload>("Icons");
        download.gameObject.SetActive(true);
        // Of the three requests only open1 calls back: open2 points at a file that does not exist,
        // and the third has an empty id.
        download.GetIcon("open1", "file://" + icon, (id, tex) => got.Add(id));
        download.GetIcon("open2", "file://" + icon + ".missing", (id, tex) => got.Add(id));
        download.GetIcon(string.Empty, "file://" + icon, (id, tex) => got.Add(id));
        // Two frames let the file loads complete before the callbacks are checked.
        EngineLoop.RunFrames(2);
        Assert.Equal(new[] { "open1" }, got);

        FriendIconDownloadEx again = Prefab<FriendIconDownloadEx>("IconEx");
        again.gameObject.SetActive(true);
        again.GetIcon("open3", "file://" + icon, (id, tex) => got.Add(id));
        EngineLoop.RunFrames(2);
        // Turning the Ex downloader off and on again makes it call back for open3 a second time,
        // so open3 appears twice.
        again.gameObject.SetActive(false);
        again.gameObject.SetActive(true);
        EngineLoop.RunFrames(2);
        Assert.Equal(new[] { "open1", "open3", "open3" }, got);
    }

    [Fact]
    public void MayaPanelSlidesItsThreeGroupsInOrPlacesThemWhenAnimationIsOff()
    {
        MayaUIAccessor maya = Prefab<MayaUIAccessor>("Maya");
        maya.tweenLeft = Make<UIWidget>("Left", maya).gameObject;
        maya.tweenRight = Make<UIWidget>("Right", maya).gameObject;
        maya.tweenUp = Make<UIWidget>("Up", maya).gameObject;
        maya.gameObject.SetActive(true);
        EngineLoop.RunFrame();
        // One frame in, the left group is still far to the left (x below -500), where its slide
        // starts.
        Assert.True(maya.tweenLeft.transform.localPosition.x < -500f);
        Wait(0.5f);
        // After 0.5 s the groups rest at fixed positions.
        Assert.Equal(new Vector3(-380.57f, 229.07f, 0f), maya.tweenLeft.transform.localPosition);
        Assert.Equal(new Vector3(96.73f, 2.9f, 0f), maya.tweenRight.transform.localPosition);

        MyPlayerInfo.Instance().SetUIAnimationIsOpen(false);
        maya.gameObject.SetActive(false);
        // Zeroing the up group first shows that the placement checked below comes from the
        // re-enable itself.
        maya.tweenUp.transform.localPosition = Vector3.zero;
        maya.gameObject.SetActive(true);
        // With UI animation off, enabling places the group at its resting position at once,
        // without a frame having run.
        Assert.Equal(new Vector3(-193.41f, 211.7f, 0f), maya.tweenUp.transform.localPosition);
    }
}
