/// <summary>
/// The kinds of achievement condition (AchievementConfig.type). PERFORM_SKILL counts a job's skill
/// combo: param1 is the job, param2 the skill and param3 the count.
/// </summary>
public enum ACHIEVE_TYPE
{
    PERFORM_SKILL = 11,
}
