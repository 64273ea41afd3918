/// <summary>
/// The reward screen's kind.
/// </summary>
public enum RewarType
{
    PVP = 0,
    Escort = 1,
}
