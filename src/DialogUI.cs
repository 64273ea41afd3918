using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The NPC conversation panel. The task handler feeds it one section at a time
/// (RefreshDialogInfo) and, at the end of a hand-in, the task rewards (RefreshDialogRewardItems).
/// A click asks for the next section; the award button hands the task in and ends the talk.
/// </summary>
public class DialogUI : UILogicBase<DialogUI>
{
    private DialogAccessor m_accessor;
    private List<Transform> m_itemRows = new List<Transform>();
    private Action m_getRewardCallback;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuDialog; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<DialogAccessor>();
        GUIGlobalEvent.Instance().OnRefreshDialogInfo += RefreshDialogInfo;
        GUIGlobalEvent.Instance().OnRefreshDialogRewardItems += RefreshDialogRewardItems;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnRefreshDialogInfo -= RefreshDialogInfo;
        GUIGlobalEvent.Instance().OnRefreshDialogRewardItems -= RefreshDialogRewardItems;
        m_itemRows.Clear();
        m_getRewardCallback = null;
        base.DestroyMenuProc();
    }

    /// <summary>
    /// A new section takes down the rewards of the last one.
    /// </summary>
    private void RefreshDialogInfo(DialogSection ds, bool bIsLastSection, float fWaitTime, int iPerChar, bool bWriterEffect)
    {
        m_accessor.m_npcNameLabel.text = ds.Name;
        m_accessor.m_npc.spriteName = ds.Icon;
        m_accessor.m_dialogLabel.text = ds.Content;
        m_getRewardCallback = null;
        GUIHelper.ShowActive(m_accessor.m_ItemShowRoot, false);
        GUIHelper.ShowActive(m_accessor.m_btnTrans, false);
    }

    private void RefreshDialogRewardItems(UIItem[] rewardItems, Action getRewardCallback)
    {
        m_getRewardCallback = getRewardCallback;
        GUIHelper.ShowActive(m_accessor.m_ItemShowRoot, true);
        GUIHelper.ShowActive(m_accessor.m_btnTrans, true);
        GUIHelper.FillItemRows(m_accessor.m_itemEX, m_itemRows, rewardItems);
    }

    private void NextBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestNextDialog();
    }

    /// <summary>
    /// Hands the task in, then ends the talk through the handler's callback.
    /// </summary>
    private void AwardBtnOnClick()
    {
        Action callback = m_getRewardCallback;
        m_getRewardCallback = null;
        GUIGlobalEventHandler.Instance().RequestAwardDialog();
        if (callback != null)
        {
            callback();
        }
    }

    private void SkipBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().ClickDialogSkip();
    }

    private void CloseBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestExitDialog();
    }
}
