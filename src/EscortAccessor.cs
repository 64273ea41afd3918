/*
 * Gives the escort screen its inspector references. These cover the info and selection panels, the
 * buttons for normal, random and crystal escort, starting and cancelling, the progress ruler, the
 * counters, the reward tips, the model view and the loot panel. It has no logic; other code reads
 * and toggles these objects.
 */
using UnityEngine;

public class EscortAccessor : UIAccessorBase
{
    public GameObject m_infoPanel;	//总共信息面板
    public GameObject m_exitEscortUIbtn;    //退出按钮
    public GameObject m_Escortbtn;//高级护送按钮
    public GameObject m_ChangeListbtn;//切换列表
    public GameObject m_DartCargo;//镖车
    public GameObject m_carsNode;//镖车节点
    public EscortRulerui m_Escortruler;//护送进度条
    public UILabel m_EscorTimesLabel;//护送次数
    public GameObject m_boxRewardTip;
    public GameObject m_RewardTipitemnode;
    public GameObject m_TipItem;//宝箱奖励
    public GameObject m_SelectPanel;//选择面板
    public UIModleView m_ModleView;//人物模型
    public UILabel m_crystalescortTimesLabel;
    public UILabel m_CrystalNeedNumLabel;
    public GameObject m_NoEscortRoot;//没有在护送
    public GameObject m_Randembtn;//随机护送
    public GameObject m_CrystalEscortbtn;//使用水晶护送
    public GameObject m_HaveEscortRoot;//正在护送
    public GameObject m_Cancelbtn;//取消护送按钮
    public GameObject m_startEscortUIbtn;//开始护送
    public GameObject m_startCrystalEscortbtn;//开始水晶护送
    public Transform m_highlighttf;//高亮按钮
    public UIVisitor m_NeedItemIconinfo;//需要物品的Icon
    public GameObject m_LootPanel;//剿匪面板
    public UILabel m_plundercountLabel;//剩余剿匪次数
    public UIVisitor m_LootInfo;	//剿匪信息
    public GameObject m_lootgetItemgo;	//剿匪奖励icon
    public GameObject m_showLootItemNode;	//显示剿匪奖励
    public GameObject m_StartLootBtn;	//开始剿匪按钮
    public UILabel m_CurrentEscortTypeLabel;//当前的镖车品质
	//护送单选框
    public GameObject m_escortitem1;
    public GameObject m_escortitem2;
    public GameObject m_escortitem3;
    public UILabel 	m_escortitem1label;
    public UILabel 	m_escortitem2label;
    public UILabel 	m_escortitem3label;
	public GameObject m_helpenood;
}
