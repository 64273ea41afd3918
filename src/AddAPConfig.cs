/// <summary>
/// The price of one action point purchase (AddAPConfigManager): the n-th purchase of the day costs
/// cost_crystal and gives add_ap points.
/// </summary>
public class AddAPConfig
{
    public int times;
    public uint cost_crystal;
    public int add_ap;
}
