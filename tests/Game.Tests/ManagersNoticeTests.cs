using System.Text;
using UnityEngine;
using Xunit;

// The resource server stand-in's server S1 has one live and one expired notice, two activities (the
// second pinned) and four pictures: 101, 103 and 104 for the activities (systems 5, 2 and 1), 102 an
// action picture, pinned.
public class ManagersNoticeTests : EngineTest
{
    PopupData[] m_shown;
    PopupDataTexture[] m_pictures;
    bool m_redTip;

    void EnterTownWatchingPopups()
    {
        GUIGlobalEvent.Instance().OnPopupRedTip += on => m_redTip = on;
        GUIGlobalEvent.Instance().OnPopupDataToUI += (datas, pictures, isServer) =>
        {
            m_shown = datas;
            m_pictures = pictures;
        };
        EnterTown();
        // The equipment list brings the hero into the town, which reads the activities.
        Feed(new GCReceiveBagItemList { bagType = 1 });
    }

    static string Picture(PopupDataTexture picture)
    {
        return Encoding.ASCII.GetString(picture.m_texture.EncodeToPNG());
    }

    [Fact]
    public void BoardAndActivitiesComeWithTheLoginAndTheActivitiesPopUpOnRequest()
    {
        EnterTownWatchingPopups();
        // The first login only marks that there is something new.
        Assert.True(RunUntil(() => m_redTip, 100));
        Assert.Null(m_shown);
        PopupData[] board = NoticeManager.Instance().NoticePopUpData;
        Assert.Single(board);
        Assert.Equal("Welcome", board[0].m_contentTitle);
        Assert.Equal("The servers are open.", board[0].m_contentList[1]);

        Transform main = View<MainUI>();
        Assert.True(main.Find("PopupBtn/RedTip").gameObject.activeSelf);
        Tap(main, "PopupBtn");
        Assert.False(main.Find("PopupBtn/RedTip").gameObject.activeSelf);
        Assert.Equal(new[] { "Climb the tower", "Double gold all week" }, System.Array.ConvertAll(m_shown, d => d.m_contentTitle));
        Assert.Equal(E_POPUP_PROMOTION_SIGN.NEW, m_shown[0].m_sign);
        Assert.Equal(new[] { 5, 2, 1 }, System.Array.ConvertAll(m_pictures, p => p.m_ID));
        Assert.Equal("picture 101", Picture(m_pictures[0]));
        Assert.Equal("v1", PlayerPrefs.GetString("101"));
        Tap(View<PopupUI>(), "ExitBtn");
        Assert.Null(View<PopupUI>());

        // The notice board, in the popup's server layout.
        Tap(main, "NoticeBtn");
        PopupUIAccessor popup = View<PopupUI>().GetComponent<PopupUIAccessor>();
        Assert.True(popup.m_transServerMain.gameObject.activeSelf);
        Assert.Equal("Welcome", popup.m_lblTitle.text);
        Assert.Equal("The servers are open.", popup.m_lblServerContent.text);
        Tap(View<PopupUI>(), "ExitBtn");
        Assert.Null(View<PopupUI>());
        Assert.NotNull(View<MainUI>());
    }

    [Fact]
    public void AReturningPlayerGetsTheActionPicturesAtOnceAndTheActivitiesWhenTheyClose()
    {
        EnterTownWatchingPopups();
        Assert.True(RunUntil(() => m_redTip, 100));
        // The role's next login: the town reads the activities again.
        PlayerPrefs.SetInt(Helper.LoginCountStr, 2);
        NoticeManager.Instance().parseActivity();
        Assert.True(RunUntil(() => m_pictures != null, 100));
        Assert.Null(m_shown);
        Assert.Equal("picture 102", Picture(Assert.Single(m_pictures)));

        GUIGlobalEvent.Instance().PopupUICloseCallback();
        Assert.Equal(2, m_shown.Length);
        Assert.Equal("picture 101", Picture(m_pictures[0]));
    }

    [Fact]
    public void TheMarkRaisedWhileTheCommonMenuIsUpShowsBackOnTheMainScreenUntilThePopupOpens()
    {
        EnterTownWatchingPopups();
        Tap(View<MainUI>(), "HeroBtn");
        Assert.True(RunUntil(() => m_redTip, 100));
        Tap(View<CommonUI>(), "BackBtn");
        Assert.True(View<MainUI>().Find("PopupBtn/RedTip").gameObject.activeSelf);
        Tap(View<MainUI>(), "PopupBtn");
        Assert.False(View<MainUI>().Find("PopupBtn/RedTip").gameObject.activeSelf);
    }
}
