using UnityEngine;

/// <summary>
/// An item as the UI shows it: its config, count, level and place. Equipment strengthened to
/// LINE_VFX_LEVEL or more shows the line effect over its icon.
/// </summary>
public class SimpleUIItem : DragItemBase
{
    /// <summary>
    /// Where an item shown in a tip comes from.
    /// </summary>
    public enum ItemSourceType
    {
        Normal,
        UnionMonarAward,
    }

    private const int LINE_VFX_LEVEL = 7;
    private const string LINE_VFX_NAME = "LineVFX";

    public ItemConfig Cfg
    {
        get;
        set;
    }

    public int Count
    {
        get;
        set;
    }

    /// <summary>
    /// The place in the bag or equipment (-1: none).
    /// </summary>
    public int Index
    {
        get;
        set;
    }

    /// <summary>
    /// The strengthen level.
    /// </summary>
    public int Level
    {
        get;
        set;
    }

    public eEquipSlot EquipSlot
    {
        get;
        set;
    }

    /// <summary>
    /// The config id as text, for logs.
    /// </summary>
    public string SampleId
    {
        get { return Cfg != null ? Cfg.id.ToString() : string.Empty; }
    }

    public override UIAtlas IconAtlas
    {
        get { return Cfg != null ? UIAtlasManager.Ins.GetAtlas(Cfg.icon_atlas) : null; }
    }

    public override string IconName
    {
        get { return Cfg != null ? Cfg.icon : string.Empty; }
    }

    public string GetItemName()
    {
        return Cfg != null ? GUIHelper.GetItemName(Cfg) : string.Empty;
    }

    /// <summary>
    /// "+N", or nothing at level 0.
    /// </summary>
    public string GetLevelString()
    {
        return Level > 0 ? "+" + Level : string.Empty;
    }

    public bool HasLineVFX
    {
        get { return Cfg != null && GUIHelper.IsEquip(Cfg) && Level >= LINE_VFX_LEVEL; }
    }

    /// <summary>
    /// Makes the line effect under the parent, drawn above (or below) the parent's widgets.
    /// </summary>
    public GameObject GetLineVFXGo(Transform parent, bool above, bool playAnim)
    {
        int depth = 0;
        foreach (UIWidget w in parent.GetComponentsInChildren<UIWidget>(true))
        {
            depth = above ? Mathf.Max(depth, w.depth + 1) : Mathf.Min(depth, w.depth - 1);
        }
        GameObject go = NGUITools.AddChild(parent.gameObject);
        go.name = LINE_VFX_NAME;
        go.AddComponent<UISprite>().depth = depth;
        go.AddComponent<UISpriteAnimation>();
        SetLineVFXGo(go, playAnim);
        return go;
    }

    /// <summary>
    /// Shows the item's line effect on the object, moving (playAnim) or still.
    /// </summary>
    public void SetLineVFXGo(GameObject go, bool playAnim)
    {
        UISpriteAnimation anim = go.GetComponent<UISpriteAnimation>();
        if (anim != null)
        {
            anim.namePrefix = LINE_VFX_NAME;
            anim.enabled = playAnim;
        }
        go.SetActive(HasLineVFX);
    }
}
