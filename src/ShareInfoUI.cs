/// <summary>
/// The sharing screen; it keeps the back key while it shows.
/// </summary>
public class ShareInfoUI : UILogicBase<ShareInfoUI>
{
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuShareInfo; }
    }

    /// <summary>
    /// Asks the player to rate the game.
    /// </summary>
    public void Evaluation()
    {
        Show();
    }
}
