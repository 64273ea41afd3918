/// <summary>
/// One mine of the treasure hunt (ScoopMineConfigmanager): the coin and experience it yields every
/// ten minutes and the three items it may drop, each with its count per drop.
/// </summary>
public class ScoopMineConfig
{
    public int ID;
    public int CoinPerTenMinu;
    public int ExpPerTenMinu;
    public int FallItem1_ID;
    public int FallItem1_Num;
    public int FallItem2_ID;
    public int FallItem2_Num;
    public int FallItem3_ID;
    public int FallItem3_Num;
}
