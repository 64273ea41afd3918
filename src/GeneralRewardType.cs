/// <summary>
/// The kind of a boss reward notice (GCMobileGeneralRewardNtf.rewardType).
/// </summary>
public static class GeneralRewardType
{
    public const uint EGeneralRewardType_Boss_Offensive_Rank = 3;
    public const uint EGeneralRewardType_Boss_Last_Fatal_Blow = 6;
    public const uint EGeneralRewardType_Boss_Damage_Rank = 8;
}
