/// <summary>
/// One strengthening milestone gift (DailyMissionUI): up to three items (ID 0 for none) for reaching
/// strengthening grade ForgingGrade; IsReceive is set once the player has claimed it.
/// </summary>
public class ForgingEquipConfig
{
    public uint ID;
    public int ForgingGrade;
    public uint Item1ID;
    public uint Item1Num;
    public uint Item2ID;
    public uint Item2Num;
    public uint Item3ID;
    public uint Item3Num;
    public bool IsReceive;
}
