/// <summary>
/// A world boss as the boss list shows it.
/// </summary>
public enum E_WorldBossBattle
{
    NotOpen = 0,
    Preparing = 1,
    Fighting = 2,
}
