/// <summary>
/// CGGetOperateOtherActionGiftReq.task: the kind of operation activity whose gift is claimed, one a
/// table (Operation_ReachFightNum, Operation_ReachTower).
/// </summary>
public enum OperateActionTaskType
{
    ReachFightNum = 1,
    ReachTower = 2,
}
