/*
 * Runs a session of the shared full-screen menu. OnEnter subscribes handlers to global open-page
 * events, hides the main UI, shows the common UI, refreshes asset readouts and opens the requested
 * page. Each page handler records the page type and calls switchManager, which exits the current
 * sub-manager, updates the help button and enters the new one, so at most one sub-manager is
 * active. OnExit tears the session down after the daily-task check; ClearCurManager tears it down
 * at once. Sub-managers register themselves so resetAllCommonManager can reset each one.
 */
using System;
using System.Collections.Generic;
using static GUIMenuConfig;

public class CommonUIManager
{
    public static bool DestroySystemMenu = false;

    /// <summary>
    /// The sub-manager that switchManager last entered. It is null outside a session and after
    /// teardown.
    /// </summary>
    private ICommonManager m_curManager;

    /// <summary>
    /// Page type set by each handler just before switchManager. switchManager reads it to pick the
    /// help button type.
    /// </summary>
    private E_COMMON_UI m_curCommonType;

    /// <summary>
    /// Every registered sub-manager in registration order, used by resetAllCommonManager.
    /// Duplicates are kept, so a manager registered twice is reset twice.
    /// </summary>
    private List<ICommonManager> m_commonManagerList;

    /// <summary>
    /// Set by markEquipChanged and consumed by OnExit, which fires ChangedEquip once and then
    /// clears it.
    /// </summary>
    private bool m_changedEquipMark = false;

    /// <summary>
    /// A session runs (its handlers are subscribed) from OnEnter to OnExit or ClearCurManager.
    /// </summary>
    private bool m_bInSession = false;

    private static CommonUIManager m_instance;

    private CommonUIManager()
    {
        m_commonManagerList = new List<ICommonManager>();
    }

    public ICommonManager CurManager
    {
        get
        {
            return m_curManager;
        }
    }

    public E_COMMON_UI CurCommonType
    {
        get
        {
            return m_curCommonType;
        }
    }

    /// <summary>
    /// Created on first call. The constructor is private, so this is the only way to obtain an
    /// instance.
    /// </summary>
    public static CommonUIManager Instance()
    {
        if (m_instance == null)
        {
            m_instance = new CommonUIManager();
        }

        return m_instance;

    }

    /// <summary>
    /// 开始会话
    /// </summary>
    public void OnEnter(E_COMMON_UI commonUI)
    {
        // A jump from inside a running session (whose screens a close-all may have hidden) only
        // turns it to the page: its handlers stay subscribed once.
        if (m_bInSession)
        {
            ComponentSingleton<CommonUI>.Ins.Show();
            OpenSubMenu(commonUI);
            return;
        }
        // Setting the flag sends every later OnEnter down the short path above until OnExit or
        // ClearCurManager clears it. Subscribing again would add each handler a second time and
        // run it twice per event.
        m_bInSession = true;

        GUIGlobalEventHandler.Instance().OnOpenBagMenu += this.HandleOnOpenBagMenu;
        GUIGlobalEventHandler.Instance().OnOpenForgingMenu += this.HandleOnOpenForgingMenu;
        GUIGlobalEventHandler.Instance().OnOpenMainMenu += this.HandleOnOpenMainMenu;
        GUIGlobalEventHandler.Instance().OnOpenSkillMenu += this.HandleOnOpenSkillMenu;
        GUIGlobalEventHandler.Instance().OnOpenConsignment += this.HandleOnOpenConsignment;
        GUIGlobalEventHandler.Instance().OnOpenAstrologyMenu += this.HandleOnOpenAstrologyMenu;
        GUIGlobalEventHandler.Instance().OnOpenDradonMenu += this.HandleOnOpenPetMenu;
        GUIGlobalEventHandler.Instance().OnOpenAllianceMenu += this.HandleOnOpenAllianceMenu;
        GUIGlobalEventHandler.Instance().OnOpenMayaTrainMenu += this.HandleOnOpenMayaTrainMenu;
        GUIGlobalEventHandler.Instance().OnOpenEquipTemple += this.HandleOnOpenEquipTemple;
        GUIGlobalEventHandler.Instance().OnOpenSetting += this.HandleOnOpenSetting;
        GUIGlobalEventHandler.Instance().OnOpenAchievementMenu += this.HandleOnOpenAchievementMenu;
        // Supplication arrives through GlobalEvent with a bool argument, unlike the
        // GUIGlobalEventHandler events around it.
        GlobalEvent.Instance().OnOpenSupplicationUI += this.ShowSupplicationUI;
        GUIGlobalEventHandler.Instance().OnopenArtifactUI += this.HandleOnOpenArtifactSystem;
        GUIGlobalEventHandler.Instance().OnOpenRoleTitleUI += this.HandleOnOpenRoleTitleSystem;
        GUIGlobalEventHandler.Instance().OnopenTransSystemUI += ShowTransSystemUI;

        ComponentSingleton<MainUI>.Ins.Hide(true);
        ComponentSingleton<CommonUI>.Ins.Show();

        // Readouts are refreshed only when a session starts. A jump inside a running session does
        // not refresh them.
        this.refreshAssets();

        OpenSubMenu(commonUI);
    }

