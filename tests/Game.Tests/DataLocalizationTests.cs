/*
 * Tests for language-dependent data. A test rectifier holds width entries per language and records
 * the width it applied. The tests also cover saving and loading those entries as "&"-joined JSON,
 * text lookup by category and ID, the quit prompt's text, and guest accounts kept per group.
 * CurLocaliztionType is static, so each test that changes it sets it back to English.
 */
using UnityEngine;
using Xunit;

public class DataLocalizationTests : EngineTest
{
    class WidthData : LocalizationRectiflerData
    {
        public int m_width;
    }

    /// <summary>
    /// Rectify only records the chosen entry's width. m_applied stays at -1 when no entry is
    /// applied.
    /// </summary>
    class WidthRectifier : LocalizationRectiflerBase
    {
        public WidthData[] m_datas;
        public int m_applied = -1;

        protected override LocalizationRectiflerData[] mDatas
        {
            get { return m_datas; }
        }

        protected override void Rectify(LocalizationRectiflerData data)
        {
            m_applied = ((WidthData)data).m_width;
        }
    }

    static WidthData Entry(E_LocalizationType type, int width)
    {
        return new WidthData { mType = type, m_width = width };
    }

    WidthRectifier NewRectifier()
    {
        WidthRectifier r = new GameObject("Label").AddComponent<WidthRectifier>();
        // The entry order matters. For English, the All entry (90) comes before the English one
        // (100).
        r.m_datas = new[] { Entry(E_LocalizationType.Korean, 120), Entry(E_LocalizationType.All, 90), Entry(E_LocalizationType.English, 100) };
        return r;
    }

    [Fact]
    public void RectifierAppliesTheFirstEntryForTheLanguageAndLeavesChineseAlone()
    {
        LocalizationRectiflerBase.CurLocaliztionType = E_LocalizationType.Korean;
        WidthRectifier korean = NewRectifier();
        EngineLoop.RunFrame();
        LocalizationRectiflerBase.CurLocaliztionType = E_LocalizationType.English;
        WidthRectifier english = NewRectifier();
        EngineLoop.RunFrame();
        Assert.Equal(120, korean.m_applied);
        // Korean matches its own entry, 120. English takes 90 because the All entry matches first.
        Assert.Equal(90, english.m_applied);

        LocalizationRectiflerBase.CurLocaliztionType = E_LocalizationType.Chinese;
        WidthRectifier chinese = NewRectifier();
        EngineLoop.RunFrame();
        // Even though an All entry exists, nothing is applied under Chinese.
        Assert.Equal(-1, chinese.m_applied);
        LocalizationRectiflerBase.CurLocaliztionType = E_LocalizationType.English;
    }

    [Fact]
    public void RectifierSavesItsEntriesForTheLanguageAndLoadsThemBackInItsOrder()
    {
        LocalizationRectiflerBase.CurLocaliztionType = E_LocalizationType.Korean;
        WidthRectifier r = NewRectifier();
        string json = r.ParseDatasToJson();
        // Under Korean only two entries are saved: the Korean one and the All one.
        Assert.Equal(2, r.ParseToJsons(json).Length);

        // Saved widths come back in place of the built-in ones; entries not saved keep theirs.
        WidthData[] loaded = r.JsonToDatas<WidthData>(json.Replace("120", "130"));
        Assert.Equal(new[] { 130, 90, 100 }, System.Array.ConvertAll(loaded, d => d.m_width));
        Assert.Equal(E_LocalizationType.Korean, loaded[0].mType);

        // A saved entry the component does not hold is added at the end.
        WidthData[] extra = r.JsonToDatas<WidthData>(json + "&" + React.JsonSerializer.Encode(Entry(E_LocalizationType.Chinese, 70)));
        Assert.Equal(70, extra[3].m_width);
        LocalizationRectiflerBase.CurLocaliztionType = E_LocalizationType.English;
    }

    [Fact]
    public void TextsAreFoundByCategoryAndIdAndFilledWithTheirValues()
    {
        Assert.Equal("Correct!", StringTable.GetString(EStrCategory.LevelHint, 1101));
        Assert.Equal("Leave the level?", StringTable.GetString(EStrCategory.Common, 10));
        Assert.Equal("You need 3 free bag slots. Clean the bag?", GUIHelper.ParseStringTable(1004030, 3));
        // An ID of another category is not there.
        Assert.Equal(string.Empty, StringTable.GetString(EStrCategory.Common, 1101));
    }

    [Fact]
    public void TheBackKeyInTheTownAsksToQuitInTheQuestionsText()
    {
        EnterTown();
        // Pressing the key and releasing it each take a frame, so the prompt shows after the
        // second frame.
        Input.SetKey(KeyCode.Escape, true);
        EngineLoop.RunFrame();
        Input.SetKey(KeyCode.Escape, false);
        EngineLoop.RunFrame();
        Assert.Equal("Quit the game?", Label(View<MSGBoxUI>(), "m_MSGLabel"));
    }

    [Fact]
    public void GuestAccountsAreKeptPerGroupReplacedAndCleared()
    {
        Assert.Null(LocalDataAccessor.getGuestAccPassByGroupId("1"));
        LocalDataAccessor.saveGuestAccPassByGroupId("1", "guest1", "pw1");
        LocalDataAccessor.saveGuestAccPassByGroupId("2", "guest2", "pw2");
        Assert.Equal(new[] { "guest1", "pw1" }, LocalDataAccessor.getGuestAccPassByGroupId("1"));

        // Saving again under group 1 replaces its pair and leaves group 2 untouched.
        LocalDataAccessor.saveGuestAccPassByGroupId("1", "guest1b", "pw1b");
        Assert.Equal(new[] { "guest1b", "pw1b" }, LocalDataAccessor.getGuestAccPassByGroupId("1"));
        Assert.Equal(new[] { "guest2", "pw2" }, LocalDataAccessor.getGuestAccPassByGroupId("2"));

        // An empty account leaves the group: the player is no longer a guest there.
        LocalDataAccessor.saveGuestAccPassByGroupId("2", null, null);
        Assert.Null(LocalDataAccessor.getGuestAccPassByGroupId("2"));
        Assert.NotNull(LocalDataAccessor.getGuestAccPassByGroupId("1"));
    }
}
