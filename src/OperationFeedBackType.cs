/// <summary>
/// Operation feedback string ids of the login's and the kick's notices (numbered after
/// ErrorCodeManager.OperationID's codes, whose texts share the table).
/// </summary>
public enum OperationFeedBackType
{
    ONLY_LOGIN = 6,
    DUP_LOGIN = 7,
    LOGIN_TIMEOUT = 8,
    LOGIN_FAILED = 9,
}
