/// <summary>
/// The server's answer to a VIP reward claim; any other code is shown as an operation message.
/// </summary>
public enum EVipRst
{
    E_VIP_OK = 0,
}
