/// <summary>
/// The tag a notice or activity button of the popup carries (the activity's type from the notice
/// server).
/// </summary>
public enum E_POPUP_PROMOTION_SIGN
{
    NONE = 0,
    PROMOTION = 1,
    NEW = 2,
    ACTIVITY = 3,
}
