/*
 * Shows the crystal land line list and the gatherings left, both pushed through GUIGlobalEvent,
 * and sends the enter request for the chosen line. InitMenuProc subscribes to the two events,
 * binds the line buttons and then asks for the data. SetCrystalLandInfo stores the lines that the
 * buttons index into and selects the line it is given.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The crystal land screen: the channel lines to gather on and the gatherings left today. The
/// player picks a line and enters the land on it.
/// </summary>
public class CrystalLandUI : UILogicBase<CrystalLandUI>
{
    private CrystalLandAccessor m_accessor;
    private List<stLine> m_lines;
    private stLine m_selectedLine;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuCrystalLand; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<CrystalLandAccessor>();
        GUIGlobalEvent.Instance().OnSetCrystalLandInfo += SetCrystalLandInfo;
        GUIGlobalEvent.Instance().OnSetCrystalLandLeftTime += SetCrystalLandLeftTime;
        for (int i = 0; i < m_accessor.m_LineBtns.Length; i++)
        {
            int index = i;
            // index is copied on each loop pass, so each button's lambda keeps its own position.
            // The lambda reads m_lines when clicked, so it always uses the latest list.
            UIEventListener.Get(m_accessor.m_LineBtns[i].gameObject).onClick = go => SelectLine(m_lines[index]);
        }
        GUIGlobalEventHandler.Instance().CrystalLandOpen();
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnSetCrystalLandInfo -= SetCrystalLandInfo;
        GUIGlobalEvent.Instance().OnSetCrystalLandLeftTime -= SetCrystalLandLeftTime;
        m_lines = null;
        base.DestroyMenuProc();
    }

    private void SetCrystalLandInfo(List<stLine> listLine, stLine selectedLine)
    {
        m_lines = listLine;
        for (int i = 0; i < m_accessor.m_LineBtns.Length; i++)
        {
            // Buttons past the end of the list are hidden and their labels blanked. For example,
            // two lines with four buttons hide buttons 2 and 3.
            bool has = i < listLine.Count;
            GUIHelper.ShowActive(m_accessor.m_LineBtns[i].transform, has);
            m_accessor.m_LineLabels[i].text = has ? listLine[i].Name : string.Empty;
        }
        SelectLine(selectedLine);
    }

    private void SelectLine(stLine line)
    {
        m_selectedLine = line;
        m_accessor.m_SelectedLineLabel.text = line.Name;
    }

    private void SetCrystalLandLeftTime(int leftTimes)
    {
        m_accessor.m_LeftTimesLabel.text = leftTimes.ToString();
    }

    private void EnterBtnOnClick()
    {
        // Sends the ID of the last line picked, whether by a button or by SetCrystalLandInfo.
        GUIGlobalEventHandler.Instance().CrystalLandEnterGame(m_selectedLine.ID);
    }

    private void CloseBtnOnClick()
    {
        Hide(true);
        // Reopens the menus kept in the platform's cache after closing this one.
        MenuPlatform.Ins.OpenAllCacheMenus();
    }
}
