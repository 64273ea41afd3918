/// <summary>
/// One prize of the treasure box draw (OpenValueableboxConfigManager): its name and rarity (1 super
/// rare, 2 rare, 0 common).
/// </summary>
public class OpenValueableboxConfig
{
    public uint ID;
    public string itemName;
    public int itemRare;
}
