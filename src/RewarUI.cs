using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reward box: a title, a text and the items of one award (PVP season awards, escort progress
/// nodes). Its button claims the award: by m_OnButtonClickEvent when the caller set one, else by
/// the PVP prize request.
/// </summary>
public class RewarUI : UILogicBase<RewarUI>
{
    private RewarAccessor m_accessor;
    private List<Transform> m_itemRows = new List<Transform>();

    /// <summary>
    /// What the button does for the award shown; null for a PVP award.
    /// </summary>
    public System.Action m_OnButtonClickEvent;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuRewar; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<RewarAccessor>();
        GUIGlobalEvent.Instance().OnRefreshPVPPrizes += RefreshPrizes;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnRefreshPVPPrizes -= RefreshPrizes;
        m_itemRows.Clear();
        base.DestroyMenuProc();
    }

    /// <summary>
    /// A PVP award drops the button action an escort award may have left.
    /// </summary>
    private void RefreshPrizes(string title, string content, UIItem[] items, RewarType type)
    {
        if (type == RewarType.PVP)
        {
            m_OnButtonClickEvent = null;
        }
        m_accessor.m_TitleLabel.text = title;
        m_accessor.m_ContentLabel.text = content;
        GUIHelper.FillItemRows(m_accessor.m_ItemTable, m_itemRows, items);
    }

    private void GetBtnOnClick()
    {
        if (m_OnButtonClickEvent != null)
        {
            m_OnButtonClickEvent();
        }
        else
        {
            GUIGlobalEventHandler.Instance().GetPVPPrizes();
        }
    }
}
