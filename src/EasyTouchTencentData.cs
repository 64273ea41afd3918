/// <summary>
/// The platform's friend data.
/// </summary>
public class EasyTouchTencentData
{
    /// <summary>
    /// One platform friend.
    /// </summary>
    public class TxData
    {
    }
}
