using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The strengthen screen: the bag's equipment on the left (the one chosen is worked on) and a page
/// per work: strengthen, inlay gems into the chosen equipment's slots, synthesise gems, reforge.
/// </summary>
public class StrengthenUI : UILogicBase<StrengthenUI>
{
    private const int PAGE_STRENGTHEN = 0;
    private const int PAGE_INLAY = 1;
    private const int PAGE_SYNTHESIS = 2;
    private const int PAGE_REFORGE = 3;

    private StrengthenAccessor m_accessor;
    private List<StrengthenEquipmentController.StrengthenEquipmentItem> m_cells = new List<StrengthenEquipmentController.StrengthenEquipmentItem>();
    private StrengthenGemHandler m_gemHandler;
    private int m_page;
    private ulong m_lastReforgeItemUID;

    /// <summary>
    /// The equipment chosen on the left.
    /// </summary>
    public UIItem CurSelectionItem_Left { get; private set; }

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuStrengthen; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<StrengthenAccessor>();
        m_gemHandler = new StrengthenGemHandler();
        m_gemHandler.Set(m_accessor.m_GemSlots.Length, m_accessor.m_GemSlots.Length);
        for (int i = 0; i < m_accessor.m_GemSlots.Length; i++)
        {
            m_gemHandler.AddItemSlot(i, m_accessor.m_GemSlots[i]);
        }
        List<UIItem> equips = BagManager.Instance().getAllBagEquipList();
        for (int i = 0; i < equips.Count; i++)
        {
            StrengthenEquipmentController.StrengthenEquipmentItem cell = m_accessor.m_EquipController.AddEquipCell(i, OnEquipClick);
            cell.AddItemToCell(equips[i], m_accessor.m_ShowRoot);
            m_cells.Add(cell);
        }
        Select(m_cells.Count > 0 ? m_cells[0] : null);
        ShowPage(PAGE_STRENGTHEN);
    }

    protected override void DestroyMenuProc()
    {
        m_cells.Clear();
        m_gemHandler = null;
        CurSelectionItem_Left = null;
        base.DestroyMenuProc();
    }

    private void ShowPage(int page)
    {
        m_page = page;
        for (int i = 0; i < m_accessor.m_Pages.Length; i++)
        {
            GUIHelper.ShowActive(m_accessor.m_Pages[i], i == page);
        }
    }

    private void OnEquipClick(GameObject go)
    {
        Select(m_cells[go.GetComponent<UIVisitor>().Index]);
    }

    /// <summary>
    /// Equipment chosen on the reforge page is remembered as the last reforged.
    /// </summary>
    private void Select(StrengthenEquipmentController.StrengthenEquipmentItem cell)
    {
        foreach (StrengthenEquipmentController.StrengthenEquipmentItem other in m_cells)
        {
            other.SetHighlight(other == cell, m_accessor.m_EquipController.m_hightLight);
        }
        CurSelectionItem_Left = cell != null ? cell.mItem : null;
        if (cell != null && m_page == PAGE_REFORGE)
        {
            m_lastReforgeItemUID = cell.itemUID;
        }
    }

    public void OpenGemSynthesis()
    {
        ShowPage(PAGE_SYNTHESIS);
    }

    /// <summary>
    /// Goes back to the reforge page on the equipment last reforged.
    /// </summary>
    public void RevertLastReforgItem()
    {
        ShowPage(PAGE_REFORGE);
        foreach (StrengthenEquipmentController.StrengthenEquipmentItem cell in m_cells)
        {
            if (cell.itemUID == m_lastReforgeItemUID)
            {
                Select(cell);
                return;
            }
        }
    }

    /// <summary>
    /// Puts the gem into the chosen equipment's slot that fits it, on the inlay page.
    /// </summary>
    public void QuickInlay(UIItem gem)
    {
        ShowPage(PAGE_INLAY);
        StrengthenGemSlot slot = m_gemHandler.GetFitGemSlot(gem, CurSelectionItem_Left);
        if (slot != null)
        {
            m_gemHandler.Replace(slot.m_slotIndex, gem);
        }
    }

    /// <summary>
    /// The first green equipment's cell, for the guide.
    /// </summary>
    public Transform GetGreenEquipment()
    {
        foreach (StrengthenEquipmentController.StrengthenEquipmentItem cell in m_cells)
        {
            if (cell.mItem != null && (E_UI_ITEMS_QUALITY)cell.mItem.Cfg.quality == E_UI_ITEMS_QUALITY.Green)
            {
                return cell.visitor.mTrans;
            }
        }
        return null;
    }

    /// <summary>
    /// The first empty gem slot of the chosen equipment, for the guide.
    /// </summary>
    public GameObject GetValidGemSlot()
    {
        for (int i = 0; i < m_accessor.m_GemSlots.Length; i++)
        {
            if (m_gemHandler.GetItem(i) == null)
            {
                return m_accessor.m_GemSlots[i].gameObject;
            }
        }
        return null;
    }

    private void StrengthenPageBtnOnClick()
    {
        ShowPage(PAGE_STRENGTHEN);
    }

    private void InlayPageBtnOnClick()
    {
        ShowPage(PAGE_INLAY);
    }

    private void SynthesisPageBtnOnClick()
    {
        ShowPage(PAGE_SYNTHESIS);
    }

    private void ReforgePageBtnOnClick()
    {
        ShowPage(PAGE_REFORGE);
    }
}
