/// <summary>
/// The language a LocalizationRectiflerBase entry is for; All is an entry for every language.
/// </summary>
public enum E_LocalizationType
{
    Chinese,
    English,
    Korean,
    All,
}
