using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The title screen: every title of the table, the owned ones first, each with its description; an
/// owned title can be worn, and the worn one taken off.
/// </summary>
public class RoleTitleUI : UILogicBase<RoleTitleUI>
{
    RoleTitleAccessor m_accessor;
    List<UIVisitor> m_rows = new List<UIVisitor>();
    List<RoleTitleConfig> m_titles;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuTitle; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<RoleTitleAccessor>();
        GUIGlobalEvent.Instance().OnSetRoleTitleInfo += SetInfo;
        GUIGlobalEvent.Instance().OnSetRoleTitleIdChange += RefreshRows;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnSetRoleTitleInfo -= SetInfo;
        GUIGlobalEvent.Instance().OnSetRoleTitleIdChange -= RefreshRows;
        m_rows.Clear();
        m_titles = null;
        base.DestroyMenuProc();
    }

    /// <summary>
    /// The titles come from the table, which the manager has marked (owned) and sorted.
    /// </summary>
    void SetInfo(List<TitleInMsg> dataList, int selectedTitleId)
    {
        m_titles = RoleTitleConfigManager.Instance().Data;
        GUIHelper.SetRowCount(m_accessor.m_list, m_rows, m_titles.Count);
        RefreshRows();
    }

    void RefreshRows()
    {
        if (m_titles == null)
        {
            return;
        }
        int worn = MyPlayerInfo.Instance().TitleId;
        m_accessor.m_curTitle.text = string.Empty;
        for (int i = 0; i < m_titles.Count; i++)
        {
            RoleTitleConfig cfg = m_titles[i];
            UIVisitor row = m_rows[i];
            row.labels[0].text = cfg.name;
            row.labels[1].text = cfg.description;
            row.sprites[0].enabled = cfg.isHave;
            row.sprites[1].enabled = cfg.id == worn;
            GUIHelper.ShowActive(row.buttons[0].transform, cfg.isHave);
            UIEventListener.Get(row.buttons[0].gameObject).onClick = WearOnClick;
            if (cfg.id == worn)
            {
                m_accessor.m_curTitle.text = cfg.name;
            }
        }
    }

    /// <summary>
    /// Wears the row's title, or takes it off when it is worn.
    /// </summary>
    void WearOnClick(GameObject go)
    {
        RoleTitleConfig cfg = m_titles[GUIHelper.RowIndex(go)];
        GUIGlobalEventHandler.Instance().RoleTitleUIActive(cfg.id, cfg.id != MyPlayerInfo.Instance().TitleId);
    }

    void CloseBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RoleTitleUIClose();
    }
}
