/// <summary>
/// Which hurt records a solo level reports to the server.
/// </summary>
public enum EMobileSoloReportOption
{
    SOLO_REPORT_STATICTIC_ALLHURT = 0,
    SOLO_REPORT_STATISTIC_RANDOMHURT = 1,
    SOLO_REPORT_STATISTIC_RANDOMHURT_RANDOMDIE = 2,
}
