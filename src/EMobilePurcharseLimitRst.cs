/// <summary>
/// The server's answer to buying the limited-time offer with crystal; BuyLimitManager shows its name.
/// </summary>
public enum EMobilePurcharseLimitRst
{
    E_PURCHARSE_LIMIT_OK = 0,
}
