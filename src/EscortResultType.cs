/// <summary>
/// The end of an escort or plunder, as the server sends it.
/// </summary>
public enum EscortResultType
{
    EscortResult_EscortSucc = 0,
    EscortResult_EscortFail = 1,
    EscortResult_PlunderSucc = 2,
    EscortResult_PlunderFail = 3,
    EscortResult_GuardSucc = 4,
    EscortResult_GuardFail = 5,
}
