/// <summary>
/// The strengthening of equipment of one quality and level limit (EquipConfigManager): at each
/// strengthening level the base property grows by the share base_attr_add.
/// </summary>
public class EquipLevelupConfig
{
    public uint quality;
    public int level_limit;
    public uint level;
    public float base_attr_add;
}
