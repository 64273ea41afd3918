/// <summary>
/// CGMobileNewRankListReq.rankListType: which of the newer rank lists is asked for.
/// </summary>
public enum NewRankListType
{
}
