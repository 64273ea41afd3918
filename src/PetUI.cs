/*
 * Drives the pet menu, where a row of tabs switches between a pet list with battle slots, a
 * soul-chip panel with rob, lottery and synthesis actions, and a revenge list. InitMenuProc looks
 * up the PetAccessor, builds the tabs, wires the press handlers and equip slots, then subscribes
 * to GUIGlobalEvent callbacks, and DestroyMenuProc removes the same set. User actions go out as
 * requests through GUIGlobalEventHandler and come back as those callbacks, which update accessor
 * widgets and start NGUI tween coroutines. State shared between request and result handlers ties
 * them together: the selected pet, the cached battle list, per-tier lock and shortfall flags, and
 * the level-up gate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FastBuf;

/// <summary>
/// Menu logic built on UILogicBase&lt;PetUI&gt;; the overridden hooks below (InitMenuProc,
/// OnShowActive, DestroyMenuProc) are where setup, per-show reset and teardown happen.
/// </summary>
public class PetUI : UILogicBase<PetUI>
{
    /// <summary>
    /// Holds every widget reference this class touches and is assigned in InitMenuProc, so no
    /// widget code here can run before that hook.
    /// </summary>
    public PetAccessor m_accessor;

    /// <summary>
    /// Guide button keys: InitGuideButtons uses each name as a dictionary key and its value as a
    /// tab index, with Size as the exclusive upper bound.
    /// </summary>
    public enum E_GuideButtons
    {
        Main,
        Soul,
        Size
    }

    // 宠物列表及出战列表逻辑
    private PetEquipSlotHandler m_petEquipHandelr;
    /// <summary>
    /// Pet targeted by the detail panel and by the evolution, arrow and level-up actions; it is
    /// written only through SetEvolutionInfo, which skips data without a cfg.
    /// </summary>
    private DragonData m_curSelectedData;
    /// <summary>
    /// Stays false until the first battle list reaches SetPetEquipSlotInfo, so the initial list
    /// plays no battle voice; DestroyMenuProc clears it for the next opening.
    /// </summary>
    private bool m_first_play_voice = false;

    // 宠物复仇列表数据
    private List<PetRevengeData> m_petRevengeDataList;

	public PetUI ()
	{
    }

    /// <summary>
    /// Background sprite of each tab in tab order, filled by InitButtons; CurIndex and
    /// RedPointVisible index into it, so its length of three caps the usable tab indexes.
    /// </summary>
    private UISprite[] m_buttons_Sprites = new UISprite[3];
    /// <summary>
    /// Tab captions in tab order; caption i becomes the UIVisitor Index of tab i and, through
    /// MainBtnsEvent, the EButtonType value that gets dispatched.
    /// </summary>
    private string[] m_Buttons = new string[]{
        LocalizationHelper.ThailandInsert(GUIHelper.ParseStringTable(1050175),3),
		GUIHelper.ParseStringTable(1050635),
		GUIHelper.ParseStringTable(1050636)
	};

    /// <summary>
    /// Tier display names indexed low, middle, high, read by GetSoulName.
    /// </summary>
    public static string[] soulNames = new string[] { GUIHelper.ParseStringTable(1050637), GUIHelper.ParseStringTable(1050638), GUIHelper.ParseStringTable(1050639) };

    /// <summary>
    /// Tab identifiers whose numeric values are the tab indexes used by CurIndex and
    /// HandleBtnEvent.
    /// </summary>
    public enum EButtonType
    {
        Main,
        Soul,
        Revenge,
        Train
    }

    /// <summary>
    /// One list row per pet, found by the pet's uiIndex through GetPetInfoElement and created on
    /// first sight in RefreshMainDragonInfo.
    /// </summary>
    private List<PetInfoElement> m_mainPets = new List<PetInfoElement>();
    /// <summary>
    /// Backing field of MCurTransform: the content root that is currently shown.
    /// </summary>
    private UnityEngine.Transform lastTransform = null;
    private List<UIVisitor> m_ds_souls = new List<UIVisitor>();
    /// <summary>
    /// Index of the highlighted tab; it starts at 0 so the first CurIndex write has a valid
    /// previous tab to dim.
    /// </summary>
    private int m_curIndex = 0;
    /// <summary>
    /// Set once the first unlocked pet has been auto-selected in RefreshMainDragonInfo; cleared on
    /// destroy so that a reopened menu selects again.
    /// </summary>
    private bool firstInit = false;

    /// <summary>
    /// Skill elements matched to pets by Index equal to the pet's uiIndex; CheckSkillTrainModleView
    /// and GetCurSkillElement search it.
    /// </summary>
    private List<PetSkillElement> m_SkillList = new List<PetSkillElement>();

    /// <summary>
    /// Gate for tab clicks in MainBtnsEvent; it turns true on the end-of-list call to
    /// RefreshMainDragonInfo and back to false on every show and on destroy.
    /// </summary>
    private bool refreshDataEnd;

    /// <summary>
    /// True when at least one chip of an unlocked tier was below its cost at the last
    /// RefreshDragonSoulInfos. These flags choose between robbing and synthesis on the tier buttons
    /// and gate quick rob.
    /// </summary>
    private bool lowRob;
    private bool middleRob;
    private bool highRob;
    /// <summary>
    /// Tier lock states written by RefreshDragonSoulLockInfo; they start true, so every tier is
    /// treated as locked until lock info arrives.
    /// </summary>
    private bool LowLock = true;
    private bool MiddleLock = true;
    private bool HighLock = true;

    //缓存上次宠物信息
    private PetEquipItem[] lastPetEquipItems = new PetEquipItem[3];
    /// <summary>
    /// Backing field of CurPetInfo, the list row last clicked or auto-selected.
    /// </summary>
    private PetInfoElement m_lastPetInfo;
    /// <summary>
    /// Target slot of the last drag. SetPetEquipSlotInfo plays the swap animation on it when the
    /// next battle list arrives, and petchangeanim resets it to Unknow.
    /// </summary>
    private E_PetEquipSlotType m_changetoslot;
    //缓存上次宠物信息
    public PetEquipItem[] m_lastPetEquipItems
    {
        get { return lastPetEquipItems; }
        set { lastPetEquipItems = value; }
    }

    private DragonData CurSelectedData
    {
        get { return m_curSelectedData; }
        set { m_curSelectedData = value; }
    }

    /// <summary>
    /// Tells the base class which menu this logic belongs to.
    /// </summary>
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get
        {
            return GUIMenuConfig.E_UINameType.MenuPet;
        }
    }

    /// <summary>
    /// Order matters here: the accessor must be found before InitButtons, InitSkillSoulTouchEvent
    /// and InitPetEquipSlots read its widgets. Every handler added below has to be removed in
    /// DestroyMenuProc, or the global events would keep calling into this instance after teardown.
    /// </summary>
    protected override void InitMenuProc()
    {
        base.InitMenuProc();

        if (this.uiCtrlObj != null)
        {
            m_accessor = uiCtrlObj.GetComponent<PetAccessor>();
        }

        // Sets depth 30 and render queue ordering on the activation animation panel before
        // PlayPetActiveAnim ever shows it.
        m_accessor.m_animPanel.depth = 30;
        GUIHelper.SetRenderQueue(m_accessor.m_animPanel, GUIMenuConfig.E_RenderQueueStartAt.FrontOrder_PanelLayer1_Root);

        InitButtons();                  //界面左侧标签按钮
        InitSkillSoulTouchEvent();      //技能升级
        InitPetEquipSlots();            //出站信息设置

        // Pet list data arrives as one call per pet followed by a null call that marks the end of
        // the batch.
        GUIGlobalEvent.Instance().OnRefreshDragonMainInfo += RefreshMainDragonInfo;

        GUIGlobalEvent.Instance().OnRefreshDragonSoul += RefreshDragonSoul;
        GUIGlobalEvent.Instance().OnRefreshDragonSoulChipLockInfo += RefreshDragonSoulLockInfo;
        GUIGlobalEvent.Instance().OnRefreshDragonSoulChips += RefreshDragonSoulInfos;
        GUIGlobalEvent.Instance().OnNoticeWhichSoulChipGet += HandlerNoticeWhichSoulChipGet;
        GUIGlobalEvent.Instance().OnRefreshRobAndLotteryCount += RefreshRobAndLotteryCount;
        GUIGlobalEvent.Instance().OnRefreshRobPlayerInfos += RefreshRobPlayerInfos;

        //界面标签切换派发
        GUIGlobalEvent.Instance().OnClickPetUIBtn += HandleBtnEvent;
        // The four tip events light red points on tabs; RedPointVisible maps them to indexes 1, 2,
        // 3 and 0.
        GUIGlobalEvent.Instance().OnPetPieceTipDelegate += PetUI_OnPetPieceTipDelegate;
        GUIGlobalEvent.Instance().OnPetSkillTipDelegate += PetUI_OnPetSkillTipDelegate;
        GUIGlobalEvent.Instance().OnPetUpgradeTipDelegate += PetUI_OnPetUpgradeTipDelegate;
        // Opens the level-up gate; LevelUpSoulEvent closes it on each request and PetLevelUpRst
        // opens it again.
        this.IsCanLevelUp = true;
        ComponentSingleton<CommonUI>.Ins.ChangeHelpButtonType(HelpUI.HelpMenuType.Pet);

        //全局派发事件
        GUIGlobalEvent.Instance().OnUnLockDragonRst += UnLockDragonRst;
        GUIGlobalEvent.Instance().OnPetEvolutionRst += PetEvolutionRst;
        // The server's battle list returns through SetPetEquipSlotInfo, which also triggers the
        // slot swap animation.
        GUIGlobalEvent.Instance().OnRefreshPetBattleSlot += SetPetEquipSlotInfo;
        GUIGlobalEvent.Instance().OnLastOrNextPetDataRst += LastOrNextPetDataRst;
        GUIGlobalEvent.Instance().OnPetLevelUpRst += PetLevelUpRst;
        GUIGlobalEvent.Instance().OnPetCanActiveTipOrEvolution += PetUI_OnPetCanActiveOrEvolutionTip;
        GUIGlobalEvent.Instance().OnPetCompositeRst += HandlerPetCompositeRst;
        GUIGlobalEvent.Instance().OnPetDisplayModel += HandlerPetDisplayModel;
        GUIGlobalEvent.Instance().OnInitPetRevengeList += HandlerInitPetRevengeList;
    }

    protected override void OnShowActive()
    {
        // Each time the menu is shown, tab clicks stay blocked until the next end-of-list call to
        // RefreshMainDragonInfo.
        this.refreshDataEnd = false;
        base.OnShowActive();
    }

    protected override void DestroyMenuProc()
    {
        // Puts everything back to its pre-init state so a later InitMenuProc behaves like the
        // first: caches emptied, McurRob back to its -1 sentinel, first-time flags cleared, slot
        // handler and battle cache dropped.
        m_mainPetGos.Clear();
        m_mainPets.Clear();
        m_lastPetInfo = null;
        m_ds_souls.Clear();
        m_robPlayers.Clear();
        m_SkillList.Clear();
        if(m_petRevengeDataList != null)
        {
            m_petRevengeDataList.Clear();
        }
        m_initPetRevenge = false;
        McurRob = -1;
        firstInit = false;
        m_first_play_voice = false;
        UIModleRoot.Ins.DestroyAllCameraCtrs();
        this.refreshDataEnd = false;
        // With the handler null, InitPetEquipSlots builds a fresh one next time, and the methods
        // that check the handler skip their work until then.
        this.m_petEquipHandelr = null;
        // A fresh empty cache, so the first battle list of the next opening clears no stale
        // BattleActive flags.
        this.m_lastPetEquipItems = new PetEquipItem[3];
        bInSoulChipAnim = false;
        // The virtual slot is a static of PetInfoElement; InitPetEquipSlots registers it with each
        // new handler.
        PetInfoElement.DestroyVirtualPetSlot();

        // Must mirror the subscriptions in InitMenuProc one for one.
        GUIGlobalEvent.Instance().OnRefreshDragonMainInfo -= RefreshMainDragonInfo;

        GUIGlobalEvent.Instance().OnRefreshDragonSoul -= RefreshDragonSoul;
        GUIGlobalEvent.Instance().OnRefreshDragonSoulChipLockInfo -= RefreshDragonSoulLockInfo;
        GUIGlobalEvent.Instance().OnRefreshDragonSoulChips -= RefreshDragonSoulInfos;
        GUIGlobalEvent.Instance().OnNoticeWhichSoulChipGet -= HandlerNoticeWhichSoulChipGet;
        GUIGlobalEvent.Instance().OnRefreshRobAndLotteryCount -= RefreshRobAndLotteryCount;
        GUIGlobalEvent.Instance().OnRefreshRobPlayerInfos -= RefreshRobPlayerInfos;

        GUIGlobalEvent.Instance().OnClickPetUIBtn -= HandleBtnEvent;
        GUIGlobalEvent.Instance().OnPetPieceTipDelegate -= PetUI_OnPetPieceTipDelegate;
        GUIGlobalEvent.Instance().OnPetSkillTipDelegate -= PetUI_OnPetSkillTipDelegate;
        GUIGlobalEvent.Instance().OnPetUpgradeTipDelegate -= PetUI_OnPetUpgradeTipDelegate;

        GUIGlobalEvent.Instance().OnUnLockDragonRst -= UnLockDragonRst;
        GUIGlobalEvent.Instance().OnPetEvolutionRst -= PetEvolutionRst;
        GUIGlobalEvent.Instance().OnRefreshPetBattleSlot -= SetPetEquipSlotInfo;
        GUIGlobalEvent.Instance().OnLastOrNextPetDataRst -= LastOrNextPetDataRst;
        GUIGlobalEvent.Instance().OnPetLevelUpRst -= PetLevelUpRst;
        GUIGlobalEvent.Instance().OnPetCanActiveTipOrEvolution -= PetUI_OnPetCanActiveOrEvolutionTip;
        GUIGlobalEvent.Instance().OnPetCompositeRst -= HandlerPetCompositeRst;
        GUIGlobalEvent.Instance().OnPetDisplayModel -= HandlerPetDisplayModel;
        GUIGlobalEvent.Instance().OnInitPetRevengeList -= HandlerInitPetRevengeList;

        base.DestroyMenuProc();
    }

    protected override bool NeedModal
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Keeps one content root visible at a time. A new value hides the previous root before showing
    /// itself, and assigning the root that is already current does nothing.
    /// </summary>
    private Transform MCurTransform
    {
        get
        {
            return lastTransform;
        }
        set
        {
            if (lastTransform == value)
                return;

            if (lastTransform != null)
            {
                GUIHelper.HideTransform(lastTransform);
            }

            lastTransform = value;

            GUIHelper.ShowTransform(lastTransform);
        }
    }

    /// <summary>
    /// Creates one tab per caption, wires clicks to MainBtnsEvent, records each tab's background
    /// sprite, and then selects the main root and tab 0.
    /// </summary>
    private void InitButtons()
    {
        for(int i = 0; i < m_Buttons.Length; ++i)
        {
            Transform tl = m_accessor.m_main_buttonsEX.Add(string.Empty, false);
            UIVisitor uiVi = tl.GetComponent<UIVisitor>();
            uiVi.indexStr = "Pet_";
            // MainBtnsEvent reads this Index back to learn which tab was hit.
            uiVi.Index = i;

            GUIHelper.RegistButtonEvent(tl.gameObject, MainBtnsEvent, false);

            UILabel label = uiVi.labels[0];
            label.text = m_Buttons[i];

            // Sprite 0 is the background that CurIndex swaps; RedPointVisible reaches the same
            // visitor's sprite 1 through this sprite's parent.
            m_buttons_Sprites[i] = uiVi.sprites[0];

        }

        m_accessor.m_main_buttonsEX.repositionNow = true;

        MCurTransform = m_accessor.m_root_petMain;

        // Highlights tab 0; the setter first dims m_curIndex, which is also 0, so only the lit
        // sprite ends up applied.
        this.CurIndex = 0;

        // The revenge row template stays hidden; InitPetRevenge clones it through the wrap content
        // helper.
        GUIHelper.ShowActive(m_accessor.m_wrapContentElement.transform, false);
    }

    /// <summary>
    /// Dims the previous tab's sprite and lights the new one, resizing each with MakePixelPerfect.
    /// The value indexes m_buttons_Sprites, so it must stay below that array's length. The
    /// accessor's currentIndex is written only when it differs.
    /// </summary>
    private int CurIndex
    {
        get { return m_curIndex; }
        set
        {
            m_buttons_Sprites[m_curIndex].spriteName = "biaoqian3an";
            m_buttons_Sprites[m_curIndex].MakePixelPerfect();
            m_curIndex = value;
            m_buttons_Sprites[m_curIndex].spriteName = "biaoqian3liang";
            m_buttons_Sprites[m_curIndex].MakePixelPerfect();
            if (m_accessor != null && m_accessor.currentIndex != value)
            {
                m_accessor.currentIndex = value;
            }
        }
    }

    private void MainBtnsEvent(GameObject go)
    {
        // Clicks are ignored until the whole pet list has arrived, and a click on the tab that is
        // already active does nothing.
        if (!refreshDataEnd)
        {
            return;
        }

        UIVisitor check = go.GetComponent<UIVisitor>();
        if (check == null)
            return;

        int index = check.Index;
        if (this.CurIndex == index)
            return;

        HandleBtnEvent((EButtonType)index);
    }

    /// <summary>
    /// Public and subscribed to OnClickPetUIBtn, so other code can switch tabs as well. Main and
    /// Soul swap the visible root right away, while Revenge only notifies logic; its root appears
    /// when HandlerInitPetRevengeList receives data. CurIndex is updated for every type, including
    /// types without a case.
    /// </summary>
    public void HandleBtnEvent(EButtonType type)
    {
        int index = (int)type;
        switch (index)
        {
            case (int)EButtonType.Main:
                this.MCurTransform = m_accessor.m_root_petMain;
                GUIGlobalEventHandler.Instance().NoticeLogicPetMenuChange(EButtonType.Main);
                break;
            case (int)EButtonType.Soul:
                // Closes the evolution panel before leaving the main root and asks for fresh chip
                // data for the soul panel.
                this.ShowEvolutionRoot(false);
                this.MCurTransform = m_accessor.m_root_dragonSoul;
                GUIGlobalEventHandler.Instance().RequestRefreshDragonSoulChip();
                GUIGlobalEventHandler.Instance().NoticeLogicPetMenuChange(EButtonType.Soul);
                break;
            case (int)EButtonType.Revenge:
                GUIGlobalEventHandler.Instance().NoticeLogicPetMenuChange(EButtonType.Revenge);
                break;
            default:
                break;
         }

         this.CurIndex = index;
    }

    //外部引导、开启灵魂菜单界面
    private void OpenSoulMenu()
    {
        // Takes the same path as a Soul tab click but skips MainBtnsEvent's readiness and same-tab
        // checks.
        HandleBtnEvent(EButtonType.Soul);
    }

    //训练界面模型等界面打开时加载
    private void CheckSkillTrainModleView()
    {
        // Loads a model view only for elements not yet flagged as showing one, passing each
        // element's pet uiIndex.
        if (this.m_SkillList.Count > 0)
        {
            foreach (PetSkillElement pse in this.m_SkillList)
            {
                if (pse.petSkillModleShow == false)
                {
                    pse.SetModleView(pse.PetData.uiIndex);
                }
            }
        }
    }

    private PetInfoElement GetPetInfoElement(int index)
    {
        // Linear search by uiIndex; returns null while no row exists for that pet.
        return m_mainPets.Find(x => x.Index == index);
    }

    //刷新灵魂及锁定信息
    private void RefreshDragonSoul(int[] counts)
    {
        HandleRefreshSkillSoul(counts);
    }

    //刷新主界面伙伴信息
    private void RefreshMainDragonInfo(DragonData data)
    {
        // A non-null call adds or updates one pet row. A null call ends the batch: it unblocks tab
        // clicks and may play the grid's entrance animation.
        if (data != null)
        {
            PetInfoElement pie = GetPetInfoElement(data.uiIndex);
            if (pie == null)
            {
                // First time this pet is seen: create its row, name it, hook its click, evolution
                // and scroll callbacks, and keep both the row and its GameObject for later lookup
                // and fading.
                Transform tl = m_accessor.m_main_dragonEX.Add(string.Empty);
                PetInfoElement petElement = tl.GetComponent<PetInfoElement>();
                petElement.indexStr = "MainPet_";
                petElement.Index = data.uiIndex;
                petElement.SetUnlockBtnName();
                // Adding the uiIndex gives every row's evolution button a distinct object name.
                petElement.m_evolutionBtn.transform.name = "EvolutionBtn_" + data.uiIndex.ToString();
                petElement.onClickEvent = this.ClickEvent;
                petElement.evolutionBtnOnClick = this.EvolutuionClickEvent;
                petElement.SetScrollViewActiveAction = ActiveMainScrollView;
                pie = petElement;
                m_mainPets.Add(petElement);
                m_mainPetGos.Add(tl.gameObject);
            }

            pie.SetInfo(data);

            // Auto-selection rule. The first unlocked pet of the batch is selected, and any later
            // unlocked pet that is in battle replaces it. With rows A locked, B unlocked and C
            // unlocked and battle-active, A is skipped, B is selected and sets firstInit, and C
            // then takes over.
            if (!firstInit && !data.isLock)
            {
                firstInit = true;
                this.CurPetInfo = pie;
            }
            else if (!data.isLock && data.battleActive)
            {
                this.CurPetInfo = pie;
            }

            // The grid is repositioned after every row so the layout stays correct while the batch
            // is still arriving.
            m_accessor.m_gridPet.Reposition();
        }
        else
        {
            this.refreshDataEnd = true;
            m_accessor.m_gridPet.Reposition();
            // The entrance animation plays only when the menu opened with UI animation and the
            // grid has not been sorted yet. The spliter is hidden, and the scroll view is nudged
            // 0.0001 on x and scrolled by -0.01 before AnimPlay.
            if (this.IsUIAnimOpen && !m_accessor.m_gridPet.m_bSorted)
            {
                m_accessor.m_gridPet.AnimInit();
                m_accessor.m_gridPet.m_spliter.GetComponent<UIWidget>().alpha = 0;
                m_accessor.m_mainScrollView.transform.localPosition = new Vector3(m_accessor.m_mainScrollView.transform.localPosition.x + 0.0001f, m_accessor.m_mainScrollView.transform.localPosition.y, m_accessor.m_mainScrollView.transform.localPosition.z);
                m_accessor.m_mainScrollView.Scroll(-0.01f);
                m_accessor.m_gridPet.AnimPlay();
            }
        }
    }


    /// <summary>
    /// Row GameObjects in creation order, parallel to m_mainPets; showPetsItem fades them in.
    /// </summary>
    private List<GameObject> m_mainPetGos = new List<GameObject>();
    /// <summary>
    /// Fade-in over three frames: all rows are hidden, then re-enabled at alpha 0 on the next
    /// frame, then tweened to alpha 1 over 0.3 s on the frame after, with the scroll bar reset to
    /// 0.
    /// </summary>
    IEnumerator showPetsItem()
    {
        foreach (GameObject go in m_mainPetGos)
        {
            NGUITools.SetActive(go, false);
        }
        yield return 0;
        foreach (GameObject go in m_mainPetGos)
        {
            NGUITools.SetActive(go, true);
            TweenAlpha.Begin(go, 0, 0);
        }
        yield return 0;
        foreach (GameObject go in m_mainPetGos)
        {
            m_accessor.m_mainScrollBar.value = 0;
            TweenAlpha.Begin(go, 0.3f, 1f);
        }
        m_accessor.m_mainScrollBar.value = 0;
    }
    /// <summary>
    /// Converts a global chip index into a number counted within its tier: low starts at 0, middle
    /// at 3 and high at 7. For example, Middle with idx 4 gives 4 - 3 + 1 = 2, and High with idx 7
    /// gives 1.
    /// </summary>
    private string GetSoulName(E_DragonSoulType type, int idx = -1)
    {
        string s = string.Empty;
        int id = -1;
        switch (type)
        {
            case E_DragonSoulType.Unkown:
                s = PetUI.soulNames[0];
                id = idx + 1;
                break;
            case E_DragonSoulType.Middle:
                s = PetUI.soulNames[1];
                id = idx - 3 + 1;
                break;
            case E_DragonSoulType.High:
                s = PetUI.soulNames[2];
                id = idx - 7 + 1;
                break;
            default:
                s = string.Empty;
                break;
        }

        // With the default idx of -1 only the tier name comes back; otherwise the tier name and
        // the in-tier number go into the string-table format.
        if (idx != -1)
        {
            return string.Format(GUIHelper.ParseStringTable(1050640), s, id);
        }

        return s;
    }

    //点击宠物列表事件，切换宠物信息显示
    private void ClickEvent(PetInfoElement petInfo)
    {
        // Selecting a row always refreshes the detail panel through CurPetInfo. A locked pet also
        // sends an unlock request, whose result returns through UnLockDragonRst.
        if (CurPetInfo != petInfo)
        {
            CurPetInfo = petInfo;
        }
        if (petInfo.PetData != null && petInfo.PetData.isLock)
        {
            GUIGlobalEventHandler.Instance().RequestUnLockDragon(petInfo.PetData);
        }
    }

    //进阶按钮点击事件
    private void EvolutuionClickEvent(PetInfoElement petInfo)
    {
        // A locked pet that can be activated is sent for unlocking. Every other case, including a
        // locked pet that cannot be activated, opens the evolution panel for that pet.
        if (CurPetInfo != petInfo)
        {
            CurPetInfo = petInfo;
        }
        if (petInfo.PetData != null && petInfo.PetData.isLock && petInfo.PetData.CanActive)
        {
            GUIGlobalEventHandler.Instance().RequestUnLockDragon(petInfo.PetData);
        }
        else
        {
            ShowEvolutionRoot(true, petInfo);
        }
    }

    /// <summary>
    /// Setting this also pushes the pet's data into the detail panel through SetEvolutionInfo, so
    /// the value must not be null; that call skips pets whose data or cfg is missing.
    /// </summary>
    private PetInfoElement CurPetInfo
    {
        get { return m_lastPetInfo; }
        set
        {
            m_lastPetInfo = value;
            SetEvolutionInfo(value.PetData);
        }
    }

    /// <summary>
    /// Builds the slot handler once per opening. Accessor slot i-1 is registered under slot type i,
    /// so with three slots index 0 becomes One, 1 becomes Two and 2 becomes Three, which matches
    /// the indexes petchangeanim is started with.
    /// </summary>
    private void InitPetEquipSlots()
    {
        if (m_petEquipHandelr == null)
        {
            m_petEquipHandelr = new PetEquipSlotHandler();
            m_petEquipHandelr.OnChangeAction = HandleOnChangeActionEvent;
            m_petEquipHandelr.OnTakeDownPetEvent = HandleTakeDownPetEquipEvent;
            if (m_accessor.m_petEquipSlots.Length > 0)
            {
                for (int i = 1, count = m_accessor.m_petEquipSlots.Length; i <= count; i++)
                {
                    m_petEquipHandelr.AddEquipSlot((E_PetEquipSlotType)i, m_accessor.m_petEquipSlots[i-1]);
                }
            }
            // The virtual slot, shared through PetInfoElement, joins the handler last so drags
            // from the list can be resolved against it.
            m_petEquipHandelr.AddEquipSlot(E_PetEquipSlotType.Virtual, PetInfoElement.SVirtualPetSlot);
        }
    }

    /// <summary>
    /// Given to every row as SetScrollViewActiveAction, so a row can switch list scrolling off and
    /// on.
    /// </summary>
    private void ActiveMainScrollView(bool active)
    {
        m_accessor.m_mainScrollView.enabled = active;
    }

    /// <summary>
    /// Drag result between two slots: the item moves from dropSlot onto dropedSlot. Either branch
    /// below reports the new battle list and remembers the target slot for the swap animation; when
    /// neither branch matches, nothing is sent.
    /// </summary>
    private void HandleOnChangeActionEvent(PetEquipSlot dropedSlot, PetEquipSlot dropSlot)
    {
        if (m_petEquipHandelr == null)
        {
            return;
        }
        PetEquipItem dropItem = dropSlot.RealItem;
        PetEquipItem dropedItem = dropedSlot.RealItem;
        PetEquipItem drItem = dropedSlot.RealItem;
        PetEquipSlot ddSlot = dropSlot;

        // Each flag is true when that slot is a numbered battle slot, that is neither Virtual nor
        // Unknow.
        bool isDROnRealSlot = dropedSlot.m_slotIndex != E_PetEquipSlotType.Virtual && dropedSlot.m_slotIndex != E_PetEquipSlotType.Unknow;
        bool DDDDDN = (ddSlot.m_slotIndex != E_PetEquipSlotType.Virtual && ddSlot.m_slotIndex != E_PetEquipSlotType.Unknow);
        // If both ends are battle slots, this is a move or swap between slots. Otherwise the
        // target's current item must be non-null for the change to be reported.
        if (isDROnRealSlot && DDDDDN)//击到有宠物的地方
        {
            Logger.Log("dropSlot: " + dropSlot.m_slotIndex + "  chang to dropedSlot : " + dropedSlot.m_slotIndex);
            RefreshLastBattleList();
            m_changetoslot = dropedSlot.m_slotIndex;
        }
        else if (drItem != null)
        {
            Logger.Log("卸载宠物pet : " + drItem.cfg.name + " active battle Index " + dropedSlot.m_slotIndex);
            RefreshLastBattleList();
            m_changetoslot = dropedSlot.m_slotIndex;
        }
    }

    /// <summary>
    /// A pet was removed from a slot; the reduced battle list is reported.
    /// </summary>
    private void HandleTakeDownPetEquipEvent(E_PetEquipSlotType index)
    {
        Logger.Log("HandleTakeDownPetEquipEvent : " + index.ToString());
        RefreshLastBattleList();
    }

    /// <summary>
    /// Public entry that defers the report by a frame through the coroutine below.
    /// </summary>
    public void RefreshLastBattleList()
    {
        StartCoroutine(DelayRefreshLastBattleList());
    }

    IEnumerator DelayRefreshLastBattleList()
    {
        // Reads the handler's battle list only at the end of the frame, after the rest of this
        // frame's updates have run; by then the handler may already have been dropped on destroy.
        yield return new WaitForEndOfFrame();
        if (m_petEquipHandelr != null)
        {
            PetEquipItem[] list = m_petEquipHandelr.GetBattleList();
            if (list != null)
            {
                GUIGlobalEventHandler.Instance().RefreshLastPetEquipDatas(list);
            }
        }
    }

    /// <summary>
    /// Applies the server's battle list. It plays a voice for a newly added pet, moves the
    /// BattleActive flags from the old cache to the new list, writes the slot items, stores the
    /// list as the new cache and starts the swap animation on the dragged-to slot.
    /// </summary>
    private void SetPetEquipSlotInfo(PetEquipItem[] petItemList)
    {
        if (petItemList == null)
        {
            return;
        }
        // The first list after opening only fills the cache, so no voice plays for pets that were
        // already in battle.
        if (m_first_play_voice)
        {
            PlayPetBattleSfx(m_lastPetEquipItems, petItemList);
        }
        m_first_play_voice = true;

        // Old flags are cleared before new ones are set, so a pet present in both lists ends up
        // active.
        for (int i = 0; i < m_lastPetEquipItems.Length;i++)
        {
            if (m_lastPetEquipItems[i] != null)
            {
                PetInfoElement pie = GetPetInfoElement(m_lastPetEquipItems[i].uiIndex);
                if (pie != null)
                    pie.BattleActive = false;
            }
        }
        for (int i = 0; i < petItemList.Length; i++)
        {
            // List entry i belongs to slot type i + 1; entries whose type lands on Virtual or
            // Unknow are skipped.
            E_PetEquipSlotType index = (E_PetEquipSlotType)(i + 1);
            if (index == E_PetEquipSlotType.Virtual || index == E_PetEquipSlotType.Unknow)
            {
                continue;
            }
            if (m_petEquipHandelr != null)
            {
                PetEquipSlot slot = m_petEquipHandelr.GetSlot(index);
                if (slot != null)
                {
                    slot.m_item = petItemList[i];
                }
            }

            if (petItemList[i] != null)
            {
                PetInfoElement pie = GetPetInfoElement(petItemList[i].uiIndex);
                if (pie != null)
                    pie.BattleActive = true;
            }
        }
        // The cache has three entries, so petItemList must not be longer than that.
        for (int i = 0; i < petItemList.Length;i++)
        {
            m_lastPetEquipItems[i] = petItemList[i];
        }

        // Only the three numbered slots have an animation; any other value, including the Unknow
        // left by a previous run, plays none.
        switch (m_changetoslot)
        {
            case E_PetEquipSlotType.One:
                StartCoroutine(petchangeanim(m_accessor.m_petEquipSlots[0].m_petInfoRoot));
                break;
            case E_PetEquipSlotType.Two:
                StartCoroutine(petchangeanim(m_accessor.m_petEquipSlots[1].m_petInfoRoot));
                break;
            case E_PetEquipSlotType.Three:
                StartCoroutine(petchangeanim(m_accessor.m_petEquipSlots[2].m_petInfoRoot));
                break;
        }
    }
    /// <summary>
    /// Swap flash on one slot. A clone of the slot's info root pops from scale 0 to 1 in 0.1 s,
    /// then grows to 5 while fading out over 0.2 s as the original fades back in. After 0.25 s the
    /// original, which was enlarged to 1.2, shrinks back to 1 over 0.4 s and the clone is
    /// destroyed.
    /// </summary>
    IEnumerator petchangeanim(Transform Changetf)
    {
        // Reset first, so a second battle list arriving during the animation does not replay it.
        m_changetoslot = E_PetEquipSlotType.Unknow;
        yield return 0;
        GameObject Changego = Changetf.gameObject;
        if (Changego != null)
        {
            GUIHelper.PlayVFXByName("ui_flash_13", Changego.transform.parent, new Vector3(200, 200, 200), Vector3.zero, 2);
            // The clone gets its own UIPanel at depth 100 so it draws above the slot it copies.
            GameObject go = NGUITools.AddChild(Changego.transform.parent.gameObject, Changego);
            go.AddComponent<UIPanel>().depth = 100;
            go.transform.localPosition = Changego.transform.localPosition;
            go.transform.localScale = Vector3.zero;
            TweenAlpha.Begin(go, 0.01f, 0);
            TweenAlpha.Begin(Changego, 0.01f, 0);
            TweenScale.Begin(Changego, 0.01f, Vector3.one * 1.2f);
            yield return 0;
            TweenAlpha.Begin(go, 0.1f, 1);
            TweenScale.Begin(go, 0.1f, Vector3.one);
            yield return new WaitForSeconds(0.1f);
            TweenAlpha.Begin(go, 0.2f, 0);
            TweenScale.Begin(go, 0.2f, Vector3.one * 5);
            TweenAlpha.Begin(Changego, 0.2f, 1);
            yield return new WaitForSeconds(0.25f);
            TweenScale.Begin(Changego, 0.4f, Vector3.one);
            Destroy(go);
        }
    }

    // 是否播放出战音效
    private void PlayPetBattleSfx(PetEquipItem[] oldList, PetEquipItem[] newList)
    {
        // Plays the battle voice of the first new entry whose group_id appears nowhere in the old
        // list, and at most one voice per call. Old [A(g1), B(g2), empty] and new [A, C(g3), B]
        // plays C; a pure reorder plays nothing.
        if(oldList == null || newList == null)
        {
            return;
        }
        for(int i = 0; i < newList.Length; ++i)
        {
            if(newList[i] != null && newList[i].cfg != null)
            {
                bool res = true;
                for(int j = 0; j < oldList.Length; ++j)
                {
                    if(oldList[j] != null && oldList[j].cfg != null && oldList[j].cfg.group_id == newList[i].cfg.group_id)
                    {
                        res = false;
                    }

                }
                if(res)
                {
                    BattleHelper.PlayVoice(newList[i].cfg.battleSfx);
                    break;
                }
            }
        }
    }

    private void RefreshDragonSoulInfos(int[] lowChip, int[] lowCostChip, int[] middleChip, int[] middleCostChip, int[] highChip, int[] highCostChip)
    {
        // Shortfall flags are recomputed from scratch, and only unlocked tiers can set them.
        lowRob = false;
        middleRob = false;
        highRob = false;
        // A locked low tier is skipped entirely, label included; the middle and high loops below
        // still write their labels while locked.
        for (int i = 0; i < lowChip.Length; ++i)
        {
            if (LowLock)
                continue;
            // r is true when the owned count covers the cost; chip, cost and visitor arrays of a
            // tier are parallel by index.
            bool r = lowChip[i] >= lowCostChip[i];
            m_accessor.m_lowSoulVisitors[i].labels[0].text = lowChip[i].ToString() + "/" + lowCostChip[i].ToString();
            if (!r)
            {
                lowRob = true;
            }
            // A chip short of its cost is drawn at 75/255 alpha, about 0.29, and a covered chip at
            // full alpha.
            SetSoulLockSprites(new UISprite[] { this.m_accessor.m_lowSoulVisitors[i].sprites[0] }, !r, 75f);
        }

        for (int i = 0; i < middleChip.Length; ++i)
        {
            if (!MiddleLock)
            {
                bool r = middleChip[i] >= middleCostChip[i];
                if (!r)
                {
                    middleRob = true;
                }
                SetSoulLockSprites(new UISprite[] { this.m_accessor.m_middleSoulVisitors[i].sprites[0] }, !r, 75f);
            }
            m_accessor.m_middleSoulVisitors[i].labels[0].text = middleChip[i].ToString() + "/" + middleCostChip[i].ToString();
        }

        for (int i = 0; i < highChip.Length; ++i)
        {
            if (!HighLock)
            {
                bool r = highChip[i] >= highCostChip[i];
                if (!r)
                {
                    highRob = true;
                }
                SetSoulLockSprites(new UISprite[] { this.m_accessor.m_highSoulVisitors[i].sprites[0] }, !r, 75f);
            }
            m_accessor.m_highSoulVisitors[i].labels[0].text = highChip[i].ToString() + "/" + highCostChip[i].ToString();
        }

        // Unlocked tiers get one of two button captions, depending on whether the tier has a
        // shortfall.
        if (!LowLock) m_accessor.m_low_soulUnlock.labels[0].text = lowRob ? GUIHelper.ParseStringTable(1050641) : GUIHelper.ParseStringTable(1050496);
        if (!MiddleLock) m_accessor.m_middle_soulUnlock.labels[0].text = middleRob ? GUIHelper.ParseStringTable(1050641) : GUIHelper.ParseStringTable(1050496);
        if (!HighLock) m_accessor.m_high_soulUnlock.labels[0].text = highRob ? GUIHelper.ParseStringTable(1050641) : GUIHelper.ParseStringTable(1050496);
        // Quick-rob buttons follow the lock flags, not the shortfall flags.
        SetQuickRobBtnsStates(new bool[] { LowLock, MiddleLock, HighLock });
    }

    private void HandlerNoticeWhichSoulChipGet(E_DragonSoulType _type, int _index, int _count)
    {
        // Picks the chip visitor by tier and index and pulses it. Any exception, such as an index
        // outside the visitor array, is logged rather than thrown.
        try
        {
            UIVisitor _vis = null;
            switch (_type)
            {
                case E_DragonSoulType.Unkown:
                    _vis = m_accessor.m_lowSoulVisitors[_index];
                    break;
                case E_DragonSoulType.Middle:
                    _vis = m_accessor.m_middleSoulVisitors[_index];
                    break;
                case E_DragonSoulType.High:
                    _vis = m_accessor.m_highSoulVisitors[_index];
                    break;
                default:
                    break;

            }
            if (_vis != null)
            {
                StartCoroutine(SoulFullAnim(_vis.mTrans));
            }
        }
        catch (Exception ex)
        {

            Logger.LogError("PetUI HandlerNoticeWhichSoulChipGet:" + ex.Message + " " + ex.Source);
        }
    }

    /// <summary>
    /// Type 0, 1 and 2 select the low, middle and high tier. This handler updates that tier's lock
    /// flag and dims or restores its chip sprites. A locked tier shows its required level; an
    /// unlocked tier plays the lock-break animation before its unlock panel appears. The chip and
    /// lottery handlers read these flags, so lock info has to arrive before chip counts for them to
    /// be handled as unlocked.
    /// </summary>
    private void RefreshDragonSoulLockInfo(int type, bool _lock, int _needLevel, int reputationLimit)
    {
        UILabel needLevelLabel = null;
        Transform lockRoot = null;
        Transform unLockRoot = null;

        if (type == 0)
        {
            this.LowLock = _lock;
            needLevelLabel = m_accessor.m_lowNeedLevel;
            lockRoot = m_accessor.m_lowLockRoot;
            unLockRoot = m_accessor.m_low_soulUnlock.mTrans;
            SetSoulLockVisitor(this.m_accessor.m_lowSoulVisitors, _lock);
            SetSoulLockSprites(this.m_accessor.m_lowLockSprites, _lock);
        }
        else if (type == 1)
        {
            this.MiddleLock = _lock;
            needLevelLabel = m_accessor.m_middleNeedLevel;
            lockRoot = m_accessor.m_middleLockRoot;
            unLockRoot = m_accessor.m_middle_soulUnlock.mTrans;
            SetSoulLockVisitor(this.m_accessor.m_middleSoulVisitors, _lock);
            SetSoulLockSprites(this.m_accessor.m_middleLockSprites, _lock);
        }
        else if (type == 2)
        {
            this.HighLock = _lock;
            needLevelLabel = m_accessor.m_highNeedLevel;
            lockRoot = m_accessor.m_highLockRoot;
            unLockRoot = m_accessor.m_high_soulUnlock.mTrans;
            SetSoulLockVisitor(this.m_accessor.m_highSoulVisitors, _lock);
            SetSoulLockSprites(this.m_accessor.m_highLockSprites, _lock);
        }

        if (_lock)
        {
            // NGUI color markup: [RRGGBB] starts a color and [-] ends it.
            needLevelLabel.text = "[FFC766]Lv[-] [FFECB4]" + _needLevel.ToString();
            lockRoot.gameObject.SetActive(true);
            unLockRoot.gameObject.SetActive(false);
        }
        else
        {
            StartCoroutine(openlockAnim(lockRoot, unLockRoot));
        }
    }
    /// <summary>
    /// Scales the lock root's child named "Sprite" up to 5 and fades it out over about 0.4 s, then
    /// hides the lock root and shows the unlock root. Without that child the swap happens at once.
    /// </summary>
    IEnumerator openlockAnim(Transform tf1, Transform tf2)
    {
        Transform tf = tf1.FindChild("Sprite");
        if(tf != null)
        {
            TweenScale.Begin(tf.gameObject, 0.4f, Vector3.one * 5);
            yield return new WaitForSeconds(0.1f);
            TweenAlpha.Begin(tf.gameObject, 0.3f, 0);
            yield return new WaitForSeconds(0.3f);
        }
        tf1.gameObject.SetActive(false);
        tf2.gameObject.SetActive(true);
    }

    private void HandlerPetCompositeRst(bool rst, int soulType)
    {
        if (rst)
        {
            // Only a successful synthesis plays the chip absorb animation for that tier.
            PlayAbsorbSoulChip((E_DragonSoulType)soulType);
        }
    }

    /// <summary>
    /// Last known rob count; -1 marks that no count has been received since opening.
    /// </summary>
    private int McurRob = -1;
    private void RefreshRobAndLotteryCount(int curRob, int allRob, int[] curLottery, int[] allLottery)
    {
        // The first call only records the count. A later call with a changed count goes back to
        // the soul info view, which hides the rob-player list; for example -1, then 3 records, and
        // 3 then 2 switches views.
        if (McurRob == -1)
        {
            McurRob = curRob;
        }
        else if (curRob != McurRob)
        {
            McurRob = curRob;
            ShowSoulInfoMenu(true);
        }
        m_accessor.m_soul_robLabel.text = curRob.ToString() + "/" + allRob.ToString();

        // The tag sprite shows only while rob attempts remain.
        m_accessor.m_soul_robTagSprite.enabled = curRob > 0;

        // curLottery needs three entries, one per tier; a positive count selects the formatted
        // count text and shows the tier's badge sprite.
        if (!LowLock)
        {
            string lottery = curLottery[0] > 0 ? string.Format(GUIHelper.ParseStringTable(1050642), curLottery[0]) : GUIHelper.ParseStringTable(1050643);
            m_accessor.m_low_soulUnlock.labels[1].text = lottery;
            m_accessor.m_low_soulUnlock.sprites[0].enabled = curLottery[0] > 0;
        }
        if (!MiddleLock)
        {
            string lottery = curLottery[1] > 0 ? string.Format(GUIHelper.ParseStringTable(1050644), curLottery[1]) : GUIHelper.ParseStringTable(1050645);
            m_accessor.m_middle_soulUnlock.labels[1].text = lottery;
            m_accessor.m_middle_soulUnlock.sprites[0].enabled = curLottery[1] > 0;
        }
        if (!HighLock)
        {
            string lottery = curLottery[2] > 0 ? string.Format(GUIHelper.ParseStringTable(1050646), curLottery[2]) : GUIHelper.ParseStringTable(1050647);
            m_accessor.m_high_soulUnlock.labels[1].text = lottery;
            m_accessor.m_high_soulUnlock.sprites[0].enabled = curLottery[2] > 0;
        }

    }

    /// <summary>
    /// alpha is given on a 0 to 255 scale. Locked with the default 150 gives 150/255 ≈ 0.59; locked
    /// with 75 gives ≈ 0.29; unlocked always gives 1.
    /// </summary>
    private void SetSoulLockSprites(UISprite[] sprites, bool _lock, float alpha = 150f)
    {
        float value = _lock ? alpha / 255f : 1;
        for (int i = 0; i < sprites.Length; ++i)
        {
            sprites[i].alpha = value;
        }
    }
    /// <summary>
    /// Waits one frame, then grows the chip to 1.5 with a flash effect for 0.2 s and shrinks it
    /// back to 1.
    /// </summary>
    IEnumerator SoulFullAnim(Transform _trans)
    {
        yield return null;
        TweenScale.Begin(_trans.gameObject, 0.2f, new Vector3(1.5f, 1.5f, 1.5f));
        GUIHelper.PlayVFXByName("ui_flash_10", _trans, new Vector3(90, 90, 90), Vector3.zero, 2f);
        yield return new WaitForSeconds(0.2f);
        TweenScale.Begin(_trans.gameObject, 0.2f, Vector3.one);
    }
    /// <summary>
    /// Dims both sprites of every chip visitor in a tier to 150/255 when locked and restores full
    /// alpha when unlocked; a null array is ignored.
    /// </summary>
    private void SetSoulLockVisitor(UIVisitor[] visitors, bool _lock)
    {
        if (visitors != null)
        {
            float alpha = _lock ? (float)(150.0f / 255.0f) : 1;
            for (int i = 0, iMax = visitors.Length; i < iMax; ++i )
            {
                visitors[i].sprites[0].alpha = alpha;
                visitors[i].sprites[1].alpha = alpha;
            }
        }
    }

    private bool isSoulInfoMenuShow;
    /// <summary>
    /// Note the inversion: showing the info menu means hiding the rob-player root, and hiding the
    /// info menu shows it.
    /// </summary>
    private void ShowSoulInfoMenu(bool show)
    {
        isSoulInfoMenuShow = show;
        if (show)
        {
            GUIHelper.HideTransform(m_accessor.m_root_robSoul);
        }
        else
        {
            GUIHelper.ShowTransform(m_accessor.m_root_robSoul);
        }
    }

    private bool m_initPetRevenge = false;
    /// <summary>
    /// Rob-player rows, reused by their position.
    /// </summary>
    private List<UIVisitor> m_robPlayers = new List<UIVisitor>();
    /// <summary>
    /// Fills one rob target row, creating it on first use of a position, and switches to the
    /// rob-player view. If no fighting pet is given, the row keeps the pet fields from the previous
    /// fill. The player's own active pet is refreshed at the end.
    /// </summary>
    private void RefreshRobPlayerInfos(int position, int playerId, string name, E_JOB_TYPE jobType, int level, int vip, E_DragonSoulType type, int idx, PetData fightingPet)
    {
        ShowSoulInfoMenu(false);

        UIVisitor _vi = m_robPlayers.Find(x => x.Index == position);
        if (_vi == null)
        {
            Transform tl = m_accessor.m_robPlayerEX.Add(string.Empty, true);
            _vi = tl.GetComponent<UIVisitor>();
            _vi.indexStr = "RobPlayer_";
            _vi.Index = position;
            // The click handler is registered only when the row is created, so reused rows are not
            // wired twice.
            GUIHelper.RegistButtonEvent(_vi.buttons[0].gameObject, this.RobButtonEvent, false);
            m_robPlayers.Add(_vi);
        }
        _vi.buttons[0].transform.name = "RobBtn_" + position;
        _vi.sprites[0].spriteName = this.GetIconName(jobType);
        _vi.sprites[1].spriteName = GetSoulChipSprite(type);
        _vi.sprites[1].MakePixelPerfect();
        _vi.labels[0].text = name;
        _vi.labels[1].text = "Lv" + level;
        _vi.labels[2].text = vip.ToString();
        // Letter label for the chip's in-tier number; see GetNumSpriteName.
        _vi.labels[3].text = GetNumSpriteName(type, idx);
        if (fightingPet != null)
        {
            // A temporary DragonData built from config and evolution level lets the row reuse
            // DragonData's name, level, color and icon helpers.
            DragonData data = new DragonData();
            PetConfig cfg = PetConfigManager.Instance().GetPetConfig(fightingPet.petType);
            PetEvolutionConfig evoCfg = PetConfigManager.Instance().getEvolutionConfig(cfg.group_id, fightingPet.evolutionLevel);
            data.cfg = cfg;
            data.EvolutionLevel = fightingPet.evolutionLevel;
            data.evolutionCfg = evoCfg;

            _vi.labels[4].text = data.GetLevelStr();
            _vi.labels[5].text = data.GetPetName() + (fightingPet.evolutionLevel > 0 ? " +" + fightingPet.evolutionLevel : string.Empty);
            _vi.sprites[2].color = data.GetEvolotionColor;
            _vi.sprites[3].atlas = data.iconHeadAtlas;
            _vi.sprites[3].spriteName = data.iconHeadName;
            // The star sprite name is the pet's star count as text.
            _vi.sprites[4].spriteName = cfg.star.ToString();
            _vi.sprites[4].MakePixelPerfect();
            // MakePixelPerfect resets the native size first, so the 70% shrink never compounds
            // across refills; a 40 px wide sprite becomes 28.
            _vi.sprites[4].width = (int)(_vi.sprites[4].width * 0.7);
            _vi.sprites[4].height = (int)(_vi.sprites[4].height * 0.7);
        }

        SetMyPetInfo();
    }

    /// <summary>
    /// Same tier offsets as GetSoulName, giving a letter instead: in-tier numbers 1 to 5 map to A
    /// to E and anything else to an empty string. High with idx 9 gives 9 - 7 + 1 = 3, so "C".
    /// </summary>
    public static string GetNumSpriteName(E_DragonSoulType type, int idx)
    {
        string s = string.Empty;
        int id = 0;
        switch (type)
        {
            case E_DragonSoulType.Unkown:
                id = idx + 1;
                break;
            case E_DragonSoulType.Middle:
                id = idx - 3 + 1;
                break;
            case E_DragonSoulType.High:
                id = idx - 7 + 1;
                break;
            default:
                break;
        }

        switch (id)
        {
            case 1:
                s = "A";
                break;
            case 2:
                s = "B";
                break;
            case 3:
                s = "C";
                break;
            case 4:
                s = "D";
                break;
            case 5:
                s = "E";
                break;
            default:
                break;
        }

        return s;
    }

    private string GetIconName(E_JOB_TYPE job)
    {
        return GUIHelper.GetSquareIconName(job);
    }

    private void RobButtonEvent(GameObject go)
    {
        // The rob button sits under the row, so the row's UIVisitor is on the button's parent and
        // its Index is the position sent with the request.
        UIVisitor _vis = go.transform.parent.GetComponent<UIVisitor>();
        if (_vis == null)
            return;

        int position = _vis.Index;
        GUIGlobalEventHandler.Instance().RequestRobPlayer(position);
    }

    private void SetMyPetInfo()
    {
        // Shows level and name of the active pet. The icon and evolution color come from its list
        // row and are only set when that row exists.
        PetOneData pod = PetManager.Instance().ActivePet;
        if (pod == null)
        {
            return;
        }
        m_accessor.m_mypetVisitor.labels[0].text = "Lv " + pod.cfg.level.ToString();
        m_accessor.m_mypetVisitor.labels[1].text = pod.cfg.name.ToString();
        PetInfoElement pie = GetPetInfoElement(pod.uiIndex);
        if(pie != null)
        {
            m_accessor.m_mypetVisitor.sprites[0].atlas = pie.PetData.iconHeadAtlas;
            m_accessor.m_mypetVisitor.sprites[0].spriteName = pie.PetData.iconHeadName;
            m_accessor.m_mypetVisitor.sprites[1].color = pie.PetData.GetEvolotionColor;
        }
    }

    private bool IsActivePetInBattle()
    {
        // With no active pet a hint box is shown and false is returned, which stops the rob
        // request.
        PetOneData pod = PetManager.Instance().ActivePet;
        if (pod == null)
        {
            ComponentSingleton<HintBoxUI>.Ins.CreateHintBox(GUIHelper.ParseStringTable(1050648), true);
            return false;
        }
        return true;
    }

    private void SetQuickRobBtnsStates(bool[] isLockParms)
    {
        // Every tier shows the same crystal cost, read from world config with 200 used when the
        // entry is missing. The loop covers exactly three tiers, so isLockParms needs three
        // entries.
        WorldParConfig clickCrystalNumConfig = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.QUICK_ROB_PETSOUL_CRYSTAL_COST);
        uint clickCrystalNum = clickCrystalNumConfig != null ? clickCrystalNumConfig.parValue : 200;
        for (int i = 0; i < 3; ++i)
        {
            m_accessor.m_quickRobBtns[i].isEnabled = !isLockParms[i];
            m_accessor.m_quickRobLabels[i].text = !isLockParms[i]
                                                ? string.Format(GUIHelper.ParseStringTable(1050649), clickCrystalNum)
                                                : GUIHelper.ParseStringTable(1050650);
        }
    }

    private void LowQuickRobBtnOnClick()
    {
        // Quick rob for a tier goes out only if that tier had a shortfall at the last chip
        // refresh; otherwise a fixed operation message is shown. The middle and high handlers
        // follow the same rule.
        if (this.lowRob)
        {
            GUIGlobalEventHandler.Instance().RequestQuickRobPetSoul(E_DragonSoulType.Unkown);
        }
        else
        {
            CannotRobMsgHint();
        }
    }

    private void MiddleQuickRobBtnOnClick()
    {
        if (this.middleRob)
        {
            GUIGlobalEventHandler.Instance().RequestQuickRobPetSoul(E_DragonSoulType.Middle);
        }
        else
        {
            CannotRobMsgHint();
        }
    }

    private void HighQuickRobBtnOnClick()
    {
        if (this.highRob)
        {
            GUIGlobalEventHandler.Instance().RequestQuickRobPetSoul(E_DragonSoulType.High);
        }
        else
        {
            CannotRobMsgHint();
        }
    }

    private void CannotRobMsgHint()
    {
        Helper.showOpMsg(1003020);
    }

    private void BtnActiveOrEvoOnClick(GameObject go)
    {
        // A locked pet is sent for unlocking; an unlocked pet gets the preview filled and then
        // shown. CurSelectedData must already be set.
        if (CurSelectedData.isLock)
        {
            GUIGlobalEventHandler.Instance().RequestUnLockDragon(CurSelectedData);
        }
        else
        {
            InitEvoPreviewData();
            GUIHelper.ShowTransform(m_accessor.m_petEvolutionPreviewRoot);
        }
    }

    private void BtnEvoPreviewRootCloseOnClick(GameObject go)
    {
        GUIHelper.HideTransform(m_accessor.m_petEvolutionPreviewRoot);
    }

    private void InitEvoPreviewData()
    {
        // Number of the pet's evolution item held in the bag; it becomes the numerator of the cost
        // label in both branches.
        int num = BagManager.Instance().getItemTotalNum((uint)CurSelectedData.cfg.item_type);
        UILabel label = m_accessor.m_petEvolutionBtn.GetComponentInChildren<UILabel>();
        // At the max evolution level the button changes state and caption, the cost label shows a
        // fixed text instead of a cost, and the side-by-side comparison is not refreshed.
        if (CurSelectedData.EvolutionLevel == DragonData.MAX_EVOLUTION_LEVEL)
        {
            GUIHelper.SetButtonBlack(false, m_accessor.m_petEvolutionBtn);
            if (label != null)
            {
                label.text = GUIHelper.ParseStringTable(1050651);
            }
            m_accessor.m_petEvoResourceLabel.text = string.Format("{0}/{1}", num,GUIHelper.ParseStringTable(1050985));
        }
        else
        {
            GUIHelper.SetButtonBlack(true, m_accessor.m_petEvolutionBtn);
            if (label != null)
            {
                label.text = GUIHelper.ParseStringTable(1050236);
            }
            m_accessor.m_petEvoResourceLabel.text = string.Format("{0}/{1}", num, CurSelectedData.EvolutionCost);
            // The cost label turns red when the bag holds fewer items than the evolution cost.
            m_accessor.m_petEvoResourceLabel.color = num >= CurSelectedData.EvolutionCost ? Color.white : Color.red;
            InitEvoPreviewSingleData(m_accessor.m_petEvoLeftBasicInfoVi, CurSelectedData, true);
            PetSkillElement.RefreshPetStar(m_accessor.m_starPreLeftVi, CurSelectedData.cfg.star);
            // Builds a data object one evolution level higher, with its config, properties and
            // force recomputed from the player's property, to fill the right-hand comparison
            // panel.
            DragonData nextData = PetManager.Instance().genDragonData(CurSelectedData.uiIndex, CurSelectedData.cfg.id, CurSelectedData.EvolutionLevel + 1, 0);
            nextData.evolutionCfg = PetConfigManager.Instance().getEvolutionConfig(nextData.cfg.group_id, nextData.EvolutionLevel);
            PetProperty nextPro = new PetProperty(nextData.cfg, nextData.evolutionCfg, MyPlayerInfo.Instance().Property);
            nextData.property = nextPro;
            nextData.UpdateForce();
            InitEvoPreviewSingleData(m_accessor.m_petEvoRightBasicInfoVi, nextData, false);
            PetSkillElement.RefreshPetStar(m_accessor.m_starPreRightVi, nextData.cfg.star);
        }
    }

    /// <summary>
    /// Fills one side of the comparison with force, name, body icon, evolution color and a property
    /// list. The left side shows values in one color and the right side in green; description and
    /// value arrays are parallel by index.
    /// </summary>
    private void InitEvoPreviewSingleData(UIVisitor vi, DragonData dd, bool isLeft)
    {
        if (dd == null)
        {
            return;
        }
        string s = string.Empty;
        string[] strs = PetSkillElement.GetPetPropertyDesc();
        int[] nums = PetSkillElement.GetPetPropertyValue(dd);
        for (int i = 0; i < strs.Length; ++i)
        {
            // Each line is "description value" in NGUI color markup, with the lines joined by
            // newlines.
            s += string.Format("[D6B279]{0}[-] [{1}]{2}[-]\n", strs[i], isLeft ? "ffecb4" : "00ff00", nums[i]);
        }

        vi.labels[2].text = s;
        vi.labels[0].text = "" + dd.force;
        vi.labels[1].text = dd.cfg.name + dd.GetEvolutionStr();
        vi.sprites[0].atlas = dd.iconBodyAtlas;
        vi.sprites[0].spriteName = dd.iconBodyName;
        vi.sprites[1].color = vi.sprites[2].color = dd.GetEvolotionColor;
    }

    private void BtnEvolutionOnClick(GameObject go)
    {
        // Evolution is requested only for unlocked pets; the result returns through
        // PetEvolutionRst.
        if (!CurSelectedData.isLock)
        {
            GUIGlobalEventHandler.Instance().PetEvolutionRequest(CurSelectedData);
        }
    }

    /// <summary>
    /// Shows or hides the evolution panel. When a row is given, its data is loaded and the selected
    /// pet is sent to PetShowEvolutionSort.
    /// </summary>
    private void ShowEvolutionRoot(bool bShow, PetInfoElement petInfo = null)
    {
        GUIHelper.ShowVecticalTrans(m_accessor.m_evolutionRoot, bShow);
        if (petInfo != null)
        {
            SetEvolutionInfo(petInfo.PetData);
            GUIGlobalEventHandler.Instance().PetShowEvolutionSort(CurSelectedData);
        }
    }

    private void SetEvolutionInfo(DragonData petData)
    {
        // Null data or a missing cfg leaves the current selection unchanged.
        if (petData == null || petData.cfg == null)
        {
            return;
        }
        this.CurSelectedData = petData;
        m_accessor.m_pse.RefreshCurInfo(petData);
    }

    public void BtnEvoRootCloseOnClick(GameObject go)
    {
        this.ShowEvolutionRoot(false);
    }

    private void LeftArrowOnClick(GameObject go)
    {
        Logger.Log("LeftArrow OnClick!");
        // Asks for the previous pet (true) or the next pet (false) relative to the selection; the
        // answer returns through LastOrNextPetDataRst.
        GUIGlobalEventHandler.Instance().LastOrNextPetDataReq(this.CurSelectedData, true);
    }

    private void RightArrowOnClick(GameObject go)
    {
        Logger.Log("RightArrow OnClick!");
        GUIGlobalEventHandler.Instance().LastOrNextPetDataReq(this.CurSelectedData, false);
    }

    private void UnLockDragonRst(DragonData data)
    {
        // Force is recomputed first so the detail panel, list row and activation animation all
        // show the new value.
        data.UpdateForce();

        this.SetEvolutionInfo(data);
        UpdatePetInfoData(data);
        if (data != null)
        {
            this.PlayPetActiveAnim(data);
        }
    }

    private void PetEvolutionRst(DragonData data)
    {
        // Refreshes detail, row and slot, plays sound and the picture flash, then rebuilds the
        // preview so it compares against the next level.
        this.SetEvolutionInfo(data);
        if (data != null)
        {
            UpdatePetInfoData(data);
            UpdateSlotInfo(data);
            GUISFXHelper.PlaySFX(E_SfxType.chongwu_shengji);
            StartCoroutine(petEvolutionanim());
            InitEvoPreviewData();
        }
    }
    /// <summary>
    /// Flash on the pet picture. A clone, parented under the picture itself, pops from scale 0 to 1
    /// in 0.1 s, grows to 5 while fading out over 0.2 s, and is destroyed after another 0.25 s.
    /// </summary>
    IEnumerator petEvolutionanim()
    {
        GUIHelper.PlayVFXByName("ui_flash_13", m_accessor.m_pse.m_petPic.transform.parent, new Vector3(200, 200, 200), Vector3.zero, 2);
        GameObject go = NGUITools.AddChild(m_accessor.m_pse.m_petPic.gameObject, m_accessor.m_pse.m_petPic.gameObject);
        go.transform.localScale = Vector3.zero;
        TweenAlpha.Begin(go, 0.01f, 0);
        yield return 0;
        TweenAlpha.Begin(go, 0.1f, 1);
        TweenScale.Begin(go, 0.1f, Vector3.one);
        yield return new WaitForSeconds(0.1f);
        TweenAlpha.Begin(go, 0.2f, 0);
        TweenScale.Begin(go, 0.2f, Vector3.one * 5);
        yield return new WaitForSeconds(0.25f);
        Destroy(go);
    }

    private void UpdateSlotInfo(DragonData data)
    {
        // Finds the battle slot holding this pet by uiIndex and updates its item; a pet that is
        // not in battle has no slot and is skipped.
        PetEquipSlot slot = m_petEquipHandelr.GetSlotByUIIndex(data.uiIndex);
        if (slot != null)
        {
            slot.m_item = data.PetEquipItem;
        }
    }

    private void LastOrNextPetDataRst(DragonData data)
    {
        this.SetEvolutionInfo(data);
    }

    private void PetLevelUpRst(DragonData data)
    {
        // The gate reopens even when data is null, so a failed level-up does not block further
        // presses.
        this.IsCanLevelUp = true;
        if (data != null)
        {
            PetInfoElement pie = GetPetInfoElement(data.uiIndex);
            // The level comparison must happen before UpdatePetInfoData overwrites the row's data.
            // The flying level label clone plays only when the level actually changed.
            if (pie != null && pie.PetData.cfg.level != data.cfg.level)
            {
                GameObject go = NGUITools.AddChild(m_accessor.m_pse.m_lblLevel.transform.parent.gameObject, m_accessor.m_pse.m_lblLevel.gameObject);
                go.transform.localPosition = m_accessor.m_pse.m_lblLevel.transform.localPosition;
                TweenAlpha.Begin(go, 0.3f, 0);
                TweenScale.Begin(go, 0.25f, Vector3.one * 2);
                // The clone fades over 0.3 s and grows to double size over 0.25 s, then is
                // destroyed after 0.4 s.
                Destroy(go, 0.4f);
                GUIHelper.PlayVFXByName("ui_flash_13", m_accessor.m_pse.m_lblLevel.transform, new Vector3(100, 100, 100), new Vector3(0, 0, 0), 2);
            }
            UpdatePetInfoData(data);
            this.SetEvolutionInfo(data);
            this.UpdateSlotInfo(data);
            GUISFXHelper.PlaySFX(E_SfxType.chongwu_jinengshengji);
        }
    }

    private void UpdatePetInfoData(DragonData data)
    {
        if (data == null) return;
        //Scroll在它处于最上面的情况下再进行层级切换会导致列表错乱问题，所以切换层级之前先做scroll操作
        PetInfoElement pie = GetPetInfoElement(data.uiIndex);
        pie.SetInfo(data);
        m_accessor.m_gridPet.Reposition();
        m_accessor.m_mainScrollView.Scroll(-0.01f);
    }

    /// <summary>
    /// Press handlers for the three soul buttons feed StartPress; each button's label shows the
    /// exchange level from the composite config, left unset when the config is missing.
    /// </summary>
    private void InitSkillSoulTouchEvent()
    {
        UIEventListener.Get(m_accessor.m_pse.m_goLowSoul).onPress = LevelUpLowBtnEvent;
        UIEventListener.Get(m_accessor.m_pse.m_goMiddleSoul).onPress = LevelUpMiddleBtnEvent;
        UIEventListener.Get(m_accessor.m_pse.m_goHighSoul).onPress = LevelUpHighBtnEvent;

        PetSoulCompositeConfig[] cfgs = new PetSoulCompositeConfig[3];
        cfgs[0] = PetConfigManager.Instance().GetPetSoulCompositeConfig(UIItem.LOWPETSOUL);
        cfgs[1] = PetConfigManager.Instance().GetPetSoulCompositeConfig(UIItem.MIDDLEPETSOUL);
        cfgs[2] = PetConfigManager.Instance().GetPetSoulCompositeConfig(UIItem.HIGHPETSOUL);
        if (cfgs[0] != null) m_accessor.m_pse.m_goLowSoul.GetComponent<UIVisitor>().labels[0].text = cfgs[0].exchange_level.ToString();
        if (cfgs[1] != null) m_accessor.m_pse.m_goMiddleSoul.GetComponent<UIVisitor>().labels[0].text = cfgs[1].exchange_level.ToString();
        if (cfgs[2] != null) m_accessor.m_pse.m_goHighSoul.GetComponent<UIVisitor>().labels[0].text = cfgs[2].exchange_level.ToString();
    }

    private void LevelUpLowBtnEvent(GameObject go, bool isPress)
    {
        StartPress(isPress, E_DragonSoulType.Unkown);
    }

    private void LevelUpMiddleBtnEvent(GameObject go, bool isPress)
    {
        StartPress(isPress, E_DragonSoulType.Middle);
    }

    private void LevelUpHighBtnEvent(GameObject go, bool isPress)
    {
        StartPress(isPress, E_DragonSoulType.High);
    }

    /// <summary>
    /// Current press state; a release event sets it to false, which ends the repeat loop.
    /// </summary>
    private bool bPress;
    /// <summary>
    /// Press counter; each new press takes a new value, so only the newest repeat loop stays alive.
    /// </summary>
    private int m_pressSeq;
    /// <summary>
    /// A press starts a repeat loop for that soul tier; a release only clears bPress.
    /// </summary>
    private void StartPress(bool isPress, E_DragonSoulType type)
    {
        Logger.Log("\\\\\\\\\\\\\\\\\\\\\\ type : " + type);
        this.bPress = isPress;
        if (isPress)
        {
            ++m_pressSeq;
            StartCoroutine(PressCountinueLevelUp(type));
        }
    }
    /// <summary>
    /// Keeps requesting level-ups every 0.1 s until the release event sets bPress to false or a
    /// newer press starts its own loop. The rate is capped by the IsCanLevelUp gate in
    /// LevelUpSoulEvent.
    /// </summary>
    private IEnumerator PressCountinueLevelUp(E_DragonSoulType type)
    {
        // Pressing low (seq 1) and then middle before releasing (seq 2) ends the low loop on its
        // next check, so only middle requests continue.
        int seq = m_pressSeq;
        while (bPress && seq == m_pressSeq)
        {
            // CurSelectedData is read on every tick, so a change of selection during a press
            // redirects the next requests.
            LevelUpSoulEvent(CurSelectedData, type);
            yield return new WaitForSeconds(0.1f);
        } 
    }

    private void RefreshCurSkill(DragonData data)
    {
    }

    private void RefreshNextSkill(DragonSkill nextSkill)
    {
    }

    /// <summary>
    /// Owned soul counts by tier are written to the soul labels and to the detail panel, and passed
    /// to every row. counts must have at least as many entries as m_dragonSoulLabels, and
    /// m_arrLblSoul must be just as long.
    /// </summary>
    private void HandleRefreshSkillSoul(int[] counts)
    {
        RefreshDragonSouls(counts);
        for (int i = 0, iMax = m_accessor.m_dragonSoulLabels.Length; i < iMax; ++i)
        {
            m_accessor.m_dragonSoulLabels[i].text = "" + counts[i];
            m_accessor.m_pse.m_arrLblSoul[i].text = "" + counts[i];
        }

        if (this.m_mainPets != null)
        {
            for (int i = 0, iMax = this.m_mainPets.Count; i < iMax; ++i)
            {
                this.m_mainPets[i].RefreshOwnSoul(counts);
            }
        }
    }

    public void RefreshDragonSouls(int[] counts)
    {
    }

    /// <summary>
    /// Level-up gate: false while a request is awaiting its result. The setter logs every change.
    /// </summary>
    private bool IsCanLevelUp
    {
        get { return this.isCanLevelUp; }
        set
        {
            this.isCanLevelUp = value;
            Logger.Log("============= isCanLevelUp:" + value);
        }
    }
    private bool isCanLevelUp;
    /// <summary>
    /// True while AbsorbSoulChipAnim is running its icon flight; DestroyMenuProc resets it.
    /// </summary>
    private bool bInSoulChipAnim = false;
    private void LevelUpSoulEvent(DragonData data, E_DragonSoulType soulType)
    {
        // At most one level-up request is in flight, however fast the press loop ticks.
        if (this.IsCanLevelUp)
        {
            this.IsCanLevelUp = false;
            GUIGlobalEventHandler.Instance().PetLevelUpRequest(data, soulType);
        }
    }

    private void HandlerPetDisplayModel(RoleUI.DisplayType type, int roleID, GameObject go)
    {

    }

    /// <summary>
    /// Clones the chip sprite of every chip in the tier at its chip's position, then hands the
    /// clones, the center target, the soul item config and the asset icon target to the absorb
    /// animation. A tier without a case does nothing.
    /// </summary>
    private void PlayAbsorbSoulChip(E_DragonSoulType _type)
    {
        UIVisitor[] _src = null;
        Transform _destiSoulChip = null;
        ItemConfig _soulCfg = null;
        Transform _destiPetSoul = null;
        switch (_type)
        {
            case E_DragonSoulType.Unkown:
                _src = m_accessor.m_lowSoulVisitors;
                _destiSoulChip = m_accessor.m_soul_center_sps[0].transform;
                _soulCfg = ItemConfigManager.Instance().GetItemConfigFromCSV(UIItem.LOWPETSOUL);
                _destiPetSoul = m_accessor.m_soul_asset_icons[0].transform;
                break;
            case E_DragonSoulType.Middle:
                _src = m_accessor.m_middleSoulVisitors;
                _destiSoulChip = m_accessor.m_soul_center_sps[1].transform;
                _soulCfg = ItemConfigManager.Instance().GetItemConfigFromCSV(UIItem.MIDDLEPETSOUL);
                _destiPetSoul = m_accessor.m_soul_asset_icons[1].transform;
                break;
            case E_DragonSoulType.High:
                _src = m_accessor.m_highSoulVisitors;
                _destiSoulChip = m_accessor.m_soul_center_sps[2].transform;
                _soulCfg = ItemConfigManager.Instance().GetItemConfigFromCSV(UIItem.HIGHPETSOUL);
                _destiPetSoul = m_accessor.m_soul_asset_icons[2].transform;
                break;
            default:
                break;
        }

        if (_src == null)
            return;

        GameObject[] _gos = new GameObject[_src.Length];

        for (int i = 0, iMax = _src.Length; i < iMax; ++i)
        {
            GameObject _go = UnityEngine.Object.Instantiate(_src[i].sprites[0].gameObject);
            _go.transform.parent = _src[i].transform.parent;
            _go.transform.localPosition = _src[i].transform.localPosition;
            _go.transform.localScale = Vector3.one;
            _gos[i] = _go;
        }

        StartCoroutine(AbsorbSoulChipAnim(_gos, _destiSoulChip, _soulCfg, _destiPetSoul));
    }

    /// <summary>
    /// After one frame, all chip clones slide to the center over 0.4 s and are destroyed as they
    /// arrive. A center flash follows, and after 0.1 s the soul icon appears at the center. It
    /// grows to 2.5 and back to 1, then after 0.4 s flies to the asset icon while shrinking to 0.5
    /// over 0.8 s, ending with a small flash.
    /// </summary>
    IEnumerator AbsorbSoulChipAnim(GameObject[] _gos, Transform _destiSoulChip, ItemConfig _soulCfg, Transform _destiPetSoul)
    {
        yield return null;
        bInSoulChipAnim = true;
        float _dur = 0.4f;
        foreach (GameObject _go in _gos)
        {
            TweenPosition.Begin(_go, _dur, _destiSoulChip.localPosition);
            UnityEngine.Object.Destroy(_go, _dur);
        }

        yield return new WaitForSeconds(_dur);
        GUIHelper.PlayVFXByName("ui_flash_12", _destiSoulChip, new Vector3(350, 350, 350), Vector3.zero, 2f);
        yield return new WaitForSeconds(_dur / 4);
        if (_soulCfg != null && _destiPetSoul != null)
        {
            // Positions are brought into a common space by adding each target's GUIHelper offset
            // to its local position.
            Vector3 _from = GUIHelper.GetOffset(_destiSoulChip) + _destiSoulChip.localPosition;
            Vector3 _to = GUIHelper.GetOffset(_destiPetSoul) + _destiPetSoul.localPosition;
            m_accessor.m_animSoulIcon.atlas = UIAtlasManager.Ins.GetAtlas(_soulCfg.icon_atlas);
            m_accessor.m_animSoulIcon.spriteName = _soulCfg.icon;
            m_accessor.m_animSoulIcon.enabled = true;
            m_accessor.m_animSoulIcon.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            m_accessor.m_animSoulIcon.transform.localPosition = _from;
            TweenScale.Begin(m_accessor.m_animSoulIcon.gameObject, _dur / 2, new Vector3(2.5f, 2.5f, 2.5f));
            yield return new WaitForSeconds(_dur / 2);
            TweenScale.Begin(m_accessor.m_animSoulIcon.gameObject, _dur / 2, new Vector3(1, 1, 1));
            yield return new WaitForSeconds(_dur);
            TweenPosition.Begin(m_accessor.m_animSoulIcon.gameObject, 2 * _dur, _to);
            TweenScale.Begin(m_accessor.m_animSoulIcon.gameObject, 2 * _dur, new Vector3(0.5f, 0.5f, 0.5f));
            yield return new WaitForSeconds((2 * _dur));

            GUIHelper.PlayVFXByName("ui_flash_13", _destiPetSoul, new Vector3(50, 50, 50), Vector3.zero, 2f);
            m_accessor.m_animSoulIcon.enabled = false;
            bInSoulChipAnim = false;
        }
    }

    private void RequestRobPlayers(E_DragonSoulType _type)
    {
        GUIGlobalEventHandler.Instance().RequestRobPlayers(_type);
    }

    /// <summary>
    /// Widget of the activation panel, shared between PlayPetActiveAnim and the coroutine it
    /// starts.
    /// </summary>
    private UIWidget _wgt;
    private void PlayPetActiveAnim(DragonData data)
    {
        // The widget is reset to alpha 0 and scale 0 at once, so the coroutine always starts from
        // an invisible panel.
        _wgt = m_accessor.m_animPanelVisitor.sprites[0].transform.parent.GetComponent<UIWidget>();
        TweenAlpha.Begin(_wgt.gameObject, 0, 0);
        TweenScale.Begin(_wgt.gameObject, 0, Vector3.zero);
        StartCoroutine(PetActiveAnim(data));
    }

    /// <summary>
    /// Fills the panel with force, name, level, icons and type, waits a frame, then spins the panel
    /// from -360° to 0 while fading in and scaling to 1.5 and back to 1. It plays a flash, holds
    /// for 1 s, and fades out while growing to double size.
    /// </summary>
    IEnumerator PetActiveAnim(DragonData data)
    {
        m_accessor.m_animPanelVisitor.labels[0].text = "" + data.force;
        m_accessor.m_animPanelVisitor.labels[1].text = data.GetPetName() + "Lv " + data.cfg.level;
        m_accessor.m_animPanelVisitor.sprites[0].atlas = data.iconBodyAtlas;
        m_accessor.m_animPanelVisitor.sprites[0].spriteName = data.iconBodyName;
        m_accessor.m_animPanelVisitor.sprites[1].color = data.GetEvolotionColor;

        m_accessor.m_animPanelVisitor.sprites[2].spriteName = data.GetPetTypeSpriteName();
        yield return null;
        TweenAlpha.Begin(_wgt.gameObject, 0.3f, 1);
        TweenRotationPlus.Begin(_wgt.gameObject, 0.3f, Vector3.zero).from = new Vector3(0, 0, -360);
        TweenScale.Begin(_wgt.gameObject, 0.2f, new Vector3(1.5f, 1.5f, 1.5f));
        yield return new WaitForSeconds(0.2f);
        TweenScale.Begin(_wgt.gameObject, 0.1f, Vector3.one);
        GameObject _go = GUIHelper.PlayVFXByName("ui_flash_11", _wgt.transform, new Vector3(400, 400, 400), Vector3.zero, 0);
        // The effect's shaders are switched after spawning; if the effect lacks a renderer or
        // particle system, the exception is logged as a warning and the animation goes on.
        try 
	    {
            _go.GetComponentInChildren<MeshRenderer>().material.shader = Shader.Find("Particles/AdditiveNGUI_Top");
            _go.GetComponentInChildren<ParticleSystem>().renderer.material.shader = Shader.Find("Particles/AdditiveNGUI_Top");	          
	    }
	    catch (Exception msg)
	    {
                Logger.LogWarning("====GUIHelper.PlayVFXByName(ui_flash_11):" + msg.Message);
	    }

        yield return new WaitForSeconds(1);
        TweenAlpha.Begin(_wgt.gameObject, 0.4f, 0);
        TweenScale.Begin(_wgt.gameObject, 0.4f, new Vector3(2f, 2f, 2f));
    }

    /// <summary>
    /// Tier of the last rob-player request, reused by the next-batch button.
    /// </summary>
    private E_DragonSoulType curRequestType;
    private void LowSoulBtnOnClick()
    {
        // With a shortfall the tier button looks for rob targets, which needs an active pet;
        // without one it asks for synthesis, whose result returns through HandlerPetCompositeRst.
        // The middle and high buttons follow the same pattern.
        if (lowRob)
        {
            if (!IsActivePetInBattle())
                return;

            curRequestType = E_DragonSoulType.Unkown;
            RequestRobPlayers(E_DragonSoulType.Unkown);
        }
        else
        {
            GUIGlobalEventHandler.Instance().RequestSynthesisDragonSoul(E_DragonSoulType.Unkown);
        }
    }

    private void LowDrawSoulBtnOnClick()
    {
        // Extract and unlock requests carry only the tier; their results come back through the
        // soul events subscribed in InitMenuProc.
        GUIGlobalEventHandler.Instance().RequestExtractDragonSoulChip(E_DragonSoulType.Unkown);
    }

    private void LowUnlockBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestUnlockDragonSoulChip(E_DragonSoulType.Unkown);
    }

    private void MiddleSoulBtnOnClick()
    {
        if (middleRob)
        {
            if (!IsActivePetInBattle())
                return;

            curRequestType = E_DragonSoulType.Middle;
            RequestRobPlayers(E_DragonSoulType.Middle);
        }
        else
        {
            GUIGlobalEventHandler.Instance().RequestSynthesisDragonSoul(E_DragonSoulType.Middle);
        }
    }

    private void MiddleUnlockBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestUnlockDragonSoulChip(E_DragonSoulType.Middle);
    }

    private void MiddleDrawSoulBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestExtractDragonSoulChip(E_DragonSoulType.Middle);
    }

    private void HighSoulBtnOnClick()
    {
        if (highRob)
        {
            if (!IsActivePetInBattle())
                return;

            curRequestType = E_DragonSoulType.High;
            RequestRobPlayers(E_DragonSoulType.High);
        }
        else
        {
            GUIGlobalEventHandler.Instance().RequestSynthesisDragonSoul(E_DragonSoulType.High);
        }
    }

    private void HighUnlockBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestUnlockDragonSoulChip(E_DragonSoulType.High);
    }

    private void HighDrawSoulBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestExtractDragonSoulChip(E_DragonSoulType.High);
    }

    private void BackBtnOnClick()
    {
        // Returns from the rob-player list to the soul info view.
        ShowSoulInfoMenu(true);
    }

    /// <summary>
    /// Requests a new batch for the remembered tier and disables the button for a 3 s countdown.
    /// The label counts down while disabled and gets its ready text back when the countdown
    /// finishes.
    /// </summary>
    private void nextBatchBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestRobPlayers(curRequestType);
        Logger.Log("RequestRobPlayers=====");
        GUIHelper.SetButtonActive(false, m_accessor.m_nextBatchBtn);
        TimeCoolDown tcd = TimeCoolDown.Begin(m_accessor.m_lblBatchRefresh.gameObject, 3);
        tcd.mTimeType = TimeCoolDown.TimeType.FormatCountDown;
        tcd.OnUpdate = delegate()
        {
            m_accessor.m_lblBatchRefresh.text = tcd.GetCoolTime() + GUIHelper.ParseStringTable(1050209);
        };
        tcd.OnFinish = delegate()
        {
            tcd.OnUpdate = null;
            GUIHelper.SetButtonActive(true, m_accessor.m_nextBatchBtn);
            m_accessor.m_lblBatchRefresh.text = GUIHelper.ParseStringTable(1050492);
        };
    }

    /// <summary>
    /// True only when no pet is active but at least one unlocked pet exists in the list.
    /// </summary>
    public bool HasActivePetNotEquip()
    {
        bool c1 = PetManager.Instance().ActivePet == null;
        bool c2 = false;
        if (this.m_mainPets != null)
        {
            for (int i = 0; i < this.m_mainPets.Count; i++)
            {
                if (this.m_mainPets[i].PetData != null)
                {
                    if (!this.m_mainPets[i].PetData.isLock)
                    {
                        c2 = true;
                        break;
                    }
                }
            }
        }
        return c1 && c2;
    }

    /// <summary>
    /// Checks that the battle list is filled from the front with no gaps. [A, B, empty] and [empty,
    /// empty, empty] pass, [A, empty, B] fails. A null list counts as ordered; the slot handler
    /// must exist.
    /// </summary>
    public bool IsEquipSlotOrder()
    {
        bool res = true;
        PetEquipItem[] list = m_petEquipHandelr.GetBattleList();
        if (list != null)
        {
            int preEquipIndex = list.Length;
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i] == null)
                {
                    preEquipIndex = i;
                    break;
                }
            }
            for (int i = preEquipIndex + 1; i < list.Length; i++)
            {
                if (list[i] != null)
                {
                    res = false;
                    break;
                }
            }
        }
        return res;
    }

    //*****************  宠 物 复 仇

    private void InitPetRevenge()
    {
        // An empty or missing list just hides the scroll collider. Otherwise scrolling is enabled
        // only above three entries, and at most five row objects are created for any number of
        // entries.
        if(m_petRevengeDataList == null || m_petRevengeDataList.Count == 0)
        {
            GUIHelper.ShowActive(m_accessor.m_petRevenageScrollCollider, false);
            return;
        }
        GUIHelper.ShowActive(m_accessor.m_petRevenageScrollCollider, m_petRevengeDataList.Count > 3);
        m_accessor.m_wrapContentAssist.Create(m_petRevengeDataList.Count >= 5 ? 5 : m_petRevengeDataList.Count, m_petRevengeDataList.Count, m_accessor.m_wrapContentElement, WrapContentCallback);
        m_accessor.m_wrapContentAssist.Reposition();
    }

    /// <summary>
    /// The wrap content helper calls this to bind data entry index to a recycled row.
    /// </summary>
    private void WrapContentCallback(Transform t, int index)
    {
        PetRevengeElement element = t.GetComponent<PetRevengeElement>();
        if(m_petRevengeDataList != null)
        {
            PetRevengeData data = m_petRevengeDataList[index];
            if(data != null)
            {
                element.RefreshInfo(data);
            }
        }
    }

    private void HandlerInitPetRevengeList(List<PetRevengeData> lstData)
    {
        if (lstData == null)
        {
            return;
        }
        // The list is copied, so later changes to the caller's list do not change the rows.
        m_petRevengeDataList = new List<PetRevengeData>(lstData);
        OpenRevengeUI();
        Logger.Log("HandlerInitPetRevengeList lstData.Count:" + lstData.Count);
        foreach (var item in lstData)
        {
            Logger.Log("HandlerInitPetRevengeList item.targetName:" + item.targetName);
        }
    }

    private void OpenRevengeUI()
    {
        //初始化复仇界面
        InitPetRevenge();
        // Rows are built before the revenge root becomes the visible one.
        MCurTransform = m_accessor.m_root_pet_revenge;
    }

    public static E_DragonSoulType GetSoulTypeByID(uint itemID)
    {
        // Any unmatched item ID falls back to Unkown, the same result as the low soul item.
        switch (itemID)
        {
            case UIItem.BLUECRTSTANID: return E_DragonSoulType.BlueCrystal;
            case UIItem.LOWPETSOUL: return E_DragonSoulType.Unkown;
            case UIItem.MIDDLEPETSOUL: return E_DragonSoulType.Middle;
            case UIItem.REDCRYSTANID: return E_DragonSoulType.RedAndBlueCrystal;
            case UIItem.HIGHPETSOUL: return E_DragonSoulType.High;
            default: return E_DragonSoulType.Unkown;
        }
    }

    public static string GetSoulSprite(E_DragonSoulType soulType)
    {
        // Tiers and crystal types map to fixed icon names; any other type gets an empty string.
        switch (soulType)
        {
            case E_DragonSoulType.Unkown: return "chujichonghun_68";
            case E_DragonSoulType.Middle: return "zhongjichonghun_68";
            case E_DragonSoulType.High: return "gaojichonghun_68";
            case E_DragonSoulType.BlueCrystal: return "lanseshuijing_68";
            case E_DragonSoulType.RedAndBlueCrystal: return "honglanbaoshi_68";
        }
        return string.Empty;
    }

    public static string GetSoulChipSprite(E_DragonSoulType soulType)
    {
        // Only the three soul tiers have chip icons; any other type gets an empty string.
        switch (soulType)
        {
            case E_DragonSoulType.Unkown: return "chujichonghunsuipian_68";
            case E_DragonSoulType.Middle: return "zhongjichonghunsuipian_68";
            case E_DragonSoulType.High: return "gaojichonghunsuipian_68";
        }
        return string.Empty;
    }

    protected override void InitGuideButtons()
    {
        if (m_guideButtons == null)
        {
            m_guideButtons = new Dictionary<string, Transform>();
        }
        // The loop runs from Soul up to Size, so only the Soul key is registered, bound to the
        // parent of tab 1's sprite; Main gets no guide entry.
        for (int i = (int)E_GuideButtons.Soul; i < (int)E_GuideButtons.Size; i++)
        {
            m_guideButtons[((E_GuideButtons)i).ToString()] = m_buttons_Sprites[i].transform.parent;
        }
    }

    public override void ActiveGuideButtons(string[] names, bool active)
    {
        base.ActiveGuideButtons(names, active);
        if (names != null)
        {
            // When guide buttons are deactivated, the Soul tab gets an extra label built from the
            // low soul draw config; a missing config adds none.
            if (!active)
            {
                for (int i = 0, iMax = names.Length; i < iMax; ++i)
                {
                    Transform _trans;
                    if (names[i] == E_GuideButtons.Soul.ToString() && m_guideButtons.TryGetValue(names[i], out _trans))
                    {
                        WorldParConfig config = WorldParConfigManager.Instance().getParConfig(E_WORLD_PAR.PET_LOW_SOUL_DRAW);
                        if (config != null)
                        {
                            GUIHelper.CreateDisactiveEXBtnLabel(_trans, GUIHelper.ParseStringTable(1000005, config.parValue), new Vector3(0, -37, 0), 18);
                        }
                    }
                }
            }
        }
    }

    public override void ShowGuideButton(string name, bool show, EShowButtonType showbuttonType, Action ac)
    {
        Transform _trans;
        // When a guide button is shown, the label added on deactivation is detached before the
        // base class shows it.
        if (show && m_guideButtons.TryGetValue(name, out _trans))
        {
            GUIHelper.DetachDisactiveEXBtnLabel(_trans);
        }
        base.ShowGuideButton(name, show, showbuttonType, ac);
    }

    public Transform GetGuideBattleActiveBtn()
    {
        return null;
    }

    public Transform GetPetSkillExp()
    {
        return null;
    }

    /// <summary>
    /// The low soul button in the detail panel, exposed for the guide.
    /// </summary>
    public Transform GetPetSkillLowSoul()
    {
        return m_accessor.m_guideLowSoul;
    }

    private PetSkillElement GetCurSkillElement()
    {
        // Skill element of the selected row's pet, or null if no row is selected or the row has no
        // data.
        if (CurPetInfo == null)
            return null;
        if (CurPetInfo.PetData == null)
            return null;
        return m_SkillList.Find(x => x.Index == CurPetInfo.PetData.uiIndex);
    }

    private void PetUI_OnPetUpgradeTipDelegate(bool visible)//升级tip
    {
        RedPointVisible(visible, 3);
    }

    private void PetUI_OnPetSkillTipDelegate(bool visible)//技能tip
    {
        RedPointVisible(visible, 2);
    }

    private void PetUI_OnPetPieceTipDelegate(bool visible)//碎片tip
    {
        RedPointVisible(visible, 1);
    }

    private void PetUI_OnPetCanActiveOrEvolutionTip(bool visible)
    {
        RedPointVisible(visible, 0);
    }

    /// <summary>
    /// Toggles the red point, sprite 1 of the tab's visitor. Indexes 0 to 2 reach a tab sprite; any
    /// other index, or a tab missing its parent or second sprite, changes nothing.
    /// </summary>
    private void RedPointVisible(bool visible, int index)
    {
        if (index >= 0 && index < m_buttons_Sprites.Length && m_buttons_Sprites[index] != null
            && m_buttons_Sprites[index].transform.parent != null)
        {
            UIVisitor vis = m_buttons_Sprites[index].transform.parent.GetComponent<UIVisitor>();
            if (vis != null && vis.sprites != null && vis.sprites.Length > 1)
            {
                vis.sprites[1].enabled = visible;
            }
        }
    }
}
