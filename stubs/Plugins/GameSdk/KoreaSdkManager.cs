// SDK stand-in: KoreaSdkManager, the Korean publisher's sign-in and Google Play billing SDK. Not the SDK:
// it is part of the Korean builds only, so in this build there is no instance (Instance is null) and
// the game skips it.
public class KoreaSdkManager
{
    public static KoreaSdkManager Instance
    {
        get { return null; }
    }

    /// <summary>
    /// The server's recharge products for the Google Play store.
    /// </summary>
    public uint GoogleProductInfo;
}
