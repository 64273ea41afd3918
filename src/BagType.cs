/// <summary>
/// The bags an item can be in, numbered as the item regions (E_ITEMOP_REGION_CSharp): the equipment
/// worn and the normal bag.
/// </summary>
public enum BagType
{
    EquipBlob = 1,
    Bag_Normal = 2,
}
