/// <summary>
/// The settings of a sacred ruins level (SacredLevelConfigManager): the seconds before a dead player
/// is reborn and the players' speed (0 keeps the default).
/// </summary>
public class SacredLevelConfig
{
    public int ID;
    public int reborntime;
    public float speed;
}
