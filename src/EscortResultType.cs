/// <summary>
/// The end of an escort or plunder, as the server sends it; 0 is none yet (a run's result starts
/// there, and only an escort's end is final).
/// </summary>
public enum EscortResultType
{
    EscortResult_EscortSucc = 1,
    EscortResult_EscortFail = 2,
    EscortResult_PlunderSucc = 3,
    EscortResult_PlunderFail = 4,
    EscortResult_GuardSucc = 5,
    EscortResult_GuardFail = 6,
}
