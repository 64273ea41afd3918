/// <summary>
/// Reads a world parameter's value by its ID, from the world parameter table.
/// </summary>
public class WorldParamConfig : TSingleton<WorldParamConfig>
{
    /// <summary>
    /// 0 for an unknown ID.
    /// </summary>
    public int GetParam(int iID)
    {
        WorldParConfig cfg = WorldParConfigManager.Instance().getParConfig((uint)iID);
        return cfg != null ? (int)cfg.parValue : 0;
    }
}
