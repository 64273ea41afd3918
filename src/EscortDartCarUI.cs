/*
 * Drives the escort screen from results pushed through GUIGlobalEvent. InitMenuProc subscribes the
 * five result handlers, binds the buttons and then requests the player's own escort info, and
 * DestroyMenuProc removes the same handlers. The picked cart ID is kept in m_currentEscortId, with
 * 0 meaning none, and the cancel and start buttons send it. For plundering, the first cart of the
 * plunder list becomes the target and its info is requested. The escort ID that comes back is sent
 * with the target's role ID when looting starts.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The escort screen: the escorts, crystal escorts and plunders left; a cart to pick (at random or
/// for crystal) and send off; and the carts of other players that can be plundered. Leaving it
/// goes back to the main screen.
/// </summary>
public class EscortDartCarUI : UILogicBase<EscortDartCarUI>
{
    private EscortAccessor m_accessor;
    /// <summary>
    /// 0 when no cart is picked. SelectEscortRst sets it and CancelSelectEscortRst resets it.
    /// </summary>
    private uint m_currentEscortId;
    private CanBePlunderEscort m_plunderTarget;
    /// <summary>
    /// The escort ID from the last plunder info result. StartLoot sends it with the target's role
    /// ID.
    /// </summary>
    private uint m_plunderEscortId;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuEscortUI; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<EscortAccessor>();
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnGetSelfEscortInfoRst += GetSelfEscortInfoRst;
        ge.OnSelectEscortRst += SelectEscortRst;
        ge.OnCancelSelectEscortRst += CancelSelectEscortRst;
        ge.OnGetCanBePlunderListRst += GetCanBePlunderListRst;
        ge.OnGetPlunderEscortInfoRst += GetPlunderEscortInfoRst;
        // false asks for the escort screen to close, through the same event ActivityUI raises with
        // true.
        UIEventListener.Get(m_accessor.m_exitEscortUIbtn).onClick = go => GlobalEvent.Instance().OpenEscortDartCarUI(false);
        // Both pick buttons send the same request, with the flag true for a crystal pick.
        UIEventListener.Get(m_accessor.m_Randembtn).onClick = go => GUIGlobalEventHandler.Instance().RequestSelectEscort(false);
        UIEventListener.Get(m_accessor.m_CrystalEscortbtn).onClick = go => GUIGlobalEventHandler.Instance().RequestSelectEscort(true);
        UIEventListener.Get(m_accessor.m_Cancelbtn).onClick = go => GUIGlobalEventHandler.Instance().RequestCancelSelectEscort(m_currentEscortId);
        UIEventListener.Get(m_accessor.m_startEscortUIbtn).onClick = go => StartEscort(false);
        UIEventListener.Get(m_accessor.m_startCrystalEscortbtn).onClick = go => StartEscort(true);
        UIEventListener.Get(m_accessor.m_ChangeListbtn).onClick = go => GUIGlobalEventHandler.Instance().RequestsetCanBePlunderList();
        UIEventListener.Get(m_accessor.m_StartLootBtn).onClick = go => StartLoot();
        GUIGlobalEventHandler.Instance().RequestSelfEscortInfo();
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnGetSelfEscortInfoRst -= GetSelfEscortInfoRst;
        ge.OnSelectEscortRst -= SelectEscortRst;
        ge.OnCancelSelectEscortRst -= CancelSelectEscortRst;
        ge.OnGetCanBePlunderListRst -= GetCanBePlunderListRst;
        ge.OnGetPlunderEscortInfoRst -= GetPlunderEscortInfoRst;
        m_plunderTarget = null;
        base.DestroyMenuProc();
    }

    private void StartEscort(bool crystalEscort)
    {
        // true marks an escort rather than a plunder. It sends the player's own role ID and the
        // picked cart, which is 0 if none is picked.
        GUIGlobalEventHandler.Instance().RequestStartEscortOrPlunder(true, MyPlayerInfo.Instance().RoleID, m_currentEscortId, crystalEscort);
    }

    /// <summary>
    /// A current escort ID of 0 means no cart is picked yet.
    /// </summary>
    private void GetSelfEscortInfoRst(uint currentEscortId, int currentProgress, int currentEscortCount, int allEscortCount,
        int currentCrystalCount, int allCrystalCount, int currentPlunderCount, int allPlunderCount, bool progressRewardPickedInfos, uint progressRewardId)
    {
        m_accessor.m_EscorTimesLabel.text = currentEscortCount + "/" + allEscortCount;
        m_accessor.m_crystalescortTimesLabel.text = currentCrystalCount + "/" + allCrystalCount;
        m_accessor.m_plundercountLabel.text = currentPlunderCount + "/" + allPlunderCount;
        // Reuses the select and cancel handlers, so the panels and m_currentEscortId are set the
        // same way as after a pick or a cancel.
        if (currentEscortId != 0)
        {
            SelectEscortRst(currentEscortId);
        }
        else
        {
            CancelSelectEscortRst();
        }
    }

    private void SelectEscortRst(uint escortId)
    {
        m_currentEscortId = escortId;
        m_accessor.m_CurrentEscortTypeLabel.text = escortId.ToString();
        m_accessor.m_HaveEscortRoot.SetActive(true);
        m_accessor.m_NoEscortRoot.SetActive(false);
    }

    private void CancelSelectEscortRst()
    {
        m_currentEscortId = 0;
        m_accessor.m_HaveEscortRoot.SetActive(false);
        m_accessor.m_NoEscortRoot.SetActive(true);
    }

    /// <summary>
    /// The list opens on its first cart; its info is asked for the loot panel.
    /// </summary>
    private void GetCanBePlunderListRst(Dictionary<ulong, CanBePlunderEscort> canBePlunderList)
    {
        m_plunderTarget = null;
        // The loop breaks after the first cart the enumeration yields. An empty list leaves the
        // target null and hides the loot panel.
        foreach (CanBePlunderEscort escort in canBePlunderList.Values)
        {
            m_plunderTarget = escort;
            GUIGlobalEventHandler.Instance().RequestsetPlunderEscortInfo(escort.roleId, escort.roleName);
            break;
        }
        m_accessor.m_LootPanel.SetActive(m_plunderTarget != null);
    }

    private void GetPlunderEscortInfoRst(GCGetPlunderEscortInfoRst data)
    {
        m_plunderEscortId = data.escortId;
        // Only the current target's name is shown, or blank when the list was empty.
        m_accessor.m_LootInfo.labels[0].text = m_plunderTarget != null ? m_plunderTarget.roleName : string.Empty;
    }

    private void StartLoot()
    {
        // Without a target the click does nothing.
        if (m_plunderTarget != null)
        {
            GUIGlobalEventHandler.Instance().RequestStartEscortOrPlunder(false, m_plunderTarget.roleId, m_plunderEscortId, false);
        }
    }
}
