/// <summary>
/// The power and level rankings: which ranking a rank list, a rank item or a target's details
/// belong to.
/// </summary>
public class ForceRankManager
{
    public enum EType
    {
        Force,
        Level,
    }
}
