/// <summary>
/// CGMobileCopyTeamReq.reqType: 0 enters a copy, 1 cancels the request.
/// </summary>
public enum ECopyReqType
{
    Create = 0,
    Cancel = 1,
}
