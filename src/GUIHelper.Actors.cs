using UnityEngine;

/// <summary>
/// The UI helpers of the actors area (HUD names and labels, equipment and gem panels).
/// </summary>
public static partial class GUIHelper
{
    /// <summary>
    /// The sprite that hints which gem kind fits an empty hole is named after the kind.
    /// </summary>
    private const string GEM_HINT_SPRITE = "gemhint_";

    private static UIFont ms_DefaultFont;

    /// <summary>
    /// A mesh-drawn text of iSize under parent, fOffsetY above it (a name over a head).
    /// </summary>
    public static CustomFontMesh AttachMeshFontBillboard(string text, Transform parent, float fOffsetY, int iSize)
    {
        GameObject go = new GameObject("MeshFont");
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(0, fOffsetY, 0);
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        CustomFontMesh mesh = go.AddComponent<CustomFontMesh>();
        mesh.fontSize = iSize;
        mesh.Text = text;
        return mesh;
    }

    /// <summary>
    /// The font HUD texts are drawn with.
    /// </summary>
    public static UIFont GetDefaultFont()
    {
        if (ms_DefaultFont == null)
        {
            GameObject go = new GameObject("DefaultFont");
            Object.DontDestroyOnLoad(go);
            ms_DefaultFont = go.AddComponent<UIFont>();
        }
        return ms_DefaultFont;
    }

    /// <summary>
    /// Width of text at iSize: a full-width (CJK) character is iSize wide, any other half that;
    /// colour codes take no room.
    /// </summary>
    public static void CalculateFontWidth(UIFont font, string text, int iSize, ref int iWidth)
    {
        iWidth = 0;
        foreach (char c in NGUIText.StripSymbols(text ?? string.Empty))
        {
            iWidth += c >= 0x2E80 ? iSize : iSize / 2;
        }
    }

    /// <summary>
    /// Fits the background around the label's text, padX and padY wider and higher, at offset
    /// from the label.
    /// </summary>
    public static void AdaptionByLabel(Vector3 offset, UISprite bg, UILabel label, int padX, int padY)
    {
        int iWidth = 0;
        CalculateFontWidth(GetDefaultFont(), label.text, label.fontSize, ref iWidth);
        bg.width = iWidth + padX * 2;
        bg.height = label.fontSize + padY * 2;
        bg.transform.localPosition = label.transform.localPosition + offset;
    }

    /// <summary>
    /// Takes off what was attached to an item icon (level labels, effects).
    /// </summary>
    public static void ClearIconAttachs(Transform icon)
    {
        for (int i = icon.childCount - 1; i >= 0; --i)
        {
            Object.Destroy(icon.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// The property's name from the property descriptions (its enum name when it has none there);
    /// bWithColon adds a colon.
    /// </summary>
    public static string ConvertProperty(E_PROPERTY eProp, bool bWithColon)
    {
        PropertyDescConfig cfg = PropertyDescConfigManager.Instance().GetCofig((int)eProp);
        string name = cfg != null ? cfg.GetValue() : eProp.ToString();
        return bWithColon ? name + ":" : name;
    }

    public static string ConvertProperty(int iProp, bool bWithColon)
    {
        return ConvertProperty((E_PROPERTY)iProp, bWithColon);
    }

    /// <summary>
    /// The VIP badge sprite of the rank; none for rank 0.
    /// </summary>
    public static string ConvertVipSpriteNames(uint uiVipLevel)
    {
        return uiVipLevel == 0 ? string.Empty : "vip" + uiVipLevel;
    }

    public static string GetGemLevelStr(ItemConfig cfg)
    {
        return cfg != null ? "Lv." + GetGemLevel(cfg) : string.Empty;
    }

    /// <summary>
    /// The colour of the quality (1 white .. 6 red).
    /// </summary>
    public static Color GetQulityEquipColor(int iQuality)
    {
        string hex = iQuality >= 0 && iQuality < QUALITY_COLORS.Length ? QUALITY_COLORS[iQuality] : QUALITY_COLORS[0];
        int rgb = System.Convert.ToInt32(hex, 16);
        return MakeColor((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
    }

    /// <summary>
    /// The text opened in the colour of the quality (the caller closes it with "[-]").
    /// </summary>
    public static string SetQulityItemColor(string text, int iQuality)
    {
        string hex = iQuality >= 0 && iQuality < QUALITY_COLORS.Length ? QUALITY_COLORS[iQuality] : QUALITY_COLORS[0];
        return "[" + hex + "]" + text;
    }

    /// <summary>
    /// An empty gem hole shows which gem kind fits it, faded while the hole is locked.
    /// </summary>
    public static void SetEquipGemHint(uint uiGemType, UISprite sprite, bool bUnlock)
    {
        sprite.enabled = true;
        sprite.spriteName = GEM_HINT_SPRITE + uiGemType;
        sprite.alpha = bUnlock ? 1.0f : 0.5f;
    }
}
