using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The menu framework's and the screens' helpers.
/// </summary>
public static partial class GUIHelper
{
    /// <summary>
    /// Where the parts that a menu loads into its view are (LoadMenuComponent).
    /// </summary>
    private const string MENU_COMPONENT_PATH = "GUIPrefabs/Components/";

    /// <summary>
    /// Where the UI's effects are (PlayVFXByName).
    /// </summary>
    private const string UI_VFX_PATH = "GUIPrefabs/VFX/";

    private const string CLICK_SUFFIX = "OnClick";

    /// <summary>
    /// The UI's height in its own units (the menu stage's scale is 2 / UI_HEIGHT); its width follows
    /// the screen's shape.
    /// </summary>
    private const float UI_HEIGHT = 640f;

    /// <summary>
    /// How many frames a touch is kept from walking after the guide opens or closes.
    /// </summary>
    private const int GCD_FRAMES = 10;

    private static readonly string[] JOB_PORTRAITS = { "zhanshi", "fashi", "gongjianshou", "cike" };

    public static readonly Color ColorGreen = new Color(0f, 1f, 0f);
    public static readonly Color ColorBlue = new Color(0f, 0.6f, 1f);
    public static readonly Color ColorPurple = new Color(0.8f, 0f, 1f);
    public static readonly Color ColorOrange = new Color(1f, 0.5f, 0f);

    /// <summary>
    /// The quality frames of the items, by quality.
    /// </summary>
    private static readonly string[] QUALITY_FRAMES = { "itemdi_64", "itemdi_lv", "itemdi_lan", "itemdi_zi", "itemdi_cheng" };

