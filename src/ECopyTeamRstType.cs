/// <summary>
/// The result of a copy-team (match) request, as the server sends it.
/// </summary>
public enum ECopyTeamRstType
{
    ECopyTeamSuccess = 0,
    ECopyTeamTeamCreated = 1,
    ECopyTeamTeamQueuing = 2,
    ECopyTeamTeamQuitSuc = 3,
    ECopyTeamCancelTeamFailedAlreadyCreated = 4,
    ECopyTeamCancelTeamFailedTeamTypeDismatch = 5,
    ECopyTeamCancelTeamFailedNotInLatentTeam = 6,
    ECopyTeamCancelTeamRejected = 7,
    ECopyTeamQuitTeamCopyTypeDismatch = 8,
    ECopyTeamQuitTeamFailedNotInTeam = 9,
    ECopyTeamAskForTeamTooFrequently = 10,
    ECopyTeamAskForTeamInvalidCopyType = 11,
    ECopyTeamAskForTeamInvalidTeamId = 12,
    ECopyTeamReconnEnterFailed = 13,
    ECopyTeamPvpSoloFightSt = 14,
}
