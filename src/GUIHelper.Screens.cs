using System;
using UnityEngine;

/// <summary>
/// The UI helpers of the screens and the union screen.
/// </summary>
public static partial class GUIHelper
{
    /// <summary>
    /// What CreateUIModleView needs to show a model in a view: the camera's index, size of its
    /// picture and background, the model and where it stands, and where in the view the picture goes.
    /// </summary>
    public class UIModleViewParm
    {
        public int modlecameraControllerIndex;
        public int renderTexWidth;
        public int renderTexHeight;
        public GameObject modle;
        public Vector3 modlePos;
        public Vector3 modleRot;
        public Vector3 modleScale;
        public Color cameraBgColor;
        public UIModleView modleview;
        public Vector3 viewPlanePos;
        public int viewPlaneDepth;
        public Vector2 viewPlaneSize;
        /// <summary>
        /// The camera draws into a texture shown in the view (else straight onto the screen).
        /// </summary>
        public bool useRTT;
    }

    public const string CHAT_OPTION_PATH = "GUIPrefabs/ChatOption";

    /// <summary>
    /// Seconds per frame of the game's animations.
    /// </summary>
    public const float SPF = 1f / 30f;

    /// <summary>
    /// The colour of a thing that cannot be used now.
    /// </summary>
    public static readonly Color DisableColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    private const string FAILURE_QUICK_MENU_PATH = "GUIPrefabs/FailureMiddleRoot";
    private const string GUI_VFX_PATH = "GUIPrefabs/VFX/";
    private const string DISACTIVE_EX_LABEL = "DisactiveEXBtnLabel";
    /// <summary>
    /// The name of the "+N" label that FormatEquipView puts under an equipment icon.
    /// </summary>
    public const string EQUIP_LEVEL_LABEL = "EquipLevelLabel";
    private const string HELP_BUTTON_SPRITE = "bangzhu";
    private static readonly string[] SKILL_ATLASES = { "MUSkillAtlasRef", "MUSkillAtlasRef2" };
    /// <summary>
    /// The string table's name of Sunday (Monday .. Saturday follow it).
    /// </summary>
    private const int WEEK_DAY_TEXT = 1059011;
    private static readonly string[] QUALITY_COLORS = { "FFFFFF", "FFFFFF", "00FF00", "00A2FF", "C800FF", "FF9600", "FF0000" };
    private static readonly DateTime ms_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// The text of the string table's entry, filled with the arguments if there are any.
    /// </summary>
    public static string ParseStringTable(int id, params object[] args)
    {
        string text = StringTable.GetString(EStrCategory.OperationFeedback, id);
        return args != null && args.Length > 0 ? string.Format(text, args) : text;
    }

    public static Color MakeColor(int r, int g, int b, int a = 255)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    /// <summary>
    /// The text in the colour of the quality (1 white .. 6 red).
    /// </summary>
    public static string SetQulityAttrColor(string text, int quality)
    {
        string color = quality >= 0 && quality < QUALITY_COLORS.Length ? QUALITY_COLORS[quality] : QUALITY_COLORS[0];
        return "[" + color + "]" + text + "[-]";
    }

    /// <summary>
    /// A time the server gives in seconds since 1970 (GMT), in the player's local time.
    /// </summary>
    public static DateTime ConvertClientTime_GMT(long seconds)
    {
        return ms_epoch.AddSeconds(seconds).ToLocalTime();
    }

    public static TimeSpan ConvertTimeToTS(uint seconds)
    {
        return TimeSpan.FromSeconds(seconds);
    }

    /// <summary>
    /// "hh:mm" (hours may pass 23).
    /// </summary>
    public static string FormatTimeSpanHM(TimeSpan ts)
    {
        return string.Format("{0:D2}:{1:D2}", (int)ts.TotalHours, ts.Minutes);
    }

    /// <summary>
    /// The weekday (1 Monday .. 7 or 0 Sunday) by its name in the string table.
    /// </summary>
    public static string ParseWeekToChinese(int day)
    {
        return ParseStringTable(WEEK_DAY_TEXT + ((day % 7) + 7) % 7);
    }

    /// <summary>
    /// Whether the text has a letter outside plain English (ASCII).
    /// </summary>
    public static bool HasNoneEnglish(string text)
    {
        foreach (char c in text)
        {
            if (c > 127)
            {
                return true;
            }
        }
        return false;
    }

    public static string ConvertRealProperty(E_PROPERTY type)
    {
        return ConvertProperty((int)type, false);
    }

