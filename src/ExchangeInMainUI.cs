using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The main screen's exchange: the exchanges of every activity tag sent, each with its costs (owned
/// of needed), its reward and the times claimed of the most; a claimable one can be claimed.
/// </summary>
public class ExchangeInMainUI : UILogicBase<ExchangeInMainUI>
{
    ExchangeInMainUIAccessor m_accessor;
    List<UIVisitor> m_rows = new List<UIVisitor>();
    SortedDictionary<ushort, List<OpenActivityManager.ConvertItemDetail>> m_byTag = new SortedDictionary<ushort, List<OpenActivityManager.ConvertItemDetail>>();
    List<OpenActivityManager.ConvertItemDetail> m_shown = new List<OpenActivityManager.ConvertItemDetail>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuExchangeInMainUI; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<ExchangeInMainUIAccessor>();
        GUIGlobalEvent.Instance().OnRefreshExchangeInMainUIInfo += Refresh;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnRefreshExchangeInMainUIInfo -= Refresh;
        m_rows.Clear();
        m_byTag.Clear();
        m_shown.Clear();
        base.DestroyMenuProc();
    }

    /// <summary>
    /// A tag's exchanges replace what the tag showed; the rows follow the tags in order.
    /// </summary>
    void Refresh(ushort tag, List<OpenActivityManager.ConvertItemDetail> list)
    {
        m_byTag[tag] = list;
        m_shown.Clear();
        foreach (List<OpenActivityManager.ConvertItemDetail> details in m_byTag.Values)
        {
            m_shown.AddRange(details);
        }
        GUIHelper.SetRowCount(m_accessor.m_list, m_rows, m_shown.Count);
        for (int i = 0; i < m_shown.Count; i++)
        {
            OpenActivityManager.ConvertItemDetail detail = m_shown[i];
            UIVisitor row = m_rows[i];
            row.labels[0].text = ItemsText(detail.from);
            row.labels[1].text = ItemsText(detail.to);
            row.labels[2].text = detail.rcvCount + "/" + detail.maxCount;
            GUIHelper.ShowActive(row.buttons[0].transform, detail.CanbeGet);
            UIEventListener.Get(row.buttons[0].gameObject).onClick = ClaimOnClick;
        }
    }

    /// <summary>
    /// "name xNeeded (owned)" an item, one a line.
    /// </summary>
    static string ItemsText(List<OpenActivityManager.ConvertItemBase> items)
    {
        StringBuilder text = new StringBuilder();
        foreach (OpenActivityManager.ConvertItemBase item in items)
        {
            text.AppendLine(GUIHelper.ItemCountText(item.itemId, item.needNum) + " (" + item.ownNum + ")");
        }
        return text.ToString().TrimEnd();
    }

    void ClaimOnClick(GameObject go)
    {
        GUIGlobalEventHandler.Instance().GetExchangeInMainReward((ushort)m_shown[GUIHelper.RowIndex(go)].activityId);
    }

    void CloseBtnOnClick()
    {
        ExchangeInMainUIManager.Instance().OnExit();
    }
}
