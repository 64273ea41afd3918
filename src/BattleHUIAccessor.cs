/*
 * Holds the inspector references of the battle HUD for other components to reach; for example,
 * HUDElement takes m_PlayerHpRoot as a recycle root. Its own behaviour is limited to two things.
 * It hides the low-MP template at Start. It also steps the numeric countdown each time
 * OnCountDownFinished is called.
 */
using UnityEngine;

public class BattleHUIAccessor : UIAccessorBase
{

    public Transform m_DropHintRoot;
    /// <summary>
    /// HUDElement.SetShowHitType uses this as the recycle root of friendly damage text.
    /// </summary>
    public Transform m_PlayerHpRoot;
    public Transform m_HPViewPrototype;
    public Transform m_PlayerProtorype;
    public Transform m_TimeCoolDownProtorype;
    public Transform m_QuartzProtorype;
    public HUDText m_ComoboText;
    /// <summary>
    /// /kill boss的特殊血条
    /// </summary>
    public BossSpecialHP m_bossHp;
    /// <summary>
    /// /人物受伤的特效
    /// </summary>
    public Transform m_bloodVFX;
    public NcCurveAnimation m_NCA;
    public UIStretch m_NcStretch;
    public Transform m_tranRankInfo;
    public UIVisitor[] m_arrRankInfoVisitor;

    public UIGrid m_rankInfoVisitor;
    public UILabel m_lblSelfRank_desc;
    /// <summary>
    /// /每一关的人数
    /// </summary>
    public UILabel m_lblFightPlayerNum;
    public Transform m_dropHint;
    /// <summary>
    /// //聊天气泡
    /// </summary>
    public Transform m_ChatBubble;
    /// <summary>
    /// //答题面板
    /// </summary>
    public Transform m_questionPanel;
    //答题的时间
    public UILabel m_questionTimerlbl;
    public Transform m_worldBossBuff;
    /// <summary>
    /// /里面的buff
    /// </summary>
    public Transform m_wbBuffInner;
    public UILabel[] m_wbBuffOuterLbls;
    public UILabel[] m_wbBuffInnerLbls;
    /// <summary>
    /// 购买金币
    /// </summary>
    public UIButton m_bufGoldBtn;
    /// <summary>
    /// 购买钻石
    /// </summary>
    public UIButton m_bufCrystalBtn;
    public UISprite[] m_bufSmallIcons;

    /// <summary>
    /// /计时器
    /// </summary>
    public Transform m_transTimer;
    public UILabel m_lblTimer;
    public UILabel m_lblTimerDesc;
    public Transform m_vfxRootBuf;
    /// <summary>
    /// //boss界面的timer
    /// </summary>
    public Transform m_bossBeginTimer;
    public UILabel m_lblBossBeginTimer;
    /// <summary>
    /// Root of the countdown that OnCountDownFinished decrements and finally deactivates, together
    /// with m_lblCountDown and the two tweens below.
    /// </summary>
    public Transform m_CountDown;
    public UILabel m_lblCountDown;
    public TweenAlpha m_CountDownTweenAlpha;
    public TweenScale m_CountDownTweenScale;
    public UIEnemyIndicator m_EnemyIndicator;
    public UIEnemyIndicator m_PVPIndicator;
    public UILabel m_lblBossName;
    public Transform m_BossShow;
    public TweenPosition m_BossShowTweenPosition;
    public TweenAlpha m_BossShowTweenAlpha;
    /// <summary>
    /// Deactivated in Start whenever it is assigned.
    /// </summary>
    public GameObject LowMpTemplate;
    public UILabel m_towerLabel;
    public UILabel m_lblCDV;
    public Transform m_CountDownVictory;
    /// <summary>
    /// Shows the block, dodge, immune and miss sprites (see BattleHUDUIHurt).
    /// </summary>
    public BattleHUDUIHurt m_BattleHUDUIHurt;
    public MainUIBuffContainer m_buff;

    public Transform m_correctQuestion;
    public UILabel m_lblCorrectQuestion;

    //--------

    // 击杀boss概率 boss血量 文字
    public MUHUDHP m_bossHUDText;

    // 爬塔通用模式
    public UILabel m_lblTowerWave;
    public UISprite m_spWave;
    public Transform m_towerOrdinaryWave;

    // 爬塔boss模式
    public UISprite m_bossWaveRedBgSp;
    public Transform m_bossWave;
    public UISprite m_bossSp;
    public UISprite m_bossBgSp;
    public UISprite m_spBossCountDown;
    public Transform m_TransBossCountDown;
    public UISprite m_spZDKS;
    public UISprite m_spBossCountLight;
    public UITexture m_texFight;
    public Transform m_BloodCastleInfoTip;

    public Transform m_FliVfxNode;

    //--------
    // 圣地就是拿金条特效的 上面那个血条是 血城的血条
    //金城血量
    public UISlider m_GoldenCastleBossFury;
    public UISlider m_GoldenCastleCrystalHP;
    public UILabel m_CrystaHPLaber;
    public MUHUDHP m_GoldenCastleCrystalHudText;
    public UISlider m_GoblinsHPSlider;
    ///护送
    public UISlider m_CarriageHPSlider;
    public GameObject EscortinfoNode;

    public UISprite m_ExtraSkillItem;

    public UISprite m_ExtraSkillBlurEffect;

    public Transform m_ExtraSkillItemEffectPos;

    /// <summary>
    /// Start runs once before the first frame this object is active, so the template never shows at
    /// first.
    /// </summary>
    void Start()
    {
        if (LowMpTemplate != null)
        {
            LowMpTemplate.SetActive(false);
        }
    }

    public void OnCountDownFinished()
    {
        // The label must hold a plain integer, or int.Parse throws a FormatException. For example,
        // "3" becomes "2" and the tweens replay, while "1" drops to 0 and hides the countdown
        // root.
        int v = int.Parse(m_lblCountDown.text);
        v--;
        if (v > 0)
        {
            m_lblCountDown.text = v.ToString();

            // Each tween is enabled, rewound and played forward, so the new number animates from
            // the tween's start values again rather than from where the previous run ended.
            m_CountDownTweenAlpha.enabled = true;
            m_CountDownTweenAlpha.ResetToBeginning();
            m_CountDownTweenAlpha.PlayForward();

            m_CountDownTweenScale.enabled = true;
            m_CountDownTweenScale.ResetToBeginning();
            m_CountDownTweenScale.PlayForward();
        }
        else
        {
            // At zero the label text is left unchanged; only the root is deactivated.
            m_CountDown.gameObject.SetActive(false);
        }
    }
}
