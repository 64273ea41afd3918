/// <summary>
/// Why an NPC dialog is open: talk, a quest to accept, or a quest to hand in.
/// </summary>
public enum ENpcDlgType
{
    Normal = 0,
    AcceptTask = 1,
    SubmitTask = 2,
}
