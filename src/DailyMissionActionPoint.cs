/// <summary>
/// One row of the growth screen's stamina tab: the stamina it gives, its text, and whether it was
/// taken.
/// </summary>
public class DailyMissionActionPoint
{
    public int index;
    public uint ap;
    public string des;
    public bool IsGetState;
}