    /// <summary>
    /// Dispatches through the same handlers the events use, so a page opened directly and one
    /// opened by event follow one path. A type with no case here, such as SELL, opens nothing, but
    /// the tips below are still refreshed.
    /// </summary>
    private void OpenSubMenu(E_COMMON_UI commonUI)
    {
        switch (commonUI)
        {
            case E_COMMON_UI.BAG:
                this.HandleOnOpenBagMenu();
                break;
            case E_COMMON_UI.PET:
                this.HandleOnOpenPetMenu();
                break;
            case E_COMMON_UI.STRENGTH:
                this.HandleOnOpenForgingMenu();
                break;
            case E_COMMON_UI.SKILL:
                this.HandleOnOpenSkillMenu();
                break;
            case E_COMMON_UI.TEMPLE:
                this.HandleOnOpenEquipTemple();
                break;
            case E_COMMON_UI.MAYA:
                this.HandleOnOpenMayaTrainMenu();
                break;
            case E_COMMON_UI.ASTROLOGY:
                this.HandleOnOpenAstrologyMenu();
                break;
            // The achievement handler is empty, so this case leaves the current page and type
            // unchanged.
            case E_COMMON_UI.ACHIEVEMENT:
                this.HandleOnOpenAchievementMenu();
                break;
            case E_COMMON_UI.UNION:
                this.HandleOnOpenAllianceMenu();
                break;
            case E_COMMON_UI.SUPPLICATION:
                this.ShowSupplicationUI(true);
                break;
            case E_COMMON_UI.ARTIFACT:
                this.HandleOnOpenArtifactSystem();
                break;
            case E_COMMON_UI.ROLETITLE:
                this.HandleOnOpenRoleTitleSystem();
                break;
            case E_COMMON_UI.Variant:
                this.ShowTransSystemUI();
                break;
        }
        // Whichever page was chosen, the skill point tip and union tip are refreshed afterwards.
        int remainPoint = SkillManager.Instance().RemainPoint;
        GUIGlobalEvent.Instance().SetSkillPointTip(remainPoint);

        NotificationManager.Instance().RefreshUnionTip();

        // The client and server power values are only logged here for comparison.
        float powerPre = MyPlayerInfo.Instance().Power;
        float powerReal = MyPlayerInfo.Instance().ServerPower;
        Logger.Log("power compare: cli:" + powerPre + "  srv:" + powerReal);
        PlayerProperty prop = MyPlayerInfo.Instance().Property;
    }
    /// <summary>
    /// Pushes the local player's current values to the UI events. These are action points against
    /// AssetProperty.MAX_AP, VIP level, gold, both crystal kinds, hero info, experience and server
    /// power.
    /// </summary>
    public void refreshAssets()
    {
        AssetProperty assetCfg = MyPlayerInfo.Instance().MyAssetProperty;
        GUIGlobalEvent.Instance().RefreshActionPoint((int)assetCfg.ap, AssetProperty.MAX_AP, 0);
        GUIGlobalEvent.Instance().RefreshVIPInfo(VipManager.Instance().VipLevel);
        GUIGlobalEvent.Instance().RefreshCoin(assetCfg.gold);
        GUIGlobalEvent.Instance().RefreshRedCrystal(assetCfg.red_crystal);
        GUIGlobalEvent.Instance().RefreshBlueCrystal(assetCfg.blue_crystal);
        GUIGlobalEvent.Instance().RefreshHeroInfo((E_JOB_TYPE)MyPlayerInfo.Instance().JobType, MyPlayerInfo.Instance().Name, MyPlayerInfo.Instance().Level);

        //must to refresh exp tip
        MyPlayerInfo info = MyPlayerInfo.Instance();
        // The experience bar takes the cap for the current level from ActorHelper.CalcLevelExp as
        // its maximum.
        int maxExp = ActorHelper.CalcLevelExp(info.Level);
        GUIGlobalEvent.Instance().RefreshExp(info.Exp, maxExp, false);
        GUIGlobalEvent.Instance().RefreshFightForce(MyPlayerInfo.Instance().ServerPower);
    }
    #region 打开系统菜单响应函数

