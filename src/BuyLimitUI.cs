/*
 * Shows the limited-time offer pushed through OnRefreshBuyLimitData and sends the two buy
 * requests. It subscribes on menu init and unsubscribes on destroy, so Refresh runs only while the
 * menu exists.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The limited-time offer: its items, its discount and its two prices; the player buys it with money
/// (a recharge) or with blue crystal.
/// </summary>
public class BuyLimitUI : UILogicBase<BuyLimitUI>
{
    BuyLimitAccessor m_accessor;
    /// <summary>
    /// Row transforms that GUIHelper.FillItemRows reuses between refreshes. They are cleared when
    /// the menu is destroyed.
    /// </summary>
    List<Transform> m_rows = new List<Transform>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuBuyLimit; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<BuyLimitAccessor>();
        GUIGlobalEvent.Instance().OnRefreshBuyLimitData += Refresh;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnRefreshBuyLimitData -= Refresh;
        m_rows.Clear();
        base.DestroyMenuProc();
    }

    void Refresh(UIItem[] items, int percent, int price, uint unitType, uint needBlueCrystal)
    {
        GUIHelper.FillItemRows(m_accessor.m_items, m_rows, items);
        // The discount is shown as a whole number with a percent sign, so 30 becomes 30%.
        m_accessor.m_percent.text = percent + "%";
        m_accessor.m_price.text = price.ToString();
        m_accessor.m_blueCrystal.text = needBlueCrystal.ToString();
    }

    void BuyRMBBtnOnClick()
    {
        // Only sends the request; nothing on this screen changes in this handler.
        GUIGlobalEventHandler.Instance().BuyLimitUseRMBReq();
    }

    void BuyCrystalBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().BuyLimitUseBlueCrystalReq();
    }

    void CloseBtnOnClick()
    {
        Hide(true);
    }
}
