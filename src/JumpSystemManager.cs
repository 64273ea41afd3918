/*
 * Routes a jump request, given by a config id, to a game screen. JumpSystem reads the jump config
 * and checks the player's level. It then either closes menus now or stores that step for later,
 * and sends the config's method name as a Unity message to this object, where it lands on one of
 * the JumpTo methods. When the config also names a menu method, the config waits until a menu-open
 * notification reports the matching menu type. After a 0.2 second wait, that method is then sent
 * to the menu's logic object.
 */
using System.Collections;
using System.Timers;
using Module.Log;
using UnityEngine;
/// <summary>
/// 跳转系统的总入口
/// </summary>
public class JumpSystemManager : ComponentSingleton<JumpSystemManager>
{
    /// <summary>
    /// Jump config waiting for its menu to open. JumpSystem sets it only when the config names a
    /// menu method, and it is cleared once the matching menu-open notification is handled.
    /// </summary>
    JumpSystemConfig mCurJumpSystemConfig = null;

    /// <summary>
    /// Subscribes to menu-open notifications so a pending jump can call into the menu once it
    /// exists, and to the jumps the play guide asks for.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        GUIGlobalEventHandler.Instance().OnRevieceOpenMenuEnum += this.HandleOnRevieceOpenMenuEnum;
        GlobalEvent.Instance().OnJumpSystem += this.JumpSystem;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();    
        // Removes the same two handlers that Init added, so the global event sources stop calling
        // into a destroyed manager.
        GUIGlobalEventHandler.Instance().OnRevieceOpenMenuEnum -= this.HandleOnRevieceOpenMenuEnum;
        GlobalEvent.Instance().OnJumpSystem -= this.JumpSystem;
    }

    /// <summary>
    /// Deferred menu-closing step for jumps whose config needs a server callback. Every JumpSystem
    /// call replaces it, setting null when no callback is needed, and HandleOnServerCallbackEvent
    /// runs it.
    /// </summary>
    System.Action OnServerCallbackEvent;

    public void JumpSystem(int jumpConfigId,System.Action closememuaction)
    {
        // An unknown id, or an mLevelLimit above the player's level, is logged as an error and
        // ends the jump before any menu is closed or method called; mLevelLimit 30 with player
        // level 25 stops here.
        var cfg = TSingleton<JumpSystemConfigMgr>.Instance().GetJumpSystemCfg(jumpConfigId);
        if(cfg == null)
        {
            Logger.LogError("没找到对应的跳转表ID ： " + jumpConfigId);
            return ;
        }

        if(cfg.mLevelLimit>MyPlayerInfo.Instance().Level)
        {
            Logger.LogError("请检查PlayGuide表的按钮等级限制 ：跳转id 为" + cfg.mId);
            return;
        }

        // Without a server callback, menus close at once: all of them when mNeedCloseAll is set,
        // otherwise only through the caller's close action, which may be null.
        if(!cfg.mNeedServerCallback)
        {
            if(cfg.mNeedCloseAll)
            {
                MenuPlatform.Ins.CloseAllMenu();
            }
            else
            {
                if(closememuaction != null)
                {
                    closememuaction();
                }
            }
            this.OnServerCallbackEvent = null;
        }
        else
        {
            // With a server callback, the same closing choice is wrapped in a closure over cfg and
            // the close action, and it runs only when HandleOnServerCallbackEvent fires.
            this.OnServerCallbackEvent = ()=>{    if(cfg.mNeedCloseAll)
            {
                MenuPlatform.Ins.CloseAllMenu();
            }
            else
            {
                if(closememuaction != null)
                {
                    closememuaction();
                }
            } };
        }

        // The config is stored before the call below, so a menu opened during that call can
        // already be matched by HandleOnRevieceOpenMenuEnum.
        if(!string.IsNullOrEmpty(cfg.mCallMenuMethod))
        {
            mCurJumpSystemConfig = cfg;
        }

        // An empty method name means the jump only closes menus and possibly waits for a menu.
        if(!string.IsNullOrEmpty(cfg.mCallMethod))
        {
            Call(cfg.mCallMethod);
        }
    }

    public void Call(string method)
    {
        Logger.Log("jump system call method :" + method);
        // SendMessage invokes a method of this name on every MonoBehaviour on this GameObject,
        // private ones included, which is how the private JumpTo methods are reached; with
        // DontRequireReceiver an unknown name does nothing.
        this.gameObject.SendMessage(method, SendMessageOptions.DontRequireReceiver);
    }

    IEnumerator CallIMenuFunction(GUIMenuConfig.E_UINameType menuType , string functionName)
    {
        yield return new WaitForSeconds(.2f);//等待菜单创建
        // A missing menu logic is logged as an error, and a missing logic object only as a plain
        // log line. Otherwise functionName is sent to that object with the IMenu itself as the
        // message argument.
        IMenu uiCtrl = MenuPlatform.Ins.GetMenuLogic(menuType);
        if (uiCtrl != null)
        {
            Logger.Log("CallIMenuFunction : " + menuType + "   funcitonName : " + functionName);
            GameObject uiobj = uiCtrl.GetLogicCtrObj();
            if(uiobj == null)
            {
                Logger.Log("can not find winobj : " + menuType);
            }
            else
            { uiobj.SendMessage(functionName, uiCtrl, SendMessageOptions.DontRequireReceiver); }
        }
        else
        {
            Logger.LogError("没有找到界面 ：" + menuType);
        }
    }


    void HandleOnRevieceOpenMenuEnum(GUIMenuConfig.E_UINameType menuType )
    {
        // Only a notification whose menu type equals the pending config's mMenuType consumes it;
        // other menus leave it waiting.
        if(mCurJumpSystemConfig!=null)
        {
            if(menuType == (GUIMenuConfig.E_UINameType)(mCurJumpSystemConfig.mMenuType))
            {
                if(!string.IsNullOrEmpty(mCurJumpSystemConfig.mCallMenuMethod))
                {
                    // The coroutine is hosted by GameDirector rather than this component. The
                    // pending config is cleared right after starting it, so each jump triggers its
                    // menu method at most once.
                    GameDirector.Instance().StartCoroutine(CallIMenuFunction(menuType ,mCurJumpSystemConfig.mCallMenuMethod));
                }
                mCurJumpSystemConfig = null;
            }
        }
    }

    void HandleOnServerCallbackEvent()
    {
        // Runs the deferred close step stored by JumpSystem, if there is one; the step is not
        // cleared after running.
        if (OnServerCallbackEvent != null) 
        {
            OnServerCallbackEvent();
        }        
    }

    /// <summary>
    /// 跳转到冲塔 
    /// </summary>
     void JumpToTower()
    {
        GUIGlobalEventHandler.Instance().OpenTowerMenu();
    }

    /// <summary>
    /// 跳转到组队
    /// </summary>
     void JumpToTeamMatch()
    {
        // The deferred close step is handed to WorldMapManager as OnBeforeShowUIAction. This is
        // the only place in this class that leads to HandleOnServerCallbackEvent.
        WorldMapManager.Instance().OnBeforeShowUIAction = () =>
        {
            HandleOnServerCallbackEvent();
        };
        WorldMapManager.Instance().OpenCopyTeamMatchMenu(true);
    }

    /// <summary>
    /// 跳转到水晶圣地 
    /// </summary>
     void JumpToCrystalLand()
    {
        // Nothing happens when no handler is assigned to OpenCrystalLandUI.
        if(GlobalEvent.Instance().OpenCrystalLandUI != null)
        {
            GlobalEvent.Instance().OpenCrystalLandUI();
        }
    }

   
    /// <summary>
    /// 跳转到竞技
    /// </summary>
     void JumpToQualifying()
    {
        GUIGlobalEventHandler.Instance().OpenQualifyingMenu();
    }

    /// <summary>
    /// 跳转到深渊
    /// </summary>
     void JumpToAbyss()
    {
        GUIGlobalEventHandler.Instance().OpenAbyssMenu();
    }

    /// <summary>
    /// 跳转到血色要塞
    /// </summary>
     void JumpToBloodCastle()
    {
        GUIGlobalEventHandler.Instance().OpenBloodCastle();
    }

    /// <summary>
    /// 跳转到恶魔广场 
    /// </summary>
     void JumpToDevilSquare()
    {
        GUIGlobalEventHandler.Instance().SetDevilSquareOpen();
    }

    /// <summary>
    /// 跳转到圣魂遗地 
    /// </summary>
     void JumpToSacredRuins()
    {
        ComponentSingleton<SacredRuinsUI>.Ins.ShowWithEnableBtn(true);
    }
    
    /// <summary>
    /// 跳转到押镖界面
    /// </summary>
     void JumpToEscortDartCar()
    {
        GlobalEvent.Instance().OpenEscortDartCarUI(true);
    }

    /// <summary>
    /// 跳转到世界BOss
    /// </summary>
     void JumpToWorldBoss()
    {
        GUIGlobalEventHandler.Instance().OpenWorldBossMenu();
    }

    /// <summary>
    /// 跳转到竞技场界面
    /// </summary>
     void JumpToPVPArena()
    {
        GUIGlobalEventHandler.Instance().OpenPVPArenaMenu();
    }

    /// <summary>
    /// 跳转到金币商店
    /// </summary>
     void JumpToGoldStore()
    {
        GoldStoreManager.Instance().OnEnter();
    }

    /// <summary>
    /// 跳转到抽卡
    /// </summary>
     void JumpToLotteryBox()
    {
        GlobalEvent.Instance().OpenLotteryBoxUI();
    }

    /// <summary>
    /// 跳转到蓝水晶商店 
    /// </summary>
     void JumpToBlueCrystalShop()
    {
        // Each shop jump first calls OpenAndRefreshMainUI(false), then selects its mall type with
        // sub-type All.
        GUIHelper.OpenAndRefreshMainUI(false);
        ItemMallManager.Instance().SetStoreType(E_ItemMallType.BlueCrystal,E_StoreSubType.All);
    }

    /// <summary>
    /// 跳转到红水晶商店 
    /// </summary>
     void JumpToRedCrystalShop()
    {
        GUIHelper.OpenAndRefreshMainUI(false);
        ItemMallManager.Instance().SetStoreType(E_ItemMallType.RedCrystal,E_StoreSubType.All);
    }

    /// <summary>
    /// 跳转到荣誉勋章商店 
    /// </summary>
     void JumpToMedalShop()
    {
        GUIHelper.OpenAndRefreshMainUI(false);
        ItemMallManager.Instance().SetStoreType(E_ItemMallType.Medal,E_StoreSubType.All);
    }

    /// <summary>
    /// 跳转到荣誉商店 
    /// </summary>
     void JumpToHonorShop()
    {
        GUIHelper.OpenAndRefreshMainUI(false);
        ItemMallManager.Instance().SetStoreType(E_ItemMallType.Honor,E_StoreSubType.All);
    }

    /// <summary>
    /// 跳转到圣物商店 
    /// </summary>
     void JumpToHolyShop()
    {
        GUIHelper.OpenAndRefreshMainUI(false);
        ItemMallManager.Instance().SetStoreType(E_ItemMallType.SacredSeal,E_StoreSubType.All);
    }
    
    /// <summary>
    /// 跳转到VIP 
    /// </summary>
     void JumpToVip()
    {
        VipManager.Instance().OnEnter();
    }

    /// <summary>
    /// 跳转到日常任务 
    /// </summary>
     void JumpToDailyTask()
    {
        GUIGlobalEventHandler.Instance().OpenDailyTaskMenu();
    }

    /// <summary>
    /// 跳转到工会祝福 
    /// </summary>
     void JumpToUnionBless()
    {
        // The union menu is opened before a fixed index is passed to ClickUnionMenu; the donate
        // and shop jumps below follow the same order with other indexes.
        Helper.QuickOpenMenu(E_COMMON_UI.UNION);
        GUIGlobalEvent.Instance().ClickUnionMenu(4);
    }

    /// <summary>
    /// 跳转到工会商店 
    /// </summary>
     void JumpToUnionShop()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.UNION);
        GUIGlobalEvent.Instance().ClickUnionMenu(5);
    }

    /// <summary>
    /// 跳转到工会捐献
    /// </summary>
     void JumpToUnionDonate()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.UNION);
        GUIGlobalEvent.Instance().ClickUnionMenu(1);
    }

    /// <summary>
    /// 跳转到点金手 
    /// </summary>
     void JumpToGoldenHand()
    {
        GoldenHandManager.Instance.OnEnter();
    }

    /// <summary>
    /// 跳转到购买体力 
    /// </summary>
     void JumpToActionPoint()
    {
        GUIGlobalEventHandler.Instance().AddActionPoint();
    }

    /// <summary>
    /// 跳转到成就 
    /// </summary>
     void JumpToAchievement()
    {
        AchievementManager.Instance().OnEnter();
    }

    /// <summary>
    /// 跳转到蓝水晶兑换 
    /// </summary>
     void JumpToBlueToRedCrystal()
    {
        CrystalConvertManager.Instance().OnEnter();
    }

    /// <summary>
    /// 跳转到技能 
    /// </summary>
     void JumpToSkill()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.SKILL);
    }

    /// <summary>
    /// 跳转到宠物
    /// </summary>
     void JumpToPet()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.PET);
    }

    /// <summary>
    /// 跳转到背包
    /// </summary>
     void JumpToBag()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.BAG);
    }

    /// <summary>
    /// 跳转到日常副本 
    /// </summary>
     void JumpToRoutineTask()
    {
        GUIGlobalEventHandler.Instance().openRoutineTasksUI();
    }

    /// <summary>
    /// 跳转到活动 
    /// </summary>
     void JumpToOpenActivity()
    {
        OpenActivityManager.Instance().OnEnter();
        ComponentSingleton<UILoadingUI>.Ins.SetEndTime(5f);
    }

    /// <summary>
    /// 跳转到装备神殿 
    /// </summary>
     void JumpToEquipTemple()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.TEMPLE);
    }

    /// <summary>
    /// 跳转到强化 
    /// </summary>
     void JumpToStrength()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
    }

    /// <summary>
    /// 跳转到占星 
    /// </summary>
     void JumpToAstrology()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.ASTROLOGY);
    }

    /// <summary>
    /// 跳转到玛雅 
    /// </summary>
     void JumpToMaya()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.MAYA);
    }

    /// <summary>
    /// 跳转到祈祷 
    /// </summary>
     void JumpToSupplication()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.SUPPLICATION);
    }

    /// <summary>
    /// Like the other jump methods, this has no direct caller in this class and is reached by name
    /// through Call, so renaming it breaks any config that names it.
    /// </summary>
    void JumpToVariant()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.Variant); 
    }

    void JumpToRoleTitle()
    {
        Helper.QuickOpenMenu(E_COMMON_UI.ROLETITLE); 
    }

    /// <summary>
    ///直接打开主城
    /// </summary>
     void JumpToMainCity()
    {
        // OpenAndRefreshMainUI is called only while MainUI is already shown and active; otherwise
        // this jump does nothing.
        if (ComponentSingleton<MainUI>.Ins.IsShowAndActive())
        {      
        GUIHelper.OpenAndRefreshMainUI(false);
        }
    }
}
