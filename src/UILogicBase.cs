using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of a screen's logic. The logic lives on its control object (ComponentSingleton); Show loads the
/// screen's view by its menu type through MenuPlatform (under the GUI root, as uiCtrlObj), registers
/// the screen with MenuPlatform's window stack (so InitMenuProc may still set its own depths), ties each
/// button named X to the screen's XOnClick, runs InitMenuProc and tells the back key and those who wait
/// for the menu to open (GUIGlobalEventHandler.RevieceOpenMenuEnum). Hide() only hides
/// the view (Show brings it back and runs OnShowActive); Hide(true) destroys it, ends the screen's
/// coroutines (its animations), runs DestroyMenuProc and unregisters the screen.
/// </summary>
public abstract class UILogicBase<T> : MonoBehaviour, IMenu where T : UILogicBase<T>
{
    /// <summary>
    /// The screen's view while it is loaded.
    /// </summary>
    protected GameObject uiCtrlObj;

    /// <summary>
    /// The buttons the guide can lock and hand back, by name (filled by InitGuideButtons).
    /// </summary>
    protected Dictionary<string, Transform> m_guideButtons;

    public static T Ins
    {
        get { return ComponentSingleton<T>.Ins; }
    }

    protected abstract GUIMenuConfig.E_UINameType MyMenuType { get; }

    /// <summary>
    /// Whether the screen blocks the ones below it (MenuPlatform's modal stack).
    /// </summary>
    protected virtual bool NeedModal
    {
        get { return true; }
    }

    /// <summary>
    /// Whether the screen goes on MenuPlatform's stack of windows (false for boxes and overlays).
    /// </summary>
    protected virtual bool NeedInUIList
    {
        get { return true; }
    }

    /// <summary>
    /// Whether the game's scene camera is off while the screen shows.
    /// </summary>
    protected virtual bool GameCameraMark
    {
        get { return false; }
    }

    /// <summary>
    /// The screen that this one closes when it opens.
    /// </summary>
    protected virtual GUIMenuConfig.E_UINameType ConflictMenuType
    {
        get { return GUIMenuConfig.E_UINameType.Unknow; }
    }

    /// <summary>
    /// What the gamepad drives while the screen shows.
    /// </summary>
    protected virtual E_Gamepad_Type gamepadType
    {
        get { return E_Gamepad_Type.City; }
    }

    protected bool IsUIAnimOpen
    {
        get { return MyPlayerInfo.Instance().GetUIAnimationIsOpen(); }
    }

    /// <summary>
    /// The screen is showing: its view is loaded and not hidden by Hide().
    /// </summary>
    public bool IsShow
    {
        get { return uiCtrlObj != null && uiCtrlObj.activeSelf; }
    }

    public bool IsActive
    {
        get { return IsShow; }
    }

    public bool IsShowAndActive()
    {
        return IsShow && IsActive;
    }

    public GameObject GetWinObj()
    {
        return uiCtrlObj;
    }

    public GameObject GetLogicCtrObj()
    {
        return gameObject;
    }

    public string GetComponentName()
    {
        return GetType().Name;
    }

    public string GetWinObjName()
    {
        return MyMenuType.ToString();
    }

    protected virtual void InitMenuProc()
    {
    }

    protected virtual void DestroyMenuProc()
    {
    }

    /// <summary>
    /// Runs when a hidden view shows again.
    /// </summary>
    protected virtual void OnShowActive()
    {
    }

    public void Show()
    {
        if (IsShowAndActive())
        {
            return;
        }
        if (uiCtrlObj == null)
        {
            uiCtrlObj = MenuPlatform.Ins.LoadMenu(MyMenuType.ToString());
            if (uiCtrlObj == null)
            {
                return;
            }
            if (ConflictMenuType != GUIMenuConfig.E_UINameType.Unknow)
            {
                MenuPlatform.Ins.CloseMenu(ConflictMenuType);
            }
            MenuPlatform.Ins.RegistModalScreen(gameObject, NeedModal, NeedInUIList);
            MenuPlatform.Ins.AddLogicDic(MyMenuType.ToString(), gameObject);
            GUIHelper.BindMenuButtons(uiCtrlObj, gameObject);
            InitMenuProc();
            InitGuideButtons();
        }
        else
        {
            uiCtrlObj.SetActive(true);
            OnShowActive();
        }
        if (GameCameraMark)
        {
            MenuPlatform.GameCameraMarkCount++;
            MenuPlatform.Ins.CheckCameraMark();
        }
        AndroidBackMenuManager.Instance().OpenMenuNotify(MyMenuType, gameObject);
        GUIGlobalEventHandler.Instance().RevieceOpenMenuEnum(MyMenuType);
    }

    public void Hide()
    {
        Hide(false);
    }

    public void Hide(bool destroy)
    {
        if (uiCtrlObj == null)
        {
            return;
        }
        if (uiCtrlObj.activeSelf)
        {
            if (GameCameraMark)
            {
                MenuPlatform.GameCameraMarkCount--;
                MenuPlatform.Ins.CheckCameraMark();
            }
            AndroidBackMenuManager.Instance().CloseMenuNotify(MyMenuType);
            // The guide's step on this screen leaves with it; the guide shows it again when the screen is back.
            if (ComponentSingleton<NewbieUI>.Ins.CurMenuType == MyMenuType)
            {
                ComponentSingleton<NewbieUI>.Ins.Hide();
            }
        }
        if (!destroy)
        {
            uiCtrlObj.SetActive(false);
            return;
        }
        StopAllCoroutines();
        DestroyMenuProc();
        MenuPlatform.Ins.UnRegistModal(gameObject, NeedModal, NeedInUIList);
        MenuPlatform.Ins.RemoveLogicDic(MyMenuType.ToString());
        MenuPlatform.Ins.UnloadWindow(MyMenuType.ToString());
        uiCtrlObj = null;
    }

    protected virtual void InitGuideButtons()
    {
    }

    /// <summary>
    /// Locks (active false) or frees the named guide buttons: a locked button takes no clicks.
    /// </summary>
    public virtual void ActiveGuideButtons(string[] names, bool active)
    {
        if (names == null || m_guideButtons == null)
        {
            return;
        }
        foreach (string name in names)
        {
            Transform trans;
            if (m_guideButtons.TryGetValue(name, out trans) && trans != null)
            {
                foreach (Collider col in trans.GetComponentsInChildren<Collider>(true))
                {
                    col.enabled = active;
                }
            }
        }
    }

    /// <summary>
    /// Shows (free to click) or hides the named guide button, then runs ac.
    /// </summary>
    public virtual void ShowGuideButton(string name, bool show, EShowButtonType showType, Action ac)
    {
        Transform trans;
        if (m_guideButtons != null && m_guideButtons.TryGetValue(name, out trans) && trans != null)
        {
            GUIHelper.ShowActive(trans, show);
            if (show)
            {
                ActiveGuideButtons(new string[] { name }, true);
            }
        }
        if (ac != null)
        {
            ac();
        }
    }
}
