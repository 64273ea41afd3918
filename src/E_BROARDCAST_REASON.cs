/// <summary>
/// System broadcast reasons the town reads by number.
/// </summary>
public enum E_BROARDCAST_REASON
{
    E_BROARDCAST_REASON_I121 = 121,
}
