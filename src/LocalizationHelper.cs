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
}
