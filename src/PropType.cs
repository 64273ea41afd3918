/// <summary>
/// Item type codes of reward items; NONE marks an empty reward.
/// </summary>
public static class PropType
{
    public const ushort NONE = 0;
}
