/// <summary>
/// The widgets of the VIP screen: the player's level and top-up progress, the level page with its
/// two rewards (a mark when claimed), and the reward detail view.
/// </summary>
public class VipAccessor : UIAccessorBase
{
    public UILabel m_level;
    public UILabel m_nextLevel;
    public UILabel m_chargeText;
    public UIProgressBar m_chargeBar;
    public UILabel m_pageLevel;
    public UnityEngine.GameObject m_packageGot;
    public UnityEngine.GameObject m_dailyGot;
    public UnityEngine.GameObject m_secondView;
    public UILabel m_rewardText;
    public UILabel m_price;
    public UIButton m_getBtn;
}