    /// <summary>
    /// Each handler below sets m_curCommonType before switchManager, because switchManager reads
    /// that field to choose the help button.
    /// </summary>
    private void HandleOnOpenForgingMenu()
    {
        m_curCommonType = E_COMMON_UI.STRENGTH;
        switchManager(StrengthenManager.Instance());

    }

    private void HandleOnOpenBagMenu()
    {
        m_curCommonType = E_COMMON_UI.BAG;
        switchManager(BagManager.Instance());
    }

    private void HandleOnOpenSkillMenu()
    {
        m_curCommonType = E_COMMON_UI.SKILL;
        switchManager(SkillManager.Instance());
    }

    private void HandleOnOpenConsignment()
    {
        m_curCommonType = E_COMMON_UI.SELL;
        switchManager(SaleManager.Instance());
    }

    private void HandleOnOpenAstrologyMenu()
    {
        m_curCommonType = E_COMMON_UI.ASTROLOGY;
        switchManager(AstrologyManager.Instance());
    }

    private void HandleOnOpenPetMenu()
    {
        m_curCommonType = E_COMMON_UI.PET;
        switchManager(PetManager.Instance());
    }

    private void HandleOnOpenAllianceMenu()
    {
        m_curCommonType = E_COMMON_UI.UNION;
        switchManager(UnionManager.Instance());
    }

    private void HandleOnOpenMayaTrainMenu()
    {
        m_curCommonType = E_COMMON_UI.MAYA;
        switchManager(MayaManager.Instance());
    }

    /// <summary>
    /// The open argument is not read, so any call switches to the supplication page.
    /// </summary>
    private void ShowSupplicationUI(bool open)
    {
        m_curCommonType = E_COMMON_UI.SUPPLICATION;
        switchManager(SupplicationManager.Instance());
    }

    private void ShowTransSystemUI()
    {
        m_curCommonType = E_COMMON_UI.Variant;
        switchManager(VariantManager.Instance());
    }
    private void HandleOnOpenStoreMenu()
    {
        ItemMallManager.Instance().SetStoreType(E_ItemMallType.RedCrystal, E_StoreSubType.All, 0);
    }

    private void HandleOnOpenEquipTemple()
    {
        m_curCommonType = E_COMMON_UI.TEMPLE;
        switchManager(EquipTempleManager.Instance());
    }

    private void HandleOnOpenArtifactSystem()
    {
        m_curCommonType = E_COMMON_UI.ARTIFACT;
        switchManager(ArtifactSystemManager.Instance());
    }

    private void HandleOnOpenRoleTitleSystem()
    {
        m_curCommonType = E_COMMON_UI.ROLETITLE;
        switchManager(RoleTitleManager.Instance());
    }

    /// <summary>
    /// The setting and achievement events are subscribed, but these two handlers change nothing.
    /// </summary>
    private void HandleOnOpenSetting()
    {

    }

    private void HandleOnOpenAchievementMenu()
    {

    }

    #endregion

    /// <summary>
    /// Re-selecting the active manager returns early, so its OnEnter is not repeated. Otherwise the
    /// old manager exits, the help button changes, and the new manager enters. m_curManager is
    /// assigned only after mgr.OnEnter returns, so during that call CurManager still reports the
    /// manager that just exited.
    /// </summary>
    private void switchManager(ICommonManager mgr)
    {
        if (m_curManager == mgr)
        {
            return;
        }

        if (m_curManager != null)
            m_curManager.OnExit();

        //根据主界面菜单类型转换为HelpUi菜单类型
        HelpUI.HelpMenuType helpUiType = CommonUITypeConvertHelpUIType(m_curCommonType);
        // A type that maps to None, such as ROLETITLE, leaves the help button as the previous page
        // set it.
        if (helpUiType != HelpUI.HelpMenuType.None)
            ComponentSingleton<CommonUI>.Ins.ChangeHelpButtonType(helpUiType);

        mgr.OnEnter();

        m_curManager = mgr;

    }

