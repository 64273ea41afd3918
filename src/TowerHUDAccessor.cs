using UnityEngine;

/// <summary>
/// The widgets of the tower's HUD (TowerHUDUI): before a floor the boosts to buy, the countdown and
/// the enter button; after it the victory with its rewards or the defeat panel.
/// </summary>
public class TowerHUDAccessor : UIAccessorBase
{
    [Header("Before a floor")]
    public Transform m_startRoot;
    public Transform m_TransStartLayout;
    public UITableEX m_startBtnEx;
    public GameObject m_directEnter;
    public UILabel m_timeLabel;
    public Transform m_tranBuy;
    public Transform m_tranBuyRes;
    public UILabel m_lblBuffName;
    public UILabel m_lblBuffDesc;
    public Collider m_BigCollider;

    [Header("After a floor")]
    public Transform m_endRoot;
    public GameObject m_GoEndRootLayout;
    public Transform m_layoutTop;
    public Transform m_rotaionLight;
    public UISprite m_wingWord;
    public UISprite m_wingWord2;
    public UILabel m_winTipMsg;
    public UITableEX m_itemEx;
    public Transform m_ShowPanel;
    public Transform m_top;
    public Transform m_buttonRoot;
    public Transform m_exitBtn;
    public Transform m_nextBtn;
    public Transform m_failRoot;
    public Transform m_tranMiddleBg;
}
