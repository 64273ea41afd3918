/*
 * Holds references to arena screen widgets: labels, buttons, sprites, transforms, GameObjects and
 * animations. Other code reads and fills them. There is no logic here, and each field starts as
 * null until it is set in the Inspector or from code.
 */
using UnityEngine;

public class ArenaAccessor : UIAccessorBase
{
    //////////////////////////////////////////////////////////////////////////
    // Labels
    public UILabel  m_HintLabel         = null;

    // Buttons
    public Transform m_MainArenaTF      = null;
    public Transform m_MyInfoTF         = null;
    public Transform m_RivalMatchTF     = null;
    public Transform m_OldRanklistTF    = null;
    public UIButton m_MedalShopBtn      = null;
    public UIButton m_StartMatchBtn     = null;
    public UIButton m_CancelMatchBtn    = null;
    public UIButton m_AddChalBtn        = null;

    /// <summary>
    /// These labels only show values that the controlling code writes; nothing here formats or
    /// updates them.
    /// </summary>
    public UILabel m_GroupLabel         = null;
    public UILabel m_ScoreLabel         = null;
    public UILabel m_MedalLabel         = null;
    public UILabel m_HonorLabel         = null;
    public UILabel m_ClearingTimeLabel  = null;
    public UILabel m_DoublePrizeTimeLabel = null;

    //Self hero icon
    public UISprite m_Portrait          = null;
    public UISprite m_PortraitTrail0    = null;
    public UISprite m_PortraitTrail1    = null;
    public UILabel m_HeroNameLabel      = null;
    public UILabel m_HeroLevelLabel     = null;
    public UILabel m_FightForceLabel    = null;
    public UILabel m_WinLabel           = null;
    public UILabel m_LoseLabel          = null;
    public UILabel m_OddsLabel          = null;

    public Transform m_ViewTipTf        = null;

    //Rival hero icon
    [HideInInspector]
    public UISprite m_RivalPortrait     = null;
    /// <summary>
    /// HideInInspector keeps the rival widgets out of the Inspector, so they are not wired there
    /// like the fields above.
    /// </summary>
    [HideInInspector]
    public UILabel m_RivalHeroNameLabel = null;
    [HideInInspector]
    public UILabel m_RivalHeroLevelLabel = null;
    [HideInInspector]
    public UILabel m_RivalFightForceLabel = null;
    [HideInInspector]
    public UILabel m_RivalWinLabel      = null;
    [HideInInspector]
    public UILabel m_RivalLoseLabel     = null;
    [HideInInspector]
    public UILabel m_RivalOddsLabel     = null;
    [HideInInspector]
    public UISpriteAnimation m_UISpriteAnim = null;

    //challeng num
    public UILabel m_ChallengNum = null;
    /// <summary>
    /// This is a separate label from m_ChallengNum, so each value is written to its own widget.
    /// </summary>
    public UILabel m_MaxChallengNum = null;

    //Aim gameobjects
    public GameObject m_aimMainArenaUI  = null;
    public GameObject m_aimArenaInfoUI  = null;

    /// <summary>
    /// The m_aim fields are plain GameObjects, held as whole objects rather than as a specific
    /// widget component.
    /// </summary>
    public GameObject m_aimMedalShopBtn = null;
    public GameObject m_aimRankBtn      = null;
    public GameObject m_aimBackBtn      = null;
    public GameObject m_aimHeroInfo     = null;
    public GameObject m_aimHeroPrtrait  = null;
    public GameObject m_aimHeroTrail0   = null;
    public GameObject m_aimHeroTrail1   = null;
    

    /// <summary>
    /// The left and right ChainWheelAnim references are kept apart, so each side can be driven on
    /// its own.
    /// </summary>
    public ChainWheelAnim m_chainWheelAnim_Left        = null;
    public ChainWheelAnim m_chainWheelAnim_Right       = null;
    public Transform m_helpButton = null;

    /// <summary>
    /// Like m_helpButton, this is held as a Transform rather than a UIButton, so callers reach its
    /// components themselves.
    /// </summary>
    public Transform  m_ViewBatton       = null;

    public UILabel m_SpanGroupTipLabel = null;

	/// <summary>
	/// Unlike the other fields, vipNode has no m_ prefix; it is still a public GameObject reference
	/// that starts as null.
	/// </summary>
	public GameObject vipNode = null;
};
