/// <summary>
/// The client's feature switches.
/// </summary>
public static class Defines
{
    /// <summary>
    /// Item and text bubbles (GetItemUI) show at all.
    /// </summary>
    public static bool ACTIVE_BATTLE_BOTH = true;

    /// <summary>
    /// A touch on the screen plays the tap effect.
    /// </summary>
    public static bool ACTIVE_BATTLE_HUD = true;

    /// <summary>
    /// The damage the local player takes shows over its head.
    /// </summary>
    public static bool ACTIVE_MINE_HP = true;

    /// <summary>
    /// Monsters show their names over their heads.
    /// </summary>
    public static bool SHOW_MONSTER_NAME = true;
}
