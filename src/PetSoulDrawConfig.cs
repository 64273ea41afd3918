/// <summary>
/// The draws of one kind of pet soul: the level it opens at and how many draws and plunders it gives.
/// </summary>
public class PetSoulDrawConfig
{
    public uint soul_type;
    public uint level_require_of_start;
    public uint draw_count;
    public uint plunder_count;
}
