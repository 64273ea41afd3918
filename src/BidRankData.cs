/// <summary>
/// One union's bid on a manor, as the bid ranking shows it.
/// </summary>
public class BidRankData
{
    public int _bidCount;
    public string _name;
}
