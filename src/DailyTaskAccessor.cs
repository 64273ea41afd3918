using UnityEngine;

/// <summary>
/// The daily-task board's view: the three sliding panels (task, dial, random grid) and their chains,
/// the dial with its six faces, the chests along the progress bar with their reward tip, the
/// random-grid reel and the board's hints.
/// </summary>
public class DailyTaskAccessor : UIAccessorBase
{
    public Transform m_missionRoot;
    public Transform m_dialRoot;
    public Transform m_radomRoot;
    public AnimationCurve m_showMenuAnimCurve;
    public AnimationCurve m_hideMenuAnimCurve;
    public ChainWheelAnim m_chainWheelAnim_Left;
    public ChainWheelAnim m_chainWheelAnim_Right;
    public Transform m_block;

    // The task panel.
    public GameObject m_missionTitle;
    public GameObject m_missionUnderPanel;
    public UILabel m_btnLabel;
    public UITableEX m_awradEX;
    public UISprite m_bottomBG;
    public UISprite m_bottomFrameBG_1;
    public UISprite m_bottomFrameBG_2;
    public RefreshExpCtrl m_refreshExpCtrl;

    // The dial.
    public Transform m_RollRoot;
    public RollRotate m_RollRatate;
    public UIVisitor[] m_GridVisitors;
    public UILabel m_goLabel;
    public UISprite m_beginSprite;
    public UILabel m_remainCountLabel;
    public Transform m_point_root;
    public UILabel m_point_NumLabel;
    public UILabel m_point_GoLabel;

    // The chests and the progress bar.
    public UITableEX m_chestsEX;
    public UISlider m_leftSlider;
    public UISpriteAnimation m_spriteAnim;
    public AnimationCurve m_canGetAwardAnim;
    public Transform m_RewardTip;
    public Transform m_bottom_tipRoot;
    public UILabel m_awardTitle;
    public UISprite m_awardBG;
    public UITableEX m_awardItemEX;

    // The random grid.
    public UIRolling m_radomRolling;
    public UISprite m_radomAwardSprite;
    public UILabel m_radomAwardMsg;
    public UIVisitor m_random_LastFrame;
    public UIVisitor m_confirmBtn;
    public UILabel m_random_Coin;
    public UILabel m_random_Exp;

    // The board's hints.
    public Transform m_Hint;
    public GameObject m_gridHintRoot;
    public UILabel m_gridHintLabel;
    public UILabel m_girdHintTitleLabel;
    public UISprite m_hintbkg;
    public Transform m_hintAwardRoot;
    public UITableEX m_gridHintAEx;
    public UILabel m_numLabel;
}
