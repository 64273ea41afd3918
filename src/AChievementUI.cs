using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievement screen: one row an achievement chain, showing the chain's current achievement
/// with its progress; an achieved, unclaimed one can be claimed. The manager sends the list and each
/// change of a row.
/// </summary>
public class AChievementUI : UILogicBase<AChievementUI>
{
    AChievementAccessor m_accessor;
    List<UIVisitor> m_rows = new List<UIVisitor>();
    AchievementItem[] m_items;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuAchieve; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<AChievementAccessor>();
        GUIGlobalEvent.Instance().OnRefreshAchievementList += RefreshList;
        GUIGlobalEvent.Instance().OnRefreshAchievementitem += RefreshItem;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnRefreshAchievementList -= RefreshList;
        GUIGlobalEvent.Instance().OnRefreshAchievementitem -= RefreshItem;
        m_rows.Clear();
        m_items = null;
        base.DestroyMenuProc();
    }

    /// <summary>
    /// An achievement's name as the screens show it (the achievement colour).
    /// </summary>
    public static string FormatName(string name)
    {
        return "[ffd700]" + name + "[-]";
    }

    void RefreshList(AchievementItem[] items)
    {
        m_items = items;
        GUIHelper.SetRowCount(m_accessor.m_list, m_rows, items.Length);
        for (int i = 0; i < items.Length; i++)
        {
            SetRow(i);
        }
    }

    void RefreshItem(AchievementItem item, int index)
    {
        if (m_items == null || index < 0 || index >= m_items.Length)
        {
            return;
        }
        m_items[index] = item;
        SetRow(index);
    }

    /// <summary>
    /// The row's name and icon, its progress, and its claim button while achieved and unclaimed.
    /// </summary>
    void SetRow(int index)
    {
        AchievementItem item = m_items[index];
        UIVisitor row = m_rows[index];
        row.labels[0].text = FormatName(item.cfg.name);
        row.labels[1].text = item.current.ToString();
        row.sprites[0].spriteName = item.cfg.icon;
        GUIHelper.ShowActive(row.buttons[0].transform, item.isEstablished && !item.isRewarded);
        UIEventListener.Get(row.buttons[0].gameObject).onClick = ClaimOnClick;
    }

    void ClaimOnClick(GameObject go)
    {
        GUIGlobalEventHandler.Instance().AchievementPrizes(m_items[GUIHelper.RowIndex(go)].id);
    }

    void CloseBtnOnClick()
    {
        AchievementManager.Instance().OnExit();
    }
}
