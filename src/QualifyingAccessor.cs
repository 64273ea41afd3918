/*
 * Holds references to the arena screen's widgets, grouped under inspector headers, so the screen's
 * logic can reach them without searching the scene. It has no code of its own. Every field is
 * public, so Unity serializes it and it is filled in the inspector. A field left unset there stays
 * null.
 */
using UnityEngine;

/// <summary>
/// The widgets of the arena screen's view (QualifyingUI): the ladder, the player's own info, the
/// prayer, the challenge count button, the rank and record lists and the rewards.
/// </summary>
public class QualifyingAccessor : UIAccessorBase
{
    /// <summary>
    /// Header only labels a group in the Unity inspector and changes nothing at run time, so fields
    /// can be regrouped without effect on behaviour.
    /// </summary>
    [Header("Ladder")]
    public Transform scollPanel;
    public GameObject m_challengeEX;
    public GameObject qualifyVisitorsgo;
    public GameObject m_shitouBG;
    public Transform m_helpButtonRoot;

    [Header("My info")]
    public UISprite m_myIcon;
    public UILabel m_myName;
    public UILabel m_myForce;
    public UILabel m_myRank;
    public UILabel m_honorLabel;
    public UILabel m_WorshipText;
    public UILabel m_coin;
    public UILabel m_red;
    public UILabel m_blue;

    [Header("Prayer")]
    public UILabel m_pray_costlabel;
    public Transform m_pray_BuffRoot;
    public UILabel m_myPrayBuff;
    public UILabel m_myPrayBuffInfo;
    public UILabel m_myPrayBuffInfoExPlain;
    public UISprite m_myPrayBuffBg;
    public UISprite m_pray_Icon;
    public UISprite m_pray_CDCover;
    public UILabel buffCountLabel;
    public Transform m_prayVfxRoot;

    [Header("Challenges")]
    public UILabel m_remainCount;
    public UILabel m_buyCount;
    public GameObject m_RevertBtn;
    public UILabel m_btnLabel;
    public UILabel m_resetCost;
    public UISprite costSprite;
    public GameObject m_againTime;
    public Transform m_againTimeTransform;
    public UILabel m_againTimeTransformText;
    public Transform m_blueCrystalTransform;

    [Header("Rewards")]
    public Transform m_box_btnRoot;
    public Transform m_box_cdRoot;
    public UILabel m_nextReward;
    public UILabel RewardCoinLabel;
    public UILabel RewardHonorLabel;
    public UILabel RewardNextCoinLabel;
    public UILabel RewardNextHonorLabel;

    [Header("Rank and record")]
    public Transform m_root_SecondMenu;
    public Transform m_root_Rank;
    public Transform m_root_Record;
    public UITableEX m_rankEX;
    public UITableEX m_recordEX;
    public Transform m_rankArrow;
    public UISprite m_rankTip;
    /// <summary>
    /// m_equipments is an array whose length is whatever the inspector sets, so code that indexes
    /// it must stay within that length.
    /// </summary>
    public UIVisitor[] m_equipments;
    public UILabel m_curshowName;
}
