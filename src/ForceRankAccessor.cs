using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the inspector references for the ranking panel; Start only plays the entry animation.
/// </summary>
public class ForceRankAccessor : UIAccessorBase
{
    /// <summary>
    /// 模型摆放点
    /// </summary>
    public UIModleView ModelRoot;

    /// <summary>
    /// 目标登录模板
    /// </summary>
    public GameObject Template;

    /// <summary>
    /// 等级排行模板
    /// </summary>
    public GameObject Template2;

    /// <summary>
    /// 目标玩家名字
    /// </summary>
    public UILabel TargetNameLabel;

    /// <summary>
    /// 目标玩家战力
    /// </summary>
    public UILabel TargetForceLabel;

    /// <summary>
    /// 目标玩家排名
    /// </summary>
    public UILabel TargetRankLabel;

    /// <summary>
    ///目标玩家前3排名
    /// </summary>
    public UISprite TargetRankSprite;

    /// <summary>
    /// 自己板排行告
    /// </summary>
    public GameObject SelfGo;

    /// <summary>
    /// 自己名字
    /// </summary>
    public UILabel SelfNameLabel;

    /// <summary>
    /// 自己战力
    /// </summary>
    public UILabel SelfForceLabel;

    /// <summary>
    /// 自己排名
    /// </summary>
    public UILabel SelfRankLabel;

    /// <summary>
    /// 自己前3排名
    /// </summary>
    public UISprite SelfRankSprite;

    /// <summary>
    /// 自己战力图标用来区分是战力还是积分
    /// </summary>
    public UISprite SelfForceSprite;

    /// <summary>
    /// 等级
    /// </summary>
    public UILabel LevelLabel;

    /// <summary>
    /// 动画主体
    /// </summary>
    public PopupUIAnim ani;

    /// <summary>
    /// 左侧模型tween
    /// </summary>
    public GameObject mainTween;

    /// <summary>
    /// 第一块儿
    /// </summary>
    public GameObject FirstTween;

    /// <summary>
    /// 第二块
    /// </summary>
    public GameObject SecondTween;

    /// <summary>
    /// 第三块
    /// </summary>
    public GameObject ThirdTween;

    /// <summary>
    /// 装备列表
    /// </summary>
    public GameObject EquipRoot;

    /// <summary>
    /// 装备visitor
    /// </summary>
    public UIVisitor[] m_equipments;

    /// <summary>
    /// 外观称号的根
    /// </summary>
    public GameObject TitleRoot;

    /// <summary>
    /// 称号图片icon
    /// </summary>
    public UISprite TitleSprite;

    /// <summary>
    /// 翅膀
    /// </summary>
    public ForceRankWingPress m_wingPress;

    /// <summary>
    /// 切换角色label
    /// </summary>
    public UILabel SwitchRoleLabel;

    /// <summary>
    /// 上方tip
    /// </summary>
    public GameObject TipRoot;

    /// <summary>
    /// 标签页toggle
    /// </summary>
    public List<ForceRankToggle> toggles;

    /// <summary>
    /// 战力
    /// </summary>
    public GameObject ForcePanel;

    /// <summary>
    /// 战力wrapcontent
    /// </summary>
    public UIWrapContentAssist ForceWrapContent;

    /// <summary>
    /// 等级
    /// </summary>
    public GameObject LevelPanel;

    /// <summary>
    /// 等级wrapcontent
    /// </summary>
    public UIWrapContentAssist LevelWrapContent;

    /// <summary>
    /// 添加好友
    /// </summary>
    public GameObject AddFriendBt;

    /// <summary>
    /// 公会排行panel
    /// </summary>
    public GameObject UnionPanel;

    /// <summary>
    /// 公会排行wrapcontent
    /// </summary>
    public UIWrapContentAssist UnionWrapContent;

    /// <summary>
    /// 翅膀排行窗口
    /// </summary>
    public GameObject WingPanel;

