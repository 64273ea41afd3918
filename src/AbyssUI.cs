using System;
using UnityEngine;

/// <summary>
/// The abyss screen: the day's levels with their bosses and chests. The city fills it
/// (InitAbyssLevelData, InitAbyssRefreshCount) and handles its requests (RequestAbyss*).
/// </summary>
public class AbyssUI : UILogicBase<AbyssUI>
{
    private AbyssAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuAbyss; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<AbyssAccessor>();
        EnableBigCollider(false);
        GUIGlobalEvent.Instance().OnInitAbyssLevelData += InitAbyssLevelData;
        GUIGlobalEvent.Instance().OnInitAbyssRefreshCount += InitAbyssRefreshCount;
        GlobalEvent.Instance().OnRefreshAbyssLevelRes += HandleOnRefreshAbyssLevelRes;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnInitAbyssLevelData -= InitAbyssLevelData;
        GUIGlobalEvent.Instance().OnInitAbyssRefreshCount -= InitAbyssRefreshCount;
        GlobalEvent.Instance().OnRefreshAbyssLevelRes -= HandleOnRefreshAbyssLevelRes;
        base.DestroyMenuProc();
    }

    /// <summary>
    /// While on, the big collider takes every click, so nothing can be asked twice during a refresh.
    /// </summary>
    public void EnableBigCollider(bool enable)
    {
        GUIHelper.ShowActive(m_accessor.m_BigCollider.transform, enable);
    }

    /// <summary>
    /// levelDatas[0] is unused: the levels are numbered from 1.
    /// </summary>
    private void InitAbyssLevelData(AbyssLevelData[] levelDatas)
    {
        EnableBigCollider(false);
        for (int i = 1; i < levelDatas.Length && i < m_accessor.m_LevelNameLabels.Length; i++)
        {
            AbyssLevelData data = levelDatas[i];
            m_accessor.m_LevelNameLabels[i].text = data.Name;
            m_accessor.m_BossForceLabels[i].text = data.BossForce.ToString();
            GUIHelper.ShowActive(m_accessor.m_LockMarks[i].transform, !data.IsPassed && i != AbyssLevelManager.Instance().CurrentLevelIndex);
            GUIHelper.ShowActive(m_accessor.m_Chests[i].transform, data.IsPassed && !data.IsChestOpen);
        }
    }

    /// <summary>
    /// A refresh the server took frees the screen; a refused one is freed by its message handler.
    /// </summary>
    private void HandleOnRefreshAbyssLevelRes()
    {
        EnableBigCollider(false);
    }

    private void InitAbyssRefreshCount(uint refreshLevelNum)
    {
        m_accessor.m_RefreshCountLabel.text = refreshLevelNum.ToString();
    }

    private void CloseBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestAbyssCloseUI();
    }

    private void EnterBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestAbyssEnterLevel(AbyssLevelManager.Instance().CurrentLevelIndex, false);
    }

    private void EnterWithBuffBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestAbyssEnterLevel(AbyssLevelManager.Instance().CurrentLevelIndex, true);
    }

    private void RefreshBtnOnClick()
    {
        EnableBigCollider(true);
        GUIGlobalEventHandler.Instance().RequestAbyssRefresh();
    }

    private void WipeOutBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestAbyssWipeOutLevel();
    }

    private void ChestOnClick(GameObject go)
    {
        int index = Array.IndexOf(m_accessor.m_Chests, go);
        if (index > 0)
        {
            GUIGlobalEventHandler.Instance().RequestAbyssGetReward(index);
        }
    }
}
