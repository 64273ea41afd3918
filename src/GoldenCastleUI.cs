/*
 * Runs the golden castle screen's two pages. Setting CurrUIindex shows one page, and for the
 * dungeon page asks for the bosses. The answers come back through the events that InitMenuProc
 * subscribes to and DestroyMenuProc removes, and those handlers fill the labels and rebuild the
 * boss rows. The castle page is drawn from GameInfo's last hall info, both at init and on each
 * castle update, with a countdown to the end of its state. The button handlers only pass requests
 * on to GUIGlobalEventHandler.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The golden castle screen. Page 0 is the castle war: who guards the castle, the time its state
/// has left, the crystal's HP, the fighters, and the thunder (bomb) the attackers throw. Page 1 is
/// the dungeon bosses, each to be fought while it is open.
/// </summary>
public class GoldenCastleUI : UILogicBase<GoldenCastleUI>
{
    private const int PAGE_CASTLE = 0;
    private const int PAGE_DUNGEON = 1;

    private GoldenCastleAccessor m_accessor;
    private int m_currUIindex;
    /// <summary>
    /// The rows this screen added to the dungeon table, so the next boss list can remove exactly
    /// those before adding its own.
    /// </summary>
    private List<Transform> m_dungeonRows = new List<Transform>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuGoldenCastle; }
    }

    /// <summary>
    /// The page shown; the dungeon page asks for the bosses.
    /// </summary>
    public int CurrUIindex
    {
        get { return m_currUIindex; }
        set
        {
            m_currUIindex = value;
            // Before InitMenuProc the value is only stored; no page is toggled and no request is
            // sent.
            if (m_accessor == null)
            {
                return;
            }
            for (int i = 0; i < m_accessor.m_Pages.Length; i++)
            {
                // Exactly the page whose index equals the value is active; with two pages, value 1
                // hides page 0 and shows page 1.
                GUIHelper.ShowActive(m_accessor.m_Pages[i], i == value);
            }
            if (value == PAGE_DUNGEON)
            {
                GUIGlobalEventHandler.Instance().RequestDungeonBossInfo();
            }
        }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<GoldenCastleAccessor>();
        GUIGlobalEvent.Instance().OnGlobalCastleDateUpdate += upDateCDStartTime;
        GUIGlobalEvent.Instance().OnSetGoldenHallThunderInfo += SetGoldenHallThunderInfo;
        GUIGlobalEvent.Instance().OnOpenDungeonUI += OpenDungeonUI;
        GUIGlobalEventHandler.Instance().OnOpenDungeonUIDirect += OpenDungeonPage;
        // Fills the castle page right away from the info already held, without waiting for the
        // next update event.
        upDateCDStartTime();
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnGlobalCastleDateUpdate -= upDateCDStartTime;
        GUIGlobalEvent.Instance().OnSetGoldenHallThunderInfo -= SetGoldenHallThunderInfo;
        GUIGlobalEvent.Instance().OnOpenDungeonUI -= OpenDungeonUI;
        GUIGlobalEventHandler.Instance().OnOpenDungeonUIDirect -= OpenDungeonPage;
        // The rows belong to the destroyed view, so the list is emptied to keep a later boss list
        // from removing them again.
        m_dungeonRows.Clear();
        base.DestroyMenuProc();
    }

    /// <summary>
    /// Shows the castle as last received and starts the count of its state's time left from now.
    /// </summary>
    public void upDateCDStartTime()
    {
        GCGoldenHallInfoRst hall = GameInfo.Instance().GoldenHallInfo;
        if (m_accessor == null || hall == null)
        {
            return;
        }
        GoldenHallInfo info = hall.goldenHallInfo;
        m_accessor.m_GuardUnionLabel.text = info.guardUnionName;
        m_accessor.m_CrystalHPLabel.text = info.crystalHP + "/" + info.crystalHPMax;
        m_accessor.m_FightersLabel.text = info.inFightingGuardNum + " : " + info.inFightingAtkerNum;
        // The seconds from now until the state ends, floored at 0; an end 90 seconds ahead gives
        // 90, and one already past gives 0.
        float left = Mathf.Max(0f, (float)(Helper.StandardTimeToDateTime(info.stateEndTime) - GameInfo.Instance().CurrentTime).TotalSeconds);
        // Restarts the label's countdown from that value, shown as hours, minutes and seconds.
        TimeCoolDown.Begin(m_accessor.m_StateTimeLabel.gameObject, left).mTimeType = TimeCoolDown.TimeType.FormatTimeSpanHMS;
    }

    private void OpenDungeonPage()
    {
        CurrUIindex = PAGE_DUNGEON;
    }

    private void SetGoldenHallThunderInfo(uint canUseThunderTimes, GoldenHallThunderDmgInfo[] thunderDmgInfo)
    {
        m_accessor.m_ThunderTimesLabel.text = canUseThunderTimes.ToString();
        StringBuilder sb = new StringBuilder();
        foreach (GoldenHallThunderDmgInfo dmg in thunderDmgInfo)
        {
            // Null entries and entries with a zero instance UID are skipped, so they add no line.
            if (dmg != null && dmg.resInsUID != 0)
            {
                // Each kept entry becomes one line of the form "name value".
                sb.Append(dmg.resInsName).Append(' ').Append(dmg.resValue).Append('\n');
            }
        }
        m_accessor.m_ThunderDmgLabel.text = sb.ToString();
    }

    /// <summary>
    /// A boss can be fought while it may be fought or the player's union is fighting it.
    /// </summary>
    private void OpenDungeonUI(bool isUnionOwner, int selfUnionID, int ownerUnionID, string ownerUnionName, bool isKindomBossOpening,
        List<DungeonBossData> dungeonBossList, bool isUnionBoss, int selfUnionMoney)
    {
        m_accessor.m_DungeonOwnerLabel.text = ownerUnionName;
        // The previous rows are removed first, so each boss list replaces the table instead of
        // adding to it.
        foreach (Transform row in m_dungeonRows)
        {
            m_accessor.m_DungeonTable.Remove(row);
        }
        m_dungeonRows.Clear();
        foreach (DungeonBossData boss in dungeonBossList)
        {
            Transform row = m_accessor.m_DungeonTable.Add(string.Empty, true, false);
            UIVisitor visitor = row.GetComponent<UIVisitor>();
            visitor.labels[0].text = boss.BossName;
            visitor.labels[1].text = boss.GoldCost.ToString();
            // A blood fraction of 0.456 becomes 45.6, rounds to 46 and shows as "46%".
            visitor.labels[2].text = Mathf.RoundToInt(boss.BloodPercent * 100f) + "%";
            // Only bosses that can be fought or are being fought show the fight button.
            bool canFight = boss.DungeonType == DUNGEON_TYPE.CAN_COMBAT || boss.DungeonType == DUNGEON_TYPE.COMBATING;
            GUIHelper.ShowActive(visitor.buttons[0].transform, canFight);
            // The ID and cost are copied into per-row locals, so each row's click sends its own
            // boss's values rather than those of the last boss.
            int bossID = boss.Cfg.ID;
            int cost = boss.GoldCost;
            UIEventListener.Get(visitor.buttons[0].gameObject).onClick = go =>
            {
                GUIGlobalEventHandler.Instance().RequestEnterDungeonBossFight(bossID, cost);
            };
            m_dungeonRows.Add(row);
        }
    }

    /// <summary>
    /// Back on the castle page, the castle is asked for again (as the dungeon page asks its bosses).
    /// </summary>
    private void CastlePageBtnOnClick()
    {
        CurrUIindex = PAGE_CASTLE;
        // Switching pages does not fetch the castle, so this asks for it separately.
        GUIGlobalEventHandler.Instance().GetGoldenCastleInfo();
    }

    private void DungeonPageBtnOnClick()
    {
        CurrUIindex = PAGE_DUNGEON;
    }

    private void StartWarBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().StartGoldenCastleWar();
    }

    private void TreasureBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenGoldenTreasureUI();
    }

    private void FeteBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenCastleFeteUI();
    }

    private void BombBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().UseOneBomb();
    }

    private void ThunderInfoBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().GetGoldenHallThunderInfo();
    }

    private void CloseBtnOnClick()
    {
        // The hide is passed as a callback to the daily task check rather than done directly.
        GUIHelper.CheckDailyTaskBeforeOpenMainUI(() => { Hide(true); }, false);
    }
}
