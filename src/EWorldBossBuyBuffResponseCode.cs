/// <summary>
/// The result of buying a boss-fight buff.
/// </summary>
public enum EWorldBossBuyBuffResponseCode
{
    E_WBBBRC_SUCCESS = 0,
}
