/// <summary>
/// What happened to a task, as GCMobileTaskRst.rstType reports it.
/// </summary>
public enum EMobileTaskRstType
{
}
