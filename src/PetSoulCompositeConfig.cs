/// <summary>
/// How a pet soul is put together: its five fragments and the level from which it can be exchanged.
/// </summary>
public class PetSoulCompositeConfig
{
    public uint composited_soul;
    public int[] soul_fragment;
    public uint exchange_level;
}
