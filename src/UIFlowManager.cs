/*
 * Tracks a stack of opened UI names so the back key can return to the previous one. Push ignores a
 * repeat of the top entry and empties the stack for the main or unknown menu. Pop removes the top
 * only when it matches, and otherwise empties everything. ToPreviousUI pops entries until one is
 * showing, passes it and the next entry to AndroidBackMenuManager, and empties the stack if that
 * call fails.
 */
using System.Collections;
using System.Collections.Generic;
using static GUIMenuConfig;

/// <summary>
/// UI 层次管理 负责后退键返回上一层UI
/// </summary>
public class UIFlowManager
{
    /// <summary>
    /// Created on first Push. Until then it is null, which Pop, Clear and ToPreviousUI treat as
    /// empty.
    /// </summary>
    static Stack<E_UINameType> _uiQueue = null;

    /// <summary>
    /// push ui 队列
    /// </summary>
    public static void Push(E_UINameType manager)
    {
        if (_uiQueue == null)
        {
            _uiQueue = new Stack<E_UINameType>();
        }
        if (_uiQueue.Count > 0)
        {
            E_UINameType pop = _uiQueue.Peek();
            if (manager == pop) return;
        }

        if (manager == E_UINameType.MenuMainUI || manager == E_UINameType.Unknow)
        {
            Clear();
        }
        else
        {
            _uiQueue.Push(manager);
        }
    }

    /// <summary>
    /// pop 队列
    /// </summary>
    public static void Pop(E_UINameType manager)
    {
        if (_uiQueue == null || _uiQueue.Count == 0) return;
        E_UINameType pop = _uiQueue.Peek();
        if (manager == pop)
        {
            _uiQueue.Pop();
        }
        else
        {
            Clear();
        }
    }

    /// <summary>
    /// 清理队列
    /// </summary>
    public static void Clear()
    {
        if (_uiQueue == null) return;
        Logger.Log("UIFLow Clear!");
        _uiQueue.Clear();
    }

    /// <summary>
    /// 返回到上个菜单
    /// </summary>
    /// <returns></returns>
    public static bool ToPreviousUI()
    {
        if (_uiQueue == null || _uiQueue.Count == 0) return false;
        E_UINameType curMenu = GetcurUI();
        E_UINameType previousMenu = GetVailPreUI(curMenu);

        bool success = AndroidBackMenuManager.Instance().HandleBackMenu(curMenu, previousMenu);

        //thinking don't goback maybe system shengji,boss kaiqi
        if (!success)
        {
            Clear();
            return false;
        }
        return true;
    }

    /// <summary>
    /// Pops recursively past entries that are not showing, and returns Unknow with the stack empty
    /// when none is showing. For the stack A (top), B, C with A hidden and B shown, it removes A
    /// and B and returns B.
    /// </summary>
    static E_UINameType GetcurUI()
    {
        E_UINameType cur = E_UINameType.Unknow;
        if (_uiQueue.Count > 0)
        {
            cur = _uiQueue.Pop();
            if (AndroidBackMenuManager.Instance().IsTargetMenuIsShow(cur))
            {
                return cur;
            }
            else
            {
                return GetcurUI();
            }
        }
        return cur;
    }

    /// <summary>
    /// Only peeks, so the previous menu stays on the stack as the new top after going back.
    /// </summary>
    static E_UINameType GetVailPreUI(E_UINameType curMenu)
    {
        E_UINameType pre = E_UINameType.Unknow;
        if (_uiQueue.Count > 0)
        {
            pre = _uiQueue.Peek();
        }
        return pre;
    }
}
