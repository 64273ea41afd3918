/// <summary>
/// One MOL prepaid card package (MOLPayConfigManager): the card kind (MOLTYPE) it is for, the
/// diamonds it buys, the price shown and paid (THB), its description, and whether the card needs a
/// password (PSW above 0).
/// </summary>
public class MOLPayConfig
{
    public int ID;
    public int Type;
    public string Diamonds;
    public string Money;
    public int THB;
    public string DesCount;
    public int PSW;
}
