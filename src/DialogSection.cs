/// <summary>
/// One line of an NPC dialog: who speaks, what, its voice and how long it stays.
/// </summary>
public class DialogSection
{
    public string Name;
    public string Icon;
    public string Content;
    public string Voice;
    public float Time;
}
