using UnityEngine;

/// <summary>
/// The store's payment screen (MyCard); it keeps the back key while it shows. It lists the server's
/// recharge cards (their crystals and price) as the list arrives; a card is bought at its price.
/// </summary>
public class GamePayUI : UILogicBase<GamePayUI>
{
    private UITableEX m_cards;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuGamePay; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_cards = uiCtrlObj.GetComponentInChildren<UITableEX>();
        GlobalEvent.Instance().OnOnRechargeListUpdate += RefreshCards;
    }

    protected override void DestroyMenuProc()
    {
        GlobalEvent.Instance().OnOnRechargeListUpdate -= RefreshCards;
        base.DestroyMenuProc();
    }

    /// <summary>
    /// One row a card, in the list's order (a card's place is its id).
    /// </summary>
    private void RefreshCards()
    {
        foreach (UIVisitor old in m_cards.GetComponentsInChildren<UIVisitor>())
        {
            m_cards.Remove(old.transform);
        }
        RechargeListItem card;
        for (int i = 0; (card = GamePayManager.Instance().getRechargeInfo((uint)i)) != null; i++)
        {
            UIVisitor row = m_cards.Add(string.Empty).GetComponent<UIVisitor>();
            row.Index = i;
            row.labels[0].text = card.getCrystal.ToString();
            row.labels[1].text = card.needMoney.ToString();
            UIEventListener.Get(row.gameObject).onClick = CardOnClick;
        }
    }

    private void CardOnClick(GameObject go)
    {
        int id = go.GetComponent<UIVisitor>().Index;
        GamePayManager.Instance().GetPayPackage(id, (int)GamePayManager.Instance().getRechargeInfo((uint)id).needMoney);
    }

    private void CloseBtnOnClick()
    {
        Hide(true);
    }
}