    /// <summary>
    /// 公共界面菜单类型转换Help界面菜单类型
    /// </summary>
    /// <param name="commonType"></param>
    /// <returns></returns>
    HelpUI.HelpMenuType CommonUITypeConvertHelpUIType(E_COMMON_UI commonType)
    {
        // None is kept for ROLETITLE, ACHIEVEMENT and any other type not listed below.
        HelpUI.HelpMenuType helpUiType = HelpUI.HelpMenuType.None;
        switch (commonType)
        {
            case E_COMMON_UI.BAG:
                helpUiType = HelpUI.HelpMenuType.Equip;
                break;
            case E_COMMON_UI.PET:
                helpUiType = HelpUI.HelpMenuType.Pet;
                break;
            case E_COMMON_UI.SKILL:
                helpUiType = HelpUI.HelpMenuType.Skill;
                break;
            case E_COMMON_UI.ASTROLOGY:
                helpUiType = HelpUI.HelpMenuType.Astrology;
                break;
            case E_COMMON_UI.STRENGTH:
                helpUiType = HelpUI.HelpMenuType.Strength;
                break;
            case E_COMMON_UI.MAYA:
                helpUiType = HelpUI.HelpMenuType.Maya;
                break;
            case E_COMMON_UI.TEMPLE:
                helpUiType = HelpUI.HelpMenuType.EquipTemple;
                break;
            case E_COMMON_UI.UNION:
                helpUiType = HelpUI.HelpMenuType.Union;
                break;
            case E_COMMON_UI.SELL:
                helpUiType = HelpUI.HelpMenuType.Sale;
                break;
            case E_COMMON_UI.SUPPLICATION:
                helpUiType = HelpUI.HelpMenuType.Pray;
                break;
            case E_COMMON_UI.ARTIFACT:
                helpUiType = HelpUI.HelpMenuType.Artifact;
                break;
            case E_COMMON_UI.Variant:
                helpUiType = HelpUI.HelpMenuType.TransSystem;
                break;
            default:
                break;
        }
        return helpUiType;
    }

    /// <summary>
    /// 返回主菜单
    /// </summary>
    public void HandleOnOpenMainMenu()
    {
        // Returning to the main menu ends the session through the same teardown.
        OnExit();
    }
    /// <summary>
    /// 结束会话(增加主界面每日任务检查)
    /// </summary>
    public void OnExit()
    {
        // Teardown runs inside the callback handed to GUIHelper.CheckDailyTaskBeforeOpenMainUI.
        // Until that callback runs, the session stays active and its handlers stay subscribed.
        GUIHelper.CheckDailyTaskBeforeOpenMainUI(() =>
        {
            GUIGlobalEventHandler.Instance().OnOpenBagMenu -= this.HandleOnOpenBagMenu;
            GUIGlobalEventHandler.Instance().OnOpenForgingMenu -= this.HandleOnOpenForgingMenu;
            GUIGlobalEventHandler.Instance().OnOpenMainMenu -= this.HandleOnOpenMainMenu;
            GUIGlobalEventHandler.Instance().OnOpenSkillMenu -= this.HandleOnOpenSkillMenu;
            GUIGlobalEventHandler.Instance().OnOpenEquipTemple -= this.HandleOnOpenEquipTemple;
            GUIGlobalEventHandler.Instance().OnOpenConsignment -= this.HandleOnOpenConsignment;
            GUIGlobalEventHandler.Instance().OnOpenAstrologyMenu -= this.HandleOnOpenAstrologyMenu;
            GUIGlobalEventHandler.Instance().OnOpenDradonMenu -= this.HandleOnOpenPetMenu;
            GUIGlobalEventHandler.Instance().OnOpenAllianceMenu -= this.HandleOnOpenAllianceMenu;
            GUIGlobalEventHandler.Instance().OnOpenMayaTrainMenu -= this.HandleOnOpenMayaTrainMenu;
            GUIGlobalEventHandler.Instance().OnOpenSetting -= this.HandleOnOpenSetting;
            GUIGlobalEventHandler.Instance().OnOpenAchievementMenu -= this.HandleOnOpenAchievementMenu;
            GUIGlobalEventHandler.Instance().OnopenArtifactUI -= this.HandleOnOpenArtifactSystem;
            GUIGlobalEventHandler.Instance().OnOpenRoleTitleUI -= this.HandleOnOpenRoleTitleSystem;
            GlobalEvent.Instance().OnOpenSupplicationUI -= this.ShowSupplicationUI;
            GUIGlobalEventHandler.Instance().OnopenTransSystemUI -= ShowTransSystemUI;
            // Clearing the flag lets the next OnEnter subscribe again, hide the main UI and
            // refresh assets.
            m_bInSession = false;
            if (m_curManager != null)
                m_curManager.OnExit();

            m_curManager = null;

            //此处的销毁菜单分支是为了考虑与重新打开同一菜单冲突造成的
            MenuPlatform.Ins.CloseAndCacheMenus(false);
            // The qualify button is activated only when the player's level is 17 or more.
            GUIGlobalEvent.Instance().AcitveQualifyBtn(MyPlayerInfo.Instance().Level >= 17);

            BagManager.Instance().HandleOnCleanBagNew();

            // Equipment changes marked during the session are announced once here, and then the
            // mark resets.
            if (this.m_changedEquipMark)
            {
                GamePlayEvent.Instance().ChangedEquip();
                m_changedEquipMark = false;
            }

        }, true);
    }

