/*
 * Holds the tower screen's scene references as public fields set on the component: the tower
 * table, reward and arena labels, currency labels, toggle arrays, scroll view, anchors, roots and
 * tweens. It has no methods of its own, so any behaviour lives in whatever code reads these
 * fields.
 */
using GameData;
using UnityEngine;

public class TowerAccessor : UIAccessorBase
{
    #region 过关斩将
    public UITableEX m_towerDatasEX;
    public UILabel m_DPLabel;
    public UILabel m_DPLabel2;
    //过关斩将奖励界面
    public UILabel m_PVEAward_coin;
    public UILabel m_PVEAward_exp;
    public UILabel m_PVEGetTip;
    public UILabel m_PVERewardLabel;
    public Transform m_PVERewardBtn;
    //竞技场奖励界面
    public UILabel m_PVPLayer;
    public UILabel m_PVPRemainTime;
    public UILabel m_PVPWaitTime;
    public UILabel m_PVPProtectTime;
    public UILabel m_PVPChallengeTime;
    public UILabel m_PVPChallengeTime2;
    public UISprite m_AwardItemIcon;
    public UISprite m_AwardItemBG;
    public UILabel m_AwardItemCount;

    public UILabel m_PVPCaptch;
    public UILabel m_energyPoint;
    public UILabel m_btnlabel;
    public Transform m_BtnTrans;
    public UIButton m_startTowerUIBtn;

    //协界面
    public UILabel m_pvpCoinAward;
    public UISprite m_pvpCoinIcon;

    //铜币蓝水晶，红水晶
    public UILabel m_coin;
    public UILabel m_blueCrystal;
    public UILabel m_redCrystal;

    //Pvetoggle_Marks
    public Transform[] m_Pvetoggle_Marks;
    public UILabel[] m_Pvetoggle_crystals;
    public UILabel[] m_pvetoggle_vips;

    public UIScrollView m_ScrollView;
    public UIPanel m_towerPanel;
    //背景
    public Transform m_BG;

    #endregion

    public GameObject rightItem;
    public UILabel m_rightItemLabel;
    public UISprite m_rightItemLine;

    public Transform m_shorRoot;
    public UILabel m_lblGoTo;

    //开始活动
    public Transform m_topRoot;
    //30s后活动 ，按钮
    //活动结束，进入的时候没有奖励，按钮
    public Transform m_root;

    /// <summary>
    /// Button and tip transforms paired with the top root and the plain root declared above,
    /// followed by the alpha and position tweens.
    /// </summary>
    public Transform m_topRootBtn;
    public Transform m_rootBtn;

    public Transform m_TopRootTip;
    public Transform m_RootTip;
    public TweenAlpha m_TweenAlpha;
    public TweenPosition m_TweenPos;

    public Transform m_leftAnchor;
    public Transform m_topRightAnchor;
    public Transform m_seo;
    public TweenScale m_towerRootTweenScale;
    public Transform m_helpButtonRoot;
   

}
