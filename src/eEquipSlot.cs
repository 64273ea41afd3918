/// <summary>
/// The equipment slots of a player (BagManager.GetItemEquipSlot).
/// </summary>
public enum eEquipSlot
{
    NONE = -1,
    WEAPON,
    HELMET,
    CHEST,
    GLOVE,
    SHOE,
    NECK,
    RING_LEFT,
    RING_RIGHT,
}
