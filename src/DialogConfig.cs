/// <summary>
/// One NPC dialog of the dialog table (DialogConfigManager): its sections, shown one after another.
/// </summary>
public class DialogConfig
{
    public uint ID;
    public DialogSection[] DialogSections;
}
