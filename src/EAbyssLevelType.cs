/// <summary>
/// The kind of an abyss level (AbyssLevelConfig.LevelType), as the table writes it; no member is named
/// by the game yet.
/// </summary>
public enum EAbyssLevelType
{
}
