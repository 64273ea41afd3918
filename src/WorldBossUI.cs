using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world boss list: each boss with its open hours and the level it needs; the boss of the day
/// can be entered while it prepares or fights, and counts down to its entry before that.
/// </summary>
public class WorldBossUI : UILogicBase<WorldBossUI>
{
    private WorldBossAccessor m_accessor;
    private List<Transform> m_bossRows = new List<Transform>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuWorldBoss; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<WorldBossAccessor>();
        GUIGlobalEvent.Instance().OnInitWorldBossData += InitWorldBossData;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnInitWorldBossData -= InitWorldBossData;
        m_bossRows.Clear();
        base.DestroyMenuProc();
    }

    /// <summary>
    /// leftEnterSeconds is -1 when there is nothing to count down.
    /// </summary>
    private void InitWorldBossData(List<WorldBossLevelData> listData)
    {
        foreach (Transform row in m_bossRows)
        {
            m_accessor.m_BossTable.Remove(row);
        }
        m_bossRows.Clear();
        foreach (WorldBossLevelData data in listData)
        {
            Transform row = m_accessor.m_BossTable.Add(string.Empty, true, false);
            UIVisitor visitor = row.GetComponent<UIVisitor>();
            visitor.labels[0].text = data.bossName;
            visitor.labels[1].text = data.startTime + "-" + data.endTime;
            visitor.labels[2].text = data.needLevel.ToString();
            visitor.labels[3].text = string.Empty;
            if (data.leftEnterSeconds >= 0)
            {
                TimeCoolDown.Begin(visitor.labels[3].gameObject, data.leftEnterSeconds).mTimeType = TimeCoolDown.TimeType.FormatTimeSpanHMS;
            }
            GUIHelper.ShowActive(visitor.buttons[0].transform, data.eBattle == E_WorldBossBattle.Preparing || data.eBattle == E_WorldBossBattle.Fighting);
            int bossID = data.bossId;
            UIEventListener.Get(visitor.buttons[0].gameObject).onClick = go =>
            {
                GUIGlobalEventHandler.Instance().EnterWorldBossLevelReq(bossID);
            };
            m_bossRows.Add(row);
        }
    }

    private void CloseBtnOnClick()
    {
        GUIHelper.CheckDailyTaskBeforeOpenMainUI(() => { Hide(true); }, false);
    }
}
