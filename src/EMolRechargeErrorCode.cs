/// <summary>
/// The server's answer to a prepaid-card top-up (GCMolRechargeRst.errorCode); any other value is a
/// refusal, whose text comes with the answer.
/// </summary>
public enum EMolRechargeErrorCode
{
    G_SUCCESS = 0,
}
