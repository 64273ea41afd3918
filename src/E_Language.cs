/// <summary>
/// The language LanguageManager holds; no member is named by the game yet.
/// </summary>
public enum E_Language
{
}
