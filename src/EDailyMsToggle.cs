/// <summary>
/// The tabs of the growth-reward screen (DailyMissionUI); Count stands for "no tab".
/// </summary>
public enum EDailyMsToggle
{
    Level = 0,
    Rank,
    ActionPoint,
    StrengthReward,
    FightNum,
    TowerNum,
    Count,
}