    /// <summary>
    /// A click on a view object named X sends XOnClick (with the object) to the screen's logic on
    /// ctrlObj (the component named like the object).
    /// </summary>
    public static void BindMenuButtons(GameObject view, GameObject ctrlObj)
    {
        Component logic = ctrlObj.GetComponent(ctrlObj.name);
        if (logic == null)
        {
            return;
        }
        foreach (MethodInfo m in logic.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!m.Name.EndsWith(CLICK_SUFFIX) || m.Name.Length == CLICK_SUFFIX.Length || m.GetParameters().Length > 1)
            {
                continue;
            }
            string control = m.Name.Substring(0, m.Name.Length - CLICK_SUFFIX.Length);
            string method = m.Name;
            foreach (Transform t in view.GetComponentsInChildren<Transform>(true))
            {
                if (t.name == control)
                {
                    UIEventListener.Get(t.gameObject).onClick += go => ctrlObj.SendMessage(method, go, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    /// <summary>
    /// Loads a part of a menu (by name) into its view under parent, its panels from depth up, its
    /// buttons tied to the menu's logic on ctrlObj.
    /// </summary>
    public static GameObject LoadMenuComponent(string name, Transform parent, GameObject ctrlObj, int depth)
    {
        GameObject prefab = Resources.Load(MENU_COMPONENT_PATH + name) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("Menu component: " + name + " can't find!");
            return null;
        }
        GameObject go = NGUITools.AddChild(parent.gameObject, prefab);
        foreach (UIPanel panel in go.GetComponentsInChildren<UIPanel>(true))
        {
            panel.depth += depth;
        }
        BindMenuButtons(go, ctrlObj);
        return go;
    }

    /// <summary>
    /// An effect of the UI made from the prefab at path.
    /// </summary>
    public static VFX LoadGUIPrefab(string path)
    {
        return VFXPool.Instance().GetVFX(path);
    }

    public static GameObject LoadGUIPrefabWithParent(string path, Transform parent, Vector3 scale, Vector3 position)
    {
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab == null)
        {
            return null;
        }
        GameObject go = NGUITools.AddChild(parent.gameObject, prefab);
        go.transform.localScale = scale;
        go.transform.localPosition = position;
        return go;
    }

    /// <summary>
    /// Plays the UI effect of this name under parent; it goes after lifeTime seconds, or stays with a
    /// lifeTime of 0.
    /// </summary>
    public static GameObject PlayVFXByName(string name, Transform parent, Vector3 scale, Vector3 position, float lifeTime = 0f)
    {
        VFX vfx = VFXPool.Instance().GetVFX(UI_VFX_PATH + name);
        if (vfx == null)
        {
            return null;
        }
        Transform trans = vfx.transform;
        trans.parent = parent;
        trans.localPosition = position;
        trans.localRotation = Quaternion.identity;
        trans.localScale = scale;
        NGUITools.SetLayer(vfx.gameObject, parent.gameObject.layer);
        vfx.fLifetime = lifeTime > 0f ? lifeTime : float.MaxValue;
        return vfx.gameObject;
    }

    /// <summary>
    /// Starts the tap effects again from their first colours.
    /// </summary>
    public static void ReplayFX(NcCurveAnimation[] anims, Material[] materials, Color[] colors)
    {
        if (anims == null)
        {
            return;
        }
        for (int i = 0; i < anims.Length; i++)
        {
            materials[i].SetColor("_TintColor", colors[i]);
            NsEffectManager.RunReplayEffect(anims[i].gameObject, true);
        }
    }

    /// <summary>
    /// The size of the screen in the UI's units.
    /// </summary>
    public static void CalcuteRealScreenSize(ref Vector2 size)
    {
        size.x = Screen.width * UI_HEIGHT / Screen.height;
        size.y = UI_HEIGHT;
    }

    public static Vector2 GetRealScreenSize()
    {
        Vector2 size = Vector2.zero;
        CalcuteRealScreenSize(ref size);
        return size;
    }

    /// <summary>
    /// Keeps touches from walking for a few frames (the guide opening or closing takes the touch).
    /// </summary>
    public static void ToggleGCD()
    {
        s_gcdEndFrame = Time.frameCount + GCD_FRAMES;
    }

    /// <summary>
    /// The item's icon, and its quality frame when there is one to set.
    /// </summary>
    public static void FormatEquipView(UISprite icon, ItemConfig cfg, UISprite quality = null, bool pixelPerfect = false)
    {
        if (cfg == null)
        {
            return;
        }
        icon.spriteName = cfg.icon;
        if (pixelPerfect)
        {
            icon.MakePixelPerfect();
        }
        if (quality != null)
        {
            quality.spriteName = QUALITY_FRAMES[Mathf.Clamp((int)cfg.quality, 0, QUALITY_FRAMES.Length - 1)];
        }
    }

    public static void FormatEquipView(UISprite icon, UIItem item, UISprite quality = null, bool pixelPerfect = false)
    {
        FormatEquipView(icon, item.Cfg, quality, pixelPerfect);
    }

    public static string GetItemName(ItemConfig cfg)
    {
        return cfg == null ? string.Empty : cfg.name;
    }

    /// <summary>
    /// An amount with its thousands grouped: 1234567 is "1,234,567".
    /// </summary>
    public static string FormatCoinStr(long coin)
    {
        return coin.ToString("N0", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A count as FormatCoinStr writes it.
    /// </summary>
    public static string FormatNumStr(int num)
    {
        return FormatCoinStr(num);
    }

    /// <summary>
    /// A time in seconds as "mm:ss", or "hh:mm:ss" from an hour on.
    /// </summary>
    public static string ConvertTimeToString(uint seconds)
    {
        uint h = seconds / 3600;
        uint m = seconds / 60 % 60;
        uint s = seconds % 60;
        return h > 0 ? string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s) : string.Format("{0:D2}:{1:D2}", m, s);
    }

    public static string GetJobPortraitAtlas(E_JOB_TYPE job)
    {
        return GetJobPortraitIcon(job) + "Atlas";
    }

    public static string GetJobPortraitIcon(E_JOB_TYPE job)
    {
        return JOB_PORTRAITS[(int)job % JOB_PORTRAITS.Length];
    }

    /// <summary>
    /// A daily task's reward on a board cell: experience and coin grow with the level above the
    /// task's lowest (by levelExpPar and levelCoinPar a level), and the whole is times the cell's
    /// quality; other items give their count.
    /// </summary>
    public static int CalcuteGridAward(uint itemID, int count, int gridID, int levelMin, int level, int levelExpPar, int levelCoinPar)
    {
        int award = count;
        if (itemID == UIItem.EXPID)
        {
            award += (level - levelMin) * levelExpPar;
        }
        else if (itemID == UIItem.COINID)
        {
            award += (level - levelMin) * levelCoinPar;
        }
        else
        {
            return count;
        }
        GridConfigForDailyTaskConfig grid = DailyTasksConfigManager.Instance().GetGridConfigForDailyTaskConfig(gridID);
        if (grid != null && grid.quality > 0)
        {
            award *= grid.quality;
        }
        return award;
    }

    /// <summary>
    /// How many of its index-th item a daily-task chest gives.
    /// </summary>
    public static int GetDailyTask_AwardCount(DailyTasksConfigManager.BoxReward boxReward, int index)
    {
        return (int)boxReward.boxRewardITems[index].count;
    }

    /// <summary>
    /// Fills the grid with one row per item, made from the template (a UIVisitor: icon and quality
    /// frame sprites, count label), replacing the rows it had.
    /// </summary>
    public static void ShowItemDatas(UIGrid grid, GameObject template, IList<QTELateUI.ItemData> datas)
    {
        template.SetActive(false);
        foreach (Transform child in grid.transform)
        {
            if (child.gameObject != template)
            {
                Object.Destroy(child.gameObject);
            }
        }
        foreach (QTELateUI.ItemData data in datas)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, template);
            go.SetActive(true);
            UIVisitor visitor = go.GetComponent<UIVisitor>();
            FormatEquipView(visitor.sprites[0], ItemConfigManager.Instance().GetItemConfigFromCSV((uint)data.itemId), visitor.sprites[1]);
            visitor.labels[0].text = data.count.ToString();
        }
        grid.repositionNow = true;
    }
}
