using UnityEngine;

/// <summary>
/// The victory screen's view: the banner with its light and stars, the PVE rows (time, max hit, coin,
/// exp) and drops, and the sections of the other results (boss, qualify, 1v1 and local PVP, pet,
/// Devil Square), with the hint that the rewards can be taken.
/// </summary>
public class LevelClearingAccessor : UIAccessorBase
{
    // The banner.
    public Transform m_Up_Root_Trans;
    public UISprite m_Up_BG_Sprite;
    public Transform m_Up_light_Root;
    public Transform m_Up_Light_Trans;
    public UISprite m_Victory_Sprite;
    public UISprite m_victorySprite_Frame;
    public TweenScale m_rootTS;
    public Transform m_whiteFading;
    public Transform m_lightFrame;
    public Transform m_StarRoot_Trans;
    public Transform m_animRoot;
    public Transform m_downRoot;
    public GameObject m_hit_Hint_Root;

    // PVE.
    public GameObject m_clearedTime_root;
    public UILabel m_clearedTimeLabel;
    public GameObject m_maxHit_root;
    public UILabel m_maxHit_Label;
    public GameObject m_rewardsCOINRoot;
    public UILabel m_rewards_coin_label;
    public GameObject m_rewardsEXPRoot;
    public UILabel m_rewards_exp_label;
    public Transform m_boxRoot;
    public UITableEX m_dropitemEX;

    // Boss.
    public Transform m_bossRoot;
    public UILabel m_boss_rank;
    public Transform m_boss_dpsRoot;
    public UILabel m_boss_dpsReward;
    public Transform m_boss_dpsExpRoot;
    public UILabel m_boss_dpsExp;
    public Transform m_boss_comtributionRoot;
    public UILabel m_boss_comtribution;
    public Transform m_boss_rankRoot;
    public UILabel m_boss_rankReward;
    public Transform m_boss_lastHitRoot;
    public UILabel m_boss_lastHit;
    public Transform m_boss_rankEquipRoot;
    public Transform m_boss_rankGoldRoot;
    public UISprite m_boss_itemIcon;
    public UISprite m_boss_itemBG;
    public UILabel m_boss_itemlevel;
    public UILabel m_boss_itemCount;
    public Transform m_boss_answerReward;
    public UISprite m_boss_answerRewardIcon;
    public UISprite m_boss_answerRewardBg;
    public UILabel m_boss_answerCountLabel;

    // Qualify.
    public Transform m_qualifyRoot;
    public UILabel m_q_coin;
    public UILabel m_q_honor;

    // 1v1 and local PVP.
    public Transform m_1v1_Root;
    public Transform m_medalRoot;
    public UILabel m_medalLabel;
    public Transform m_intergralRoot;
    public UILabel m_intergralLabel;
    public UITableEX m_localPvpItemEx;

    // Pet.
    public Transform m_petRoot;
    public UITableEX m_petAwardEx;
    public GameObject m_petCount;

    // Devil Square.
    public Transform m_devilSquareRoot;
    public UILabel m_devil_Title;
    public Transform m_devilS_rewardPro;
}
