/// <summary>
/// The wait before a stall slot's item can be put on sale again; the slot's element is kept so its
/// button can be shown once the wait is over.
/// </summary>
public class ItemUpCountDown : ActionBase
{
    public UIVisitor visitor;
}
