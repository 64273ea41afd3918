/// <summary>
/// One escort task of the escort table (CratedropsForEscortcfgManager): the HP of the goblins and of
/// the cart they guard.
/// </summary>
public class EscortConfig
{
    public uint ID;
    public uint GoblinsHP;
    public uint CarriageHP;
}