    /// <summary>
    /// 这个函数只在离开贩卖界面时启用的时候才使用
    /// </summary>
    public void ClearCurManager()
    {
        // Same teardown as OnExit but run at once, without the daily-task check. It skips the
        // qualify button, the bag-new cleanup and the equipment-change event, so
        // m_changedEquipMark stays set for a later OnExit.
        GUIGlobalEventHandler.Instance().OnOpenBagMenu -= this.HandleOnOpenBagMenu;
        GUIGlobalEventHandler.Instance().OnOpenForgingMenu -= this.HandleOnOpenForgingMenu;
        GUIGlobalEventHandler.Instance().OnOpenMainMenu -= this.HandleOnOpenMainMenu;
        GUIGlobalEventHandler.Instance().OnOpenSkillMenu -= this.HandleOnOpenSkillMenu;
        GUIGlobalEventHandler.Instance().OnOpenEquipTemple -= this.HandleOnOpenEquipTemple;
        GUIGlobalEventHandler.Instance().OnOpenConsignment -= this.HandleOnOpenConsignment;
        GUIGlobalEventHandler.Instance().OnOpenAstrologyMenu -= this.HandleOnOpenAstrologyMenu;
        GUIGlobalEventHandler.Instance().OnOpenDradonMenu -= this.HandleOnOpenPetMenu;
        GUIGlobalEventHandler.Instance().OnOpenAllianceMenu -= this.HandleOnOpenAllianceMenu;
        GUIGlobalEventHandler.Instance().OnOpenMayaTrainMenu -= this.HandleOnOpenMayaTrainMenu;
        GUIGlobalEventHandler.Instance().OnOpenSetting -= this.HandleOnOpenSetting;
        GUIGlobalEventHandler.Instance().OnOpenAchievementMenu -= this.HandleOnOpenAchievementMenu;
        GlobalEvent.Instance().OnOpenSupplicationUI -= this.ShowSupplicationUI;
        GUIGlobalEventHandler.Instance().OnopenArtifactUI -= this.HandleOnOpenArtifactSystem;
        GUIGlobalEventHandler.Instance().OnOpenRoleTitleUI -= this.HandleOnOpenRoleTitleSystem;
        GUIGlobalEventHandler.Instance().OnopenTransSystemUI -= ShowTransSystemUI;
        m_bInSession = false;
        if (m_curManager != null)
            m_curManager.OnExit();

        m_curManager = null;

        //此处的销毁菜单分支是为了考虑与重新打开同一菜单冲突造成的
        MenuPlatform.Ins.CloseAndCacheMenus(false);
    }

    /// <summary>
    /// 子界面类型注册
    /// </summary>
    /// <param name="cm"></param>
    public void registerCommonManager(ICommonManager cm)
    {
        // A null manager throws instead of being listed, so resetAllCommonManager never calls
        // OnReset through null.
        if (cm == null)
        {
            throw new Exception("error ICommonManager Instance input !!!");
        }

        m_commonManagerList.Add(cm);
    }

    /// <summary>
    /// 重置所有子系统
    /// </summary>
    public void resetAllCommonManager()
    {
        // The count is read once, so a manager registered during an OnReset call is not reset in
        // this pass.
        int size = m_commonManagerList.Count;

        ICommonManager tempCm = null;

        for (int i = 0; i < size; i++)
        {
            tempCm = m_commonManagerList[i];

            tempCm.OnReset();
        }
    }

    /// <summary>
    /// Only sets the mark; the ChangedEquip event waits until OnExit's callback runs.
    /// </summary>
    public void markEquipChanged()
    {
        this.m_changedEquipMark = true;
    }

}
