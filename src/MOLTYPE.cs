/// <summary>
/// The prepaid-card kinds of the top-up screen, numbered from 1 in the order of its channel buttons.
/// </summary>
public enum MOLTYPE
{
    DtacHappy = 1,
}
