/*
 * Holds the pet screen's widgets as serialized fields set in the Unity inspector, so screen code
 * can reach them directly without searching the hierarchy. currentIndex records which tab is
 * shown, and each tab's content sits under one of the root transforms.
 */
using UnityEngine;

/// <summary>
/// The widgets of the pet screen's view (PetUI): the tabs and their roots, the pet list, the battle
/// slots, the chosen pet's panel and evolution preview, the soul tiers, the plunder list and the
/// revenge list.
/// </summary>
public class PetAccessor : UIAccessorBase
{
    /// <summary>
    /// The tab shown.
    /// </summary>
    public int currentIndex;

    /// <summary>
    /// The Header attributes only group these fields in the Unity inspector; they have no effect at
    /// run time.
    /// </summary>
    [Header("Tabs and roots")]
    public UITableEX m_main_buttonsEX;
    public Transform m_root_petMain;
    public Transform m_root_dragonSoul;
    public Transform m_root_pet_revenge;
    public Transform m_root_robSoul;

    [Header("Pet list")]
    public UITableEX m_main_dragonEX;
    public UIGridPet m_gridPet;
    public UIScrollView m_mainScrollView;
    public UIProgressBar m_mainScrollBar;
    /// <summary>
    /// The array's size is set in the inspector, so code that indexes it must stay within the slots
    /// assigned there.
    /// </summary>
    public PetEquipSlot[] m_petEquipSlots;

    [Header("Chosen pet and evolution")]
    public PetSkillElement m_pse;
    public Transform m_evolutionRoot;
    public Transform m_petEvolutionPreviewRoot;
    public UIButton m_petEvolutionBtn;
    public UILabel m_petEvoResourceLabel;
    public UIVisitor m_petEvoLeftBasicInfoVi;
    public UIVisitor m_petEvoRightBasicInfoVi;
    public UIVisitor m_starPreLeftVi;
    public UIVisitor m_starPreRightVi;
    public UIPanel m_animPanel;
    public UIVisitor m_animPanelVisitor;
    public UISprite m_animSoulIcon;

    [Header("Souls")]
    public UILabel[] m_dragonSoulLabels;
    public UIVisitor[] m_lowSoulVisitors;
    public UIVisitor[] m_middleSoulVisitors;
    public UIVisitor[] m_highSoulVisitors;
    public UIVisitor m_low_soulUnlock;
    public UIVisitor m_middle_soulUnlock;
    public UIVisitor m_high_soulUnlock;
    public Transform m_lowLockRoot;
    public Transform m_middleLockRoot;
    public Transform m_highLockRoot;
    public UISprite[] m_lowLockSprites;
    public UISprite[] m_middleLockSprites;
    public UISprite[] m_highLockSprites;
    public UILabel m_lowNeedLevel;
    public UILabel m_middleNeedLevel;
    public UILabel m_highNeedLevel;
    public UISprite[] m_soul_center_sps;
    public UISprite[] m_soul_asset_icons;
    public UIButton[] m_quickRobBtns;
    public UILabel[] m_quickRobLabels;
    public Transform m_guideLowSoul;

    [Header("Plunder")]
    public UILabel m_soul_robLabel;
    public UISprite m_soul_robTagSprite;
    public UITableEX m_robPlayerEX;
    public UIVisitor m_mypetVisitor;
    public UIButton m_nextBatchBtn;
    public UILabel m_lblBatchRefresh;

    [Header("Revenge")]
    public UIWrapContentAssist m_wrapContentAssist;
    public GameObject m_wrapContentElement;
    public Transform m_petRevenageScrollCollider;
}
