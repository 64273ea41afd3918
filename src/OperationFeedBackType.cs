/// <summary>
/// Operation feedback string ids of the kick notices.
/// </summary>
public enum OperationFeedBackType
{
    ONLY_LOGIN = 1,
    DUP_LOGIN = 2,
}
