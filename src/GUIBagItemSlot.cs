/// <summary>
/// A slot of a bag.
/// </summary>
public class GUIBagItemSlot : GUIItemSlotBase
{
}
