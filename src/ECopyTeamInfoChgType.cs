/// <summary>
/// The change a copy-team member notice reports (CopyTeamInfoChg.infoType).
/// </summary>
public enum ECopyTeamInfoChgType
{
    OP_ADD = 0,
    OP_UPDATE = 1,
    OP_DEL = 2,
}
