/// <summary>
/// The pet battle slots: three slots and the virtual one that a dragged pet row stands in.
/// </summary>
public enum E_PetEquipSlotType
{
    Unknow,
    One,
    Two,
    Three,
    Virtual,
}
