// NGUI stand-in: UILabel, UITexture, UIFont and NGUIText. A label holds its text and style; a texture
// widget holds its texture.
using System.Text.RegularExpressions;
using UnityEngine;

public class UIFont : MonoBehaviour
{
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline }
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    public string text = string.Empty;
    public int fontSize = 16;
    public int spacingX;
    public Effect effectStyle = Effect.None;
    public Overflow overflowMethod = Overflow.ShrinkContent;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public static class NGUIText
{
    // Colour codes such as [ff0000] or [-] and the style tags [b], [i], [u], [s], [sub], [sup], [c] and [url=...].
    static readonly Regex ms_Symbols = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bicsu]|/?sub|/?sup|/?url(?:=[^\]]*)?)\]");

    public static string StripSymbols(string text)
    {
        return text == null ? null : ms_Symbols.Replace(text, string.Empty);
    }
}
