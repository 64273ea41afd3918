/// <summary>
/// The gem holes of an equipment (EquipConfigManager): how many it has and the gem kind each takes.
/// </summary>
public class EquipHoleConfig
{
    public uint itemID;
    public int maxHole;
    public uint[] holeStoneTypeList;
}
