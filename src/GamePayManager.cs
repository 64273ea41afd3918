using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Recharging: the server's recharge list (one card a row, the card's id its place in the list) and
/// recharge state, the pay screen, and buying a card through the app store. A paid purchase's
/// receipt goes to the server (IAPHelper); the server's success notice ends the purchase and the
/// state is asked for again. An unpaid purchase changes nothing.
/// </summary>
public class GamePayManager
{
    const string PRODUCT_PREFIX = "recharge";

    static GamePayManager ms_instance;

    List<RechargeListItem> m_rechargeList = new List<RechargeListItem>();

    /// <summary>
    /// The transaction of the purchase waiting for the server's success notice.
    /// </summary>
    string m_transactionId = string.Empty;

    /// <summary>
    /// The server's recharge products for the store.
    /// </summary>
    public uint m_ProductInfoList;

    public static GamePayManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new GamePayManager();
        }
        return ms_instance;
    }

    /// <summary>
    /// Asks for the recharge list again; it arrives row by row (updatepaydata).
    /// </summary>
    public void getRechargeList()
    {
        m_rechargeList.Clear();
        NetworkProxy.SendMsg(new CGGetRechargeListReq() { isios = Application.platform == RuntimePlatform.IPhonePlayer }, true, false);
    }

    public void updatepaydata(RechargeListItem item)
    {
        m_rechargeList.Add(item);
    }

    /// <summary>
    /// The card's row, or null when the list has no such card.
    /// </summary>
    public RechargeListItem getRechargeInfo(uint rechargeID)
    {
        return rechargeID < m_rechargeList.Count ? m_rechargeList[(int)rechargeID] : null;
    }

    /// <summary>
    /// Asks for the recharge state and the recharge list (the offers look their cards up in it).
    /// </summary>
    public void GetRechargeSysInfo()
    {
        NetworkProxy.SendMsg(new CGGetRechargeSysInfoReq(), true, false);
        getRechargeList();
    }

    /// <summary>
    /// The recharge state (what was recharged, the first-recharge and month card rewards picked). No
    /// screen of the game's sources shows it.
    /// </summary>
    public void updateRechargeInfo(uint rechargeInfo, uint firstRechargePickFlags, uint monthCardPickFlag)
    {
    }

    /// <summary>
    /// Opens the pay screen with a fresh recharge list.
    /// </summary>
    public void ShowPayUI()
    {
        ComponentSingleton<GamePayUI>.Ins.Show();
        getRechargeList();
    }

    /// <summary>
    /// Buys the card at its price: the server hears of the purchase first, then the store is asked;
    /// a paid purchase's receipt is forwarded to the server.
    /// </summary>
    public void GetPayPackage(int rechargeID, int price)
    {
        if (getRechargeInfo((uint)rechargeID) == null)
        {
            return;
        }
        NetworkProxy.SendMsg(new CGBeforeRechargeNoti() { cardID = (byte)rechargeID }, true, false);
        string orderId = MyPlayerInfo.Instance().RoleID + "_" + rechargeID + "_" + price + "_" + System.DateTime.UtcNow.Ticks;
        AppStoreBilling.Purchase(PRODUCT_PREFIX + rechargeID, orderId, (receipt, transactionId) =>
        {
            m_transactionId = transactionId;
            IAPHelper.Ins.sendAndSaveReceipt(orderId + "<order>" + receipt + "<order>" + transactionId);
        }, reason =>
        {
            Logger.LogWarning("recharge " + rechargeID + " not paid: " + reason);
        });
    }

    /// <summary>
    /// The server credited the purchase: its saved receipt is dropped and the recharge state and list
    /// are asked for again.
    /// </summary>
    public void HandleRechargeSuccessNoti(GCRechargeSuccessInfoNoti msg)
    {
        IAPHelper.Ins.removeReceipt(IAPHelper.Ins.recentOrderId, m_transactionId);
        m_transactionId = string.Empty;
        GetRechargeSysInfo();
    }
}
