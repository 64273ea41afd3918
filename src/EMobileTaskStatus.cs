/// <summary>
/// The state of the main quest.
/// </summary>
public enum EMobileTaskStatus
{
    EMobileTaskNotAccept = 0,
    EMobileTaskInProcedure = 1,
    EMobileTaskCondFulfiled = 2,
}
