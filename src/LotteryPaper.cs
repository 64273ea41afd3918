/// <summary>
/// The crystal price of a lottery box draw, once and ten times.
/// </summary>
public class LotteryPaper
{
    public uint useCrystalNum_1;
    public uint useCrystalNum_10;
}
