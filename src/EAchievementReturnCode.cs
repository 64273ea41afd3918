/// <summary>
/// The server's answer to an achievement reward claim.
/// </summary>
public enum EAchievementReturnCode
{
    Achievement_SUCCESS = 0,
}
