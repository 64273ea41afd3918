/// <summary>
/// The server's answer to a daily sign-in gift claim.
/// </summary>
public enum ESignDailyReturnCode
{
    SignDaily_SUCCESS = 0,
    SignDaily_GET_GIFT_FAIL = 1,
    SignDaily_SYS_ERROR = 2,
}
