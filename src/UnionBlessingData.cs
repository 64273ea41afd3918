/// <summary>
/// A blessing (buff) the union gives its members, and how long it still lasts.
/// </summary>
public class UnionBlessingData
{
    public EBuffTypeInUnion buffType;
    /// <summary>
    /// Seconds left.
    /// </summary>
    public float leftTime;
}
