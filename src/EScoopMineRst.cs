/// <summary>
/// Result codes of the mining buff (GCUseScoopMineBuffRes.rstCode).
/// </summary>
public enum EScoopMineRst
{
    E_ScoopMine_Success = 0,
    E_ScoopMine_NotEnough_Crystal,
    E_ScoopIng_SysError,
}
