/// <summary>
/// Where today's world boss stands, as the server sends it.
/// </summary>
public enum EWorldBossActiveState
{
    E_WBAT_NotOpen = 0,
    E_WBAT_Preparing = 1,
    E_WBAT_Fighting = 2,
}
