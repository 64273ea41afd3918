/// <summary>
/// Result of claiming an operation activity's gift (GCGetOperateOtherActionGiftRes.result).
/// </summary>
public enum EOperateActionRst
{
    Success = 0,
}
