/// <summary>
/// Item regions of CGMoveItemRequest/GCMoveItemResponse; EGRT_PBASE is the region of the items
/// lying on the ground to be picked up.
/// </summary>
public enum EGridRegionType
{
    EGRT_PBASE = 3,
}
