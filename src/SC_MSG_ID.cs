/// <summary>
/// Server message ids that MComm.PreHandleMsg consumes itself before MsgHandlers sees a message.
/// The keep-alive echo is the client's own keep-alive frame sent back by the server.
/// </summary>
public enum SC_MSG_ID : ushort
{
    SCB_INIT_COMM_RSA = Constants.GC_INIT_COMM_RSA,
    SCB_RAND_STR = Constants.GC_RAND_STR,
    SCB_KEEP_ALIVE = Constants.CG_KEEP_ALIVE,
    SCB_TIME_ADJUST = Constants.GC_TIME_ADJUST,
    SCB_TIME_BIAS_INFO = Constants.GC_TIME_BIAS_INFO,
}
