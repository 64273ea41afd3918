using UnityEngine;

/// <summary>
/// The widgets of the union screen's view (UnionUI): the tab buttons, the union's info and members,
/// the management sub-menu, the boss page and the shared resource bar. The other pages are loaded
/// as components (UnionCreateCom, UnionShopCom, UnionManorCom, ...).
/// </summary>
public class UnionAccessor : UIAccessorBase
{
    public Transform m_totalBG;
    public Transform m_helpButtonRoot;
    public UITableEX m_buttonEX;
    public Transform m_MainPaper;
    public UIVisitor m_botResVi;
    public UILabel m_warnLable;
    public UISprite m_unionApplyRedTip;

    [Header("Union info and members")]
    public Transform m_root_unionInfo;
    public UIVisitor m_union_info;
    public Transform m_membertrans;
    public UITableEX m_union_memberEX;

    [Header("Management")]
    public Transform m_root_secondMenu;
    public Transform m_root_secondButtons;
    public UITableEX m_secondButtonEX;
    public Transform m_btnOffsetRoot;
    public UISprite m_secondBG1;
    public UISprite m_secondBG2;
    public Transform m_secondBottomRoot;
    public Transform m_root_secondFixDeclaration;
    public UIInput m_union_fixDec_input;
    public UILabel m_union_fixDec_strCount;
    public Transform m_root_secondUnionTransfer;
    public UITableEX m_union_TransferEX;
    public Transform m_root_secondUnionFired;
    public UITableEX m_firedEx;
    public Transform m_root_markElite;
    public UITableEX m_markEliteEX;

    [Header("Boss")]
    public Transform m_root_boss;
    /// <summary>
    /// Where the boss list (UnionBosses) goes, within the boss page.
    /// </summary>
    public Transform m_boss_root;
    public Transform m_boss_fightRoot;
    public UILabel m_boss_fight_Name;
    public UISprite m_fight_Pic;
    public GameObject m_boss_fight_remainTime;
    public Transform m_fight_animRoot;
    public Transform m_boss_buff;
    public UIVisitor m_boss_BuffUp;
    public UIVisitor m_boss_BuffDown;
    public UIToggle m_boss_UpbuffToggle;
    public UIToggle m_boss_DownbuffToggle;
}
