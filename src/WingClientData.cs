/// <summary>
/// A player's wing as the client holds it: the server's wing record and the wing's config.
/// </summary>
public class WingClientData
{
    public WingConfig cfg;
    public WingData refWingData;
}
