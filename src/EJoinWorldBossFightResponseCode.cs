/// <summary>
/// The result of a request to join the world-boss fight.
/// </summary>
public enum EJoinWorldBossFightResponseCode
{
    E_JWBFRC_SUCCESS = 0,
}
