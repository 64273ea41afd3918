/// <summary>
/// The kind of task a daily-task grid holds (TaskConfigForDailyTaskConfig).
/// </summary>
public enum TaskTypeForDailyTask
{
    /// <summary>
    /// Every member has an explicit value, and the values run 0 to 24 with no gap. A number cast to
    /// this enum therefore names the same kind whatever order the members are declared in. A number
    /// outside that range casts without error but matches no member.
    /// </summary>
    KillMonster_DailyTask = 0,
    PassLevel_DailyTask = 1,
    PassChapterLevel_DailyTask = 2,
    ChallengeAnyCopy_DailyTask = 3,
    ChallengeAbyss_DailyTask = 4,
    ChallengePVP_DailyTask = 5,
    ChallengeRanklist_DailyTask = 6,
    ChallengeTower_DailyTask = 7,
    DefilSquare_DailyTask = 8,
    UnionBoss_DailyTask = 9,
    UnionDonate_DailyTask = 10,
    Astrology_DailyTask = 11,
    BuyAddActionPoint_DailyTask = 12,
    EquipmentBaptize_DailyTask = 13,
    GlodHand_DailyTask = 14,
    Mall_DailyTask = 15,
    HonourMall_DailyTask = 16,
    MedalMall_DailyTask = 17,
    IncreasePetSkill_DailyTask = 18,
    PetGrow_DailyTask = 19,
    UpgradeWing_DailyTask = 20,
    StoneComposite_DailyTask = 21,
    SetEquipLevel_DailyTask = 22,
    RefreshMayaAtt_DailyTask = 23,
    ScoopMine_DailyTask = 24,
}
