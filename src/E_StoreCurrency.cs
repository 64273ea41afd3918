/// <summary>
/// The currencies whose gains and spending are counted by reason.
/// </summary>
public enum E_StoreCurrency
{
    Gold,
    RedCryStal,
    BlueCryStal,
}
