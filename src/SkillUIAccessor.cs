/*
 * Holds the inspector-set references for the skill panel's active and passive sides. Each time the
 * object is enabled, it fades six panel groups in from zero alpha, one after another, when the
 * player's UI animation setting is on.
 */
using UnityEngine;

public class SkillUIAccessor : UIAccessorBase
{
    public Transform m_activePanel;
    public Transform m_pasivePanel;

    public GameObject m_activeBtn;

    public UIVisitor[] m_activeVisitor;
    public UIVisitor[] m_passiveVisistor;

    public UILabel PlayerSkillPoint;//技能点标签

    public UILabel m_lblAsiName;
    public UILabel m_lblPsiName;

    public Transform UseSkillTransform;
    public Transform ActiveGroupTransform;

    public UIVisitor m_activeRightDescVisitor;   //右侧学习描述区visitor
    public UIVisitor m_passiveRightDescVisitor;//右侧已学习的visitor

    public UIVisitor m_activeLadderVistor;//未学习的ladder
    public UIVisitor m_passiveLadderVistor;//已学习的ladder

    public Transform m_ClearPoint;

    public Transform[] m_asiSkillDesc;
    public Transform[] m_psiSkillDesc;


    public UISlider m_asiSlider;
    public UISlider m_psiSlider;

    public UISprite[] m_equipSkillBg;

    public GameObject m_PasiveBtn;

    public Transform m_tipRoot;
    public UIVisitor m_tipRootVisitor;

    public UISprite m_roleWeapons;
    public Transform m_vfxRoot;
    public UIVisitor[] m_rightTagVisitors;

    public Transform m_helpButtonRoot;

	public GameObject InitiativeTweenSkill;
	public GameObject InitiativeTweenSlot;
	public GameObject InitiativeTweenDes;

	public GameObject PassiveTweenSkill;
	public GameObject PassiveTweenDes;

	public GameObject SkillPointDetail;

    /// <summary>
    /// If animations are off, this returns before any tween starts, so every group keeps the alpha
    /// it already had. Otherwise each TweenAlpha.Begin runs for 0.35 s toward 1. Setting from to 0
    /// and also zeroing the UIPanel alpha keeps each group hidden during its delay.
    /// </summary>
    public void OnEnable()
    {
        bool isTween = MyPlayerInfo.Instance().GetUIAnimationIsOpen();
        if (!isTween)
        {
            return;
        }
        // On the active side, the slot starts at 0 s, the skills at 0.18 s and the description at
        // 0.36 s, so the description is fully shown at 0.71 s.
        TweenAlpha alpha = TweenAlpha.Begin(InitiativeTweenSlot, 0.35f, 1);
        alpha.from = 0.0f;
        alpha.delay = 0f;
        // The panel alpha is zeroed only when the group carries a UIPanel; a group without one
        // relies on the tween alone.
        UIPanel alphaPanel = InitiativeTweenSlot.GetComponent<UIPanel>();
        if (alphaPanel != null)
        {
            alphaPanel.alpha = 0.0f;
        }
        alpha = TweenAlpha.Begin(InitiativeTweenSkill, 0.35f, 1);
        alpha.from = 0.0f;
        alpha.delay = 0.18f;
        alphaPanel = InitiativeTweenSkill.GetComponent<UIPanel>();
        if (alphaPanel != null)
        {
            alphaPanel.alpha = 0.0f;
        }
        alpha = TweenAlpha.Begin(InitiativeTweenDes, 0.35f, 1);
        alpha.from = 0.0f;
        alpha.delay = 0.36f;
        alphaPanel = InitiativeTweenDes.GetComponent<UIPanel>();
        if (alphaPanel != null)
        {
            alphaPanel.alpha = 0.0f;
        }


        // The passive side starts its own sequence at 0 s and 0.18 s. It runs alongside the active
        // side, not after it.
        alpha = TweenAlpha.Begin(PassiveTweenSkill, 0.35f, 1);
        alpha.from = 0.0f;
        alpha.delay = 0.0f;
        alphaPanel = PassiveTweenSkill.GetComponent<UIPanel>();
        if (alphaPanel != null)
        {
            alphaPanel.alpha = 0.0f;
        }

        alpha = TweenAlpha.Begin(PassiveTweenDes, 0.35f, 1);
        alpha.from = 0.0f;
        alpha.delay = 0.18f;
        alphaPanel = PassiveTweenDes.GetComponent<UIPanel>();
        if (alphaPanel != null)
        {
            alphaPanel.alpha = 0.0f;
        }

        // The skill point detail starts last, at 0.40 s, and finishes at 0.75 s, later than the
        // other five groups.
        alpha = TweenAlpha.Begin(SkillPointDetail, 0.35f, 1);
        alpha.from = 0.0f;
        alpha.delay = 0.40f;
        alphaPanel = SkillPointDetail.GetComponent<UIPanel>();
        if (alphaPanel != null)
        {
            alphaPanel.alpha = 0.0f;
        }
    }
}
