using System;
using UnityEngine;

/// <summary>
/// Shows an item's tip while the player holds a finger on the item's icon: on press a tip (its name
/// and level, its description) is made under the tip root, on release it goes away.
/// </summary>
public class PressShowItemInfo : MonoBehaviour
{
    /// <summary>
    /// Where the item shown comes from.
    /// </summary>
    public enum ENUM_TYPE
    {
        BAG,
    }

    /// <summary>
    /// The item the tip tells of (null: no tip).
    /// </summary>
    public ItemConfig item;
    public Transform m_showRoot;
    public Action<PressShowItemInfo> OnPressMeEvent;
    public Action onPressEvent;

    private UIItem m_uiItem;
    private int m_depth;
    private GameObject m_tip;

    public Transform MTrans
    {
        get { return transform; }
    }

    /// <summary>
    /// Makes the icon object show the item's tip under showRoot, in a panel of the given depth.
    /// </summary>
    public static PressShowItemInfo Get(GameObject go, Transform showRoot, ItemConfig cfg, Collider col, int depth = 0)
    {
        PressShowItemInfo info = go.GetComponent<PressShowItemInfo>();
        if (info == null)
        {
            info = go.AddComponent<PressShowItemInfo>();
        }
        info.item = cfg;
        info.m_uiItem = null;
        info.m_showRoot = showRoot;
        info.m_depth = depth;
        return info;
    }

    /// <summary>
    /// The same for an item of the bag, whose tip also tells its strengthen level.
    /// </summary>
    public static PressShowItemInfo Get(GameObject go, Transform showRoot, UIItem uiItem, Collider col, int depth = 0)
    {
        PressShowItemInfo info = Get(go, showRoot, uiItem != null ? uiItem.Cfg : null, col, depth);
        info.m_uiItem = uiItem;
        return info;
    }

    void OnPress(bool isPressed)
    {
        HideTip();
        if (!isPressed || item == null || m_showRoot == null)
        {
            return;
        }
        if (OnPressMeEvent != null)
        {
            OnPressMeEvent(this);
        }
        if (onPressEvent != null)
        {
            onPressEvent();
        }
        ShowTip();
    }

    void OnDisable()
    {
        HideTip();
    }

    private void ShowTip()
    {
        m_tip = NGUITools.AddChild(m_showRoot.gameObject);
        m_tip.name = "ItemTip";
        m_tip.AddComponent<UIPanel>().depth = m_depth;
        string title = GUIHelper.GetItemName(item);
        if (m_uiItem != null && m_uiItem.Cfg == item)
        {
            title += " " + m_uiItem.GetLevelString();
        }
        AddLabel("Name", title);
        AddLabel("Intro", item.intro);
    }

    private void AddLabel(string name, string text)
    {
        GameObject go = NGUITools.AddChild(m_tip);
        go.name = name;
        go.AddComponent<UILabel>().text = text;
    }

    private void HideTip()
    {
        if (m_tip != null)
        {
            Destroy(m_tip);
            m_tip = null;
        }
    }
}
