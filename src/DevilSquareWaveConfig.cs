/// <summary>
/// One wave of a devil square level (DevilSquareConfigManager): the monsters it spawns and how many
/// of each, paired by index.
/// </summary>
public class DevilSquareWaveConfig
{
    public int Level;
    public int Wave;
    public int[] Monsters;
    public int[] MonsterNums;
}
