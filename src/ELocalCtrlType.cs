/// <summary>
/// Who drives a locally controlled actor: the player, its AI, or both.
/// </summary>
public enum ELocalCtrlType
{
    Manual = 0,
    Auto = 1,
    Hybrid = 2,
    AI = 3,
}
