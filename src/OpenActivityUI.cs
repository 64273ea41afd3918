/// <summary>
/// The opening-activity screen's look that other screens share.
/// </summary>
public static class OpenActivityUI
{
    /// <summary>
    /// The sprite of the gold (recharge) button.
    /// </summary>
    public const string goldBtnSprite = "anniu_jinse";
}
