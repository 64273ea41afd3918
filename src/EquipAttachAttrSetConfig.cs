/// <summary>
/// One attached property an equipment of a set may roll (EquipConfigManager): the property, its
/// quality, its cap (upper_limit plus add_upper_limit per item level) and its highest first roll.
/// </summary>
public class EquipAttachAttrSetConfig
{
    public uint setID;
    public uint attachID;
    public E_PROPERTY type;
    public uint quality;
    public int upper_limit;
    public int add_upper_limit;
    public int init_max;
}
