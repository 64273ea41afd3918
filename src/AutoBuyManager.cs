using System;

/// <summary>
/// Buying a missing item from the mall on the spot: the player confirms the price, the mall buys it
/// (an automatic purchase) and, once the server delivered it, the action that needed the item runs
/// again. Crystal costs are paid with red crystal first, then blue.
/// </summary>
public class AutoBuyManager
{
    /// <summary>
    /// The message shown when the item has no mall entry.
    /// </summary>
    const int CANNOT_BUY_STR = 1050097;

    static AutoBuyManager ms_instance;

    bool m_waitingGoods;
    Action m_onBought;

    AutoBuyManager()
    {
        GlobalEvent.Instance().OnBuyMallGoodsRst += HandleOnBuyMallGoodsRst;
    }

    public static AutoBuyManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new AutoBuyManager();
        }
        return ms_instance;
    }

    /// <summary>
    /// An automatic purchase is on its way; the item it brings into the bag is not announced.
    /// </summary>
    public bool IsWaitingGoods
    {
        get { return m_waitingGoods; }
    }

    /// <summary>
    /// Offers to buy count of the item (message tipStrId, given the count and the price); on OK the
    /// purchase is sent, or the top-up offered when crystals fall short. onBought runs once the
    /// goods arrived. The last argument is not read.
    /// </summary>
    public void autoBuyOne(int tipStrId, int count, int itemId, Action onBought, int reserve = 0)
    {
        ItemMallConfig cfg = ItemMallConfigManager.Instance().GetItemCfgListByBuyTypeForAutoBuy(itemId);
        if (cfg == null)
        {
            ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, GUIHelper.ParseStringTable(CANNOT_BUY_STR));
            return;
        }
        uint cost = (uint)(cfg.UnitPrice * count);
        uint[] split = RedBlueCostUseGeneralCrystal(cost);
        Helper.ShowOpMsgWithOkAndCancel(tipStrId, () =>
        {
            if (MyPlayerInfo.Instance().MyAssetProperty.totalCrystal < cost)
            {
                gotoCharge();
                return;
            }
            m_waitingGoods = true;
            m_onBought = onBought;
            NetworkProxy.SendMsg(new CGMobileBuyMallGoodsReq() { goodsId = (uint)cfg.Index, goodsCount = (uint)count, autoBuyGoods = true }, true, false);
        }, null, count, GUIHelper.GetRedBlueGemText(split[0], split[1]));
    }

    void HandleOnBuyMallGoodsRst(bool autoUse, int result, uint goodId, uint goodCount)
    {
        if (!autoUse || !m_waitingGoods)
        {
            return;
        }
        m_waitingGoods = false;
        Action onBought = m_onBought;
        m_onBought = null;
        if ((EBuyMallGoodsResponseCode)result == EBuyMallGoodsResponseCode.E_BMGRC_SUCCESS && onBought != null)
        {
            onBought();
        }
    }

    /// <summary>
    /// The player has too few crystals: the top-up screen opens.
    /// </summary>
    public void gotoCharge()
    {
        GamePayManager.Instance().ShowPayUI();
    }

    /// <summary>
    /// When the player's crystals fall short of the cost, leads to the top-up if goCharge is set.
    /// </summary>
    public void ChargeCostTipByTotalCrystal(uint cost, bool goCharge)
    {
        if (goCharge && MyPlayerInfo.Instance().MyAssetProperty.totalCrystal < cost)
        {
            gotoCharge();
        }
    }

    /// <summary>
    /// Splits a crystal cost into the red crystal spent (all the player has, up to the cost) and the
    /// blue crystal that pays the rest: { red, blue }.
    /// </summary>
    public uint[] RedBlueCostUseGeneralCrystal(uint cost)
    {
        uint red = Math.Min(cost, MyPlayerInfo.Instance().MyAssetProperty.red_crystal);
        return new uint[] { red, cost - red };
    }
}
