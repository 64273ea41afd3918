/// <summary>
/// CGGetOperateOtherActionGiftReq.task: the kind of operation activity whose gift is claimed.
/// </summary>
public enum OperateActionTaskType
{
}
