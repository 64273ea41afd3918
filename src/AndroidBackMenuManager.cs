/*
 * Tracks which back-configured menus are open and answers the Android back action by sending
 * routines by name to their control objects. OpenMenuNotify records a control object and pushes
 * its menu onto UIFlowManager, and CloseMenuNotify pops it. HandleBackMenu sends the current
 * menu's close routine, then may open a target menu. The backing flag links these steps: it is set
 * before a routine is sent, and the next CloseMenuNotify clears it instead of popping. A menu can
 * only be closed this way after OpenMenuNotify has recorded it.
 */
using System.Collections.Generic;

using UnityEngine;

public class AndroidBackMenuManager
{

    /// <summary>
    /// Created on the first call to Instance and returned by every later call.
    /// </summary>
    private static AndroidBackMenuManager m_instance;

    /// <summary>
    /// Maps each recorded menu to the object that receives its routines; announcing the same menu
    /// again replaces the earlier object.
    /// </summary>
    private Dictionary<GUIMenuConfig.E_UINameType, GameObject> m_uiCtrlObjtDict = new Dictionary<GUIMenuConfig.E_UINameType, GameObject>();
    /// <summary>
    /// Set while the close notice of a sent close routine is expected; the next CloseMenuNotify clears it instead of popping, so
    /// the close caused by the back button itself is not popped a second time.
    /// </summary>
    private bool backing;

    public AndroidBackMenuManager()
    {
        
    }

    public static AndroidBackMenuManager Instance()
    {
        if (null == m_instance)
        {
            m_instance = new AndroidBackMenuManager();
        }

        return m_instance;
    }


    /// <summary>
    /// Returns false when the back action fails: an unknown or unconfigured current menu, an empty
    /// closeFunction, an unrecorded control object, or an unconfigured target. It returns true once
    /// the close is sent and any target step is finished or skipped.
    /// </summary>
    public bool HandleBackMenu(GUIMenuConfig.E_UINameType curMenu, GUIMenuConfig.E_UINameType targetMenu)
    {
        Logger.Log("HandleBackMenu : curMenu  " + curMenu + "   targetMenu :  " + targetMenu);

        if (curMenu == GUIMenuConfig.E_UINameType.Unknow)
        {
            return false;
        }


        AndroidBackMenuConfig curMenuConfig = TSingleton<AndroidBackMenuConfigManager>.Instance(true, false). GetMenuCfg((int)curMenu);
        // 处理配置
        if (curMenuConfig != null)
        {
            if (string.IsNullOrEmpty(curMenuConfig.closeFunction))
            {
                Logger.LogError("界面配置出错 backFunction is null ： " + curMenuConfig.menuType);
                return false;
            }

            // 调用函 
            if (!CallIMenuFunction(curMenu, curMenuConfig.closeFunction))
            {
                return false;
            }

            //调用关闭函数后  target仍然在显示,则表示 target是在当前menu上打开的
            if (IsTargetMenuIsShow(curMenu))
            {
                 backing = false;
                 UIFlowManager.Push(curMenu);
                 return true;
            }

            // 关闭静止改变主菜单的时间处理！！！
            if (targetMenu == GUIMenuConfig.E_UINameType.Unknow)
            {
                return true;
            }

            // 查找配置中是否有对应目标特定的界面！！！
            AndroidBackMenuConfig targetMenuConfig = TSingleton<AndroidBackMenuConfigManager>.Instance(true, false).GetMenuCfg((int)targetMenu);
            if (targetMenuConfig == null)
            {
                Logger.LogError("打开的目标界面不属于Back 配置表的界面 请检查： " + targetMenu);
                return false;
            }

            if (IsTargetMenuIsShow(targetMenu))
            {
                return true;
            }

            // The main menu opens through GUIHelper, not a sent routine, but it still needs a back
            // config entry to reach this point.
            if (targetMenu == GUIMenuConfig.E_UINameType.MenuMainUI)
            {
                GUIHelper.OpenAndRefreshMainUI(false);
                return true;
            }

            // 直接快捷打开界面
            if (string.IsNullOrEmpty(targetMenuConfig.openFunction))
            {
                return true;
            }

            // Sending the open routine sets backing; restoring the earlier value stops that send
            // from swallowing the next close notice.
            bool wasBacking = backing;
            // openUICtrlMenuType, not targetMenu, selects the object that receives the open
            // routine.
            if (!CallIMenuFunction((GUIMenuConfig.E_UINameType)targetMenuConfig.openUICtrlMenuType, targetMenuConfig.openFunction))
            {
                return false;
            }
            backing = wasBacking;

            return true;

        }
        Logger.LogError("当前界面不属于Back 配置表的界面 请检查： " + curMenu);
        return false;
    }


