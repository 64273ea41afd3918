/// <summary>
/// Result of claiming a seven-day login gift (GCGetLoginSevenGiftRes.result).
/// </summary>
public enum ELoginSevenDaysRst
{
}
