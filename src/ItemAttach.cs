/// <summary>
/// One attached stat of an item, decoded from its message (UIItem.AnalysisAttachs): the attach's
/// id in the item's attach set, its raw value and the property it adds to.
/// </summary>
public class ItemAttach
{
    public uint attachID;
    public uint attachValue;
    public E_PROPERTY attachType;
}
