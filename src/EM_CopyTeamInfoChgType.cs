/// <summary>
/// The change a copy-team member notice reports, as the int CopyTeamInfoChg.infoType holds it.
/// </summary>
public static class EM_CopyTeamInfoChgType
{
    public const int EM_CopyTeamInfoChgType_COME = 0;
    public const int EM_CopyTeamInfoChgType_UPDATE = 1;
    public const int EM_CopyTeamInfoChgType_LEAVE = 2;
}