    /// <summary>
    /// "+12", or "+1.5%" for the percentage properties (MIN_HP_RATIO .. DROP_RATE) whose value is a
    /// fraction.
    /// </summary>
    public static string ConvertRealShowValue(E_PROPERTY type, float value)
    {
        if (type >= E_PROPERTY.MIN_HP_RATIO && type <= E_PROPERTY.DROP_RATE)
        {
            return "+" + (value * 100f).ToString("0.##") + "%";
        }
        return "+" + ((int)value).ToString();
    }

    /// <summary>
    /// Weapons, armour and accessories.
    /// </summary>
    public static bool IsEquip(uint type)
    {
        return type == (uint)E_ITEM_TYPE.WEAPON || type == (uint)E_ITEM_TYPE.EQUIP || type == (uint)E_ITEM_TYPE.ACCESSORY;
    }

    public static bool IsEquip(ItemConfig cfg)
    {
        return cfg != null && IsEquip(cfg.type);
    }

    /// <summary>
    /// The gem type each hole of the equipment takes.
    /// </summary>
    public static uint[] GetGemTypeList(UIItem equip)
    {
        EquipHoleConfig cfg = EquipConfigManager.Instance().GetEquipHoleConfigFromCSV(equip.Cfg.id);
        return cfg != null && cfg.holeStoneTypeList != null ? cfg.holeStoneTypeList : new uint[0];
    }

    /// <summary>
    /// The skill atlas that holds the icon (the first one if none does).
    /// </summary>
    public static UIAtlas GetSkillAtlas(string icon)
    {
        UIAtlas first = null;
        foreach (string name in SKILL_ATLASES)
        {
            UIAtlas atlas = UIAtlasManager.Ins.GetAtlas(name);
            if (atlas == null)
            {
                continue;
            }
            if (atlas.spriteList.Exists(s => s.name == icon))
            {
                return atlas;
            }
            if (first == null)
            {
                first = atlas;
            }
        }
        return first;
    }

    /// <summary>
    /// The skill's name without its colour marks (to be put in a colour of the caller's).
    /// </summary>
    public static string GetSkillName(string name)
    {
        return NGUIText.StripSymbols(name);
    }

    /// <summary>
    /// The job's square head icon.
    /// </summary>
    public static string GetSquareIconName(E_JOB_TYPE job)
    {
        return "touxiang_fang_" + (int)job;
    }

    public static void ShowTransform(Transform trans)
    {
        ShowActive(trans, true);
    }

    public static void HideTransform(Transform trans)
    {
        ShowActive(trans, false);
    }

    /// <summary>
    /// Shows the panel by unfolding it from its top line down (or hides it folding it back up).
    /// </summary>
    public static void ShowVecticalTrans(Transform trans, bool show)
    {
        if (trans == null)
        {
            return;
        }
        Vector3 folded = new Vector3(1f, 0f, 1f);
        if (show)
        {
            ShowActive(trans, true);
            trans.localScale = folded;
            TweenScale.Begin(trans.gameObject, 0.2f, Vector3.one);
        }
        else if (trans.gameObject.activeSelf)
        {
            TweenScale tween = TweenScale.Begin(trans.gameObject, 0.2f, folded);
            EventDelegate.Add(tween.onFinished, () => ShowActive(trans, false), true);
        }
    }

    /// <summary>
    /// Where the object's parent stands against the UI's root (the sum of the parents' places), so
    /// that offset + localPosition places something in root space over the object.
    /// </summary>
    public static Vector3 GetOffset(Transform trans)
    {
        Vector3 offset = Vector3.zero;
        for (Transform t = trans.parent; t != null && t.parent != null && t.GetComponent<UIRoot>() == null; t = t.parent)
        {
            offset += t.localPosition;
        }
        return offset;
    }

    /// <summary>
    /// Runs the delegate on a click on the object, besides those it has (add) or instead of them.
    /// </summary>
    public static void RegistButtonEvent(GameObject go, UIEventListener.VoidDelegate onClick, bool add = true)
    {
        UIEventListener listener = UIEventListener.Get(go);
        if (add)
        {
            listener.onClick += onClick;
        }
        else
        {
            listener.onClick = onClick;
        }
    }

    public static void SetButtonActive(bool active, UIButton btn)
    {
        if (btn != null)
        {
            btn.isEnabled = active;
        }
    }

    /// <summary>
    /// Greys the button's widgets and turns its collider off (or the other way round).
    /// </summary>
    public static void SetButtonActive(bool active, UISprite[] sprites, UILabel[] labels, Collider col)
    {
        Color color = active ? Color.white : Color.grey;
        foreach (UISprite s in sprites)
        {
            s.color = color;
        }
        foreach (UILabel l in labels)
        {
            l.color = color;
        }
        if (col != null)
        {
            col.enabled = active;
        }
    }

    /// <summary>
    /// Greys the button's look (it still takes clicks).
    /// </summary>
    public static void SetButtonBlack(bool active, UIButton btn)
    {
        foreach (UIWidget w in btn.GetComponentsInChildren<UIWidget>(true))
        {
            w.color = active ? Color.white : Color.grey;
        }
    }

