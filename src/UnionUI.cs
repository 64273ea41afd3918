/*
 * Runs the union window. A player outside a union gets join, create and search tabs; a member gets
 * info, donate, boss, territory and blessing tabs, a shop and a management menu whose actions
 * depend on rank. Server results arrive as GUIGlobalEvent callbacks, subscribed in InitMenuProc
 * and removed in DestroyMenuProc. User actions leave as requests through GUIGlobalEventHandler, so
 * several tabs switch only when their data comes back. Sub-panels are prefabs loaded by properties
 * the first time they are read. SetUnionType picks the tab set, and the CDR and VICE flags set in
 * AddUnionMembers gate the management actions. The territory part turns union money into bid
 * slider steps and drives a four-stage timeline bar from server time and the territory config.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Games.GlobeDefine;

/// <summary>
/// Keeps the state of every union sub-panel in one class: the loaded components, a visitor list per
/// row list, the tab indexes, and the bid and timeline values. InitMenuProc and DestroyMenuProc
/// override the UILogicBase menu lifecycle and must stay in step, because the second undoes the
/// subscriptions and resets the flags the first relies on.
/// </summary>
public class UnionUI : UILogicBase<UnionUI>
{
    #region 数据

    /// <summary>
    /// 一次加10个成员
    /// </summary>
    const int addunionMemberPer = 10;

    /// <summary>
    /// 联盟名称字数上限
    /// </summary>
    const int UNION_NAME_COUNT = 14;

    /// <summary>
    /// 联盟宣言字数上限
    /// </summary>
    const int UNION_DEC_COUNT = 60;

    /// <summary>
    /// 竞价一次 5W
    /// </summary>
    const int bidPer = 50;

    /// <summary>
    /// 等待腾挪阶段占比
    /// </summary>
    const float waitfightPoint = 0.35f;

    /// <summary>
    /// 协商阶段占比
    /// </summary>
    const float fightPoint = 0.5f;

    /// <summary>
    /// 战斗阶段占比
    /// </summary>
    const float awardPoint = 0.85f;


    /// <summary>
    /// 全局界面
    /// </summary>
    [HideInInspector]
    public UnionAccessor m_accessor;

    /// <summary>
    /// 联盟成员数量
    /// </summary>
    private uint memberCount;

    /// <summary>
    /// Union capacity from the last RefreshMemberCount. With memberCount it is shown as "count/max"
    /// on the apply sub-panel and on the boss tab.
    /// </summary>
    private uint memberMax;

    // 界面深度
    private int accessorDepth;

    /// <summary>
    /// 当前是第几个联盟界面
    /// </summary>
    private int curIndex;

    /// <summary>
    /// Created in InitMenuProc. SetHelpButtonType changes which help page it opens as the tabs
    /// change, and every use checks for null because registration may return none.
    /// </summary>
    private HelpButton m_helpButton;

    /// <summary>
    /// Manor id last entered through the ENTERFIGHT button. 0 means none; ReEnterManor uses the id
    /// to repeat that entry.
    /// </summary>
    private int lastEnterManorID;

    /// <summary>
    /// While this is false, each AddUnionMembers batch also builds rows at once through
    /// HandleAddUnionMembers. DestroyMenuProc sets it back to false.
    /// </summary>
    private bool isInitUnionMembers = false;
    /// <summary>
    /// Number of cached members that already have rows. HandleAddUnionMembers continues from this
    /// index and adds at most addunionMemberPer (10) rows per call.
    /// </summary>
    private int curunionMemCount;

    private bool ChangeToShop;

    #endregion

    #region 界面:联盟创建
    /// <summary>
    /// 联盟创建
    /// </summary>
    private UnionCreateCom m_unionCreateCom;
    private Transform m_root_create;
    /// <summary>
    /// Loads the CreateUnion prefab under the accessor at accessorDepth on the first read and keeps
    /// its component. If loading gives null the field stays null, so the next read tries again.
    /// </summary>
    private UnionCreateCom mUnionCreateCom
    {
        get
        {
            if (m_unionCreateCom == null)
            {
                GameObject findApp = GUIHelper.LoadMenuComponent(@"CreateUnion", m_accessor.transform, gameObject, accessorDepth);
                if (findApp != null)
                {
                    m_unionCreateCom = findApp.GetComponent<UnionCreateCom>();
                }
            }
            return m_unionCreateCom;
        }
    }
    /// <summary>
    /// Reading this forces the create panel to load. That lets GetNotHasUnionTransform show or hide
    /// a panel that was never opened. The transform is cached after the first read.
    /// </summary>
    private Transform m_rootCreate
    {
        get
        {
            if (m_root_create == null)
            {
                m_root_create = mUnionCreateCom.transform;
            }
            return m_root_create;
        }
    }

    #endregion

    #region 界面:联盟查找
    /// <summary>
    /// 联盟查找
    /// </summary>
    private UnionFindCom m_unionFindCom;

    private Transform m_root_find;
    /// <summary>
    /// Loads the search panel the same way as mUnionCreateCom: once on the first read, with a retry
    /// on each read while the result is null.
    /// </summary>
    private UnionFindCom mUnionFindCom
    {
        get
        {
            if (m_unionFindCom == null)
            {
                GameObject findApp = GUIHelper.LoadMenuComponent(@"FindUinion", m_accessor.transform, gameObject, accessorDepth);
                if (findApp != null)
                {
                    m_unionFindCom = findApp.GetComponent<UnionFindCom>();
                }
            }
            return m_unionFindCom;
        }
    }
    private Transform m_rootFind
    {
        get
        {
            if (m_root_find == null)
            {
                m_root_find = mUnionFindCom.transform;
            }
            return m_root_find;
        }
    }
    #endregion

    #region 界面:联盟加入

    private UnionJionCom m_unionJoinCom;
    private Transform m_root_join;
    /// <summary>
    /// Loads the join panel. RefreshJoinUnionInfos fills its list, so the panel exists as soon as
    /// the first join page arrives.
    /// </summary>
    private UnionJionCom mUnionjoinCom
    {
        get
        {
            if (m_unionJoinCom == null)
            {
                GameObject findApp = GUIHelper.LoadMenuComponent(@"JionUnion", m_accessor.transform, gameObject, accessorDepth);
                if (findApp != null)
                {
                    m_unionJoinCom = findApp.GetComponent<UnionJionCom>();
                }
            }
            return m_unionJoinCom;
        }
    }
    private Transform m_rootJoin
    {
        get
        {
            if (m_root_join == null)
            {
                m_root_join = mUnionjoinCom.transform;
            }
            return m_root_join;
        }
    }
    #endregion

    #region 联盟捐献界面
    private UnionDonateCom m_unionDonateCom;
    private Transform m_root_donate;
    /// <summary>
    /// Loads the donate panel. RefreshUnionBotRes and UnionUI_OnUnionShopTip also read this
    /// property, so either event can create the panel before its tab is opened.
    /// </summary>
    private UnionDonateCom mUnionDonateCom
    {
        get
        {
            if (m_unionDonateCom == null)
            {
                GameObject donateObj = GUIHelper.LoadMenuComponent(@"UnionDonate", m_accessor.transform, gameObject, accessorDepth);
                if (donateObj != null)
                {
                    m_unionDonateCom = donateObj.GetComponent<UnionDonateCom>();
                }
            }
            return m_unionDonateCom;
        }
    }
    private Transform m_rootDonate
    {
        get
        {
            if (m_root_donate == null)
            {
                m_root_donate = mUnionDonateCom.transform;
            }
            return m_root_donate;
        }
    }
    #endregion

    #region 联盟商店

    private UnionShopCom m_unionShopCom;
    private Transform m_root_shop;
    /// <summary>
    /// Loads the shop panel. RefreshUnionBotRes writes the contribution label here as well, so the
    /// first resource push loads this panel.
    /// </summary>
    private UnionShopCom mUnionShopCom
    {
        get
        {
            if (m_unionShopCom == null)
            {
                GameObject shopObj = GUIHelper.LoadMenuComponent(@"UnionShop", m_accessor.transform, gameObject, accessorDepth);
                if (shopObj != null)
                {
                    m_unionShopCom = shopObj.GetComponent<UnionShopCom>();
                }
            }
            return m_unionShopCom;
        }
    }
    private Transform m_rootShop
    {
        get
        {
            if (m_root_shop == null)
            {
                m_root_shop = mUnionShopCom.transform;
            }
            return m_root_shop;
        }
    }
    #endregion

    #region 联盟第二二级界面

    private UnionSecApplyCom m_unionSecApplyCom;
    private Transform m_root_secondUnionApply;
    /// <summary>
    /// Unlike the tab panels, the apply-list panel is parented under the first child of the
    /// second-level menu root, so it lives inside the management window.
    /// </summary>
    private UnionSecApplyCom mUnionSecApplyCom
    {
        get
        {
            if (m_unionSecApplyCom == null)
            {
                GameObject unionApply = GUIHelper.LoadMenuComponent(@"UnionApply", m_accessor.m_root_secondMenu.GetChild(0), gameObject, accessorDepth);
                if (unionApply != null)
                {
                    m_unionSecApplyCom = unionApply.GetComponent<UnionSecApplyCom>();
                }
            }
            return m_unionSecApplyCom;
        }
    }
    private Transform m_rootSecApply
    {
        get
        {
            if (m_root_secondUnionApply == null)
            {
                m_root_secondUnionApply = mUnionSecApplyCom.transform;
            }
            return m_root_secondUnionApply;
        }
    }


    private UnionSecSetting m_unionSecSettingCom;
    private Transform m_root_secondUnionSetting;
    /// <summary>
    /// Loads the settings panel into the same second-level container as the apply list.
    /// _unionSettingIndex and InitSettingIndex read and write its toggles.
    /// </summary>
    private UnionSecSetting mUnionSecSettingCom
    {
        get
        {
            if (m_unionSecSettingCom == null)
            {
                GameObject findApp = GUIHelper.LoadMenuComponent(@"UnionSetting", m_accessor.m_root_secondMenu.GetChild(0), gameObject, accessorDepth);
                if (findApp != null)
                {
                    m_unionSecSettingCom = findApp.GetComponent<UnionSecSetting>();
                }
            }
            return m_unionSecSettingCom;
        }
    }
    private Transform m_rootSecSetting
    {
        get
        {
            if (m_root_secondUnionSetting == null)
            {
                m_root_secondUnionSetting = mUnionSecSettingCom.transform;
            }
            return m_root_secondUnionSetting;
        }
    }
    #endregion

    #region 联盟领地
    private UnionManorCom m_unionManorCom;
    private Transform m_root_Manor;
    /// <summary>
    /// Besides loading, the first successful read wires up the manor map. Level clicks go to
    /// ManorClickEvent. The castle button shows only when the player's level reaches the configured
    /// parameter value. The bid slider gets its change handler. Later reads return the cached
    /// component, so these steps run once.
    /// </summary>
    private UnionManorCom mUnionManorCom
    {
        get
        {
            if (m_unionManorCom == null)
            {
                GameObject manorObj = GUIHelper.LoadMenuComponent(@"UnionManor", m_accessor.transform, gameObject, accessorDepth);
                if (manorObj != null)
                {
                    m_unionManorCom = manorObj.GetComponent<UnionManorCom>();
                    m_unionManorCom.OnLevelClickEvent = ManorClickEvent;
                    int playerLevel = MyPlayerInfo.Instance().Level;
                    WorldParConfig castleCfg = WorldParConfigManager.Instance().getParConfig((E_WORLD_PAR)139);
                    if (castleCfg != null)
                    {
                        GUIHelper.ShowActive(m_unionManorCom.m_GoldenCastleBtnTF, playerLevel >= castleCfg.parValue);
                    }
                    InitBidBoxSliderEvent();
                }
            }
            return m_unionManorCom;
        }
    }
    private Transform m_rootManor
    {
        get
        {
            if (null == m_root_Manor)
            {
                m_root_Manor = mUnionManorCom.transform;
            }
            return m_root_Manor;
        }
    }

    #endregion

    #region 联盟祝福
    private UnionBlessingCom m_unionBlessingCom;
    private Transform m_root_blessing;
    /// <summary>
    /// Loads the blessing panel. Entering the Blessing tab calls AddListener on it, and leaving the
    /// tab calls RemoveListener.
    /// </summary>
    private UnionBlessingCom mUnionBlessingCom
    {
        get
        {
            if (m_unionBlessingCom == null)
            {
                GameObject blessingObj = GUIHelper.LoadMenuComponent(@"UnionBlessing", m_accessor.transform, gameObject, accessorDepth);
                if (blessingObj != null)
                {
                    m_unionBlessingCom = blessingObj.GetComponent<UnionBlessingCom>();
                }
            }
            return m_unionBlessingCom;
        }
    }
    private Transform m_rootBlessing
    {
        get
        {
            if (m_root_blessing == null)
            {
                m_root_blessing = mUnionBlessingCom.transform;
            }
            return m_root_blessing;
        }
    }
    #endregion

    #region 联盟相关界面切换

    /// <summary>
    /// Tab visitors built by CreateNotUnionButtons, indexed like E_NoUnion_BtnType. SetUnionType
    /// removes them and sets this to null on each membership change.
    /// </summary>
    private UIVisitor[] m_not_has_UnionBtnTrans;
    /// <summary>
    /// Tab visitors built by CreateHasUnionButtons from m_has_UnionBtns, so indexes 0 to 4 follow
    /// E_HasUnion_BtnType up to Blessing. Store, value 5, has no tab button in this array.
    /// </summary>
    private UIVisitor[] m_has_UnionBtnTrans;
    #endregion

    #region  联盟数据

    #region 数据
    /// <summary>
    /// 是否有联盟
    /// </summary>
    private bool isHasUnion;

    /// <summary>
    /// 是否请求创建联盟界面的自身信息
    /// </summary>
    private bool hasRequestMyInfo = false;

    /// <summary>
    /// 联盟加入界面的联盟信息
    /// </summary>
    private UnionCommon[] m_joinCommons;

    #endregion

    #region 联盟相关界面的按钮
    /// <summary>
    /// Labels for the three tabs shown without a union, in E_NoUnion_BtnType order: join, create,
    /// search. Each label's position becomes its button's Index.
    /// </summary>
    private string[] m_not_has_UnionBtns =
    {
        GUIHelper.ParseStringTable(1050778),
        GUIHelper.ParseStringTable(1050779),
        GUIHelper.ParseStringTable(1050780),
    };

    /// <summary>
    /// Labels for the five tabs shown inside a union. Position i is E_HasUnion_BtnType value i,
    /// from Info to Blessing. Store has no entry and is opened through UnionShopBtnOnClick.
    /// </summary>
    private string[] m_has_UnionBtns =
    {
        GUIHelper.ParseStringTable(1050781),
        GUIHelper.ParseStringTable(1050782),
        GUIHelper.ParseStringTable(1050783),
        GUIHelper.ParseStringTable(1050784),
        GUIHelper.ParseStringTable(1050017),
    };

    /// <summary>
    /// Eight management labels for CDR and VICE. A label's position is the index
    /// HandleSecondBtnClick receives, so reordering them changes which action each button runs.
    /// </summary>
    private string[] m_secondCDRBtns =
    {
        GUIHelper.ParseStringTable(1050785),
        GUIHelper.ParseStringTable(1050786),
        GUIHelper.ParseStringTable(1050787),
        GUIHelper.ParseStringTable(1050788),
        GUIHelper.ParseStringTable(1050789),
        GUIHelper.ParseStringTable(1050790),
        GUIHelper.ParseStringTable(1050791),
        GUIHelper.ParseStringTable(1050792),
    };

    /// <summary>
    /// The two labels a plain member sees. Per HandleSecondBtnClick, index 0 sends the impeach
    /// request and index 1 leaves the union.
    /// </summary>
    private string[] m_secondNormalBtns =
    {
        GUIHelper.ParseStringTable(1050793),
        GUIHelper.ParseStringTable(1050794)
    };

    /// <summary>
    /// Names the second-level button positions. HandleSecondBtnClick and GetSecondRoot switch on
    /// the same plain integers, so these values must agree with those cases.
    /// </summary>
    private enum E_SecondBtnType
    {
        Unknow = 0,
        ApplyOrImpeach = 0,   // 申请加入列表/弹劾
        FixDecOrQuit = 1,  // 修改宣言/退出联盟
        Setting = 2,  // 设置
        Dissolve = 3,  // 解散联盟
        Transfer = 4,  // 联盟转让
        Fire = 5,  // 开除
        MarkElite = 6, // 标记骨干
        UnionInvite = 7, // 联盟邀请
    }

    /// <summary>
    /// Selected no-union tab, or -1 for none. Change it only through Btn_Not_HasUnion_Index so the
    /// panel and the tab style stay in step.
    /// </summary>
    private int m_not_hasUnion_btnIndex = -1;
    /// <summary>
    /// Selected in-union tab, or -1 for none. Change it only through Btn_HasUnion_Index, which also
    /// hides the old panel and undoes per-tab listeners.
    /// </summary>
    private int m_hasUnion_btnIndex = -1;

    #endregion

    #region 界面:信息
    /// <summary>
    /// True until the Info tab first asks the server for members. SetUnionType sets it back when
    /// the player leaves a union, so the next union's list is requested fresh.
    /// </summary>
    private bool InitMyUnionInfo = true;
    /// <summary>
    /// Rows of the main member list, found by roleId, which SetCommonMemberVisitor sets from the
    /// member uid.
    /// </summary>
    private List<UIVisitor> m_UnionMembers = new List<UIVisitor>();
    /// <summary>
    /// Rows of the fired-member management list, filled by CreateMembersList and trimmed by
    /// RemoveUnionMember.
    /// </summary>
    private List<UIVisitor> m_UnionFiredVisitors = new List<UIVisitor>();
    /// <summary>
    /// Every member pushed by the server, in arrival order and without duplicates. Rows are built
    /// from this list in pages of ten, and VIP updates are written back into it.
    /// </summary>
    private List<UnionMemberData> unionMemCache = new List<UnionMemberData>();

    #endregion

    #region 界面:二级界面
    /// <summary>
    /// When true, the next UnionManagerBtnOnClick rebuilds the management buttons. It is set after
    /// a union type change or a successful impeach, because the player's rank may have changed.
    /// </summary>
    private bool InitSecond = true;

    /// <summary>
    /// Open management sub-panel, or -1 when the button list itself is showing. Changed only
    /// through CurSecondBtnIndex.
    /// </summary>
    private int mCurSecondBtnIndex = -1;

    /// <summary>
    /// Management buttons by index. For a VICE, slot 4 stays null because the transfer button is
    /// skipped.
    /// </summary>
    private UIVisitor[] m_secondBtns;

    private bool secondBKGInit;

    /// <summary>
    /// Set when a declaration edit is sent. The next RefreshUnionInfos clears it and closes the
    /// edit panel, so the panel closes only after the server sends back the union info.
    /// </summary>
    private bool clearingFixDec;

    #endregion

    #region 联盟申请界面
    /// <summary>
    /// The apply list is requested from the server only on the first open in a window's lifetime.
    /// Later changes arrive through the add and remove apply-member events.
    /// </summary>
    private bool requestApplyList = true;
    /// <summary>
    /// Rows of the apply sub-panel, found by roleId when a request is approved, refused or removed.
    /// </summary>
    private List<UIVisitor> m_applyMemberList = new List<UIVisitor>();
    #endregion

    #region 联盟转让界面
    /// <summary>
    /// Rows of the transfer sub-panel, reconciled by position in CreateMembersList.
    /// </summary>
    private List<UIVisitor> m_UnionTransferVisitors = new List<UIVisitor>();
    #endregion

    #region 联盟BOSS
    /// <summary>
    /// Boss rows in the order of the last SetBosses list. Later pushes index them by position, so
    /// they assume the same boss count until BossInit is set again.
    /// </summary>
    private List<UnionBossElement> m_bossElements = new List<UnionBossElement>();
    /// <summary>
    /// True until SetBosses first builds the rows. TimeFinishEvent and DestroyMenuProc set it back
    /// so the list is rebuilt.
    /// </summary>
    private bool BossInit = true;

    /// <summary>
    /// True until RefreshBossFighting first fills in the name, picture and countdown.
    /// TimeFinishEvent resets it when that countdown ends.
    /// </summary>
    private bool FightBossInit = true;

    /// <summary>
    /// Name of the previous boss, passed to each boss element's SetInfos. It carries over between
    /// calls, so the first boss in a push receives the last name from the previous push.
    /// </summary>
    private string lastBossName;
    #endregion

    #region 联盟商店
    /// <summary>
    /// Shop rows, keyed by the item's uiIndex stored in Index.
    /// </summary>
    private List<UIVisitor> m_shopItems = new List<UIVisitor>();
    #endregion

    #region 联盟骨干成员设置界面
    /// <summary>
    /// Rows of the mark-elite sub-panel, also updated by MarkEliteMemeberCallBack and
    /// RemoveUnionMember.
    /// </summary>
    private List<UIVisitor> m_markEliteMemberList = new List<UIVisitor>();
    #endregion

    #region 联盟领地
    /// <summary>
    /// Stays -1 while no manor detail is open. The bid, rank and fight requests skip their work
    /// while it is -1.
    /// </summary>
    private int selectedManorId = -1;//当前领地id
    private List<UIVisitor> m_manorAwards = new List<UIVisitor>();//当前选中领地的奖励
    /// <summary>
    /// Id of the manor whose award is waiting, from the last InitUnionManors. ManorClickEvent
    /// claims the award for that manor instead of opening its details; -1 means none.
    /// </summary>
    private int hasAwardManorId = -1;//当前领地id

    /// <summary>
    /// Bid ranking rows, matched to ranking positions through Index.
    /// </summary>
    private List<UIVisitor> bidRankVisitors = new List<UIVisitor>();

    /// <summary>
    /// One effect holder per manor map slot. It is sized on the first InitUnionManors and kept
    /// until DestroyMenuProc.
    /// </summary>
    private ManorVFX[] manorVFXs;

    /// <summary>
    /// default(DateTime), used by the timeline code to mean "no time computed".
    /// </summary>
    private DateTime nullTime = default(DateTime);
    #endregion

    #endregion

    #region 方法

    #region 全局

    /// <summary>
    /// Identifies this menu to the base class as MenuUnion.
    /// </summary>
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get
        {
            return GUIMenuConfig.E_UINameType.MenuUnion;
        }
    }

    protected override bool GameCameraMark
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// 界面初始化
    /// </summary>
    protected override void InitMenuProc()
    {
        // The base setup runs first, then the accessor is fetched. The accessor holds every widget
        // reference used below.
        base.InitMenuProc();

        if (this.uiCtrlObj != null)
        {
            m_accessor = this.uiCtrlObj.GetComponent<UnionAccessor>();
        }

        // Hooks the declaration input so each change goes through CheckModifyDecInput.
        // DestroyMenuProc removes the same handler.
        InitInputChangeEvents();

        // Resets the highest usable manor id before the map is filled again by InitUnionManors.
        m_maxManoredID = 0;

        GUIHelper.CreateBlackBG(m_accessor.m_totalBG);
        // The accessor's panel depth is stored once. Every lazily loaded sub-panel uses it, so
        // panels opened later still draw at the window's depth.
        accessorDepth = m_accessor.GetComponent<UIPanel>().depth;
        // Each handler added here is removed in DestroyMenuProc in the same order. A new
        // subscription needs a matching removal there, or the global event keeps a reference to
        // this instance after the menu closes.
        GUIGlobalEvent.Instance().OnSetUnionType += SetUnionType;
        GUIGlobalEvent.Instance().OnRefreshUnionJoinDatas += RefreshJoinUnionInfos;
        GUIGlobalEvent.Instance().OnSetNextJoinUnionBtnActive += SetBackJoinUnionInfoBtn;
        GUIGlobalEvent.Instance().OnRefreshUnionCreateNeedInfo += RefreshCreateInfo;
        GUIGlobalEvent.Instance().OnRefreshUnionFindData += RefreshFindedUnionInfo;
        GUIGlobalEvent.Instance().OnRefreshMyUnionInfos += RefreshUnionInfos;
        GUIGlobalEvent.Instance().OnAddMyUnionMember += AddUnionMembers;
        GUIGlobalEvent.Instance().OnRefreshUnionMemberVIP += RefreshUnionMemberVip;
        GUIGlobalEvent.Instance().OnRemoveMyUnionMember += RemoveUnionMember;
		GUIGlobalEvent.Instance().OnAddUnionApplyMember += AddUnionApplyMembers;
        GUIGlobalEvent.Instance().OnRemoveUnionApplyMember += RemoveApplyMember;
        GUIGlobalEvent.Instance().OnRefreshUnionSetting += SetUnionSetting;
        GUIGlobalEvent.Instance().OnRefreshUnionTransferList += RefreshUnionTransferMembers;
        GUIGlobalEvent.Instance().OnRefreshUnionFiredMemeberList += HandleRefreshUnionFiredMemeberList;
        GUIGlobalEvent.Instance().OnRefreshUnionDonateResInfo += RefreshDonateResourceInfo;
        GUIGlobalEvent.Instance().OnRefreshUnionDonateCFGInfo += RefreshDonateCFGInfos;
        GUIGlobalEvent.Instance().OnRefreshUnionShopInfo += RefreshUnionShopInfo;
        GUIGlobalEvent.Instance().OnRefreshUnionShopItem += RefreshUnionItem;
        GUIGlobalEvent.Instance().OnUnionImpeachCallBack += ImpeachCallBack;
        GUIGlobalEvent.Instance().OnRefreshUnionBossMenuInfo += RefreshBossUnionInfos;
        GUIGlobalEvent.Instance().OnSetUnionBossList += SetBosses;
        GUIGlobalEvent.Instance().OnRefreshUnionBossFighting += RefreshBossFighting;
        GUIGlobalEvent.Instance().OnRefreshUnionBossBuff += RefreshBossBuff;
        GUIGlobalEvent.Instance().OnClickUnionMenu += ClickMenuButton;
        GUIGlobalEvent.Instance().OnUnionReEnterFightWaiting += ReEnterManor;
        GUIGlobalEvent.Instance().OnUnionShopTip += UnionUI_OnUnionShopTip;
        GUIGlobalEvent.Instance().OnUnionApplyRedTip += UnionUI_OnUnionApplyRedTip;
        GUIGlobalEvent.Instance().OnRefreshUnionBossKillFastest += RefreshUnionBossKillFastest;
        //manor
        GUIGlobalEvent.Instance().OnInitUnionManorDatas += InitUnionManors;
        GUIGlobalEvent.Instance().OnRefreshSimpleUnionManor += RefreshSimpleUnionManor;
        GUIGlobalEvent.Instance().OnRefreshUnionManorInfo += RefreshManorInfo;
        GUIGlobalEvent.Instance().OnRefreshUnionManorBidRank += OpenBidRank;
        //Bid
        GUIGlobalEvent.Instance().OnRefreshUnionBidBox += OpenBidBox;
        GUIGlobalEvent.Instance().OnCloseUnionBidBox += BidBoxClose;
        GUIGlobalEvent.Instance().OnManorFightingMenu += ManorFightingMenu;
        GUIGlobalEvent.Instance().OnRefreshUnionMarkEliteMemberList += HandleRefreshMarkEliteMemeberList;
        GUIGlobalEvent.Instance().OnMarkEliteMemberCallBack += MarkEliteMemeberCallBack;
        GUIGlobalEvent.Instance().OnOpenUnionMemberOption += OpenMemberOption;
        GUIGlobalEvent.Instance().OnRefreshCurrentManorFightInfo += RefreshCurrentManorFightInfo;
        GUIGlobalEvent.Instance().OnRefreshUnionBlessingData += RefreshUnionBlessingData;
        GUIGlobalEvent.Instance().OnRefreshUnionBotRes += RefreshUnionBotRes;
        GUIGlobalEvent.Instance().OnRefreshBlueCrystal += RefreshBlueCrystal;
        //help button
        m_helpButton = GUIHelper.RegisterHelpButton(m_accessor.m_helpButtonRoot, HelpUI.HelpMenuType.Union, 30, -20);
        if(m_helpButton != null)
        {
            // Moves the collider center to z = -5 in the button's local space; only the z of the
            // center changes.
            BoxCollider _bc = m_helpButton.transform.GetComponent<BoxCollider>();
            Vector3 _center = _bc.center;
            _center.z = -5;
            _bc.center = _center;
        }

    }

    /// <summary>
    /// 释放资源
    /// </summary>
    protected override void DestroyMenuProc()
    {
        // Returns the fields and flags to their first-open values, so a later opening requests its
        // lists and rebuilds its rows again.
        m_joinCommons = null;
        hasRequestMyInfo = false;

        InitSecond = true;
        m_secondBtns = null;

        m_UnionMembers.Clear();

        m_applyMemberList.Clear();
        InitMyUnionInfo = true;

        requestApplyList = true;

        m_not_hasUnion_btnIndex = -1;
        m_hasUnion_btnIndex = -1;

        m_shopItems.Clear();

        m_UnionTransferVisitors.Clear();

        m_UnionFiredVisitors.Clear();

        m_markEliteMemberList.Clear();

        m_bossElements.Clear();
        m_manorAwards.Clear();

        BossInit = true;
        FightBossInit = true;

        secondBKGInit = false;

        m_has_UnionBtnTrans = null;

        bUnionApply = false;

        selectedManorId = -1;

        bidRankVisitors.Clear();

        manorVFXs = null;

        curunionMemCount = 0;
        isInitUnionMembers = false;
        unionMemCache.Clear();

        // Clears the timeline times and isInitTimeScale, so the next InitUnionManors recomputes
        // the timeline from the config.
        ResetTimeScaleData();

        // Removes the input handler that InitInputChangeEvents added, before the accessor goes
        // away.
        EventDelegate.Remove(m_accessor.m_union_fixDec_input.onChange, CheckModifyDecInput);

        // Destroys the model camera controllers, including any boss fight camera switched on by
        // ActiveFightBossUICamera.
        UIModleRoot.Ins.DestroyAllCameraCtrs();

        GUIGlobalEvent.Instance().OnSetUnionType -= SetUnionType;
        GUIGlobalEvent.Instance().OnRefreshUnionJoinDatas -= RefreshJoinUnionInfos;
        GUIGlobalEvent.Instance().OnSetNextJoinUnionBtnActive -= SetBackJoinUnionInfoBtn;
        GUIGlobalEvent.Instance().OnRefreshUnionCreateNeedInfo -= RefreshCreateInfo;
        GUIGlobalEvent.Instance().OnRefreshUnionFindData -= RefreshFindedUnionInfo;
        GUIGlobalEvent.Instance().OnRefreshMyUnionInfos -= RefreshUnionInfos;
        GUIGlobalEvent.Instance().OnAddMyUnionMember -= AddUnionMembers;
        GUIGlobalEvent.Instance().OnRefreshUnionMemberVIP -= RefreshUnionMemberVip;
        GUIGlobalEvent.Instance().OnRemoveMyUnionMember -= RemoveUnionMember;
		GUIGlobalEvent.Instance().OnAddUnionApplyMember -= AddUnionApplyMembers;
        GUIGlobalEvent.Instance().OnRemoveUnionApplyMember -= RemoveApplyMember;
        GUIGlobalEvent.Instance().OnRefreshUnionSetting -= SetUnionSetting;
        GUIGlobalEvent.Instance().OnRefreshUnionTransferList -= RefreshUnionTransferMembers;
        GUIGlobalEvent.Instance().OnRefreshUnionFiredMemeberList -= HandleRefreshUnionFiredMemeberList;
        GUIGlobalEvent.Instance().OnRefreshUnionDonateResInfo -= RefreshDonateResourceInfo;
        GUIGlobalEvent.Instance().OnRefreshUnionDonateCFGInfo -= RefreshDonateCFGInfos;
        GUIGlobalEvent.Instance().OnRefreshUnionShopInfo -= RefreshUnionShopInfo;
        GUIGlobalEvent.Instance().OnRefreshUnionShopItem -= RefreshUnionItem;
        GUIGlobalEvent.Instance().OnUnionImpeachCallBack -= ImpeachCallBack;
        GUIGlobalEvent.Instance().OnRefreshUnionBossMenuInfo -= RefreshBossUnionInfos;
        GUIGlobalEvent.Instance().OnSetUnionBossList -= SetBosses;
        GUIGlobalEvent.Instance().OnRefreshUnionBossFighting -= RefreshBossFighting;
        GUIGlobalEvent.Instance().OnRefreshUnionBossBuff -= RefreshBossBuff;
        GUIGlobalEvent.Instance().OnClickUnionMenu -= ClickMenuButton;
        GUIGlobalEvent.Instance().OnUnionReEnterFightWaiting -= ReEnterManor;
        GUIGlobalEvent.Instance().OnUnionShopTip -= UnionUI_OnUnionShopTip;
        GUIGlobalEvent.Instance().OnUnionApplyRedTip -= UnionUI_OnUnionApplyRedTip;
        GUIGlobalEvent.Instance().OnRefreshUnionBossKillFastest -= RefreshUnionBossKillFastest;
        //manor
        GUIGlobalEvent.Instance().OnInitUnionManorDatas -= InitUnionManors;
        GUIGlobalEvent.Instance().OnRefreshSimpleUnionManor -= RefreshSimpleUnionManor;
        GUIGlobalEvent.Instance().OnRefreshUnionManorInfo -= RefreshManorInfo;
        GUIGlobalEvent.Instance().OnRefreshUnionManorBidRank -= OpenBidRank;
        //Bid
        GUIGlobalEvent.Instance().OnRefreshUnionBidBox -= OpenBidBox;
        GUIGlobalEvent.Instance().OnCloseUnionBidBox -= BidBoxClose;
        GUIGlobalEvent.Instance().OnManorFightingMenu -= ManorFightingMenu;
        GUIGlobalEvent.Instance().OnRefreshUnionMarkEliteMemberList -= HandleRefreshMarkEliteMemeberList;
        GUIGlobalEvent.Instance().OnMarkEliteMemberCallBack -= MarkEliteMemeberCallBack;
        GUIGlobalEvent.Instance().OnOpenUnionMemberOption -= OpenMemberOption;
        GUIGlobalEvent.Instance().OnRefreshCurrentManorFightInfo -= RefreshCurrentManorFightInfo;
        GUIGlobalEvent.Instance().OnRefreshUnionBlessingData -= RefreshUnionBlessingData;
        GUIGlobalEvent.Instance().OnRefreshUnionBotRes -= RefreshUnionBotRes;
        GUIGlobalEvent.Instance().OnRefreshBlueCrystal -= RefreshBlueCrystal;

        // The base teardown runs last, after every handler on the global events has been removed.
        base.DestroyMenuProc();
    }

    /// <summary>
    /// Rebuilds the tab strip when membership changes. It runs when the window learns the player's
    /// state and again after leaving, dissolving or joining.
    /// </summary>
    private void SetUnionType(bool hasUnion)
    {
        // Setting -1 through the properties hides the open panel and restores the tab style before
        // the buttons are removed.
        if (Btn_HasUnion_Index != -1)
        {
            Btn_HasUnion_Index = -1;
        }

        if (Btn_Not_HasUnion_Index != -1)
        {
            Btn_Not_HasUnion_Index = -1;
        }
        // The no-union tabs are removed on both branches. The else branch then creates them again,
        // so a repeated call never stacks duplicates.
        if (m_not_has_UnionBtnTrans != null)
        {
            for (int i = 0; i < m_not_has_UnionBtnTrans.Length; i++)
            {
                m_accessor.m_buttonEX.Remove(m_not_has_UnionBtnTrans[i].mTrans);
            }
            m_not_has_UnionBtnTrans = null;
        }

        if (hasUnion)
        {
            // CreateHasUnionButtons returns early if the tabs already exist. Setting index 0 shows
            // the Info panel, but this setter does not call HandleHasUnionBtn, so the member
            // request waits for a tab press or ClickMenuButton.
            CreateHasUnionButtons();
            Btn_HasUnion_Index = 0;
            m_accessor.m_unionApplyRedTip.enabled = NotificationManager.Instance().HasUnionApply;
            // Hooks the member list's drag-finished event, which adds the next page of members.
            InitMemberScrollViewUpdate();
            // The bottom resource bar shows only inside a union; the else branch hides it again.
            GUIHelper.ShowActive(m_accessor.m_botResVi.transform, true);
        }
        else
        {
            if (m_has_UnionBtnTrans != null)
            {
                for (int i = 0; i < m_has_UnionBtnTrans.Length; i++)
                {
                    m_accessor.m_buttonEX.Remove(m_has_UnionBtnTrans[i].mTrans);
                }
                m_has_UnionBtnTrans = null;
            }
            // Out of the union, as after a handover: its member rows go and the management panel
            // closes; the next union's Info tab asks for its own members.
            ImpeachCallBack(true);
            InitMyUnionInfo = true;
            // Setting index 0 goes through the setter, which calls HandleNotHasUnionBtn for join
            // and requests the join page at curIndex.
            CreateNotUnionButtons();
            Btn_Not_HasUnion_Index = 0;
            GUIHelper.ShowActive(m_accessor.m_botResVi.transform, false);
        }
        // Stored last. ClickMenuButton routes each press on isHasUnion, so it must match the tab
        // set just built.
        isHasUnion = hasUnion;

        // Forces the management buttons to be rebuilt on next open, since the rank may differ in a
        // new union.
        InitSecond = true;
    }

    /// <summary>
    /// Fills the columns shared by every member row: roleId for later lookups by uid, job icon,
    /// name with a VIP badge, level and force. The list-specific setters then fill labels 3 and up.
    /// </summary>
    private void SetCommonMemberVisitor(UIVisitor visitor, UnionMemberData data)
    {
        visitor.roleId = data.uid;
        visitor.sprites[0].spriteName = GetIconName(data.job);
        visitor.sprites[0].MakePixelPerfect();
        visitor.labels[0].text = data.name;
        SetCommonMemberVIP(visitor, data);
        visitor.labels[1].text = @"Lv" + data.level.ToString();
        visitor.labels[2].text = data.force.ToString();
    }

    /// <summary>
    /// Creates the VIP badge under the name label once. Later calls find it among the label's
    /// children and only change its level, so repeated refreshes do not add badges.
    /// </summary>
    private void SetCommonMemberVIP(UIVisitor visitor, UnionMemberData data)
    {
        VipImage img = visitor.labels[0].transform.GetComponentInChildren<VipImage>();
        if (img == null)
        {
            img = VipImage.CreateVipImage(visitor.labels[0], (uint)data.vip, UIWidget.Pivot.Right, visitor.labels[0].depth, VipImage.Type.v);
        }
        else
        {
            img.ChangeVipLevel((uint)data.vip, visitor.labels[0]);
        }
    }
    /// <summary>
	/// 获取头像小图标名
	/// </summary>
	private string GetIconName(E_JOB_TYPE job)
    {
		return GUIHelper.GetSquareIconName (job);
	}

    /// <summary>
    /// Routes a menu index from the global event to the handler of the current tab set. The same
    /// number means different tabs with and without a union.
    /// </summary>
    private void ClickMenuButton(int index)
    {
        if (isHasUnion)
        {
            HandleHasUnionBtn(index);
        }
        else
        {
            HandleNotHasUnionBtn(index);
        }
    }

    /// <summary>
    /// Reopens the last entered manor and replays its button. This enters the fight again only
    /// while manorDetailBtnType is still ENTERFIGHT.
    /// </summary>
    private void ReEnterManor()
    {
        if (0 != lastEnterManorID)
        {
            selectedManorId = lastEnterManorID;
            ManorCustomBtnOnClick();
        }
    }

    #endregion

    #region 联盟加入
    /// <summary>
    /// 查看上一个联盟
    /// </summary>
    /// <param name="go"></param>
    private void FontUnionInfoBtnOnClick(GameObject go)
    {
        // Asks for the page before curIndex. RefreshJoinUnionInfos disables this button on page 0.
        GUIGlobalEventHandler.Instance().RequestUnionJoinDatas(curIndex - 1);
    }

    private void BackUnionInfoBtnOnClick(GameObject go)
    {
        // Asks for the page after curIndex. The server enables or disables this button through
        // SetBackJoinUnionInfoBtn.
        GUIGlobalEventHandler.Instance().RequestUnionJoinDatas(curIndex + 1);
    }

    private void RefreshUnionInfoBtnOnClick()
    {
        // Asks the server to resend the current join page. The reply replaces the rows in
        // RefreshJoinUnionInfos.
        GUIGlobalEventHandler.Instance().RefreshUnionJoinInfo();
    }
    #endregion

    #region  联盟主界面：各界面按钮逻辑处理
    #region 是否加入联盟之前选择的按钮

    /// <summary>
    /// Adds one tab per no-union label. Each tab's Index is its position, and ButtonsEvent reads it
    /// back to select the tab.
    /// </summary>
    private void CreateNotUnionButtons()
    {
        m_not_has_UnionBtnTrans = new UIVisitor[m_not_has_UnionBtns.Length];
        for (int i = 0; i < m_not_has_UnionBtns.Length; i++)
        {
            Transform btnTrans = m_accessor.m_buttonEX.Add(string.Empty, false, false);
            UIVisitor btnVisitor = btnTrans.GetComponent<UIVisitor>();
            btnVisitor.indexStr = @"NotUnion_";
            btnVisitor.Index = i;
            btnVisitor.labels[0].text = m_not_has_UnionBtns[i];
            m_not_has_UnionBtnTrans[i] = btnVisitor;
            GUIHelper.RegistButtonEvent(btnTrans.gameObject, ButtonsEvent);
        }
        m_accessor.m_buttonEX.repositionNow = true;
        // The main paper stays visible for every no-union tab.
        GUIHelper.ShowActive(m_accessor.m_MainPaper, true);
    }

    /// <summary>
    /// Maps a no-union tab to its panel root. Reading a root loads its prefab on first use; unknown
    /// indexes give null.
    /// </summary>
    private Transform GetNotHasUnionTransform(int index)
    {
        switch ((E_NoUnion_BtnType)index)
        {
            case E_NoUnion_BtnType.Jion:
                return m_rootJoin;
            case E_NoUnion_BtnType.Create:
                return m_rootCreate;
            case E_NoUnion_BtnType.Search:
                return m_rootFind;
            default:
                return null;
        }
    }

    private int Btn_Not_HasUnion_Index
    {
        get
        {
            return m_not_hasUnion_btnIndex;
        }
        set
        {
            // Only a real change does work. The old tab is hidden and restyled, then the new one
            // is shown, raised to height 82, moved left by 5 units and handled.
            if (m_not_hasUnion_btnIndex != value)
            {
                if (m_not_hasUnion_btnIndex != -1)
                {
                    GUIHelper.HideTransform(GetNotHasUnionTransform(m_not_hasUnion_btnIndex));
                    m_not_has_UnionBtnTrans[m_not_hasUnion_btnIndex].sprites[0].spriteName = @"biaoqian3an";
                    m_not_has_UnionBtnTrans[m_not_hasUnion_btnIndex].sprites[0].MakePixelPerfect();
                    m_not_has_UnionBtnTrans[m_not_hasUnion_btnIndex].sprites[0].height = 82;
                    m_not_has_UnionBtnTrans[m_not_hasUnion_btnIndex].sprites[0].transform.localPosition = Vector3.zero;
                }
                m_not_hasUnion_btnIndex = value;
                if (value != -1)
                {
                    GUIHelper.ShowTransform(GetNotHasUnionTransform(m_not_hasUnion_btnIndex));
                    m_not_has_UnionBtnTrans[m_not_hasUnion_btnIndex].sprites[0].spriteName = @"biaoqian3liang";
                    m_not_has_UnionBtnTrans[m_not_hasUnion_btnIndex].sprites[0].MakePixelPerfect();
                    m_not_has_UnionBtnTrans[m_not_hasUnion_btnIndex].sprites[0].height = 82;
                    m_not_has_UnionBtnTrans[m_not_hasUnion_btnIndex].sprites[0].transform.localPosition = new Vector3(-5, 0, 0);
                    // Every selection runs the tab handler, so choosing join again after another
                    // tab requests the join page again.
                    HandleNotHasUnionBtn(m_not_hasUnion_btnIndex);
                }
            }

        }
    }

    /// <summary>
    /// Tab click: the visitor's Index selects the tab through the property. Clicks on objects
    /// without a visitor are ignored.
    /// </summary>
    private void ButtonsEvent(GameObject go)
    {
        UIVisitor visitor = go.GetComponent<UIVisitor>();
        if (visitor == null)
        {
            return;
        }
        int index = visitor.Index;
        Btn_Not_HasUnion_Index = index;
    }

    /// <summary>
    /// Sends the request that fills the chosen no-union tab. The responses arrive through
    /// RefreshJoinUnionInfos, RefreshCreateInfo and RefreshFindedUnionInfo.
    /// </summary>
    private void HandleNotHasUnionBtn(int index)
    {
        switch ((E_NoUnion_BtnType)index)
        {
            case E_NoUnion_BtnType.Jion:
                GUIGlobalEventHandler.Instance().RequestUnionJoinDatas(curIndex);
                break;
            case E_NoUnion_BtnType.Create:
                // The player's create requirements are requested only while hasRequestMyInfo is
                // false.
                if (!hasRequestMyInfo)
                {
                    GUIGlobalEventHandler.Instance().RequestCreateUnionPlayerInfo();
                }
                break;
            case E_NoUnion_BtnType.Search:
                // Hides any earlier search result and disables its apply button until
                // RefreshFindedUnionInfo shows a new result.
                GUIHelper.ShowActive(mUnionFindCom.m_find_Trans.transform, false);
                mUnionFindCom.m_find_apply.isEnabled = false;
                break;
        }
    }

    #endregion

    #region 界面:联盟创建

    /// <summary>
    /// Picks one of four requirement texts. Both zero gives an empty string, a VIP only or a level
    /// only gives a single-value text, and both give a text with VIP then level. For example,
    /// mLevel 20 and mVIP 0 formats string 1050796 with 20.
    /// </summary>
    private void RefreshCreateInfo(int mLevel, int mVIP, int mCrystal)
    {
        string levelString;
        if (mLevel == 0 && mVIP == 0)
        {
            levelString = string.Empty;
        }
        else if (mLevel == 0 && mVIP != 0)
        {
            levelString = string.Format(GUIHelper.ParseStringTable(1050795), mVIP);
        }
        else if (mLevel != 0 && mVIP == 0)
        {
            levelString = string.Format(GUIHelper.ParseStringTable(1050796), mLevel);
        }
        else
        {
            levelString = string.Format(GUIHelper.ParseStringTable(1050797), mVIP, mLevel);
        }
        mUnionCreateCom.m_create_vip.text = levelString;
        mUnionCreateCom.m_create_crystal.text = mCrystal.ToString();
    }

    #endregion

    #region 界面:联盟加入

    /// <summary>
    /// Replaces the join page: the rows of the previous page are removed from the table, one row is
    /// built per union, and the scroll view is reset to the top.
    /// </summary>
    private void RefreshJoinUnionInfos(int curindex, UnionInfoData[] datas)
    {
        curIndex = curindex;
        // The previous-page button is enabled only past page 0.
        mUnionjoinCom.m_TransFontUnionInfo.isEnabled = curindex > 0;
        if (m_joinCommons != null)
        {
            for (int i = 0; i < m_joinCommons.Length; i++)
            {
                mUnionjoinCom.m_joinUnionsEX.Remove(m_joinCommons[i].transform);
            }
        }
        m_joinCommons = new UnionCommon[datas.Length];
        if (datas.Length > 0)
        {
            for (int i = 0; i < datas.Length; i++)
            {
                m_joinCommons[i] = CreateJoinUnionCommon(datas[i]);
            }
        }
        mUnionjoinCom.m_ScrollView.ResetPosition();
    }

    /// <summary>
    /// The server decides whether a next page exists and switches the next-page button here.
    /// </summary>
    private void SetBackJoinUnionInfoBtn(bool active)
    {
        mUnionjoinCom.m_TransBackUnionInfo.isEnabled = active;
    }

    /// <summary>
    /// Builds one join row. Index holds the union id, so the row's button click passes that id to
    /// JoinUnionEvent. The member count label is optional on the prefab and is filled only when
    /// present.
    /// </summary>
    private UnionCommon CreateJoinUnionCommon(UnionInfoData data)
    {
        Transform con = mUnionjoinCom.m_joinUnionsEX.Add(string.Empty, true, false);
        UnionCommon unionCommon = con.GetComponent<UnionCommon>();
        unionCommon.m_nameLabel.text = data.name;
        if (unionCommon.m_memberCount != null)
        {
            unionCommon.m_memberCount.text = "(" + data.memberCount.ToString() + "/" + data.LimitCount.ToString() + ")";
        }
        unionCommon.m_declarationLabel.text = GUIHelper.ParseStringTable(1050798) + data.GetUnionDec();
        unionCommon.Index = data.unionID;
        unionCommon.BtnClickEvent = JoinUnionEvent;
        unionCommon.m_btnLabel.text = GUIHelper.ParseStringTable(1050799);
        return unionCommon;
    }

    private void JoinUnionEvent(int unionID)
    {
        GUIGlobalEventHandler.Instance().RequestJoinUnion(unionID);
    }
    #endregion

    #region 界面:联盟查找
    /// <summary>
    /// Shows the single search result and reenables its apply button. The row uses the same join
    /// handler and button label as the join page.
    /// </summary>
    private void RefreshFindedUnionInfo(UnionInfoData data)
    {
        GUIHelper.ShowActive(mUnionFindCom.m_find_Trans.transform, true);
        mUnionFindCom.m_find_apply.isEnabled = true;
        mUnionFindCom.m_find_info.m_nameLabel.text = data.name;
        mUnionFindCom.m_find_info.m_memberCount.text = "(" + data.memberCount.ToString() + "/" + data.LimitCount.ToString() + ")";
        mUnionFindCom.m_find_info.m_declarationLabel.text = data.GetUnionDec();
        mUnionFindCom.m_find_info.m_btnLabel.text = GUIHelper.ParseStringTable(1050799);
        mUnionFindCom.m_find_info.Index = data.unionID;
        mUnionFindCom.m_find_info.BtnClickEvent = JoinUnionEvent;
    }
    #endregion

    #region 界面:联盟创建

    /// <summary>
    /// Runs the name through the forbidden-word filter. When Filter returns false, the warning text
    /// is shown and no create request is sent; when it passes, the warning is cleared.
    /// </summary>
    private void CreateUnionBtnOnClick()
    {
        string unionName = mUnionCreateCom.m_create_input.value;
        bool replaceresult = ForbidenWordsConfigManager.Instance().Filter(unionName);
        mUnionCreateCom.m_warnLable.text = replaceresult ? string.Empty : GUIHelper.ParseStringTable(1050372);
        if (replaceresult)
        {
            GUIGlobalEventHandler.Instance().RequestCreateUnion(unionName);
        }
    }
    #endregion

    #region 界面:联盟查找

    /// <summary>
    /// Sends the typed name as is. The result comes back through RefreshFindedUnionInfo.
    /// </summary>
    private void FindUnionBtnOnClick()
    {
        string name = mUnionFindCom.m_find_input.value;
        GUIGlobalEventHandler.Instance().RequestFindUnion(name);
    }

    /// <summary>
    /// Paired with the EventDelegate.Remove in DestroyMenuProc.
    /// </summary>
    private void InitInputChangeEvents()
    {
        EventDelegate.Add(m_accessor.m_union_fixDec_input.onChange, CheckModifyDecInput);
    }

    #endregion

    #region 界面:联盟BOSS
    /// <summary>
    /// Loads the boss panel on the first read and reparents it under the boss root with identity
    /// scale, position and rotation, so it fills that root.
    /// </summary>
    private UnionBosses mUnionBosses
    {
        get
        {
            if (_unionBosses == null)
            {
                GameObject findApp = GUIHelper.LoadMenuComponent(@"UnionBosses", m_accessor.transform, gameObject, accessorDepth);
                if (findApp != null)
                {
                    Transform t = findApp.transform;
                    t.parent = m_accessor.m_boss_root;
                    t.localScale = Vector3.one;
                    t.localPosition = Vector3.zero;
                    t.localRotation = Quaternion.identity;

                    _unionBosses = findApp.GetComponent<UnionBosses>();
                }
            }
            return _unionBosses;
        }
    }
    private UnionBosses _unionBosses;

    #endregion

    /// <summary>
    /// 初始化是否加入联盟的按钮界面
    /// </summary>
    private void CreateHasUnionButtons()
    {
        // Returns at once when the tabs already exist, so SetUnionType can call it on every join
        // without duplicating buttons.
        if (m_has_UnionBtnTrans != null)
        {
            return;
        }
        m_has_UnionBtnTrans = new UIVisitor[m_has_UnionBtns.Length];
        for (int i = 0; i < m_has_UnionBtns.Length; i++)
        {
            Transform btnTrans = m_accessor.m_buttonEX.Add(string.Empty, false, false);
            UIVisitor btnVisitor = btnTrans.GetComponent<UIVisitor>();
            btnVisitor.indexStr = @"HasUnion_";
            btnVisitor.Index = i;
            btnVisitor.labels[0].text = m_has_UnionBtns[i];
            m_has_UnionBtnTrans[i] = btnVisitor;
            // Each tab's Index is its position, and HasButtonsEvent passes it to
            // HandleHasUnionBtn.
            GUIHelper.RegistButtonEvent(btnTrans.gameObject, HasButtonsEvent);
        }
        m_accessor.m_buttonEX.repositionNow = true;
    }


    /// <summary>
    /// 有联盟时的当前按钮下标变量
    /// </summary>
    private int Btn_HasUnion_Index
    {
        get
        {
            return m_hasUnion_btnIndex;
        }
        set
        {
            if (m_hasUnion_btnIndex != value)
            {
                // Leaving a tab hides its panel and undoes tab-specific state. Blessing (4) drops
                // its listener and Boss (2) turns off the fight boss camera.
                if (m_hasUnion_btnIndex != -1)
                {
                    Transform childPanel = GetHasUnionTransform(m_hasUnion_btnIndex);
                    if (childPanel != null)
                    {
                        GUIHelper.HideTransform(childPanel);
                    }
                    // Store (5) has no entry in the five-element tab array, so restyling is
                    // skipped for it.
                    if (m_hasUnion_btnIndex != 5)
                    {
                        m_has_UnionBtnTrans[m_hasUnion_btnIndex].sprites[0].spriteName = @"biaoqian3an";
                        m_has_UnionBtnTrans[m_hasUnion_btnIndex].sprites[0].MakePixelPerfect();
                        m_has_UnionBtnTrans[m_hasUnion_btnIndex].sprites[0].height = 82;
                        m_has_UnionBtnTrans[m_hasUnion_btnIndex].sprites[0].transform.localPosition = Vector3.zero;
                    }
                    if (4 == m_hasUnion_btnIndex)
                    {
                        mUnionBlessingCom.RemoveListener();
                    }
                    if (2 == m_hasUnion_btnIndex)
                    {
                        ActiveFightBossUICamera(false);
                    }
                }
                // After the new value is stored, the new panel is shown and its tab raised. This
                // setter never calls HandleHasUnionBtn, so callers send any request themselves.
                m_hasUnion_btnIndex = value;
                if (value != -1)
                {
                    Transform childPanel = GetHasUnionTransform(m_hasUnion_btnIndex);
                    if (childPanel != null)
                    {
                        GUIHelper.ShowTransform(childPanel);
                    }
                    // Skips restyling when the tab strip is not built or the index is Store.
                    if (null != m_has_UnionBtnTrans && m_hasUnion_btnIndex != 5)
                    {
                        m_has_UnionBtnTrans[m_hasUnion_btnIndex].sprites[0].spriteName = @"biaoqian3liang";
                        m_has_UnionBtnTrans[m_hasUnion_btnIndex].sprites[0].MakePixelPerfect();
                        m_has_UnionBtnTrans[m_hasUnion_btnIndex].sprites[0].height = 82;
                        m_has_UnionBtnTrans[m_hasUnion_btnIndex].sprites[0].transform.localPosition = new Vector3(-5, 0, 0);
                    }

                    // The main paper is hidden for Info (0), Manor (3) and Blessing (4) and shown
                    // for the others.
                    GUIHelper.ShowActive(m_accessor.m_MainPaper, m_hasUnion_btnIndex != 0 && m_hasUnion_btnIndex != 3 && !(4 == m_hasUnion_btnIndex));
                }
            }
        }
    }

    /// <summary>
    /// A click on the tab already selected does nothing, so pressing Info again does not resend
    /// requests.
    /// </summary>
    private void HasButtonsEvent(GameObject go)
    {
        UIVisitor visitor = go.GetComponent<UIVisitor>();
        if (visitor == null)
        {
            return;
        }
        int index = visitor.Index;
        if (index == Btn_HasUnion_Index)
        {
            return;
        }
        HandleHasUnionBtn(index);
    }
    /// <summary>
    /// 控制联盟界面有联盟时的各按钮界面的逻辑
    /// </summary>
    /// <param name="index"></param>
    private void HandleHasUnionBtn(int index)
    {
        // Tabs that need fresh data only send a request here. Boss, Manor and Blessing switch
        // later when SetBosses or RefreshBossFighting, InitUnionManors and
        // RefreshUnionBlessingData set the index. Info, Store and Donate switch at once.
        switch ((E_HasUnion_BtnType)index)
        {
            case E_HasUnion_BtnType.Info:
                // The members are requested only once per opening. Later changes arrive through
                // the add and remove member events.
                if (InitMyUnionInfo)
                {
                    InitMyUnionInfo = false;
                    GUIGlobalEventHandler.Instance().RequestMyUnionMemebers();
            		m_accessor.m_unionApplyRedTip.enabled = NotificationManager.Instance().HasUnionApply;
                }
                Btn_HasUnion_Index = index;
                SetHelpButtonType(HelpUI.HelpMenuType.Union);
                break;
            case E_HasUnion_BtnType.Boss:
                // Refreshes the count label before the boss data arrives, using the last pushed
                // member counts.
                RefreshBossMemberCount();
                GUIGlobalEventHandler.Instance().RequestUnionBossMenu();
                SetHelpButtonType(HelpUI.HelpMenuType.Union);
                break;
            case E_HasUnion_BtnType.Store:
                // Opening the shop clears its notification before the tab is shown.
                NotificationManager.Instance().CompleteTip(NotificationManager.EType.GuildShop);
                Btn_HasUnion_Index = index;
                break;
            case E_HasUnion_BtnType.Donate:
                GUIGlobalEventHandler.Instance().RequestRefreshDonateMenu();
                Btn_HasUnion_Index = index;
                SetHelpButtonType(HelpUI.HelpMenuType.Union);
                break;
            case E_HasUnion_BtnType.Manor:
                // The manor tab is shown by InitUnionManors when the map data arrives, and the
                // help button switches to the union-fight page.
                GUIGlobalEventHandler.Instance().RefreshUnionManor();
                SetHelpButtonType(HelpUI.HelpMenuType.UnionFight);
                break;
            case E_HasUnion_BtnType.Blessing:
                // The listener is added before the request, so the reply is caught. Leaving the
                // tab removes it in the Btn_HasUnion_Index setter.
                mUnionBlessingCom.AddListener();
                GUIGlobalEventHandler.Instance().BuffInfoOfUnionReq();
                break;
        }
    }

    /// <summary>
    /// Has no effect when the help button failed to register.
    /// </summary>
    void SetHelpButtonType(HelpUI.HelpMenuType type)
    {
        if (m_helpButton != null)
        {
            m_helpButton.m_helpMenuType = type;
        }
    }

    /// <summary>
    /// Maps an in-union tab to its panel. Info and Boss live on the accessor; the others load their
    /// prefabs on first read.
    /// </summary>
    private Transform GetHasUnionTransform(int index)
    {
        switch ((E_HasUnion_BtnType)index)
        {
            case E_HasUnion_BtnType.Info:
                return m_accessor.m_root_unionInfo;
            case E_HasUnion_BtnType.Boss:
                return m_accessor.m_root_boss;
            case E_HasUnion_BtnType.Store:
                return m_rootShop;
            case E_HasUnion_BtnType.Donate:
                return m_rootDonate;
            case E_HasUnion_BtnType.Manor:
                return m_rootManor;
            case E_HasUnion_BtnType.Blessing:
                return m_rootBlessing;
            default:
                return null;
        }
    }

    /// <summary>
    /// 联盟界面中的联盟信息操作
    /// </summary>
    /// <param name="data"></param>
    private void RefreshUnionInfos(UnionInfoData data)
    {
        // Fills the name, the id after its label, the "count/limit" text and the declaration.
        m_accessor.m_union_info.labels[0].text = data.name;
        m_accessor.m_union_info.labels[1].text = GUIHelper.ParseStringTable(1050800) + data.unionID.ToString();
        m_accessor.m_union_info.labels[2].text = data.memberCount.ToString() + @"/" + data.LimitCount.ToString();
        m_accessor.m_union_info.labels[3].text = data.GetUnionDec();
        // Closes the declaration editor once, after an edit sent by FixDecOKBtnOnClick is
        // reflected in the union info.
        if (clearingFixDec)
        {
            clearingFixDec = false;
            FixDecCancelOnClick();
        }
    }

    /// <summary>
    /// Runs on each change of the declaration input. Newlines are stripped first. Text with
    /// non-English characters is limited to 30 characters, other text to UNION_DEC_COUNT (60). For
    /// example, pasting 35 Chinese characters cuts them to 30 and shows "30/30".
    /// </summary>
    private void CheckModifyDecInput()
    {
        string input = m_accessor.m_union_fixDec_input.value;
        if (input.Contains("\n"))
        {
            string retValue = input.Replace("\n", string.Empty);
            m_accessor.m_union_fixDec_input.value = retValue;
            input = retValue;
        }
        if (GUIHelper.HasNoneEnglish(input))
        {
            m_accessor.m_union_fixDec_input.characterLimit = 30;
            if (input.Length > 30)
            {
                input = input.Substring(0, 30);
                m_accessor.m_union_fixDec_input.value = input;
            }
        }
        else
        {
            m_accessor.m_union_fixDec_input.characterLimit = UNION_DEC_COUNT;
        }
        // The counter shows the current length over whichever limit was just applied.
        m_accessor.m_union_fixDec_strCount.text = input.Length.ToString() + "/" + m_accessor.m_union_fixDec_input.characterLimit.ToString();
    }
    /// <summary>
    /// 添加联盟成员
    /// </summary>
    /// <param name="datas"></param>
    private void AddUnionMembers(UnionMemberData[] datas, UnionMemberData.Union_Job myJob, int memberCount, int maxCount)
    {
        // Caches a batch of members and sets the player's rank flags from myJob. Every later
        // management check reads CDR and VICE, so this push must arrive before the management menu
        // is opened.
        int allcount = datas.Length;
        CDR = myJob == UnionMemberData.Union_Job.CDR;
        VICE = myJob == UnionMemberData.Union_Job.VICE;
        if (allcount > 0)
        {
            for (int i = 0; i < allcount; i++)
            {
                UnionMemberData _data = datas[i];
                if (_data == null)
                {
                    continue;
                }
                // Entries with uid 0 are skipped along with nulls, so they never get a row.
                if (0 == _data.uid)
                {
                    continue;
                }
                // Duplicates are filtered by List.Contains, which uses the data type's equality,
                // so a member resent as a new object may be cached twice.
                if(!unionMemCache.Contains(_data))
                {
                    unionMemCache.Add(datas[i]);
                }
            }
            if (!isInitUnionMembers)
            {
                HandleAddUnionMembers();
            }

            // The member count label is refreshed only for a non-empty batch.
            RefreshMemberCount(memberCount, maxCount);
        }
    }

    #region 联盟成员VIP刷新
    /// <summary>
    /// 联盟成员VIP刷新
    /// </summary>
    /// <param name="datas"></param>
    private void RefreshUnionMemberVip(UnionMemberData[] datas)
    {
        // Copies new VIP levels into the cache and into any visible row with the same uid. Members
        // without a row are updated in the cache only, so their row shows the new level when it is
        // built.
        if (null == datas)
        {
            return;
        }

        if (0 == datas.Length)
        {
            return;
        }

        UnionMemberData tempData;
        for (int i = 0; i < datas.Length; ++i )
        {
            tempData = datas[i];
            if (0 == tempData.uid)
            {
                continue;
            }
            UnionMemberData cacheData = unionMemCache.Find(x =>
            {
                return x.uid == tempData.uid;
            });
            if (null != cacheData)
            {
                cacheData.vip = tempData.vip;
            }
            UIVisitor memberuiVisitor = m_UnionMembers.Find(x =>
            {
                return x.roleId == tempData.uid;
            });
            if (null != memberuiVisitor)
            {
                SetCommonMemberVIP(memberuiVisitor, tempData);
            }

        }
    }
    #endregion

    /// <summary>
    /// 当前10个 再十个。。
    /// </summary>
    private void HandleAddUnionMembers()
    {
        // Builds the next page of member rows from unionMemCache, starting at curunionMemCount and
        // adding at most ten. With 23 cached members and 10 shown, count is 13, capped to 10, so
        // rows 10 to 19 are built and curunionMemCount becomes 20; the next call adds the last 3.
        if (null == unionMemCache)
        {
            return;
        }

        if (0 == unionMemCache.Count)
        {
            return;
        }
        #region 防止一跳完循环重复创建<初衷1次增加10个>

        // When every cached member already has a row the count is zero or less and nothing is
        // built.
        int count = unionMemCache.Count - curunionMemCount;
        if (count <= 0)
        {
            return;
        }
        if (count > addunionMemberPer)
        {
            count = addunionMemberPer;
        }

        #endregion
        UIVisitor memberVisitor;
        int tempI = curunionMemCount;
        if (tempI < 0)
        {
            tempI = 0;
        }
        for (int i = tempI; i < count + curunionMemCount; i++)
        {
            if (unionMemCache[i] == null)
            {
                continue;
            }
            var data = unionMemCache[i];
            // A row for the same uid is reused if it exists, so refilling a member does not add a
            // second row.
            memberVisitor = m_UnionMembers.Find(x =>
            {
                return x.roleId == data.uid;
            });
            if (memberVisitor == null)
            {
                Transform memberTrans = m_accessor.m_union_memberEX.Add(string.Empty, false, false);
                memberVisitor = memberTrans.GetComponent<UIVisitor>();
                GUIHelper.RegistButtonEvent(memberTrans.gameObject, UnionMemberClickEvent);
                m_UnionMembers.Add(memberVisitor);
            }
            SetCommonMemberVisitor(memberVisitor, data);
            memberVisitor.labels[5].text = data.GetDenoteCountStr();
            memberVisitor.labels[3].text = data.GetUnionJobStr();
            // Online members show the online sprite; offline members show the offline text in
            // label 4 instead.
            if (data.isOnline)
            {
                memberVisitor.labels[4].enabled = false;
                memberVisitor.sprites[1].enabled = true;
            }
            else
            {
                memberVisitor.labels[4].enabled = true;
                memberVisitor.sprites[1].enabled = false;
                memberVisitor.labels[4].text = data.GetOutlineStr();
            }
        }
        // Advanced by the page size, even when null entries in that page were skipped.
        curunionMemCount += count;
        m_accessor.m_union_memberEX.repositionNow = true;

    }

    /// <summary>
    /// Member list scroll view, cached by InitMemberScrollViewUpdate.
    /// </summary>
    UIScrollView scrollView;

    void InitMemberScrollViewUpdate()
    {
        scrollView = m_accessor.m_membertrans.GetComponent<UIScrollView>();
        scrollView.onDragFinished = OnMemberScrollViewDragFinished;
    }

    void OnMemberScrollViewDragFinished()
    {
        if (null == scrollView)
        {
            return;
        }
        // Uses the panel's constrain offset for the minimum corner of the content bounds. A y
        // offset of at most 1 triggers HandleAddUnionMembers for the next page of up to ten rows.
        Vector3 vec =  scrollView.panel.CalculateConstrainOffset((Vector2)scrollView.bounds.min, (Vector2)scrollView.bounds.min);
        if (vec.y <= 1)
        {
            HandleAddUnionMembers();
        }
    }
    /// <summary>
    /// 联盟成员列表中的查看成员事件
    /// </summary>
    /// <param name="go"></param>
    private void UnionMemberClickEvent(GameObject go)
    {
        // Opens the member option menu for the row's roleId. The reply arrives as
        // OpenMemberOption.
        UIVisitor visitor = go.GetComponent<UIVisitor>();
        if (visitor != null)
        {
            GUIGlobalEventHandler.Instance().UnionOpenMemberOption(visitor.roleId, visitor.mTrans);
        }
    }

    /// <summary>
    /// Removes the member from the main list, the fired list and the mark-elite list, so a
    /// departure shows at once in every open view. The count label is refreshed only when a
    /// main-list row was found.
    /// </summary>
    private void RemoveUnionMember(ulong uid, int memberCount, int maxCount)
    {
        UIVisitor visitor = m_UnionMembers.Find(x =>
            {
                return x.roleId == uid;
            });
        if (visitor != null)
        {
            m_accessor.m_union_memberEX.Remove(visitor.mTrans);
            m_UnionMembers.Remove(visitor);
            RefreshMemberCount(memberCount, maxCount);
        }
        visitor = m_UnionFiredVisitors.Find(x =>
            {
                return x.roleId == uid;
            });
        if (visitor != null)
        {
            m_accessor.m_firedEx.Remove(visitor.mTrans);
            m_UnionFiredVisitors.Remove(visitor);
        }
        visitor = m_markEliteMemberList.Find(x =>
        {
            return x.roleId == uid;
        });
        if (visitor != null)
        {
            m_accessor.m_markEliteEX.Remove(visitor.mTrans);
            m_markEliteMemberList.Remove(visitor);
        }
    }

    /// <summary>
    /// The remove button is a child of the row, so the row's visitor is read from the parent. Only
    /// CDR or VICE can send the request.
    /// </summary>
    private void RemoveMemberBtnEvent(GameObject go)
    {
        if (CDR || VICE)
        {
            UIVisitor visitor = go.transform.parent.GetComponent<UIVisitor>();
            GUIGlobalEventHandler.Instance().RequestRemoveUnionMember(visitor.roleId);
        }
    }

    /// <summary>
    /// Reconciles the fired list with the pushed members. Each row's first button removes that
    /// member.
    /// </summary>
    private void HandleRefreshUnionFiredMemeberList(UnionMemberData[] datas)
    {
        CreateMembersList(m_UnionFiredVisitors, datas, m_accessor.m_firedEx, RemoveMemberBtnEvent, SetFiredMemeberVisitor);
    }

    /// <summary>
    /// Like the common row, with the member's contribution text in label 3.
    /// </summary>
    private void SetFiredMemeberVisitor(UIVisitor visitor, UnionMemberData data)
    {
        SetCommonMemberVisitor(visitor, data);
        visitor.labels[3].text = data.GetDenoteCountStr();
    }

    /// <summary>
    /// Stores the counts and updates the info label. It also refreshes the apply sub-panel (index
    /// 0) and the boss tab (index 2) when either is open.
    /// </summary>
    private void RefreshMemberCount(int curCount, int maxCount)
    {
        memberCount = (uint)curCount;
        memberMax = (uint)maxCount;
        m_accessor.m_union_info.labels[2].text = GUIHelper.ParseStringTable(1050801) + curCount.ToString() + @"/" + maxCount.ToString();
        if (CurSecondBtnIndex == 0)
        {
            RefreshSecApplyMemberCount();
        }
        if (Btn_HasUnion_Index == 2)
        {
            RefreshBossMemberCount();
        }
    }

    /// <summary>
    /// Reading mUnionSecApplyCom loads the apply panel if it is not loaded yet.
    /// </summary>
    private void RefreshSecApplyMemberCount()
    {
        mUnionSecApplyCom.m_unionApply_memberCount.text = memberCount.ToString() + @"/" + memberMax.ToString();
    }

    /// <summary>
    /// Reading mUnionBosses loads the boss panel if it is not loaded yet.
    /// </summary>
    private void RefreshBossMemberCount()
    {
        mUnionBosses.m_boss_memberCount.text = memberCount.ToString() + @"/" + memberMax.ToString();
    }
    #endregion

    #region 联盟二级界面

    /// <summary>
    /// 联盟设置界面
    /// </summary>
    private void CreateSecondButtons()
    {
        // Rebuilds the management buttons only while InitSecond is true. A CDR or VICE gets the
        // eight leader buttons with a tall layout; others get two buttons with a short layout.
        if (InitSecond)
        {
            if (m_secondBtns != null)
            {
                for (int i = 0; i < m_secondBtns.Length; i++)
                {
                    if (m_secondBtns[i] != null)
                    {
                        m_accessor.m_secondButtonEX.Remove(m_secondBtns[i].mTrans);
                    }
                }
                m_secondBtns = null;
            }
            if (CDR || VICE)
            {
                m_secondBtns = new UIVisitor[m_secondCDRBtns.Length];
                for (int i = 0; i < m_secondCDRBtns.Length; i++)
                {
                    // A VICE gets no transfer button (index 4), so that slot in m_secondBtns stays
                    // null.
                    if (VICE && i == 4)
                    {
                        continue;
                    }
                    Transform btnTrans = m_accessor.m_secondButtonEX.Add(string.Empty, false, false);
                    UIVisitor btnVisitor = btnTrans.GetComponent<UIVisitor>();
                    btnVisitor.Index = i;
                    // For a VICE, button 3 shows the leave-union label, matching
                    // HandleSecondBtnClick, where VICE on index 3 sends the exit request instead
                    // of dissolving.
                    if (VICE && 3 == i)
                    {
                        btnVisitor.labels[0].text = GUIHelper.ParseStringTable(1050794);
                    }
                    else
                    {
                        btnVisitor.labels[0].text = m_secondCDRBtns[i];
                    }
                    GUIHelper.RegistButtonEvent(btnTrans.gameObject, SecondBtnEvent);
                    m_secondBtns[i] = btnVisitor;
                }
                m_accessor.m_secondButtonEX.repositionNow = true;
                // The layout values move the button block and resize both backgrounds to fit eight
                // buttons; the else branch sets the values for two buttons.
                m_accessor.m_btnOffsetRoot.localPosition = new Vector3(0, 50, 0);
                m_accessor.m_secondBG1.height = 410;
                m_accessor.m_secondBG2.height = 390;
                m_accessor.m_secondBottomRoot.localPosition = new Vector3(0, -70, 0);
            }
            else
            {
                m_secondBtns = new UIVisitor[m_secondNormalBtns.Length];
                for (int i = 0; i < m_secondNormalBtns.Length; i++)
                {
                    Transform btnTrans = m_accessor.m_secondButtonEX.Add(string.Empty, false, false);
                    UIVisitor btnVisitor = btnTrans.GetComponent<UIVisitor>();
                    btnVisitor.Index = i;
                    btnVisitor.labels[0].text = m_secondNormalBtns[i];
                    GUIHelper.RegistButtonEvent(btnTrans.gameObject, SecondBtnEvent);
                    m_secondBtns[i] = btnVisitor;
                }
                m_accessor.m_secondButtonEX.repositionNow = true;
                m_accessor.m_btnOffsetRoot.localPosition = new Vector3(0, -70, 0);
                m_accessor.m_secondBG1.height = 167;
                m_accessor.m_secondBG2.height = 145;
                m_accessor.m_secondBottomRoot.localPosition = new Vector3(0, 176, 0);
            }

            InitSecond = false;
        }
    }

    /// <summary>
    /// Maps a management index to its sub-panel. Non-leaders get null for 0 and 1, so those buttons
    /// only send requests. Indexes 3 and 7 never have a panel.
    /// </summary>
    private Transform GetSecondRoot(int index)
    {
        switch (index)
        {
            case 0://申请列表
                return CDR || VICE ? m_rootSecApply : null;
            case 1://退出联盟/修改联盟信息
                return CDR || VICE ? m_accessor.m_root_secondFixDeclaration : null;
            case 2://联盟设置
                return m_rootSecSetting;
            case 4://联盟转让
                return m_accessor.m_root_secondUnionTransfer;
            case 5:
                return m_accessor.m_root_secondUnionFired;
            case 6:
                return m_accessor.m_root_markElite;
        }
        return null;
    }

    /// <summary>
    /// The index comes from the button object's name parsed as an integer. A name that does not
    /// parse is ignored.
    /// </summary>
    private void SecondBtnEvent(GameObject go)
    {
        int index;
        if (int.TryParse(go.name, out index))
        {
            CurSecondBtnIndex = index;
        }
    }

    private int CurSecondBtnIndex
    {
        get
        {
            return mCurSecondBtnIndex;
        }
        set
        {
            // Closing hides the old sub-panel and shows the button list again. Opening hides the
            // list, shows the new panel if it exists and runs the button's action.
            if (mCurSecondBtnIndex != value)
            {
                if (mCurSecondBtnIndex != -1)
                {
                    if (GetCurSecondBtn(mCurSecondBtnIndex) != null)
                    {
                        GUIHelper.HideTransform(GetCurSecondBtn(mCurSecondBtnIndex));
                    }
                    GUIHelper.ShowTransform(m_accessor.m_root_secondButtons);
                }
                mCurSecondBtnIndex = value;
                if (mCurSecondBtnIndex != -1)
                {
                    if (GetCurSecondBtn(mCurSecondBtnIndex) != null)
                    {
                        GUIHelper.ShowTransform(GetCurSecondBtn(mCurSecondBtnIndex));
                    }
                    GUIHelper.HideTransform(m_accessor.m_root_secondButtons);
                    HandleSecondBtnClick(mCurSecondBtnIndex);
                }
            }
        }
    }

    /// <summary>
    /// Returns GetSecondRoot(index) whether or not the player is in a union.
    /// </summary>
    private Transform GetCurSecondBtn(int index)
    {
        if (isHasUnion)
        {
            return GetSecondRoot(index);
        }
        else
        {
            return GetSecondRoot(index);
        }
    }

    private void HandleSecondBtnClick(int index)
    {
        switch ((index))
        {
            //申请加入列表
            case 0:
                // Leaders open the apply list, fetching it from the server only once. Setting
                // CurSecondBtnIndex to 0 here is a no-op, since the setter already holds 0.
                if (CDR || VICE)
                {
                    if (requestApplyList)
                    {
                        GUIGlobalEventHandler.Instance().RequestUnionApplyList();
                        requestApplyList = false;
                    }
                    RefreshSecApplyMemberCount();
                    CurSecondBtnIndex = 0;
                }
                else
                {
                    // Non-leaders impeach instead. The button is disabled for a 5-second cooldown,
                    // then reenabled only if the player has not become CDR in the meantime.
                    SetActiveImpeachBtn(false);
                    GUIGlobalEventHandler.Instance().RequestImpeachUnionDCR();
                    TimeCoolDown.Begin(m_accessor.gameObject, 5).OnFinish = () =>
                    {
                        if (!CDR)
                            SetActiveImpeachBtn(true);
                    };
                }
                break;
            case 1://修改联盟宣言
                if (CDR || VICE)
                {
                    CurSecondBtnIndex = 1;
                }
                else
                {
                    // A plain member's second button leaves the union at once, with no panel.
                    GUIGlobalEventHandler.Instance().RequestExitUnion();
                }
                break;
            case 2://联盟设置
                if (CDR || VICE)
                {
                    CurSecondBtnIndex = 2;
                    GUIGlobalEventHandler.Instance().RequestRefreshCurUnionSetting();
                }
                break;
            case 3://解散联盟
                // Dissolving is CDR only. A VICE on this button leaves instead, as its label says.
                if (CDR)
                {
                    GUIGlobalEventHandler.Instance().RequestDissolveUnion();
                }
                else if (VICE)
                {
                    GUIGlobalEventHandler.Instance().RequestExitUnion();
                }
                break;
            case 4://联盟转让
                if (CDR)
                {
                    CurSecondBtnIndex = 4;
                    // Transfer is CDR only. The candidate list arrives through
                    // RefreshUnionTransferMembers.
                    GUIGlobalEventHandler.Instance().RequestUnionTransferCDR();
                }
                break;
            case 5://开除名单
                if (CDR || VICE)
                {
                    CurSecondBtnIndex = 5;
                    GUIGlobalEventHandler.Instance().RequestFiredUnionMembers();
                }
                break;
            case 6://骨干成员设置
                if (CDR || VICE)
                {
                    CurSecondBtnIndex = 6;
                    GUIGlobalEventHandler.Instance().RequestMarkEliteMembers();
                }
                break;
            case 7://联盟邀请
                if (CDR || VICE)
                {
                    // The invite request is sent and the management menu closes straight away,
                    // since index 7 has no panel.
                    CurSecondBtnIndex = 7;
                    GUIGlobalEventHandler.Instance().RequestUnionInvite();
					SecondBackBtnOnClick();
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Enables or disables the first management button, which is the impeach button for plain
    /// members. It does nothing when there are no buttons or the slot is null.
    /// </summary>
    private void SetActiveImpeachBtn(bool active)
    {
        if (m_secondBtns.Length < 1)
        {
            return;
        }
        UIVisitor visitor = m_secondBtns[0];
        if (visitor == null)
        {
            return;
        }
        GUIHelper.SetButtonActive(active, visitor.buttons[0]);
    }

    #endregion

    #region 联盟二级界面:申请列表
    /// <summary>
    /// With refresh set, the old apply rows are removed first; otherwise the new members are
    /// appended. Agree and refuse are the row's buttons 0 and 1.
    /// </summary>
    private void AddUnionApplyMembers(UnionMemberData[] datas, bool refresh)
    {
        if (refresh && m_applyMemberList.Count > 0)
        {
            foreach (var item in m_applyMemberList)
            {
                mUnionSecApplyCom.m_unionApplyEX.Remove(item.mTrans);
            }
            m_applyMemberList.Clear();
        }
        for (int i = 0; i < datas.Length; i++)
        {
            UnionMemberData data = datas[i];
            if (data == null)
            {
                continue;
            }
            Transform memberTrans = mUnionSecApplyCom.m_unionApplyEX.Add(string.Empty, false, false);
            UIVisitor memberVisitor = memberTrans.GetComponent<UIVisitor>();
            SetCommonMemberVisitor(memberVisitor, data);
            GUIHelper.RegistButtonEvent(memberVisitor.buttons[0].gameObject, ApplyMemberAgreeEvent);
            GUIHelper.RegistButtonEvent(memberVisitor.buttons[1].gameObject, ApplyMemberCancelEvent);
            m_applyMemberList.Add(memberVisitor);
        }
        mUnionSecApplyCom.m_unionApplyEX.repositionNow = true;
    }

    /// <summary>
    /// After a row goes, the red-dot tip is cleared once the list is empty.
    /// </summary>
    private void RemoveApplyMember(ulong uid)
    {
        UIVisitor visitor = m_applyMemberList.Find(x =>
            {
                return x.roleId == uid;
            });
        if (visitor != null)
        {
            mUnionSecApplyCom.m_unionApplyEX.Remove(visitor.mTrans);
            m_applyMemberList.Remove(visitor);
        }

        RemoveUnionApplyRedTip();
    }

    /// <summary>
    /// The button's parent row holds the applicant's roleId. true approves, and
    /// ApplyMemberCancelEvent sends false to refuse.
    /// </summary>
    private void ApplyMemberAgreeEvent(GameObject go)
    {
        UIVisitor visitor = go.transform.parent.GetComponent<UIVisitor>();
        GUIGlobalEventHandler.Instance().HandleUnionApplyMember(visitor.roleId, true);
    }

    private void ApplyMemberCancelEvent(GameObject go)
    {
        UIVisitor visitor = go.transform.parent.GetComponent<UIVisitor>();
        GUIGlobalEventHandler.Instance().HandleUnionApplyMember(visitor.roleId, false);
    }
    #endregion

    #region 联盟二级界面:联盟设置
    /// <summary>
    /// Setting index last pushed by the server, used to restore the toggles when the settings panel
    /// closes.
    /// </summary>
    private int m_UnionSet;
    /// <summary>
    /// Set by UnionSettingOKBtnOnClick, so the next setting push closes the panel instead of only
    /// updating the toggles.
    /// </summary>
    private bool closeUnionSetting = false;


    /// <summary>
    /// Stores the server's setting. After an OK it closes the panel, and the close calls this
    /// method again with the flag cleared, which then syncs the toggles.
    /// </summary>
    private void SetUnionSetting(int index)
    {
        m_UnionSet = index;
        if (closeUnionSetting)
        {
            closeUnionSetting = false;
            UnionSettingCancelOnClick();
        }
        else
        {
            InitSettingIndex(index);
        }
    }

    /// <summary>
    /// Index of the first checked toggle, or 0 when none is checked.
    /// </summary>
    private int _unionSettingIndex
    {
        get
        {
            int index = 0;
            for (int i = 0; i < mUnionSecSettingCom.m_settingToggles.Length; i++)
            {
                if (mUnionSecSettingCom.m_settingToggles[i].value)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
    }

    /// <summary>
    /// Checks only the toggle at index and clears the rest. An index outside the toggle range
    /// leaves all of them unchecked.
    /// </summary>
    private void InitSettingIndex(int index)
    {
        for (int i = 0; i < mUnionSecSettingCom.m_settingToggles.Length; i++)
        {
            if (index == i)
            {
                mUnionSecSettingCom.m_settingToggles[i].value = true;
            }
            else
            {
                mUnionSecSettingCom.m_settingToggles[i].value = false;
            }
        }
    }
    #endregion

    #region 联盟二级界面:联盟转让
    /// <summary>
    /// Each candidate row's first button hands the leadership to that member.
    /// </summary>
    private void RefreshUnionTransferMembers(UnionMemberData[] datas)
    {
        CreateMembersList(m_UnionTransferVisitors, datas, m_accessor.m_union_TransferEX, TransferCDREvent, SetCommonMemberVisitor);
    }

    /// <summary>
    /// Reconciles a row list with member data by position. Existing rows are refilled, rows are
    /// created for extra data and extra rows are removed. Buttons are wired only when a row is
    /// created, so a reused row keeps its first wiring.
    /// </summary>
    private void CreateMembersList(List<UIVisitor> visitorsListCache, UnionMemberData[] memberDatas,
        UITableEX ex, UIEventListener.VoidDelegate btnEvent, System.Action<UIVisitor, UnionMemberData> OnSetMemberVisitor, UIEventListener.VoidDelegate btnEvent2 = null)
    {

        // A vice leader never sees other vice leaders in these lists. They are taken out here
        // (null entries stay), so the rows below stay matched to the data.
        if (VICE)
        {
            memberDatas = Array.FindAll(memberDatas, x => x == null || x.unionJob != UnionMemberData.Union_Job.VICE);
        }

        // The loop runs to the larger of the two lengths, so it both creates rows and removes
        // extra ones.
        int maxvisitorCount = visitorsListCache.Count > memberDatas.Length ? visitorsListCache.Count : memberDatas.Length;
        List<UIVisitor> removes = new List<UIVisitor>();
        for (int i = 0; i < maxvisitorCount; i++)
        {
            if (i < memberDatas.Length)
            {
                UIVisitor memberVisitor = null;
                UnionMemberData memberData = memberDatas[i];
                // A null entry removes the row's transform at that position from the table but
                // leaves the visitor in the list.
                if (memberData == null)
                {
                    if (i < visitorsListCache.Count)
                    {
                        ex.Remove(visitorsListCache[i].mTrans);
                    }
                }
                else
                {
                    // Other vice leaders were already taken out above, so for a vice leader this
                    // skips none.
                    if (VICE && memberData.unionJob == UnionMemberData.Union_Job.VICE)
                    {
                        continue;
                    }
                    if (i < visitorsListCache.Count)//刷新
                    {
                        memberVisitor = visitorsListCache[i];

                    }
                    else//创建
                    {
                        Transform memberTrans = ex.Add(string.Empty, false, false);
                        memberVisitor = memberTrans.GetComponent<UIVisitor>();
                        if (btnEvent != null)
                        {
                            GUIHelper.RegistButtonEvent(memberVisitor.buttons[0].gameObject, btnEvent);

                        }
                        // The second button exists only on some row prefabs. It is shown and wired
                        // for a CDR and hidden for others.
                        if (btnEvent2 != null && memberVisitor.buttons.Length > 1)
                        {
                            if (CDR)
                            {
                                GUIHelper.ShowActive(memberVisitor.buttons[1].transform, true);
                                GUIHelper.RegistButtonEvent(memberVisitor.buttons[1].gameObject, btnEvent2);
                            }
                            else
                            {
                                GUIHelper.ShowActive(memberVisitor.buttons[1].transform, false);
                            }
                        }
                        visitorsListCache.Add(memberVisitor);

                    }
                    if (OnSetMemberVisitor != null && memberVisitor != null)
                        OnSetMemberVisitor(memberVisitor, memberData);
                }
            }
            else
            {
                // Rows past the data length are taken off the table. Removal from the list waits
                // until after the loop, so the indexes stay valid while iterating.
                ex.Remove(visitorsListCache[i].mTrans);
                removes.Add(visitorsListCache[i]);
            }
        }
		ex.repositionNow = true;
        if (removes.Count > 0)
        {
            foreach (var item in removes)
            {
                visitorsListCache.Remove(item);
            }
            removes.Clear();

        }
    }

    /// <summary>
    /// The button's parent row holds the chosen member's roleId.
    /// </summary>
    private void TransferCDREvent(GameObject go)
    {
        UIVisitor visitor = go.transform.parent.GetComponent<UIVisitor>();
        GUIGlobalEventHandler.Instance().TransferUnionCDR(visitor.roleId);
    }

    #endregion

    #region 弹劾

    /// <summary>
    /// On success, all member rows are removed, the management buttons are marked for rebuild and
    /// the menu closes, since ranks have changed. On failure, a CDR just returns to the button list
    /// and others close the menu.
    /// </summary>
    private void ImpeachCallBack(bool succeed)
    {
        if (succeed)
        {
            if (m_UnionMembers.Count > 0)
            {
                foreach (var item in m_UnionMembers)
                {
                    m_accessor.m_union_memberEX.Remove(item.mTrans);
                }
                m_UnionMembers.Clear();
            }
            InitSecond = true;
            SecondBackBtnOnClick();
        }
        else
        {
            if (CDR)
            {
                CurSecondBtnIndex = -1;
            }
            else
            {
                SecondBackBtnOnClick();
            }
        }
    }
    #endregion

    #region 联盟BOSS
    /// <summary>
    /// Fills the boss tab header: union name, "killed/max" and union money.
    /// </summary>
    private void RefreshBossUnionInfos(string unionName, int curkill, int maxkill, int unionMoney)
    {
        mUnionBosses.m_boss_unionName.text = unionName;
        mUnionBosses.m_boos_killCount.text = curkill.ToString() + "/" + maxkill.ToString();
        mUnionBosses.m_boss_unionMoney.text = unionMoney.ToString();
    }

    /// <summary>
    /// Shows the boss list view instead of the fight view. The first call builds one element per
    /// non-null boss, and later calls refill them by position. The tab switches to Boss (2) at the
    /// end, even for an empty list.
    /// </summary>
    private void SetBosses(UnionBossUI[] bosses, UnionMemberData.Union_Job myunionjob, bool isUnionBossOpen)
    {
        GUIHelper.ShowTransform(m_accessor.m_boss_root);
        GUIHelper.HideTransform(m_accessor.m_boss_fightRoot);
        if (bosses.Length > 0)
        {
            for (int i = 0; i < bosses.Length; i++)
            {
                if (bosses[i] == null)
                {
                    continue;
                }
                UnionBossElement bossele;
                if (BossInit)
                {
                    Transform bossTrans = mUnionBosses.m_bossEX.Add(string.Empty, false, false);
                    bossele = bossTrans.GetComponent<UnionBossElement>();
                    m_bossElements.Add(bossele);
                }
                else
                {
                    bossele = m_bossElements[i];
                }
                bossele.transform.localScale = Vector3.one;
                bossele.SetInfos(bosses[i], bosses[i].modlePath, lastBossName, myunionjob, OpenBossEvent, isUnionBossOpen);
                // Each boss receives the previous boss's name before its own is stored.
                lastBossName = bosses[i].name;
            }
            mUnionBosses.m_bossEX.repositionNow = true;
        }
        Btn_HasUnion_Index = 2;
        BossInit = false;
    }

    /// <summary>
    /// Removes every boss element from the table. RefreshBossFighting calls this when the fight
    /// view takes over.
    /// </summary>
    private void ClearBossElements()
    {
        if (m_bossElements.Count > 0)
        {
            foreach (var item in m_bossElements)
            {
                mUnionBosses.m_bossEX.Remove(item.mTrans);
            }
            m_bossElements.Clear();
        }
    }

    /// <summary>
    /// 打开联盟boos
    /// </summary>
    /// <param name="id"></param>
    private void OpenBossEvent(int id)
    {
        // Sends the boss id chosen in an element. The result comes back as a list or fight event.
        GUIGlobalEventHandler.Instance().OpenUnionBoss(id);
    }

    /// <summary>
    /// Id of the boss whose fight view was set up. ActiveFightBossUICamera finds the model camera
    /// by this id.
    /// </summary>
    private int curFightBossId;

    /// <summary>
    /// Switches to the fight view, drops the list elements and turns on the boss camera. The name,
    /// picture and HMS countdown are set only on the first push after FightBossInit; later pushes
    /// only keep the tab on Boss.
    /// </summary>
    private void RefreshBossFighting(UnionBossUI boss, uint remainTime)
    {
        GUIHelper.HideTransform(m_accessor.m_boss_root);
        GUIHelper.ShowTransform(m_accessor.m_boss_fightRoot);
        ClearBossElements();
        ActiveFightBossUICamera(true);
        if (FightBossInit)
        {

			curFightBossId = boss.id;
            m_accessor.m_boss_fight_Name.text = boss.name;
			m_accessor.m_fight_Pic.spriteName = boss.modlePath; 
            m_accessor.m_fight_Pic.MakePixelPerfect();
            TimeCoolDown cool = TimeCoolDown.Begin(m_accessor.m_boss_fight_remainTime, remainTime);
            cool.mTimeType = TimeCoolDown.TimeType.FormatTimeSpanHMS;
            cool.OnFinish = TimeFinishEvent;
            GUIHelper.ShowActive(m_accessor.m_fight_animRoot, true);
            FightBossInit = false;
        }
        Btn_HasUnion_Index = 2;
    }

    /// <summary>
    /// Switches the model camera for the current fight boss on or off, if a controller exists for
    /// that id.
    /// </summary>
    private void ActiveFightBossUICamera(bool active)
    {
        UIModleCameraController controller = UIModleCameraController.GetUIModleCameraCtr(curFightBossId);
        if (null != controller)
        {
            controller.ActiveUICamera(active);
        }
    }

    /// <summary>
    /// When the fight countdown ends, the model cameras and the fight animation go away and both
    /// boss flags reset. If the Boss tab is still open, it requests the boss menu again, so the
    /// list is rebuilt.
    /// </summary>
    private void TimeFinishEvent()
    {
		UIModleRoot.Ins.DestroyAllCameraCtrs();
        GUIHelper.ShowActive(m_accessor.m_fight_animRoot, false);
        BossInit = true;
        FightBossInit = true;
        if (Btn_HasUnion_Index == 2)
        {
            HandleHasUnionBtn(2);
        }
    }

    /// <summary>
    /// Matches each fastest-kill record to a boss element by bossIndex. Records with no matching
    /// element are ignored.
    /// </summary>
    private void RefreshUnionBossKillFastest(MobileUnionBossFastestKillInfo[] killinfos)
    {
        if (m_bossElements.Count > 0)
        {
            for (int i = 0; i < killinfos.Length; i++)
            {
                UnionBossElement ele = m_bossElements.Find(x =>
                    {
                        return x.Index == killinfos[i].bossIndex;
                    });
                if (ele != null)
                {
                    ele.SetUnionBossKillFastest(killinfos[i].unionName, killinfos[i].usedTime);
                }
            }
        }
    }

    /// <summary>
    /// Shows the buff picker with both toggles cleared and the change handlers attached.
    /// </summary>
    private void RefreshBossBuff(UnionBossBuff buff1, UnionBossBuff buff2)
    {
        GUIHelper.ShowTransform(m_accessor.m_boss_buff);
        SetBuffInfo(m_accessor.m_boss_BuffUp, buff1);
        SetBuffInfo(m_accessor.m_boss_BuffDown, buff2);
        m_accessor.m_boss_DownbuffToggle.value = false;
        m_accessor.m_boss_UpbuffToggle.value = false;
        EventDelegate.Add(m_accessor.m_boss_DownbuffToggle.onChange, DownBuffToggleEvent);
        EventDelegate.Add(m_accessor.m_boss_UpbuffToggle.onChange, UpBuffToggleEvent);
    }

    /// <summary>
    /// Fills name, description and crystal cost and shows the unselected state. A null buff leaves
    /// the row as it was.
    /// </summary>
    private void SetBuffInfo(UIVisitor visitor, UnionBossBuff buff)
    {
        if (buff != null)
        {
            visitor.labels[0].text = buff.name;
            visitor.labels[1].text = buff.buff_inftro;
            visitor.labels[2].text = buff.needCrystal.ToString();
            SetBuffSelectedState(visitor, false);
        }
    }

    private void UpBuffToggleEvent()
    {
        bool select = m_accessor.m_boss_UpbuffToggle.value;
        SetBuffSelectedState(m_accessor.m_boss_BuffUp, select);
    }

    private void DownBuffToggleEvent()
    {
        bool select = m_accessor.m_boss_DownbuffToggle.value;
        SetBuffSelectedState(m_accessor.m_boss_BuffDown, select);
    }

    /// <summary>
    /// Selected hides the cost sprite and label and shows label 3; unselected does the opposite.
    /// </summary>
    private void SetBuffSelectedState(UIVisitor visitor, bool selected)
    {
        visitor.sprites[0].enabled = !selected;
        visitor.labels[2].enabled = !selected;
        visitor.labels[3].enabled = selected;
    }

    #endregion

    #region 商店
    /// <summary>
    /// Writes the contribution to the shop and the bottom bar and shows the refresh time as hours
    /// and minutes.
    /// </summary>
    private void RefreshUnionShopInfo(int myContribution, uint updateTime)
    {
        mUnionShopCom.m_shop_contribution.text = myContribution.ToString();
		m_accessor.m_botResVi.labels[0].text = myContribution.ToString();
        mUnionShopCom.m_shop_refreshTime.text = GUIHelper.FormatTimeSpanHM(GUIHelper.ConvertTimeToTS(updateTime));
    }

    /// <summary>
    /// Finds the shop row by uiIndex. A known row is refilled, or its transform is removed when
    /// cfg.id is 0. An unknown uiIndex creates a row whose click buys that index.
    /// </summary>
    private void RefreshUnionItem(UnionItem item)
    {
        if (item == null || item.cfg == null)
        {
            return;
        }
        int id = item.uiIndex;
        UIVisitor visitor = m_shopItems.Find(x =>
            {
                return x.Index == id;
            });
        if (visitor != null)//刷新
        {
            if (item.cfg.id != 0)
            {
                SetItemInfo(visitor, item);
            }
            else
            {
                mUnionShopCom.m_shop_ItemsEX.Remove(visitor.mTrans);
            }
        }
        else//创建
        {
            Transform itemParent = mUnionShopCom.m_shop_ItemsEX.Add(string.Empty, true, false);
            UIVisitor itemVisitor = itemParent.GetComponent<UIVisitor>();
            SetItemInfo(itemVisitor, item);
            itemVisitor.Index = id;
            GUIHelper.RegistButtonEvent(itemParent.gameObject, RequestBuyItemEvent);
            m_shopItems.Add(itemVisitor);
        }
    }

    /// <summary>
    /// Fills a shop row. Pressing the icon shows item details, and the press handler moves the
    /// details root to the slot of this item's uiIndex.
    /// </summary>
    private void SetItemInfo(UIVisitor visitor, UnionItem item)
    {
        GUIHelper.FormatEquipView(visitor.sprites[0], item.cfg, visitor.sprites[1], true);
        visitor.sprites[0].color = Color.white;
        visitor.labels[0].text = GUIHelper.GetItemName(item.cfg);
        visitor.labels[1].text = item.cost.ToString();
        visitor.labels[2].text = item.GetCountStr();
        PressShowItemInfo showInfo = PressShowItemInfo.Get(visitor.sprites[0].transform.parent.gameObject,
            mUnionShopCom.m_pressShowRoot, item.cfg, visitor.sprites[0].transform.parent.GetComponent<Collider>(), 0);
        showInfo.onPressEvent = () =>
        {
            mUnionShopCom.m_pressShowRoot.localPosition = GetShowRootPos(item.uiIndex);
        };
    }

    /// <summary>
    /// Fixed positions for six slots in two columns: even indexes at x -185, odd at x 118, with y
    /// stepping 0, -40, -80 per row. For example uiIndex 3 maps to (118, -40). Other indexes get
    /// the origin.
    /// </summary>
    private Vector3 GetShowRootPos(int index)
    {
        switch (index)
        {
            case 0:
                return new Vector3(-185, 0, 0);
            case 1:
                return new Vector3(118, 0, 0);
            case 2:
                return new Vector3(-185, -40, 0);
            case 3:
                return new Vector3(118, -40, 0);
            case 4:
                return new Vector3(-185, -80, 0);
            case 5:
                return new Vector3(118, -80, 0);
            default:
                return Vector3.zero;
        }
    }

    /// <summary>
    /// 请求购买道具
    /// </summary>
    /// <param name="go"></param>
    private void RequestBuyItemEvent(GameObject go)
    {
        // The row's Index is the uiIndex set in RefreshUnionItem, so the request names the slot,
        // not an item id.
        UIVisitor shopVisitor = go.GetComponent<UIVisitor>();
        GUIGlobalEventHandler.Instance().BuyUnionItem(shopVisitor.Index);
    }
    #endregion

    #region 捐献界面
    /// <summary>
    /// Each bit of curCount disables one donate button: bit 0 the low button, bit 1 the middle, bit
    /// 2 the high. For curCount 5 (binary 101), buttons 0 and 2 are disabled and button 1 stays
    /// enabled.
    /// </summary>
    private void RefreshDonateResourceInfo(int unionMoney, int curCount, int maxCount, int myContribution)
    {
        if ((curCount | 1) == curCount)
        {
            mUnionDonateCom.m_btnDonate[0].isEnabled = false;
        }
        else
        {
            mUnionDonateCom.m_btnDonate[0].isEnabled = true;
        }

        if ((curCount >> 1 | 1) == curCount >> 1)
        {
            mUnionDonateCom.m_btnDonate[1].isEnabled = false;
        }
        else
        {
            mUnionDonateCom.m_btnDonate[1].isEnabled = true;
        }

        if ((curCount >> 2 | 1) == curCount >> 2)
        {
            mUnionDonateCom.m_btnDonate[2].isEnabled = false;
        }
        else
        {
            mUnionDonateCom.m_btnDonate[2].isEnabled = true;
        }

        RefreshUnionBotRes(unionMoney, myContribution);
    }

    /// <summary>
    /// pos 0, 1 and 2 fill the low, middle and high rows. Any other pos is ignored.
    /// </summary>
    private void RefreshDonateCFGInfos(int pos, int unionMoneyAdd, int contributonAdd, int cost, int costType)
    {
        UIVisitor visitor = null;
        if (pos == 0)
        {
            visitor = mUnionDonateCom.m_donate_low_visitor;
        }
        else if (pos == 1)
        {
            visitor = mUnionDonateCom.m_donate_middle_visitor;
        }
        else if (pos == 2)
        {
            visitor = mUnionDonateCom.m_donate_high_visitor;
        }
        if (visitor != null)
        {
            visitor.sprites[0].spriteName = GetCostTypeIcon(costType);
            visitor.labels[0].text = unionMoneyAdd.ToString();
            visitor.labels[1].text = contributonAdd.ToString();
            visitor.labels[2].text = cost.ToString();
        }
    }

    /// <summary>
    /// Cost types 1 and 2 map to their currency icons. Any other type gives an empty sprite name.
    /// </summary>
    private string GetCostTypeIcon(int costType)
    {
        if (costType == 1)
        {
            return @"jinbi_68";
        }
        else if (costType == 2)
        {
            return @"honglanbaoshi_68";
        }
        return string.Empty;
    }

    #endregion

    #region 按钮事件

    /// <summary>
    /// Opens the management menu, building its buttons first if needed. The red dot on button 0
    /// mirrors the pending-application notification.
    /// </summary>
    private void UnionManagerBtnOnClick()
    {
        CreateSecondButtons();
        GUIHelper.ShowTransform(m_accessor.m_root_secondMenu);
        GUIHelper.ShowTransform(m_accessor.m_root_secondButtons);
        if (!secondBKGInit)
        {
            secondBKGInit = true;
        }
        if (m_secondBtns != null && m_secondBtns[0] != null)
        {
            m_secondBtns[0].sprites[1].enabled = NotificationManager.Instance().HasUnionApply;
        }
    }

    /// <summary>
    /// Closes the open sub-panel through the setter, then hides the whole management menu.
    /// </summary>
    public void SecondBackBtnOnClick()
    {
        CurSecondBtnIndex = -1;
        GUIHelper.HideTransform(m_accessor.m_root_secondMenu);
        GUIHelper.HideTransform(m_accessor.m_root_secondButtons);
    }

    /// <summary>
    /// Closes only the sub-panel and keeps the management button list visible.
    /// </summary>
    private void BackBtnOnClick()
    {
        CurSecondBtnIndex = -1;
        GUIHelper.ShowTransform(m_accessor.m_root_secondButtons);
    }

    /// <summary>
    /// Filters the new declaration like a union name. When it passes, clearingFixDec is set so the
    /// editor closes after the union info comes back.
    /// </summary>
    private void FixDecOKBtnOnClick()
    {
        bool replaceresult = ForbidenWordsConfigManager.Instance().Filter(m_accessor.m_union_fixDec_input.value);
        m_accessor.m_warnLable.text = replaceresult ? string.Empty : GUIHelper.ParseStringTable(1050372);
        if (replaceresult)
        {
            clearingFixDec = true;
            GUIGlobalEventHandler.Instance().RequestUnionFixDeclaration(m_accessor.m_union_fixDec_input.value);
        }
    }

    /// <summary>
    /// Returns to the button list and clears the input, which also updates the counter through
    /// CheckModifyDecInput.
    /// </summary>
    private void FixDecCancelOnClick()
    {
        BackBtnOnClick();
        m_accessor.m_union_fixDec_input.value = string.Empty;
    }

    /// <summary>
    /// Closes the settings panel and restores the toggles to the last value the server sent,
    /// discarding unsaved choices.
    /// </summary>
    private void UnionSettingCancelOnClick()
    {
        CurSecondBtnIndex = -1;
        SetUnionSetting(m_UnionSet);
    }

    /// <summary>
    /// Sends the checked toggle's index. The server's push back to SetUnionSetting closes the
    /// panel.
    /// </summary>
    private void UnionSettingOKBtnOnClick()
    {
        closeUnionSetting = true;
        GUIGlobalEventHandler.Instance().SetUnionSetting(_unionSettingIndex);
    }

    /// <summary>
    /// Donate levels are sent as 1, 2 and 3, while RefreshDonateCFGInfos numbers the same rows 0, 1
    /// and 2.
    /// </summary>
    private void DonateLowBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().UnionDonate(1);
    }

    private void DonateMiddleBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().UnionDonate(2);
    }
    private void DonateHighBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().UnionDonate(3);
    }
    private void DonateRecordBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestUnionDonateRecords();
    }
    private void JionBossBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().ApplyJoinUnionBossFight();
    }
    private void LeftArrowOnClick()
    {

    }
    private void RightArrowOnClick()
    {

    }

    /// <summary>
    /// Enters the boss fight with the two buff choices as the toggles currently stand.
    /// </summary>
    private void EnterBattleBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().UnionEnterBossFight(m_accessor.m_boss_UpbuffToggle.value, m_accessor.m_boss_DownbuffToggle.value);
    }

    private void ExitBuffBtnOnClick()
    {
        GUIHelper.HideTransform(m_accessor.m_boss_buff);
    }

    /// <summary>
    /// The shop has no tab button, so this goes through the same handler a tab press would use.
    /// </summary>
    private void UnionShopBtnOnClick()
    {
        HandleHasUnionBtn((int)E_HasUnion_BtnType.Store);
    }

    #endregion

    #region 联盟骨干成员设置界面
    /// <summary>
    /// The mark-elite list uses both row buttons: the first marks or unmarks an elite, and the
    /// second, wired only for a CDR, appoints a deputy.
    /// </summary>
    private void HandleRefreshMarkEliteMemeberList(UnionMemberData[] datas)
    {
        CreateMembersList(m_markEliteMemberList, datas, m_accessor.m_markEliteEX, MarkEliteMemberBtnEvent, SetMarkEliteMemberVisitor, MarkDeputyHeadBtnEvent);
    }

    /// <summary>
    /// After a rank change, updates the rank text in the main list and the mark-elite row for that
    /// uid.
    /// </summary>
    private void MarkEliteMemeberCallBack(ulong uid, UnionMemberData.Union_Job ujob)
    {
        if (null != m_UnionMembers)
        {
            UIVisitor memberVisitor = m_UnionMembers.Find(x =>
                {
                    return x.roleId == uid;
                });
            if (memberVisitor != null)
            {
                memberVisitor.labels[3].text = UnionMemberData.ConvertUnionJobStr(ujob);
            }
        }
        if(null != m_markEliteMemberList)
        {
            UIVisitor markEliteMemberVisitor = m_markEliteMemberList.Find(x =>
            {
                return x.roleId == uid;
            });
		    if (markEliteMemberVisitor != null)
		    {
			    SetMarkEliteMemberUjob(markEliteMemberVisitor, ujob);
		    }
        }
    }

    /// <summary>
    /// Sends false for an elite change. CDR or VICE may do it.
    /// </summary>
    private void MarkEliteMemberBtnEvent(GameObject go)
    {
        if (CDR || VICE)
        {
            UIVisitor visitor = go.transform.parent.GetComponent<UIVisitor>();
            GUIGlobalEventHandler.Instance().RequestChangeMemberUnionJob(visitor.roleId, false);
        }
    }

    /// <summary>
    /// Sends true for a deputy change. Only a CDR may do it.
    /// </summary>
    private void MarkDeputyHeadBtnEvent(GameObject go)
    {
        if (CDR)
        {
            UIVisitor visitor = go.transform.parent.GetComponent<UIVisitor>();
            GUIGlobalEventHandler.Instance().RequestChangeMemberUnionJob(visitor.roleId, true);
        }
    }

    /// <summary>
    /// Common columns, then the rank-dependent texts, then the contribution in label 5.
    /// </summary>
    private void SetMarkEliteMemberVisitor(UIVisitor visitor, UnionMemberData data)
    {
        SetCommonMemberVisitor(visitor, data);
        SetMarkEliteMemberUjob(visitor, data.unionJob);
        visitor.labels[5].text = data.GetDenoteCountStr(); 
    }

    /// <summary>
    /// Label 6 shows one text for a VICE and another for any other rank. The button label 3 uses
    /// the NORMAL text for NORMAL members and string 1050802 for every other rank. Label 4 shows
    /// the rank name.
    /// </summary>
    private void SetMarkEliteMemberUjob(UIVisitor visitor, UnionMemberData.Union_Job uJob)
    {
        string btnLabel0 = GUIHelper.ParseStringTable(1050802);
        if (uJob != UnionMemberData.Union_Job.VICE)
        {
            visitor.labels[6].text = GUIHelper.ParseStringTable(1050803);
        }
        else
        {
            visitor.labels[6].text = GUIHelper.ParseStringTable(1050804);
        }
        if (uJob == UnionMemberData.Union_Job.ELITE)
        {
            btnLabel0 = GUIHelper.ParseStringTable(1050802);
        }
        else if (uJob == UnionMemberData.Union_Job.NORMAL)
        {
            btnLabel0 = GUIHelper.ParseStringTable(1050805);
        }
        visitor.labels[3].text = btnLabel0;
        visitor.labels[4].text = UnionMemberData.ConvertUnionJobStr(uJob);
    }
    #endregion
	#region tip
	/// <summary>
	/// Shows the shop tip on the Donate tab (index 1) and on the donate panel, once at least four
	/// tabs exist.
	/// </summary>
	void UnionUI_OnUnionShopTip(bool visible)
	{
		if(m_has_UnionBtnTrans == null)
			return;
        if (m_has_UnionBtnTrans.Length >= 4 && m_has_UnionBtnTrans[1] != null)
        {
            if (m_has_UnionBtnTrans[1].sprites.Length >= 2 && m_has_UnionBtnTrans[1].sprites[1] != null)
            {
                m_has_UnionBtnTrans[1].sprites[1].enabled = visible;
            }
            mUnionDonateCom.m_shopTip.enabled = visible;
        }

	   
	}

	/// <summary>
	/// Last pending-application tip state pushed by the notification event.
	/// </summary>
	bool bUnionApply = false;

    /// <summary>
    /// Mirrors the pending-application tip on the main red dot.
    /// </summary>
    void UnionUI_OnUnionApplyRedTip(bool visible)
    {
        m_accessor.m_unionApplyRedTip.enabled = visible;
		bUnionApply = visible;
    }
    
    /// <summary>
    /// 处理联盟申请红点提示去除
    /// </summary>
    private void RemoveUnionApplyRedTip()
    {
        // Leaves the tips alone while any applicant row remains. When the list is empty it clears
        // the red dots and the notification flags.
        if(null != m_applyMemberList && 0 != m_applyMemberList.Count)
        {
            return;
        }
		m_accessor.m_unionApplyRedTip.enabled = false;
		if (m_secondBtns != null && m_secondBtns[0] != null)
		{
            m_secondBtns[0].sprites[1].enabled = false;
		}
		NotificationManager.Instance().SetTotalTip(NotificationManager.EType.UnionApply, false);
			NotificationManager.Instance().HasUnionApply = false;
	
		
    }

    #endregion

    #region  联盟领地

    /// <summary>
    /// Effect state for one map slot. AttachManorVFX keeps the current effect object and its name,
    /// so an unchanged state does not restart the effect.
    /// </summary>
    private class ManorVFX
    {
        public GameObject m_VFX;
        public string m_curVFXName;
    }

    /// <summary>
    /// 多个领地的logic情况
    /// </summary>
    /// <param name="datas"></param>
    private void InitUnionManors(UnionManorUIData[] datas, bool elite)
    {
        // The elite flag gates the fight button in SetCurManorInfoBtnState.
        isElite = elite;
        hasAwardManorId = -1;
        if (datas != null)
        {
            // The effect holders are sized on the first call only and reused afterwards.
            if (manorVFXs == null)
            {
                manorVFXs = new ManorVFX[datas.Length];
            }
            if (mUnionManorCom.MapLevelVisitors != null)
            {
                // datas is read at the same index as each map slot visitor, one manor per slot.
                for (int i = 0, length = mUnionManorCom.MapLevelVisitors.Length; i < length; i++)
                {
                    UIVisitor mapLevelVisitor = mUnionManorCom.MapLevelVisitors[i];
                    UnionManorUIData data = datas[i];
                    if (data.dispalyState == UnionManorUIData.E_Manor_State.HasAward)
                    {
                        hasAwardManorId = data.id;
                    }
                    if (manorVFXs[i] == null)
                    {
                        manorVFXs[i] = new ManorVFX();
                    }
                    SetManorData(data, mapLevelVisitor, manorVFXs[i]);

					// The timeline is set up from the first manor's config only, once per window
					// lifetime until ResetTimeScaleData.
					if (!isInitTimeScale)
					{
						isInitTimeScale = true;
						initTimeScale(data);
						SetTimeScale();
					}
                }
            }
        }
        // Shows the Manor tab (3) once the map is filled.
        Btn_HasUnion_Index = 3;
    }

    /// <summary>
    /// Id of the last manor in the current pass that was not grey. A grey manor with the next id
    /// shows a different hint from the others.
    /// </summary>
    private int m_maxManoredID;
    /// <summary>
    /// Whether the player is an elite, from the last InitUnionManors. A CDR or an elite may enter a
    /// manor fight.
    /// </summary>
    private bool isElite;
    /// <summary>
    /// 设置一个领地数据
    /// </summary>
    /// <param name="visitor"></param>
    /// <param name="data"></param>
    void SetManorData(UnionManorUIData data, UIVisitor visitor, ManorVFX manorVFX)
    {
        // Labels carry the quality-coloured name, the state text and the bidder count, which is
        // left empty when no union has bid.
        if (visitor == null)
        {
            return;
        }
        visitor.Index = data.id;
        visitor.labels[0].text = GUIHelper.SetQulityAttrColor(data.name, data.Quality);
        visitor.labels[1].text = GetManorStateString(data.dispalyState);
        visitor.labels[2].text = data.bidUnionCount <= 0 ? string.Empty : string.Format(GUIHelper.ParseStringTable(1050806), data.bidUnionCount);

        visitor.sprites[0].spriteName = data.iconName;
        visitor.sprites[0].MakePixelPerfect();
        // A grey manor is blacked out and disabled, and its click is removed. Holding it shows a
        // hint box and releasing hides it. m_maxManoredID is read when the press happens, not when
        // this runs.
        if (data.dispalyState == UnionManorUIData.E_Manor_State.Grey)
        {
            visitor.sprites[0].color = Color.black;
            GUIHelper.SetButtonActive(false, visitor.GetComponentsInChildren<UISprite>(), visitor.GetComponentsInChildren<UILabel>(), null);
            visitor.GetComponent<UIButton>().enabled = false;
            UIEventListener.Get(visitor.gameObject).onClick = null;
            UIEventListener.Get(visitor.gameObject).onPress = (go, state) =>
            {
                if (state)
                {
                    string str = string.Empty;
                    if (data.id == m_maxManoredID + 1)
                    {
                        str = GUIHelper.ParseStringTable(1002036);
                    }
                    else
                    {
                        str = GUIHelper.ParseStringTable(1002037);
                    }
                    ComponentSingleton<HintBoxUI>.Ins.CreateHintBox(str);
                    ComponentSingleton<HintBoxUI>.Ins.m_accessor.m_MSGLabel.spacingX = 2;
                }
                else
                {
                    ComponentSingleton<HintBoxUI>.Ins.Hide(true);
                }
            };
        }
        else
        {
            // Every manor that is not grey raises the highest usable id, so after a full pass it
            // holds the id of the last usable manor.
            m_maxManoredID = data.id;
        }
        AttachManorVFX(data.dispalyState, visitor.mTrans, manorVFX);
    }
    /// <summary>
    /// 获取领地状态的ui显示状态
    /// </summary>
    /// <param name="displayState"></param>
    /// <returns></returns>
    string GetManorStateString(UnionManorUIData.E_Manor_State displayState)
    {
        // States without an entry, including Grey, show no state text.
        switch (displayState)
        {
            case UnionManorUIData.E_Manor_State.HadBid:
                return GUIHelper.ParseStringTable(1002018);
            case UnionManorUIData.E_Manor_State.Fighting:
                return GUIHelper.ParseStringTable(1002021);
            case UnionManorUIData.E_Manor_State.Occupy:
                return GUIHelper.ParseStringTable(1002022);
            case UnionManorUIData.E_Manor_State.PrepareFight:
                return GUIHelper.ParseStringTable(1002023);
            case UnionManorUIData.E_Manor_State.HasAward:
                return GUIHelper.ParseStringTable(1002019);
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// 附加领地效果
    /// </summary>
    /// <param name="displayState"></param>
    /// <returns></returns>
    void AttachManorVFX(UnionManorUIData.E_Manor_State displayState, Transform parent, ManorVFX data)
    {
        // Chooses an effect, scale and offset per state. The same effect is kept, a different one
        // replaces the old, and a state without an effect destroys the old one and clears the
        // name.
        if (parent == null)
        {
            return;
        }
        string vfxName = string.Empty;
        Vector3 vfxScale = new Vector3(150, 150, 150);
        Vector3 offSet = Vector3.zero;
        switch (displayState)
        {
            case UnionManorUIData.E_Manor_State.HadBid:
                vfxName = "ui_flash_15";
                break;
            case UnionManorUIData.E_Manor_State.Fighting:
                vfxName = "ui_fire_01";
                vfxScale = new Vector3(68, 93, 1);
                offSet = new Vector3(0, 48, 0);
                break;
            case UnionManorUIData.E_Manor_State.Occupy:
                vfxName = "ui_flash_03";
                vfxScale = new Vector3(260, 260, 260);
                break;
            case UnionManorUIData.E_Manor_State.PrepareFight:
                vfxName = "ui_flash_14";
                vfxScale = new Vector3(100, 100, 100);
                break;
            case UnionManorUIData.E_Manor_State.HasAward:
                vfxName = "ui_flash09";
                vfxScale = new Vector3(200, 200, 200);
                break;
        }
        if (!string.IsNullOrEmpty(vfxName))
        {
            if (data.m_VFX != null && data.m_curVFXName == vfxName)
            {
                return;
            }
            if (data.m_VFX != null)
            {
                Destroy(data.m_VFX);
            }
            data.m_curVFXName = vfxName;
            data.m_VFX = GUIHelper.PlayVFXByName(vfxName, parent, vfxScale, offSet);
        }
        else
        {
            if (data.m_VFX != null)
            {
                Destroy(data.m_VFX);
            }
            data.m_curVFXName = string.Empty;
        }
    }

    /// <summary>
    /// 每个领地时间简略更新（XX分钟之后开启）
    /// </summary>
    /// <param name="data"></param>
    void RefreshSimpleUnionManor(UnionManorUIData data)
    {
        // Manor ids start at 1 and map to slot id - 1. Ids outside the map are ignored.
        int index = data.id - 1;
        if (index < 0 || index >= mUnionManorCom.MapLevelVisitors.Length)
        {
            return;
        }
        UIVisitor visitor = mUnionManorCom.MapLevelVisitors[index];
        // A manor that has left the award state no longer counts as the award manor.
        if (data.dispalyState != UnionManorUIData.E_Manor_State.HasAward && hasAwardManorId == data.id)
        {
            hasAwardManorId = -1;
        }

        SetManorData(data, visitor, manorVFXs[index]);
    }
    /// <summary>
    /// 查看领地详细信息，打开二级界面
    /// </summary>
    /// <param name="go"></param>
    void ManorClickEvent(GameObject go)
    {
        // A click claims the award if this manor is the award manor, and otherwise asks for its
        // details.
        UIVisitor visitor = go.GetComponent<UIVisitor>();
        if (visitor != null)
        {
            if (hasAwardManorId == visitor.Index)
            {
                GUIGlobalEventHandler.Instance().RequestGetManorAward(visitor.Index);
            }
            else
            {
                GUIGlobalEventHandler.Instance().RequestUnoinManorDetailInfo(visitor.Index);
            }
        }
    }

    /// <summary>
    /// Opens the golden castle view with argument 0.
    /// </summary>
    void GoldenCastleBtnOnClick(GameObject go)
    {
        GUIGlobalEventHandler.Instance().intoCastleUI(0);
    }

    /// <summary>
    /// 二级界面的数据更新
    /// </summary>
    /// <param name="manorID"></param>
    /// <param name="manorName"></param>
    /// <param name="tiemState"></param>
    /// <param name="hasFight"></param>
    /// <param name="unionName"></param>
    /// <param name="awards"></param>
    void RefreshManorInfo(uint manorID, string manorName, EMobileUnionManorState tiemState, bool hadBid, bool hasFight, string unionName, UIItem[] awards, int bidUnionCount)
    {
        // Opens the detail view and records the manor, so later bid, rank and fight buttons target
        // it.
        GUIHelper.ShowTransform(mUnionManorCom.m_secondRoot);
        selectedManorId = (int)manorID;
        mUnionManorCom.m_unionName.text = unionName;
        mUnionManorCom.m_manorName.text = manorName;

        UnionManorConfig cfg = TSingleton<UnionFightConfigManager>.Instance().GetUnionManorConfig((int)manorID);
        if (cfg != null)
        {
            // Config times are minutes; multiplying by UNION_DEC_COUNT (60) gives seconds. The
            // opening window is shown as start to start plus 30 minutes, the same 30 minutes
            // SetTimeScaleData uses for awardTime.
            TimeSpan openCountTime = GUIHelper.ConvertTimeToTS((uint)(cfg.Time1 * UNION_DEC_COUNT));
            TimeSpan openEndTime = openCountTime.Add(new TimeSpan(0, 30, 0));
            TimeSpan openCountTime2 = GUIHelper.ConvertTimeToTS((uint)(cfg.Time2 * UNION_DEC_COUNT));
            TimeSpan openEndTime2 = openCountTime2.Add(new TimeSpan(0, 30, 0));

            mUnionManorCom.m_leftTimeExplain.text = GUIHelper.ParseStringTable(1002033,
                new object[]{
                    GUIHelper.ParseWeekToChinese(cfg.Day1) + GUIHelper.FormatTimeSpanHM(openCountTime),
                    GUIHelper.FormatTimeSpanHM(openEndTime),
                    GUIHelper.ParseWeekToChinese(cfg.Day2) + GUIHelper.FormatTimeSpanHM(openCountTime2),
                    GUIHelper.FormatTimeSpanHM(openEndTime2),
                });

            int apply_Week1;
            int apply_Week2;
            int apply_Week3;
            int apply_Week4;

            // The bid window starts BidStartTime minutes before the opening and lasts BidKeepTime
            // minutes. With Day1 3, Time1 1200 and BidStartTime 1320, GetTime(3, 72000, -79200)
            // gives day 2 at 22:00. Then BidKeepTime 180 gives day 3 at 01:00.
            TimeSpan bidStartTimeSpan = GetTime(cfg.Day1, cfg.Time1 * UNION_DEC_COUNT, -(cfg.BidStartTime * UNION_DEC_COUNT), out apply_Week1);
            TimeSpan bidEndTimeSpan = GetTime(apply_Week1, (int)bidStartTimeSpan.TotalSeconds, (cfg.BidKeepTime * UNION_DEC_COUNT), out apply_Week2);

            TimeSpan bidStartTimeSpan2 = GetTime(cfg.Day2, cfg.Time2 * UNION_DEC_COUNT, -(cfg.BidStartTime * UNION_DEC_COUNT), out apply_Week3);
            TimeSpan bidEndTimeSpan2 = GetTime(apply_Week3, (int)bidStartTimeSpan2.TotalSeconds, (cfg.BidKeepTime * UNION_DEC_COUNT), out apply_Week4);

            mUnionManorCom.m_rightTimeExplain.text = GUIHelper.ParseStringTable(1002034,
                new object[]{
                    GUIHelper.ParseWeekToChinese(apply_Week1) + GUIHelper.FormatTimeSpanHM(bidStartTimeSpan),
                    GUIHelper.ParseWeekToChinese(apply_Week2) + GUIHelper.FormatTimeSpanHM(bidEndTimeSpan),
                    GUIHelper.ParseWeekToChinese(apply_Week3) + GUIHelper.FormatTimeSpanHM(bidStartTimeSpan2),
                    GUIHelper.ParseWeekToChinese(apply_Week4) + GUIHelper.FormatTimeSpanHM(bidEndTimeSpan2),
                });
        }
        SetManorAwards(awards);
        // A non-empty owner name containing "VS" counts as no owning union, and ownership by the
        // player's union is checked by name.
        bool hasUnion = !string.IsNullOrEmpty(unionName) && !unionName.Contains("VS");
        bool isMyUnion = false;
        if (hasUnion)
        {
            if (unionName == UnionManager.Instance().GetUnionName())
            {
                isMyUnion = true;
            }
        }
        SetCurManorInfoBtnState(tiemState, hadBid, hasFight, hasUnion, isMyUnion, bidUnionCount);
    }

    /// <summary>
    /// UI更新当前正在占领的领地信息
    /// </summary>
    /// <param name="leftName"></param>
    /// <param name="leftScore"></param>
    /// <param name="rightName"></param>
    /// <param name="rightScore"></param>
    void RefreshCurrentManorFightInfo(string leftName, int leftScore, string rightName, int rightScore)
    {
        // Shows the score panel only when both union names are given.
        if (!string.IsNullOrEmpty(leftName) && !string.IsNullOrEmpty(rightName))
        {
            GUIHelper.ShowActive(mUnionManorCom.m_transCurrentFighingInfo, true);
            mUnionManorCom.m_lblMyName.text = leftName;
            mUnionManorCom.m_lblMyScore.text = leftScore.ToString();
            mUnionManorCom.m_lblEnemyName.text = rightName;
            mUnionManorCom.m_lblEnemyScore.text = rightScore.ToString();
        }
        else
        {
            GUIHelper.ShowActive(mUnionManorCom.m_transCurrentFighingInfo, false);
        }
    }

    /// <summary>
    /// Moves a time of day by transTime seconds and reports the weekday it lands on, days 1 to 7.
    /// Outside that range it logs, returns zero and sets day 0. From day 3 at 3600 s minus 7200 s,
    /// destSecond is -3600: one day back to day 2, at 82800 s (23:00).
    /// </summary>
    private TimeSpan GetTime(int weekNum, int startTime, int transTime, out int endWeekNum)
    {
        if (weekNum < 1 || weekNum > 7)
        {
            Logger.LogError(@"start week is error! it must limit 1 to 7!   " + weekNum);
            endWeekNum = 0;
            return default(TimeSpan);
        }
        int destSecond = startTime + transTime;
        if (destSecond < 0)
        {
            int transWeek = Mathf.FloorToInt(destSecond / 86400f);
            // C#'s % keeps the sign of a negative left side, so a negative remainder is added to
            // 86400 to get a time of day.
            int destWeekSecond = destSecond % 86400;
            endWeekNum = calutateWeek(weekNum, transWeek);
            return GUIHelper.ConvertTimeToTS((uint)(86400 + destWeekSecond));
        }
        else if (destSecond > 0 && destSecond < 86400)
        {
            endWeekNum = weekNum;
            return GUIHelper.ConvertTimeToTS((uint)destSecond);
        }
        else
        {
            // A result of exactly 0 also takes this branch: transWeek 0, the same day, at 0
            // seconds.
            int transWeek = Mathf.FloorToInt(destSecond / 86400f);
            int destWeekSecond = destSecond % 86400;
            endWeekNum = calutateWeek(weekNum, transWeek);
            return GUIHelper.ConvertTimeToTS((uint)(destWeekSecond));
        }
    }

    /// <summary>
    /// Steps the weekday one day at a time, wrapping 7 to 1 forward and 1 to 7 back.
    /// calutateWeek(6, 3) passes 7 and 1 and returns 2.
    /// </summary>
    private int calutateWeek(int startWeek, int transWeek)
    {
        if (transWeek == 0)
        {
            return startWeek;
        }
        else if (transWeek > 0)
        {
            int nextStartDay = startWeek + 1;
            if (nextStartDay > 7)
            {
                nextStartDay = 1;
            }
            int next_transWeek = transWeek - 1;
            return calutateWeek(nextStartDay, next_transWeek);
        }
        else
        {
            int nextStartDay = startWeek - 1;
            if (nextStartDay < 1)
            {
                nextStartDay = 7;
            }
            int next_transWeek = transWeek + 1;
            return calutateWeek(nextStartDay, next_transWeek);
        }
    }
    /// <summary>
    /// 最多四个奖励
    /// </summary>
    /// <param name="awards"></param>
    private void SetManorAwards(UIItem[] awards)
    {
        // A null array destroys every award row. Otherwise rows are reused by array position, rows
        // are created for new positions, and rows beyond the count of non-null awards are
        // destroyed.
        if (awards == null)
        {
            if (m_manorAwards.Count > 0)
            {
                for (int i = 0, length = m_manorAwards.Count; i < length; i++)
                {
                    if (m_manorAwards[i] != null)
                    {
                        GameObject.Destroy(m_manorAwards[i].gameObject);
                    }
                }
                m_manorAwards.Clear();
            }
        }
        else
        {
            int refreshNum = 0;
            for (int i = 0, length = awards.Length; i < length; ++i)
            {
                if (awards[i] == null)
                {
                    continue;
                }
                // Rows are matched by the award's position in the array, stored in Index.
                UIVisitor visitor = m_manorAwards.Find(x =>
                    {
                        return x.Index == i;
                    });
                if (visitor == null)
                {
                    Transform trans = mUnionManorCom.m_awardsEx.Add(string.Empty, true, false);
                    visitor = trans.GetComponent<UIVisitor>();
                    if (visitor != null)
                    {
                        visitor.indexStr = @"ManorAward_";
                        visitor.Index = i;
                        m_manorAwards.Add(visitor);
                    }
                }
                if (visitor != null)
                {
                    GUIHelper.FormatEquipView(visitor.sprites[0], awards[i], visitor.sprites[1]);
                    visitor.labels[0].text = awards[i].GetLevelString();
                    visitor.labels[1].text = awards[i].Count.ToString();
                    PressShowItemInfo.Get(visitor.gameObject, mUnionManorCom.m_showRoot, awards[i], visitor.GetComponent<Collider>(), (int)UIItem.ItemSourceType.UnionMonarAward);
                }
                ++refreshNum;
            }
            // Trims rows whose Index is at or past the number of awards just filled.
            if (refreshNum < m_manorAwards.Count)
            {
                for (int i = refreshNum, length = m_manorAwards.Count; i < length; i++)
                {
                    UIVisitor visitor = m_manorAwards.Find(x =>
                        {
                            return x.Index == i;
                        });
                    if (visitor != null)
                    {
                        m_manorAwards.Remove(visitor);
                        Destroy(visitor.gameObject);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 处理当前二级界面按钮的状态
    /// </summary>
    /// <param name="manorID"></param>
    /// <param name="tiemState"></param>
    /// <param name="hasFight"></param>
    void SetCurManorInfoBtnState(EMobileUnionManorState timeState, bool hadBid, bool hasFight, bool hasUnion, bool isMyUnion, int bidUnionCount)
    {
        // Sets the detail button for each phase. Bidding opens the bid box. Waiting for the fight
        // opens the bid ranking for everyone. Fighting enters the battle. Any other phase hides
        // the button and explains who holds the manor.
        switch (timeState)
        {
            case EMobileUnionManorState.MUMS_BID_STATE:
                manorDetailBtnType = EUnionManorDetailBtnType.BID;
                SetApplyState(hadBid, bidUnionCount);
                break;
            case EMobileUnionManorState.MUMS_WAIT_FIGHT_STATE:
                manorDetailBtnType = EUnionManorDetailBtnType.BIDRANK;
                mUnionManorCom.m_stateExplainLabel.text = GUIHelper.ParseStringTable(1002027);
                GUIHelper.ShowActive(mUnionManorCom.m_btn, true);
                SetCustomBtnActive(true);
                mUnionManorCom.m_btnName.text = GUIHelper.ParseStringTable(1002024);
                break;
            case EMobileUnionManorState.MUMS_FIGHT_STAE:
                manorDetailBtnType = EUnionManorDetailBtnType.ENTERFIGHT;
                // The fight button shows only if this union has a fight and the player is the CDR
                // or an elite.
                bool activateBtn = hasFight && (CDR || isElite);
                mUnionManorCom.m_stateExplainLabel.text = GUIHelper.ParseStringTable(1002028);
                GUIHelper.ShowActive(mUnionManorCom.m_btn, activateBtn);
                if (activateBtn)
                {
                    SetCustomBtnActive(true);
                }
                mUnionManorCom.m_btnName.text = GUIHelper.ParseStringTable(1002026);
                break;
            case EMobileUnionManorState.MUMS_WAIT_BID_STATE:
            default:
                manorDetailBtnType = EUnionManorDetailBtnType.UNKNOW;
                if (hasUnion)
                {
                    if (isMyUnion)
                    {
                        mUnionManorCom.m_stateExplainLabel.text = GUIHelper.ParseStringTable(1002029);
                    }
                    else
                    {
                        mUnionManorCom.m_stateExplainLabel.text = GUIHelper.ParseStringTable(1002038);
                    }
                }
                else
                {
                    mUnionManorCom.m_stateExplainLabel.text = GUIHelper.ParseStringTable(1002038);
                }

                GUIHelper.ShowActive(mUnionManorCom.m_btn, false);
                break;
        }
    }

    /// <summary>
    /// Only a CDR or VICE sees the bid button, and it is disabled once this union has bid.
    /// </summary>
    private void SetApplyState(bool hasBid, int bidCount)
    {

        mUnionManorCom.m_stateExplainLabel.text = GUIHelper.ParseStringTable(1002030);
        GUIHelper.ShowActive(mUnionManorCom.m_btn, CDR || VICE);
        mUnionManorCom.m_btnName.text = GUIHelper.ParseStringTable(1002025);
        if (hasBid)
        {
            SetCustomBtnActive(false);
        }
        else
        {
            SetCustomBtnActive(true);
        }
    }

    /// <summary>
    /// Toggles the detail button's enabled state when it has a UIButton.
    /// </summary>
    private void SetCustomBtnActive(bool active)
    {
        UIButton btn = mUnionManorCom.m_btn.GetComponent<UIButton>();
        if (btn)
        {
            btn.isEnabled = active;
        }
    }

    /// <summary>
    /// Action of the detail button, set by SetCurManorInfoBtnState and read by
    /// ManorCustomBtnOnClick and ReEnterManor.
    /// </summary>
    private EUnionManorDetailBtnType manorDetailBtnType;

    /// <summary>
    /// 领地二级界面按钮点击
    /// </summary>
    private void ManorCustomBtnOnClick()
    {
        // Runs the phase action chosen when the details were shown. Entering a fight stores the
        // manor for ReEnterManor, closes the detail view and shows the fight UI.
        if (manorDetailBtnType == EUnionManorDetailBtnType.BID)
        {
            GUIGlobalEventHandler.Instance().RequestOpenUnionManorBidBox();
        }
        else if (manorDetailBtnType == EUnionManorDetailBtnType.BIDRANK)
        {
            if (selectedManorId != -1)
            {
                GUIGlobalEventHandler.Instance().RequestUnionManorBidRank(selectedManorId);
            }
        }
        else if (manorDetailBtnType == EUnionManorDetailBtnType.ENTERFIGHT)
        {
            if (selectedManorId != -1)
            {
                lastEnterManorID = selectedManorId;
                GUIGlobalEventHandler.Instance().RequestOpenUnionManorFight(selectedManorId);
                ManorSecondBackBtnOnClick();
                ComponentSingleton<UnionManorFightUI>.Ins.Show();
            }
        }
    }

    /// <summary>
    /// 领地界面第二级界面返回按键
    /// </summary>
    private void ManorSecondBackBtnOnClick()
    {
        // Closing the details clears selectedManorId, which stops the bid, rank and fight actions
        // until another manor is opened.
        GUIHelper.HideTransform(mUnionManorCom.m_secondRoot);
        selectedManorId = -1;
    }

    /// <summary>
    /// Destroys rows past the new ranking length, then fills rows 0 to n-1 by Index. The panel
    /// opens even when datas is null.
    /// </summary>
    private void OpenBidRank(int manorID, BidRankData[] datas)
    {
        if (datas != null)
        {
            int dataLength = datas.Length;
            int visitorsLength = bidRankVisitors.Count;
            if (dataLength < visitorsLength)
            {
                for (int i = dataLength; i < visitorsLength; i++)
                {
                    UIVisitor visitor = bidRankVisitors.Find(x =>
                        {
                            return x.Index == i;
                        });
                    if (visitor != null)
                    {
                        bidRankVisitors.Remove(visitor);
                        Destroy(visitor.gameObject);
                    }
                }
            }
            for (int i = 0; i < dataLength; i++)
            {
                UIVisitor visitor = bidRankVisitors.Find(x =>
                    {
                        return x.Index == i;
                    });
                if (visitor == null)
                {
                    Transform trans = mUnionManorCom.m_bidRankEX.Add(string.Empty, true, false);
                    visitor = trans.GetComponent<UIVisitor>();
                    visitor.indexStr = @"bidRank_";
                    visitor.Index = i;
                    bidRankVisitors.Add(visitor);
                }
                visitor.labels[0].text = datas[i]._name;
                visitor.labels[1].text = datas[i]._bidCount.ToString();
            }
        }
        GUIHelper.ShowTransform(mUnionManorCom.m_thirdRoot);
        GUIHelper.ShowTransform(mUnionManorCom.m_bidRankRoot);

    }

    private void BidRankBackBtnOnClick()
    {
        GUIHelper.HideTransform(mUnionManorCom.m_thirdRoot);
        GUIHelper.HideTransform(mUnionManorCom.m_bidRankRoot);
    }

    #endregion

    #region 领地竞价

    /// <summary>
    /// Minimum bid from the world parameter table, or 0 when that parameter is missing.
    /// </summary>
    private int bidMinLimit
    {
        get
        {
            WorldParConfig wpc = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.UnionMonarBidMin);
            if (wpc != null)
            {
                return (int)wpc.parValue;
            }
            return 0;
        }
    }
    /// <summary>
    /// Union money rounded down to a multiple of bidPer; the most the slider can bid.
    /// </summary>
    private int m_allBidUnionMoney;

    private void OpenBidBox(int allUnionMoney)
    {
        // For allUnionMoney 237 and bidPer 50 this gives 200, so allCount is 4 and the slider has
        // 5 steps (0 to 4). The bid starts at step 0, except when the money is exactly one bidPer,
        // where it starts at step 1.
        m_allBidUnionMoney = allUnionMoney - allUnionMoney % bidPer;
        Logger.Log("m_allBidUnionMoney : " + m_allBidUnionMoney);
        // The slider and +/- buttons work only when more than one step's money exists and the
        // money is above the minimum. The bid button needs only the minimum.
        ActiveBidSliderAndBtn(m_allBidUnionMoney > bidPer, m_allBidUnionMoney > bidMinLimit);
        allCount = m_allBidUnionMoney / bidPer;
        mUnionManorCom.m_bidBox_Slider.numberOfSteps = allCount + 1;
        mUnionManorCom.m_bidBox_UnionMoney.text = allUnionMoney.ToString();
        CurStepValue = (m_allBidUnionMoney == bidPer ? 1 : 0);
        GUIHelper.ShowTransform(mUnionManorCom.m_thirdRoot);
        GUIHelper.ShowTransform(mUnionManorCom.m_bidBoxRoot);
    }

    /// <summary>
    /// Slider colliders follow the same rule as the +/- buttons, so the slider cannot be dragged
    /// while they are disabled.
    /// </summary>
    void ActiveBidSliderAndBtn(bool activeSlider, bool activeBtn)
    {
        mUnionManorCom.m_bidBoxAddBtn.isEnabled = activeSlider && activeBtn;
        mUnionManorCom.m_bidBoxMinusBtn.isEnabled = activeSlider && activeBtn;
        mUnionManorCom.m_bidBoxBidBtn.isEnabled = activeBtn;
        var collider = mUnionManorCom.m_bidBox_Slider.GetComponentsInChildren<Collider>();
        if (collider != null)
        {
            for (int i = 0, length = collider.Length; i < length; i++)
            {
                collider[i].enabled = activeSlider && activeBtn;
            }
        }
    }

    /// <summary>
    /// Runs once, from the manor panel loader, so the handler is attached a single time.
    /// </summary>
    void InitBidBoxSliderEvent()
    {
        EventDelegate.Add(mUnionManorCom.m_bidBox_Slider.onChange, refreshBidCount);
    }

    /// <summary>
    /// When a +/- press set the step, the next call skips reading the slider and only clears the
    /// flag. Otherwise the step is read from the slider: value 0.5 with allCount 4 gives
    /// RoundToInt(200) / 100 = 2, and the integer division drops any fraction.
    /// </summary>
    void refreshBidCount()
    {
        if (clickIgone)
        {
            clickIgone = false;
        }
        else
        {
            tempCurTempV = Mathf.RoundToInt(mUnionManorCom.m_bidBox_Slider.value * allCount * 100) / 100;
            Logger.Log("refreshBidCount : " + tempCurTempV);
        }
        mUnionManorCom.m_bidBox_Count.text = BidCount.ToString();
    }

    /// <summary>
    /// Current bid step; BidCount multiplies it by bidPer.
    /// </summary>
    int tempCurTempV;

    int CurStepValue
    {
        get
        {
            return tempCurTempV;
        }
        set
        {
            // Steps outside 0 to allCount are ignored. A valid step moves the slider to step /
            // allCount and refreshes the shown amount.
            if (value >= 0 && value <= allCount)
            {
                tempCurTempV = value;
                float v = tempCurTempV / (float)allCount;
                Logger.Log("CurStepValue : " + v);
                mUnionManorCom.m_bidBox_Slider.value = v;
                refreshBidCount();
            }
        }
    }

    /// <summary>
    /// Step times bidPer, clamped to the rounded union money. Step 3 gives 150.
    /// </summary>
    int BidCount
    {
        get
        {
            int value = CurStepValue * bidPer;
            Logger.Log("BidCount : " + value);
            value = Mathf.Clamp(value, 0, m_allBidUnionMoney);
            return value;
        }
    }

    /// <summary>
    /// clickIgone is set before the step changes, so the slider change raised by the setter keeps
    /// the step just set.
    /// </summary>
    void MinusBtnOnClick()
    {
        if (CurStepValue > 0)
        {
            clickIgone = true;
            CurStepValue--;
        }
    }

    void AddBtnOnClick()
    {
        if (CurStepValue < allCount)
        {
            clickIgone = true;
            CurStepValue++;
        }
    }

	/// <summary>
	/// Number of bidPer units the union can afford, from OpenBidBox.
	/// </summary>
	private int allCount;
	/// <summary>
	/// Set by the +/- buttons so refreshBidCount keeps the step they set.
	/// </summary>
	private bool clickIgone;

    /// <summary>
    /// ok button
    /// </summary>
    void BidButtonOnClick()
    {
        // Sends the bid for the open manor. A bid of 0 shows a message box instead.
        if (selectedManorId != -1)
        {
            if (BidCount > 0)
            {

				GUIGlobalEventHandler.Instance().UnionBidManor(selectedManorId, BidCount);
            }
            else
            {
				ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, GUIHelper.ParseStringTable(1050807));
            }
        }
    }

    /// <summary>
    /// Closes the bid box and the detail view behind it, after the server closes the bid.
    /// </summary>
    void BidBoxClose()
    {
        BidBoxBackBtnOnClick();
        ManorSecondBackBtnOnClick();
    }

    void BidBoxBackBtnOnClick()
    {
        GUIHelper.HideTransform(mUnionManorCom.m_thirdRoot);
        GUIHelper.HideTransform(mUnionManorCom.m_bidBoxRoot);
    }

    #endregion

    #region 领地战斗
    /// <summary>
    /// Forwards fight scores and details only while the fight UI is shown and active.
    /// </summary>
    private void ManorFightingMenu(string myUnionname, int myScore, string oppUnionname, int oppScore, UnionManorFightDetail[] umfds)
    {
        if (ComponentSingleton<UnionManorFightUI>.Ins.IsShowAndActive())
        {
            ComponentSingleton<UnionManorFightUI>.Ins.RefreshUnionSituation(myUnionname, myScore, oppUnionname, oppScore);
            ComponentSingleton<UnionManorFightUI>.Ins.InitUnionManorFightInfos(umfds);
        }
    }
    #endregion

    #region 领地时间进程条

	/// <summary>
	/// Start of the bidding stage, computed by SetTimeScaleData.
	/// </summary>
	DateTime applyTime;			//报名时间
	/// <summary>
	/// applyTime plus BidKeepTime minutes.
	/// </summary>
	DateTime waitfightTime;     //等待腾挪阶段
	/// <summary>
	/// applyTime plus BidStartTime minutes.
	/// </summary>
	DateTime openTime;			//开启时间
	/// <summary>
	/// openTime plus 30 minutes.
	/// </summary>
	DateTime awardTime;         //领取奖励时间
	/// <summary>
	/// Next cycle's apply time, from CalculateNextOpenTime.
	/// </summary>
	DateTime endTime;			//结束时间

	/// <summary>
	/// Length of the current stage in seconds. TimeScaleUpdate divides by it to place the slider.
	/// </summary>
	double allTimeDur = 0;		//当前阶段总时间（单位：秒）

	/// <summary>
	/// Countdown of the current stage. Its OnFinish runs SetTimeScale again to move to the next
	/// stage.
	/// </summary>
	TimeCoolDown timeScaleTCD;

	/// <summary>
	/// Set when InitUnionManors first builds the timeline, and cleared by ResetTimeScaleData.
	/// </summary>
	bool isInitTimeScale = false;
	/// <summary>
	/// Stage whose icons are lit, 1 to 4, or 0 for none, so icons are restyled only when the stage
	/// changes.
	/// </summary>
	int timeScaleStage = 0;
	
    UnionManorConfig unionTerritoryCfg;

    /// <summary>
    /// Takes the territory config for the given manor and computes the stage times from it.
    /// </summary>
    private void initTimeScale(UnionManorUIData data)
    {
        unionTerritoryCfg = TSingleton<UnionFightConfigManager>.Instance().GetUnionManorConfig(data.id);
        SetTimeScaleData();
    }

	/// <summary>
	/// 计算时间点
	/// </summary>
	void SetTimeScaleData()
	{

		// Without a config nothing is computed and the stage times stay as they were.
		if(unionTerritoryCfg == null)
		{
			return;
		}
		//获取当前时间
        DateTime nowDateTime = MComm.CommIns.GetSrvTime();
		// DayOfWeek formatted with "d" gives its number, Sunday being 0. Sunday is then mapped to
		// 7, so Monday to Sunday become 1 to 7 like the config days.
		string weekNumStr = nowDateTime.DayOfWeek.ToString ("d");
        Logger.Log("cur week : " + weekNumStr);
        int weekNum;
		if (int.TryParse(weekNumStr, out weekNum))
		{
			if(weekNum == 0)
				weekNum = 7;
			if (weekNum <= 0 || weekNum > 7)
			{
				//system error!!!
				return;
			}

			if( unionTerritoryCfg.Day1 > unionTerritoryCfg.Day2)
			{
				Logger.LogError("前一次开启时间不能大于后一次开启时间");
			}

			int applyDay1;
			int applyDay2;
			int applyTime1;
			int applyTime2;

			// Turns Day1/Time1 and Day2/Time2 into the two weekly bidding starts, in day numbers
			// and minutes of the day.
			CalculateApplyWeekNumAndTime(
				unionTerritoryCfg,
				out applyDay1,out applyTime1,
				out applyDay2,out applyTime2);

            
			// Before this week's first bidding day, the current cycle is last week's second one.
			// With weekNum 1 and applyDay2 5, next_diff is -1 + 5 - 7 = -3: last Friday at
			// applyTime2.
			if(weekNum < applyDay1)
			{
				int next_diff = weekNum - applyDay2;
				if(next_diff < 0)
				{
					next_diff = -weekNum;
					next_diff += applyDay2 - 7;
				}
				DateTime applyTime_tempDt = nowDateTime.AddDays (next_diff);
				DateTime applyTime_tempDt_zero =  new DateTime(applyTime_tempDt.Year,applyTime_tempDt.Month,applyTime_tempDt.Day,0,0,0);
				applyTime = applyTime_tempDt_zero.AddMinutes(applyTime2);
				openTime = applyTime.AddMinutes(unionTerritoryCfg.BidStartTime);
				endTime = CalculateNextOpenTime(openTime,unionTerritoryCfg,false);
			}
			else if (weekNum >= applyDay1 && weekNum < applyDay2)
			{
				// Between the two bidding days, the current cycle starts on this week's applyDay1.
				// If that moment is still ahead today, the code falls back to last week's
				// applyDay2, as in the first branch.
				int diff = applyDay1 - weekNum;
				DateTime applyTime_tempDt = nowDateTime.AddDays (diff);
				DateTime applyTime_tempDt_zero =  new DateTime(applyTime_tempDt.Year,applyTime_tempDt.Month,applyTime_tempDt.Day,0,0,0);
				applyTime = applyTime_tempDt_zero.AddMinutes(applyTime1);
                bool curIsApplyDay1 = (nowDateTime < applyTime);
                if (curIsApplyDay1)
                {
                    int next_diff = weekNum - applyDay2;
                    if (next_diff < 0)
                    {
                        next_diff = -weekNum;
                        next_diff += applyDay2 - 7;
                    }
                    applyTime_tempDt = nowDateTime.AddDays(next_diff);
                    applyTime_tempDt_zero = new DateTime(applyTime_tempDt.Year, applyTime_tempDt.Month, applyTime_tempDt.Day, 0, 0, 0);
                    applyTime = applyTime_tempDt_zero.AddMinutes(applyTime2);
                }

				openTime = applyTime.AddMinutes(unionTerritoryCfg.BidStartTime);
				// The flag passed here is true when the current cycle is Day1's, so
				// CalculateNextOpenTime moves on to Day2.
				endTime = CalculateNextOpenTime(openTime,unionTerritoryCfg,!curIsApplyDay1);
			}
			else if(weekNum >= applyDay2)
			{
				// On or after the second bidding day, the current cycle starts on this week's
				// applyDay2.
				int diff = applyDay2 - weekNum;
				DateTime applyTime_tempDt = nowDateTime.AddDays (diff);
                DateTime applyTime_tempDt_zero = new DateTime(applyTime_tempDt.Year, applyTime_tempDt.Month, applyTime_tempDt.Day, 0, 0, 0);
                applyTime = applyTime_tempDt_zero.AddMinutes(applyTime2);
                bool curIsApplyDay1 = (nowDateTime < applyTime);
                if (curIsApplyDay1)
                {
                    // This is reached only on applyDay2 itself, before its start time. The two day
                    // offsets then add up to this week's applyDay1, so the first cycle of the week
                    // is current.
                    diff = applyDay1 - weekNum;
                    applyTime_tempDt = applyTime_tempDt.AddDays(diff);
                    applyTime_tempDt_zero = new DateTime(applyTime_tempDt.Year, applyTime_tempDt.Month, applyTime_tempDt.Day, 0, 0, 0);
                    applyTime = applyTime_tempDt_zero.AddMinutes(applyTime1);
                }
				openTime = applyTime.AddMinutes(unionTerritoryCfg.BidStartTime);
				endTime = CalculateNextOpenTime(openTime,unionTerritoryCfg, curIsApplyDay1);
			}
			else
			{
				openTime = nullTime;
				endTime = nullTime;
				Logger.LogError("开启时间不对 请确认前后端配置是否一致。");
			}
		}
		else
		{
			openTime = nullTime;
			endTime = nullTime;
			Logger.LogError("week num is error.");
		}

        // The bid-close and award times are derived only when an opening time was found.
        if (openTime != nullTime)
        {
            waitfightTime = applyTime.AddMinutes(unionTerritoryCfg.BidKeepTime);
            awardTime = openTime.AddMinutes(30);
        }
	}

	/// <summary>
	/// Slider position where the current stage starts.
	/// </summary>
	float oriDur = 0;
	/// <summary>
	/// Share of the slider the current stage covers.
	/// </summary>
	float calDur = 0;

	/// <summary>
	/// Countdown label of the current stage. It is cleared when the stage changes, so only one
	/// label counts down.
	/// </summary>
	private UILabel lastLeftLabel;
	/// <summary>
	/// Guards the single recompute in SetTimeScale's fallback branch.
	/// </summary>
	private bool recalcTimeScale;

	/// <summary>
	/// 时间状态流程条
	/// </summary>
	void SetTimeScale()
	{
		// Picks the stage that holds the server time, sets where it sits on the slider and its
		// length, and starts a countdown to its end.
		DateTime curTime = MComm.CommIns.GetSrvTime();

		if (lastLeftLabel != null)
		{
			lastLeftLabel.text = string.Empty;
		}

        DateTime stageStartTime;
        // Bidding covers 0 to 0.35, waiting 0.35 to 0.5, fighting 0.5 to 0.85 and awards 0.85 to
        // 1.0 of the slider.
        if(curTime >= applyTime && curTime < waitfightTime)
        {
            oriDur = 0;
            calDur = waitfightPoint;
            allTimeDur = (waitfightTime - applyTime).TotalSeconds;
            //UI表现 报名状态
            stageStartTime = applyTime;
            lastLeftLabel = mUnionManorCom.m_manorTimeScales[0].leftLabel;
        }
		else if(curTime >= waitfightTime && curTime < openTime)
		{
			oriDur = waitfightPoint;
            calDur = 0.15f;
            allTimeDur = (openTime - waitfightTime).TotalSeconds;			//UI表现 等待时长
			stageStartTime = waitfightTime;
			lastLeftLabel = mUnionManorCom.m_manorTimeScales[1].leftLabel;
		}
		else if(curTime >= openTime && curTime < awardTime)
		{
			oriDur = 0.5f;
            calDur = awardPoint - fightPoint;
            allTimeDur = (awardTime - openTime).TotalSeconds;			//UI表现 正式开启 战斗状态（交战状态
			stageStartTime = openTime;
			lastLeftLabel = mUnionManorCom.m_manorTimeScales[2].leftLabel;
		}
		else if(curTime >= awardTime && curTime < endTime)
		{
            oriDur = awardPoint;
            calDur = 1 - awardPoint;
            allTimeDur = (endTime - awardTime).TotalSeconds;			//UI表现 奖励状态
			stageStartTime = awardTime;
			lastLeftLabel = mUnionManorCom.m_manorTimeScales[3].leftLabel;
		}
		else
		{
			// When the server time is outside every known stage, the stage times are recomputed
			// and the method runs once more. If that still matches no stage (or there is no
			// config), the timeline stops.
			if (recalcTimeScale)
			{
				return;
			}
			recalcTimeScale = true;
			SetTimeScaleData();
			SetTimeScale ();
			recalcTimeScale = false;
			return;
		}

		// Seconds left in the stage; the countdown takes it as a uint.
		double leftTime = allTimeDur - (curTime - stageStartTime).TotalSeconds;
		Logger.Log("LeftTime : " + leftTime);
		timeScaleTCD = TimeCoolDown.Begin(mUnionManorCom.m_manorTimeScaleTrans.gameObject, (uint)leftTime);
		timeScaleTCD.mTimeType = TimeCoolDown.TimeType.FromateTimeSpan_DH_HM_MS_zh;
		timeScaleTCD.OnUpdate = TimeScaleUpdate;
		// When the countdown ends this method runs again and finds the next stage. After the award
		// stage it recomputes the times for the next cycle.
		timeScaleTCD.OnFinish = SetTimeScale;
	}

	/// <summary>
	/// Places the slider at the stage start plus its share times the elapsed fraction. In the
	/// waiting stage with 3600 s total and 900 s left: 0.35 + 0.15 * 0.75 = 0.4625.
	/// </summary>
	void TimeScaleUpdate()
	{
		if (timeScaleTCD != null)
		{
			double curTime = (allTimeDur - timeScaleTCD.CountTimeSpan.TotalSeconds)/allTimeDur;

			float s_value = oriDur + calDur*(float)curTime;

			mUnionManorCom.m_manorTSSlider.value = s_value;

			if(lastLeftLabel != null)
			{
				lastLeftLabel.text = timeScaleTCD.GetCoolTime();
			}

			// The slider value decides which of the four stage icons is lit, and they are restyled
			// only on a stage change.
			if( s_value >= 0 && s_value < waitfightPoint )
			{
				if(timeScaleStage != 1)
				{
					timeScaleStage = 1;
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[0] , true);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[1] , false);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[2] , false);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[3] , false);
				}
			}
			else if(s_value >= waitfightPoint && s_value < fightPoint)
			{
				if(timeScaleStage != 2)
				{
					timeScaleStage = 2;
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[0] , false);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[1] , true);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[2] , false);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[3] , false);
				}
			}
			else if(s_value >= fightPoint && s_value < awardPoint)
			{
				if(timeScaleStage != 3)
				{
					timeScaleStage = 3;
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[0] , false);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[1] , false);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[2] , true);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[3] , false);
				}
			}
			else if(s_value >= awardPoint)
			{
				if(timeScaleStage != 4)
				{
					timeScaleStage = 4;
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[0] , false);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[1] , false);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[2] , false);
					SetTimeScaleIconState(mUnionManorCom.m_manorTimeScales[3] , true);
				}
			}
		}
	}

	/// <summary>
	/// A lit stage has a white label and sprites and its icon raised 20 units. Others get the
	/// disabled label colour, black sprites and no offset.
	/// </summary>
	void SetTimeScaleIconState(ManorTimeScaleElement tsIcon , bool show)
	{
		tsIcon.labels[0].color = show ? Color.white : GUIHelper.DisableColor;
		if(tsIcon.sprites != null)
		{
			for(int i = 0; i < tsIcon.sprites.Length; i ++)
			{
				tsIcon.sprites[i].color = show ? Color.white : Color.black;
			}
		}
		tsIcon.iconRoot.localPosition = show ? new Vector3(0 , 20 , 0) : Vector3.zero;
	}



    /// <summary>
    /// Clears applyTime and the stage, so the next InitUnionManors sets up the timeline again.
    /// </summary>
    private void ResetTimeScaleData()
    {
        applyTime = nullTime;
        allTimeDur = 0;
        isInitTimeScale = false;
        timeScaleStage = 0;
    }

    /// <summary>
    /// 计算下一周期
    /// </summary>
    /// <param name="openTime"></param>
    /// <param name="unionTerritoryCfg"></param>
    /// <returns></returns>
    DateTime CalculateNextOpenTime(DateTime openTime, UnionManorConfig unionTerritoryCfg, bool curIsDay1)
    {
        // A non-negative day gap means the next open day falls later in the same week. Otherwise
        // it wraps to next week's Day1 at Time1, 7 - Day2 + Day1 days on.
        int day_gap = 0;
        // Moving on from a Day1 cycle uses the gap to Day2, and from a Day2 cycle the gap back to
        // Day1.
        if (curIsDay1)
        {
            day_gap = unionTerritoryCfg.Day2 - unionTerritoryCfg.Day1;
        }
        else
        {
            day_gap = unionTerritoryCfg.Day1 - unionTerritoryCfg.Day2;
        }
        // Measured from midnight of the opening day. With Day1 2, Day2 5, Time2 1200 and a Day1
        // opening, the next opening is three days on at 20:00.
        DateTime openTime_zero = new DateTime(openTime.Year, openTime.Month, openTime.Day, 0, 0, 0);
        DateTime endTime;
        if (day_gap >= 0)
        {
            endTime = openTime_zero.AddDays(day_gap).AddMinutes(unionTerritoryCfg.Time2);
        }
        else
        {
            int add_day = 7 - unionTerritoryCfg.Day2;
            add_day += unionTerritoryCfg.Day1;
            endTime = openTime_zero.AddDays(add_day).AddMinutes(unionTerritoryCfg.Time1);
        }
        // The end of the cycle is the next bidding start, BidStartTime minutes before that
        // opening.
        endTime = endTime.AddMinutes(-unionTerritoryCfg.BidStartTime);
        return endTime;
    }


    /// <summary>
    /// Computes when bidding starts for each weekly opening, in day numbers and minutes of the day.
    /// With Time1 1200 and BidStartTime 600, bidding starts on Day1 at minute 600. With
    /// BidStartTime 1500, time1 is -300, so it starts on Day1 - 1 at minute 1140. Exactly 0 takes
    /// the else branch: minute 1440 of the day before.
    /// </summary>
    void CalculateApplyWeekNumAndTime(UnionManorConfig cfg,
        out int applyWeek1, out int applyTime1,
        out int applyWeek2, out int applyTime2)
    {
        int time1 = cfg.Time1 - cfg.BidStartTime;
        if (time1 > 0)
        {
            applyWeek1 = cfg.Day1;
            applyTime1 = time1;
        }
        else
        {
            int weekNum = Mathf.Abs(time1 / 1440);
            applyWeek1 = cfg.Day1 - weekNum - 1;
            applyTime1 = 1440 + time1;
        }

        int time2 = cfg.Time2 - cfg.BidStartTime;
        if (time2 > 0)
        {
            applyWeek2 = cfg.Day2;
            applyTime2 = time2;
        }
        else
        {
            int weekNum = Mathf.Abs(time2 / 1440);
            applyWeek2 = cfg.Day2 - weekNum - 1;
            applyTime2 = 1440 + time2;
        }
    }
    #endregion
    #region 权限相关
    //新版权限逻辑：正军团长ID：1 副军团长ID: 2
    //CDR =权限1正军团长
    bool CDR = false;
    //VICE = 权限2副军团长
    bool VICE = false;
    #endregion
    /// <summary>
    /// Loads the chat option prefab under the accessor on first read and sets its depth and union
    /// option type. It stays null while loading fails.
    /// </summary>
    public ChatOption ChatOption
    {
        get
        {
            if (m_chatOption == null)
            {
                GameObject chatOptionObj = GUIHelper.LoadGUIPrefabWithParent(GUIHelper.CHAT_OPTION_PATH, m_accessor.transform, Vector3.one, Vector3.zero);
                if (chatOptionObj != null)
                {
                    m_chatOption = chatOptionObj.GetComponent<ChatOption>();
                    m_chatOption.SetPanelDepth(5, -15f, global::ChatOption.E_OptionType.Union);
                }
            }
            return m_chatOption;
        }
    }
    private ChatOption m_chatOption;

    /// <summary>
    /// Opens the member options for the chosen role, which loads the chat option if needed.
    /// </summary>
    private void OpenMemberOption(Transform memberUITrans, ulong roleID, string roleName)
    {
        if (this.ChatOption != null)
        {
            this.ChatOption.SetData(roleID,roleName);
        }
    }
    #region 祝福list
    /// <summary>
    /// Shows the Blessing tab (4) and passes the list to the panel once the server replies.
    /// </summary>
    void RefreshUnionBlessingData(List<UnionBlessingData> list)
    {
        Btn_HasUnion_Index = 4;
        mUnionBlessingCom.RefreshBlessingData(list);
    }

    /// <summary>
    /// Updates the bottom bar with contribution, the player's blue crystal and union money, plus
    /// the donate and shop labels. Those reads load the donate and shop panels if they are not
    /// loaded.
    /// </summary>
    void RefreshUnionBotRes(int unionMoney, int contribution)
    {
        m_accessor.m_botResVi.labels[0].text = contribution.ToString();
        m_accessor.m_botResVi.labels[1].text = MyPlayerInfo.Instance().MyAssetProperty.blue_crystal.ToString();
        m_accessor.m_botResVi.labels[2].text = unionMoney.ToString();
        mUnionDonateCom.m_donate_UnionMoney.text = unionMoney.ToString();
        mUnionDonateCom.m_donate_myContribution.text = contribution.ToString();
        mUnionShopCom.m_shop_contribution.text = contribution.ToString();
    }

    /// <summary>
    /// Only the crystal label changes; the text is used as given.
    /// </summary>
    void RefreshBlueCrystal(string blueCrystal)
    {
        m_accessor.m_botResVi.labels[1].text = blueCrystal;
    }

    #endregion

    /// <summary>
    /// 关闭界面按钮
    /// </summary>
    void CloseUIBtnOnClick()
    {
        // Leaving goes through the union manager, which owns closing this window.
        UnionManager.Instance().OnExit();
    }
    #endregion

    /// <summary>
    /// Numeric values are the tab indexes used across this class. For example, Btn_HasUnion_Index
    /// == 2 tests for Boss, and the setter's != 5 tests for Store.
    /// </summary>
    public enum E_HasUnion_BtnType
    {
        Info,       // 入盟信息页
        Donate,     // 捐献
        Boss,       // 联盟boss
        Manor,      // 联盟战
        Blessing,   // 联盟祝福
        Store,      // 联盟商店
    }

    /// <summary>
    /// Values 0 to 2 match the three labels in m_not_has_UnionBtns and the cases of
    /// GetNotHasUnionTransform.
    /// </summary>
    public enum E_NoUnion_BtnType
    {
        Jion,       //  查询已加入的联盟
        Create,     // 创建联盟
        Search,     //  查找联盟
    }
}
