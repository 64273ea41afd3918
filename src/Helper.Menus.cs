/// <summary>
/// The general helpers of the menus.
/// </summary>
public static partial class Helper
{
    /// <summary>
    /// Whether the rapid-equip prompt may show during the newbie level.
    /// </summary>
    public static bool ShowRapieEquipInNewbie;

    /// <summary>
    /// The newbie level is being played.
    /// </summary>
    public static bool IsInNewbie
    {
        get { return GameStatePlay.Instance() != null && GameStatePlay.Instance().GetLevelType() == ELevelType.Newbie; }
    }

    /// <summary>
    /// Goes back to the opening activity that a jump left (GameInfo.OpenActivityJumpMark), closing the
    /// menus on the way; without the mark it does nothing.
    /// </summary>
    public static void OpenActivityJumpMark()
    {
        if (!GameInfo.Instance().OpenActivityJumpMark)
        {
            return;
        }
        GameInfo.Instance().OpenActivityJumpMark = false;
        MenuPlatform.Ins.CloseAllMenu();
        OpenActivityManager.Instance().OnEnter();
    }
}
