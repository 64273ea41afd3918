using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The mining screen: the mines the player has opened, what they have gathered (gold, exp and items
/// in the basket, and what fell on the floor beyond it) and the buff's time left. Start sets the
/// mines to work; stop takes what the basket holds.
/// </summary>
public class ScoopMineUI : UILogicBase<ScoopMineUI>
{
    private ScoopMineAccessor m_accessor;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuScoopMine; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<ScoopMineAccessor>();
        GUIGlobalEvent.Instance().OnRefreshMineUIInfo += RefreshMineUIInfo;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnRefreshMineUIInfo -= RefreshMineUIInfo;
        base.DestroyMenuProc();
    }

    private void RefreshMineUIInfo(CurMineStatus status, int creMineNum, int gold, int exp, int floorGold, int floorExp, Dictionary<int, int> inBagRewar, Dictionary<int, int> onFloorRewar, int startTime, int buffLeftTime)
    {
        bool scooping = status == CurMineStatus.Scooping_Mine;
        GUIHelper.ShowActive(m_accessor.m_StartBtn, !scooping);
        GUIHelper.ShowActive(m_accessor.m_StopBtn, scooping);
        m_accessor.m_MineNumLabel.text = creMineNum.ToString();
        m_accessor.m_GoldLabel.text = gold.ToString();
        m_accessor.m_ExpLabel.text = exp.ToString();
        m_accessor.m_FloorGoldLabel.text = floorGold.ToString();
        m_accessor.m_FloorExpLabel.text = floorExp.ToString();
        m_accessor.m_ItemsLabel.text = ItemsText(inBagRewar);
        m_accessor.m_FloorItemsLabel.text = ItemsText(onFloorRewar);
        TimeCoolDown.Begin(m_accessor.m_BuffTimeLabel.gameObject, buffLeftTime).mTimeType = TimeCoolDown.TimeType.FormatTimeSpanHMS;
    }

    /// <summary>
    /// One "name xN" line per item ID.
    /// </summary>
    private static string ItemsText(Dictionary<int, int> items)
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, int> pair in items)
        {
            sb.Append(GUIHelper.ItemCountText((uint)pair.Key, pair.Value)).Append('\n');
        }
        return sb.ToString();
    }

    private void StartBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().StartScoopMine();
    }

    private void StopBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().StopScoopMine(false, 0);
    }

    private void BuffBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().UsePandaBuff();
    }

    private void CloseBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().QuitMineUI();
    }
}
