/// <summary>
/// How a buff changes a property: set it to a share of itself, or add or take away an amount.
/// </summary>
public enum EBuffOp
{
    Set,
    Add,
    Minus,
}
