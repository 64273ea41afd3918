/*
 * Subscribes to the group-selection and fight-result events when the menu is initialized and
 * unsubscribes when it is destroyed. The fight list comes in through InitUnionManorFightInfos. It
 * is redrawn from scratch whenever the list or the chosen group changes, and each redraw first
 * removes the rows the previous one added. Scores arrive separately through RefreshUnionSituation,
 * and the result panel appears only when the result event fires.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The manor war's fight screen: the two unions' scores and the fights of the chosen group, each
/// with its state, its members joined and the time to its start; a fight in its entry window can be
/// entered. At the war's end it shows who won.
/// </summary>
public class UnionManorFightUI : UILogicBase<UnionManorFightUI>
{
    private UnionManorFightAccessor m_accessor;
    private int m_iGroupID;
    private UnionManorFightDetail[] m_fights;
    private List<Transform> m_fightRows = new List<Transform>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuUnionManorFight; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<UnionManorFightAccessor>();
        GUIGlobalEvent.Instance().OnSelectUnionGroupID += SelectUnionGroupID;
        GUIGlobalEvent.Instance().OnRefershFightResultData += RefershFightResultData;
        // The result panel starts hidden and only RefershFightResultData shows it; nothing here
        // hides it again.
        GUIHelper.ShowActive(m_accessor.m_ResultRoot, false);
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnSelectUnionGroupID -= SelectUnionGroupID;
        GUIGlobalEvent.Instance().OnRefershFightResultData -= RefershFightResultData;
        // With m_fights cleared, a reopened menu shows no rows until InitUnionManorFightInfos
        // supplies a list again.
        m_fights = null;
        m_fightRows.Clear();
        base.DestroyMenuProc();
    }

    public void RefreshUnionSituation(string myUnionName, int myScore, string oppUnionName, int oppScore)
    {
        m_accessor.m_MyUnionLabel.text = myUnionName;
        m_accessor.m_MyScoreLabel.text = myScore.ToString();
        m_accessor.m_OppUnionLabel.text = oppUnionName;
        m_accessor.m_OppScoreLabel.text = oppScore.ToString();
    }

    public void InitUnionManorFightInfos(UnionManorFightDetail[] fights)
    {
        m_fights = fights;
        RefreshFights();
    }

    private void SelectUnionGroupID(int groupID)
    {
        m_iGroupID = groupID;
        // A group chosen before any list arrives is only stored; the next InitUnionManorFightInfos
        // applies it.
        if (m_fights != null)
        {
            RefreshFights();
        }
    }

    /// <summary>
    /// Before any group is chosen (0) every fight shows.
    /// </summary>
    private void RefreshFights()
    {
        // Only the rows this class added, as recorded in m_fightRows, are removed, so a redraw
        // never stacks duplicate rows.
        foreach (Transform row in m_fightRows)
        {
            m_accessor.m_FightTable.Remove(row);
        }
        m_fightRows.Clear();
        foreach (UnionManorFightDetail fight in m_fights)
        {
            // With group 2 chosen, a fight in group 1 is skipped and a fight in group 2 is shown.
            if (m_iGroupID != 0 && fight.GroupID != m_iGroupID)
            {
                continue;
            }
            Transform row = m_accessor.m_FightTable.Add(string.Empty, true, false);
            UIVisitor visitor = row.GetComponent<UIVisitor>();
            visitor.labels[0].text = fight.siteExplain;
            visitor.labels[1].text = fight.state.ToString();
            visitor.labels[2].text = fight.alreadyJoinNum + "/" + fight.joinNum;
            visitor.labels[3].text = GUIHelper.ConvertTimeToString(fight.beginLeftTime);
            // The enter button is visible only while the fight's state is Enter.
            GUIHelper.ShowActive(visitor.buttons[0].transform, fight.state == E_Union_Manor_FightState.Enter);
            // Copying the ID into a local gives each button's handler the ID of its own row.
            int fightID = fight.ID;
            UIEventListener.Get(visitor.buttons[0].gameObject).onClick = go =>
            {
                GUIGlobalEventHandler.Instance().RequestEnterManorFight(fightID);
            };
            m_fightRows.Add(row);
        }
    }

    private void RefershFightResultData(bool bWin, string unionName, int score, string unionName2, int score2)
    {
        GUIHelper.ShowActive(m_accessor.m_ResultRoot, true);
        GUIHelper.ShowActive(m_accessor.m_WinMark, bWin);
        // For unionName A, score 3, score2 5 and unionName2 B, the label reads "A 3 : 5 B"; the
        // win mark is set apart from the text.
        m_accessor.m_ResultLabel.text = unionName + " " + score + " : " + score2 + " " + unionName2;
    }

    private void CloseBtnOnClick()
    {
        Hide(true);
        GUIGlobalEventHandler.Instance().QuitUnionManorFightingUI();
    }
}
