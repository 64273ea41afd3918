using UnityEngine;

/// <summary>
/// The UI's helpers. A partial class: each area adds the members its files call in GUIHelper.Area.cs.
/// </summary>
public static partial class GUIHelper
{
    /// <summary>
    /// Where the menus' views are, each under its menu type's name.
    /// </summary>
    private const string MENU_PREFAB_PATH = "GUIPrefabs/Menus/";

    public static GameObject LoadMenuPrefab(string name)
    {
        return Resources.Load(MENU_PREFAB_PATH + name) as GameObject;
    }

    /// <summary>
    /// Shows or hides the object; a null one is left alone.
    /// </summary>
    public static void ShowActive(Transform trans, bool show)
    {
        if (trans != null && trans.gameObject.activeSelf != show)
        {
            trans.gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// Gives a window that keeps its own place (a message box, a popup) a fixed panel depth: its main
    /// panel takes the depth, and the window's other panels keep their order above or below it.
    /// </summary>
    public static void SetSepicelDepth(Transform winTrans, UIPanel panel, int depth)
    {
        if (winTrans == null || panel == null)
        {
            return;
        }
        int offset = depth - panel.depth;
        foreach (UIPanel p in winTrans.GetComponentsInChildren<UIPanel>(true))
        {
            p.depth += offset;
        }
    }

    /// <summary>
    /// Makes the panel's render queue start where its kind of window does, so the window draws over
    /// the kinds below it.
    /// </summary>
    public static void SetRenderQueue(UIPanel panel, GUIMenuConfig.E_RenderQueueStartAt startAt)
    {
        if (panel == null)
        {
            return;
        }
        panel.renderQueue = UIPanel.RenderQueue.StartAt;
        panel.startingRenderQueue = (int)startAt;
    }
}
