/*
 * Fills the local PVP ranking rows from ShowLocalPvpRankData and shows a rank's equipment in the
 * equipment table when its row is clicked. Equipment arrives per rank and is cached in
 * m_rankEquips. That cache is cleared whenever new rank data comes in. Rank 0's equipment is shown
 * as soon as it arrives, so the table opens on the top player.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The local PVP ranking: the first players with their force and wins. A click on a row shows that
/// player's equipment, which comes per rank (SetLocalPvpRankEquipInfo).
/// </summary>
public class LocalPvpRankUI : UILogicBase<LocalPvpRankUI>
{
    private LocalPvpRankAccessor m_accessor;
    /// <summary>
    /// Keyed by the 0-based rank index, which matches the row indexes set up in InitMenuProc.
    /// </summary>
    private Dictionary<int, UIItem[]> m_rankEquips = new Dictionary<int, UIItem[]>();
    private List<Transform> m_equipRows = new List<Transform>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuLocalPvpRank; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<LocalPvpRankAccessor>();
        GUIGlobalEvent.Instance().OnShowLocalPvpRankData += ShowLocalPvpRankData;
        GUIGlobalEvent.Instance().OnSetLocalPvpRankEquipInfo += SetLocalPvpRankEquipInfo;
        for (int i = 0; i < m_accessor.m_RankRows.Length; i++)
        {
            // Each click handler keeps its own copy of i, so row 2 always asks for rank 2.
            int rank = i;
            UIEventListener.Get(m_accessor.m_RankRows[i].gameObject).onClick = go => ShowEquips(rank);
        }
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnShowLocalPvpRankData -= ShowLocalPvpRankData;
        GUIGlobalEvent.Instance().OnSetLocalPvpRankEquipInfo -= SetLocalPvpRankEquipInfo;
        m_rankEquips.Clear();
        m_equipRows.Clear();
        base.DestroyMenuProc();
    }

    private void ShowLocalPvpRankData(List<LocalPvpRankDataST> rankList)
    {
        m_rankEquips.Clear();
        for (int i = 0; i < m_accessor.m_RankRows.Length; i++)
        {
            UIVisitor row = m_accessor.m_RankRows[i];
            // Rows past the end of the list are blanked. For example, 3 entries and 10 rows leave
            // rows 3 to 9 empty.
            bool has = i < rankList.Count;
            row.labels[0].text = has ? rankList[i].name : string.Empty;
            row.labels[1].text = has ? rankList[i].force.ToString() : string.Empty;
            row.labels[2].text = has ? rankList[i].winTimes.ToString() : string.Empty;
        }
        // The equipment table is emptied until equipment for a rank arrives.
        GUIHelper.FillItemRows(m_accessor.m_EquipTable, m_equipRows, null);
    }

    private void SetLocalPvpRankEquipInfo(int rank, UIItem[] equips, uint guardianType, int wingType)
    {
        m_rankEquips[rank] = equips;
        // Other ranks are only stored; they show up when their row is clicked.
        if (rank == 0)
        {
            ShowEquips(0);
        }
    }

    private void ShowEquips(int rank)
    {
        UIItem[] equips;
        // A rank whose equipment hasn't arrived leaves equips null, which empties the table, just
        // like the reset in ShowLocalPvpRankData.
        m_rankEquips.TryGetValue(rank, out equips);
        GUIHelper.FillItemRows(m_accessor.m_EquipTable, m_equipRows, equips);
    }

    private void CloseBtnOnClick()
    {
        Hide(true);
    }
}
