/// <summary>
/// One operating activity of the activity table (OpenActivityConfigManager); tagName is the tab it
/// shows under.
/// </summary>
public class ActivityConfig
{
    public int ID;
    public string tagName;
}
