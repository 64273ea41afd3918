/// <summary>
/// Text helpers for the game's languages.
/// </summary>
public static class LocalizationHelper
{
    /// <summary>
    /// Turns full-width punctuation and letters typed with a Chinese input method (，；｛｝：…) into
    /// their plain forms, so table cells written either way read alike.
    /// </summary>
    public static string ConvertChineseSymbolToEnglishSymbol(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }
        char[] chars = text.ToCharArray();
        for (int i = 0; i < chars.Length; i++)
        {
            if (chars[i] >= '\uFF01' && chars[i] <= '\uFF5E')
            {
                chars[i] = (char)(chars[i] - 0xFEE0);
            }
        }
        return new string(chars);
    }

    /// <summary>
    /// The voices are recorded in Chinese: other language versions play none.
    /// </summary>
    public static bool ForbidPlayVoice()
    {
        return LocalizationRectiflerBase.CurLocaliztionType != E_LocalizationType.Chinese;
    }

    /// <summary>
    /// Chinese text takes no spaces, so the spaces of its table texts are dropped.
    /// </summary>
    public static bool IsReplaceSpaceToNull()
    {
        return LocalizationRectiflerBase.CurLocaliztionType == E_LocalizationType.Chinese;
    }

    /// <summary>
    /// Breaks a label after every iCount characters for the Thai version; the languages of this
    /// build (E_LocalizationType) keep it whole.
    /// </summary>
    public static string ThailandInsert(string text, int iCount)
    {
        return text;
    }
}
