using UnityEngine;

/// <summary>
/// The union screen's donation page: the three donation tiers and their buttons, and the union's
/// money and the player's contribution.
/// </summary>
public class UnionDonateCom : MonoBehaviour
{
    public UIVisitor m_donate_low_visitor;
    public UIVisitor m_donate_middle_visitor;
    public UIVisitor m_donate_high_visitor;
    public UIButton[] m_btnDonate;
    public UILabel m_donate_UnionMoney;
    public UILabel m_donate_myContribution;
    /// <summary>
    /// The red tip of the shop's tab.
    /// </summary>
    public UISprite m_shopTip;
}
