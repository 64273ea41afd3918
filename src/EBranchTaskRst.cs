/// <summary>
/// Result of picking a branch task's reward (GCPickBranchTaskRewardRst.rst). The failures are
/// shown as operation messages by their code.
/// </summary>
public enum EBranchTaskRst
{
    EBranchTask_OK = 0,
    EBranchTask_TASK_TYPE_INVALID,
    EBranchTask_CANNOT_PICK,
    EBranchTask_HAVE_PICKED,
    EBranchTask_RESOURCE_OVERFLOW,
    EBranchTask_NO_ENOUGH_SPACE,
}
