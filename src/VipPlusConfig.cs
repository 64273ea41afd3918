/// <summary>
/// What one VIP level gives (VipPlusConfigManager): one value for each Type, written in the column
/// of the Type's name. 0 means the level does not have the feature.
/// </summary>
public class VipPlusConfig
{
    public enum Type
    {
        // Total charge that reaches the level.
        Experience,
        // Price of the level's package, and of its daily package.
        Package,
        PackageDaily,
        // Action point purchases a day.
        ActionPointTimes,
        // Price to complete a daily task at once.
        DailyCompleteTaskPrice,
        // Price to buy another devil square entry.
        DevilSquareBuyTimes,
        // Price to invite a master for equipment levelling.
        EquipLevelInviteMaster,
        // The pet fights by itself in pet soul battles.
        PetSoulBattleAuto,
    }

    public int Level;
    /// <summary>
    /// Indexed by Type.
    /// </summary>
    public int[] Values;
}
