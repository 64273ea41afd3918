/// <summary>
/// Login platform of the account, sent as CGAccount.platformType (0 when there is none).
/// </summary>
public enum EPlatformType
{
    E_PT_NULL = 0,
    E_PT_TX_MQQ,
    E_PT_TX_WX,
    E_PT_VIETNAM,
    E_PT_XIAOMI,
}
