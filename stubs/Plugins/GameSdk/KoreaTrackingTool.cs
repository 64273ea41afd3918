// SDK stand-in: KoreaTrackingTool, the Korean builds' install and event tracker (Adbrix). Not the tool:
// it is part of the Korean builds only, so in this build there is no instance (Instance is null) and
// the game skips it.
public class KoreaTrackingTool
{
    public static KoreaTrackingTool Instance
    {
        get { return null; }
    }

    /// <summary>
    /// Reports the player's new level.
    /// </summary>
    public void UpgradeLevelAdbrix(uint level)
    {
    }
}