    /// <summary>
    /// Only configured back menus and the main menu are recorded and pushed; a null object is
    /// ignored, so null is never stored.
    /// </summary>
    public void OpenMenuNotify(GUIMenuConfig.E_UINameType openMenu, GameObject uiCtrlObj)
    {

        if (null == uiCtrlObj)
        {
            return;
        }

        if (TSingleton<AndroidBackMenuConfigManager>.Instance(true, false).IsAndroidBackMenu((int)openMenu) || openMenu == GUIMenuConfig.E_UINameType.MenuMainUI)
        {
            m_uiCtrlObjtDict[openMenu] = uiCtrlObj;
            Logger.Log("OpenMenuNotify :  " + openMenu);
            UIFlowManager.Push(openMenu);
        }
    }

    /// <summary>
    /// Each notice uses up at most one pending flag; with the flag clear, the same filter as
    /// OpenMenuNotify decides whether to pop.
    /// </summary>
    public void CloseMenuNotify(GUIMenuConfig.E_UINameType closeMenu)
    {
        if (backing)
        {
            backing = false;
        }
        else
        {
            if (TSingleton<AndroidBackMenuConfigManager>.Instance(true, false).IsAndroidBackMenu((int)closeMenu) || closeMenu == GUIMenuConfig.E_UINameType.MenuMainUI)
            {
                Logger.Log("CloseMenuNotify :  " + closeMenu);
                UIFlowManager.Pop(closeMenu);
            }
        }


    }


    public void ClearAllMenuFlow()
    {
        UIFlowManager.Clear();
    }

    



    /// <summary>
    /// The flag is set before the synchronous SendMessage, so a close notice raised during the send
    /// is already swallowed. DontRequireReceiver means a missing method raises no error, so true
    /// only means the object was found.
    /// </summary>
    private bool CallIMenuFunction(GUIMenuConfig.E_UINameType menuType, string functionName)
    {
        GameObject uiCtrlObj = GetUICtrlObj(menuType);

        if (uiCtrlObj != null)
        {
            Logger.Log("CallIMenuFunction : " + menuType + "   funcitonName : " + functionName);
            backing = true;
            uiCtrlObj.SendMessage(functionName, uiCtrlObj, SendMessageOptions.DontRequireReceiver);
            return true;
        }

        Logger.LogError("没有找到界面 ：" + menuType); 
        return false;
    }

    private GameObject GetUICtrlObj(GUIMenuConfig.E_UINameType menuType)
    {
        GameObject uiObj;
        if (m_uiCtrlObjtDict.TryGetValue(menuType, out uiObj))
        {
            return uiObj;
        }

        return null;
    }

    /// <summary>
    /// Returns false when MenuPlatform has no menu logic for the type, so an unregistered menu
    /// counts as hidden.
    /// </summary>
    public bool IsTargetMenuIsShow(GUIMenuConfig.E_UINameType menuType)
    {
        IMenu menu = MenuPlatform.Ins.GetMenuLogic(menuType);
        if (menu != null)
        {
            Logger.Log("IsTargetMenuIsShow: " + menu.IsShowAndActive());
            return menu.IsShowAndActive();
        }
        Logger.Log("IsTargetMenuIsShow  imenu is null! : " + false);
        return false;
    }


    

    
   

}