    /// <summary>
    /// A label under a button that the guide has locked, telling when it opens.
    /// </summary>
    public static void CreateDisactiveEXBtnLabel(Transform btn, string text, Vector3 pos, int fontSize)
    {
        DetachDisactiveEXBtnLabel(btn);
        GameObject go = NGUITools.AddChild(btn.gameObject);
        go.name = DISACTIVE_EX_LABEL;
        go.transform.localPosition = pos;
        UILabel label = go.AddComponent<UILabel>();
        label.text = text;
        label.fontSize = fontSize;
    }

    public static void DetachDisactiveEXBtnLabel(Transform btn)
    {
        Transform label = btn.Find(DISACTIVE_EX_LABEL);
        if (label != null)
        {
            label.parent = null;
            UnityEngine.Object.Destroy(label.gameObject);
        }
    }

    /// <summary>
    /// Takes away the "+N" label that FormatEquipView put on an equipment icon.
    /// </summary>
    public static void ClearIconEquipLevelLabel(Transform icon)
    {
        Transform label = icon.Find(EQUIP_LEVEL_LABEL);
        if (label != null)
        {
            label.parent = null;
            UnityEngine.Object.Destroy(label.gameObject);
        }
    }

    /// <summary>
    /// A black sheet over the whole screen behind the window.
    /// </summary>
    public static void CreateBlackBG(Transform parent)
    {
        int depth = 0;
        foreach (UIWidget w in parent.GetComponentsInChildren<UIWidget>(true))
        {
            depth = Mathf.Min(depth, w.depth - 1);
        }
        GameObject go = NGUITools.AddChild(parent.gameObject);
        go.name = "BlackBG";
        UISprite bg = go.AddComponent<UISprite>();
        bg.color = Color.black;
        bg.depth = depth;
        bg.width = Screen.width;
        bg.height = Screen.height;
    }

    /// <summary>
    /// The help button of a screen: a "?" at (x, y) from the root, opening the help of the type.
    /// </summary>
    public static HelpButton RegisterHelpButton(Transform root, HelpUI.HelpMenuType type, int x, int y)
    {
        GameObject go = NGUITools.AddChild(root.gameObject);
        go.name = "HelpButton";
        go.transform.localPosition = new Vector3(x, y, 0f);
        UISprite sprite = go.AddComponent<UISprite>();
        sprite.spriteName = HELP_BUTTON_SPRITE;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(sprite.width, sprite.height, 0f);
        HelpButton button = go.AddComponent<HelpButton>();
        button.m_helpMenuType = type;
        return button;
    }

    /// <summary>
    /// A copy of the GUI effect of the name (null if there is none).
    /// </summary>
    public static GameObject LoadGUIVFX(string name)
    {
        GameObject prefab = Resources.Load(GUI_VFX_PATH + name) as GameObject;
        return prefab != null ? UnityEngine.Object.Instantiate(prefab) : null;
    }

    /// <summary>
    /// The menu of ways to grow stronger shown after a lost fight, under the parent.
    /// </summary>
    public static FailureMiddleRoot AttachFailureQuickMenu(Transform parent)
    {
        GameObject go = LoadGUIPrefabWithParent(FAILURE_QUICK_MENU_PATH, parent, Vector3.one, Vector3.zero);
        return go != null ? go.GetComponent<FailureMiddleRoot>() : null;
    }

    /// <summary>
    /// Shows a model in a view: a model camera of the index (UIModleCameraController) with the model
    /// in front of it, its picture drawn into a texture placed in the view (useRTT). Returns the
    /// controller, under which the model stands.
    /// </summary>
    public static UIModleCameraController CreateUIModleView(UIModleViewParm parm)
    {
        RenderTexture rt = parm.useRTT ? new RenderTexture(parm.renderTexWidth, parm.renderTexHeight, 16) : null;
        UIModleCameraController ctr = UIModleCameraController.Create(parm.modlecameraControllerIndex, rt, parm.cameraBgColor);
        ctr.AttachModle(parm.modle, parm.modlePos, parm.modleRot, parm.modleScale);
        if (rt != null && parm.modleview != null)
        {
            GameObject plane = NGUITools.AddChild(parm.modleview.gameObject);
            plane.name = "ViewPlane";
            plane.transform.localPosition = parm.viewPlanePos;
            UITexture tex = plane.AddComponent<UITexture>();
            tex.mainTexture = rt;
            tex.depth = parm.viewPlaneDepth;
            tex.width = (int)parm.viewPlaneSize.x;
            tex.height = (int)parm.viewPlaneSize.y;
        }
        return ctr;
    }
}