    /// <summary>
    /// 翅膀排行wrapcontent
    /// </summary>
    public UIWrapContentAssist WingWrapContent;

    /// <summary>
    /// 宠物排行窗口
    /// </summary>
    public GameObject PetPanel;

    /// <summary>
    /// 宠物排行wrapcontent
    /// </summary>
    public UIWrapContentAssist PetWrapContent;

    /// <summary>
    /// 宠物排行 归属者面板
    /// </summary>
    public GameObject PetDetailInfoGo;

    /// <summary>
    /// 归属者面板
    /// </summary>
    public UIVisitor m_petDetailInfoPanel;

    /// <summary>
    /// 星魂visitor
    /// </summary>
    public UIVisitor m_petStars;

    //宠物展示
    public ForceRankPetPress m_pet;

    /// <summary>
    /// 神器面板
    /// </summary>
    public GameObject ArtifactPanel;

    /// <summary>
    /// 神器排行wrap
    /// </summary>
    public UIWrapContentAssist ArtifactWrapContent;

    /// <summary>
    /// 金币排行
    /// </summary>
    public GameObject GoldPanel;

    /// <summary>
    /// 金币排行wrap
    /// </summary>
    public UIWrapContentAssist GoldWrapContent;

    /// <summary>
    /// 战力前3角标
    /// </summary>
    public UISprite[] TagSprite;

    /// <summary>
    /// 公会排行公会信息界面
    /// </summary>
    public GameObject UnionBillGo;

    /// <summary>
    /// 神器tip
    /// </summary>
    public ArtifactTipUI m_ArtifactPress;

	void Start() 
    {
        // Animation is fully skipped when the player has UI animation turned off.
        bool bHasAni = MyPlayerInfo.Instance().GetUIAnimationIsOpen();
        if (ani != null && bHasAni)
        {
            // 主模型TWEEN
            ani.PlayAnim(0);
        }
        if (bHasAni)
        {
            // The three blocks fade in one after another at delays of 0.35, 0.45 and 0.6 s, each
            // taking 0.35 s, which gives the staggered reveal.
            UIWidget widget;
            // 第一块
            widget = FirstTween.GetComponent<UIWidget>();
            if (widget != null)
            {
                // Alpha is set to 0 before the tween so nothing flashes during the delay.
                widget.alpha = 0;
                TweenAlpha tween = TweenAlpha.Begin(FirstTween, 0.35f, 1);
                tween.from = 0;
                tween.delay = 0.35f;
            }

            // 第二块
            widget = SecondTween.GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.alpha = 0;
                TweenAlpha tween = TweenAlpha.Begin(SecondTween, 0.35f, 1);
                tween.from = 0;
                tween.delay = 0.45f;
            }

            // 第三块
            widget = ThirdTween.GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.alpha = 0;
                TweenAlpha tween = TweenAlpha.Begin(ThirdTween, 0.35f, 1);
                tween.from = 0;
                tween.delay = 0.6f;
            }
        }
	}

    /// <summary>
    /// rank is 1-based. Ranks 1 to 3 and 998 use a sprite, every other value uses the number label;
    /// 998 gets the "weishangbang" sprite.
    /// </summary>
    public void SetRank(int rank, UISprite sprite, UILabel label)
    {
        if (sprite == null || label == null)
        {
            return;
        }

        bool bParm = rank > 3 && rank != 998;
        sprite.enabled = !bParm;
        label.enabled = bParm;

        if (label.enabled)
        {
            label.text = rank.ToString();
        }
        
        if (sprite.enabled)
        {
            string name = string.Empty;
            switch (rank)
            {
                case 998:
                    name = "weishangbang";
                    break;
                case 1:
                    name = "1st";
                    break;
                case 2:
                    name = "2nd";
                    break;
                case 3:
                    name = "3rd";
                    break;
                // Values of 0 or below also take the sprite path and end up with an empty sprite
                // name.
                default:
                    break;
            }
            sprite.spriteName = name;
            sprite.MakePixelPerfect();
        }
    }
}
