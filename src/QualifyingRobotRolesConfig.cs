/// <summary>
/// A robot that holds a rank of the qualifying ranking until a player takes it
/// (QualifyingConfigManager).
/// </summary>
public class QualifyingRobotRolesConfig
{
    public bool Global;
    public int Rank;
}
