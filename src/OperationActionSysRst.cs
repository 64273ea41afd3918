/// <summary>
/// The server's answer to an operation-activity request (an exchange in the main screen...).
/// </summary>
public enum OperationActionSysRst
{
    E_OperationActionSys_OK = 0,
}
