/// <summary>
/// The server's answer to a title activation; any other code is shown as an operation message.
/// </summary>
public enum ActiveTitleErrorCode
{
    ActiveTitleErrorCode_SUCCESS = 0,
}
