/// <summary>
/// What a drag slot (GUIDragSlotBase) holds and lets the player drag: a thing with an icon.
/// </summary>
public abstract class DragItemBase
{
    public abstract UIAtlas IconAtlas { get; }

    public abstract string IconName { get; }
}
