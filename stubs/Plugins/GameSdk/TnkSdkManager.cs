// SDK stand-in: TnkSdkManager, the Tnk advertising network's SDK of the Korean builds. Not the SDK: it
// is part of the Korean builds only, so in this build there is no instance (instance is null) and the
// game skips it.
public class TnkSdkManager
{
    public static TnkSdkManager instance
    {
        get { return null; }
    }

    /// <summary>
    /// Reports that the player completed a level (an advertiser's goal).
    /// </summary>
    public void ApplicationLevelCompleted()
    {
    }
}
