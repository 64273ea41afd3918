/// <summary>
/// The managers' general helpers (the limited-time offer, the login popups).
/// </summary>
public static partial class Helper
{
    /// <summary>
    /// PlayerPrefs key: how many times this role has logged in. Notices pop up at once only after the
    /// first login.
    /// </summary>
    public static string LoginCountStr
    {
        get { return "LoginCount" + MyPlayerInfo.Instance().RoleID; }
    }

    /// <summary>
    /// PlayerPrefs key: whether this role has opened the popup notices.
    /// </summary>
    public static string PopupClickStr
    {
        get { return "PopupClick" + MyPlayerInfo.Instance().RoleID; }
    }

    /// <summary>
    /// The limited-time offer opens once the player has left the newbie guide.
    /// </summary>
    public static bool IsBuyLimitOpen
    {
        get { return !Helper.IsInNewbie; }
    }
}
