/*
 * Holds references for a multi-part screen: left tables, right choose, property and quality
 * panels, a central dialog, top visitor slots, bottom info, tweens and effect roots. OnEnable
 * places three root objects, sliding them in when the player's UI animation setting is on and
 * snapping them there otherwise.
 */
using UnityEngine;

using MapObject;
using Network;
using NetworkState.Level;
using Protocol;
using Protocol.Define;

public class MayaUIAccessor : UIAccessorBase
{
	public UITableEX m_leftTableEx;
	public UITableEX m_bodyPartsEx;
	
	#region 右边界面
	public Transform m_right_choose;
	public Transform m_right_property;
	public Transform m_right_quality;

    public Transform m_right_quality_container;
    public UILabel m_right_choose_lblQuality;
	public UILabel m_right_choose_lblDesc;
    public Transform m_right_quality_vfxRoot;
    public Transform m_right_quality_vfxBrokenRoot;
	public UISprite m_right_quality_spObtain;
	public BoxCollider m_right_quality_collider;
	public UILabel m_right_quality_lblMaya_num;
	public UISprite m_right_quality_spriteObtain;
	public UILabel m_right_quality_lblCount;
	public Transform m_right_qualigy_mayaBroken;

	public Transform m_right_property_dot;
	public Transform m_right_property_inner;
	public UILabel m_right_property_btnlbl;
	public UILabel m_right_property_explbl;
	public Transform m_right_property_lblTip;
	public MayaVisitor[] m_right_property_info;
	#endregion
	
	#region 中间界面
	public Transform m_dlg_Super_Obtain;
	
	public UILabel[] m_dlg_QualityInfo_from;
	public UILabel[] m_dlg_QualityInfo_to;
	public UISprite m_dlg_title;
	public UISprite m_dlg_titleBg;
	#endregion
	
	#region 上边界面
	public MayaVisitor[] m_dlg_vistor_from;
	public MayaVisitor[] m_dlg_visitor_to;
	public UITableEX m_tagEx;

	public UIScrollView m_upTagScrollView;
	#endregion

	#region 下边界面
	public Transform m_info_Up;
	public Transform m_info_Bottom;
	public Transform m_info_arrow;
	public Transform m_info_to_quality;
	public AnimationCurve m_curve;
	public UILabel m_lblDisplayExp;

	/// <summary>
	/// Default curve rising from 0 at time 0 to 1 at time 4; the Inspector can replace it.
	/// </summary>
	public AnimationCurve m_rotationSpeed = new AnimationCurve(
	                    new Keyframe( 0, 0f),
	                    new Keyframe( 4, 1f) );
	#endregion

	public GameObject m_tipObj;
	public UILabel[] m_tip_lbl;
	public UILabel m_lblMayaTotal;
	public UIVisitor m_preForceTipVisitor;
	
	public Transform m_vfxRoot;

	public Transform m_quality_mayaNum;
	public Transform m_quality_SeeingNum;
	public UILabel m_quality_lblSeeingNum;

	public TweenPosition m_obtain_upTP;
	public TweenPosition m_obtain_fromTP;
	public TweenPosition m_obtain_toTP;
	public TweenScale m_obtain_arrowTS;
	public TweenScale m_obtain_arrowBgTS;
	public TweenAlpha m_obtain_bottomRootTA;
	public Transform m_helpButtonRoot;
    public GameObject tweenLeft;
    public GameObject tweenRight;
    public GameObject tweenUp;

    /// <summary>
    /// Both branches must use the same end positions, or the final layout depends on the animation
    /// setting.
    /// </summary>
    public void OnEnable()
    {
        bool playAnimation = MyPlayerInfo.Instance().GetUIAnimationIsOpen();
        if (playAnimation)
        {
            // Begin sets the target and starts from the current position. Setting from afterwards
            // makes the slide start off-screen, here from x = -630 to -380.57 over 0.35 s.
            TweenPosition leftTween = TweenPosition.Begin(tweenLeft, 0.35f, new Vector3(-380.57f, 229.07f, 0));
            leftTween.from = new Vector3(-630, 229.07f, 0);

            TweenPosition rightTween = TweenPosition.Begin(tweenRight, 0.35f, new Vector3(96.73f, 2.9f, 0));
            // Right panel enters from x = 800 to 96.73.
            rightTween.from = new Vector3(800, 2.9f, 0);

            TweenPosition upTween = TweenPosition.Begin(tweenUp, 0.35f, new Vector3(-193.41f, 211.7f, 0));
            // Top panel drops from y = 373 to 211.7, keeping x.
            upTween.from = new Vector3(-193.41f, 373f, 0);
        }
        else
        {
            // Animation off: snaps to the same end points the tweens reach.
            tweenLeft.transform.localPosition = new Vector3(-380.57f, 229.07f, 0);

            tweenRight.transform.localPosition = new Vector3(96.73f, 2.9f, 0);

            tweenUp.transform.localPosition = new Vector3(-193.41f, 211.7f, 0);

        }
    }

    public UILabel m_lblVipFree;
	public Transform m_costLayout;
}
