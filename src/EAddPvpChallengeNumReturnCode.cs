/// <summary>
/// Result of buying more arena challenges (GCAddPvpChallengeNum.result); a change of the PvP
/// times in GCObjEventMobile is reported as a success too.
/// </summary>
public enum EAddPvpChallengeNumReturnCode
{
    AddPvpChallenge_SUCCESS = 0,
}
