/// <summary>
/// What a quest asks for (TaskConfig.TaskType), as the quest table numbers it.
/// </summary>
public enum ETaskCondType
{
    EMobileTaskCondLevel,
    EMobileTaskCondKillMonster,
    EMobileTaskCondGatherItem,
    EMobileTaskCondChat,
    EMobileTaskCondPassCopyTimes,
    EMobileTaskCondPassCopyStar,
    EMobileTaskPlayerFightingNum,
}
