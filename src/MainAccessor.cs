using UnityEngine;

/// <summary>
/// The widgets of the city's main screen: the hero bar (name, level, force, VIP, action points,
/// exp), the mission panel with its arrow and reward tip, and the entries that come and go (quick
/// entries, qualifying, buy limit, world boss, NPC talk) with their timers and red tips.
/// </summary>
public class MainAccessor : UIAccessorBase
{
    public UILabel m_NameLabel;
    public UILabel m_LevelLabel;
    public UILabel m_FightForceLabel;
    public UILabel m_VipLabel;
    public UILabel m_ActionPointLabel;
    public UILabel m_ActionPointTimeLabel;
    public UISlider m_ExpSlider;

    public UILabel m_MissionLabel;
    public UISprite m_MissionNpcSprite;
    public Transform m_MissionArrow;
    public GameObject m_MissionAwardBtn;
    public Transform m_MissionRewardTip;
    public UITableEX m_MissionRewardTable;

    public Transform m_UnionBossQuickBtn;
    public UILabel m_UnionBossQuickTimeLabel;
    public Transform m_UnionFightQuickBtn;
    public UILabel m_UnionFightQuickTimeLabel;
    public Transform m_QualifyBtn;
    public Transform m_BuyLimitBtn;
    public Transform m_WorldBossBtn;
    public UILabel m_WorldBossTimeLabel;
    public Transform m_NPCBtn;
    public Transform m_RoutineTaskRedTip;
    public Transform m_PopupRedTip;
}
