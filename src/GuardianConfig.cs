/// <summary>
/// The settings of a guardian (Guardian.Config).
/// </summary>
public class GuardianConfig
{
}
