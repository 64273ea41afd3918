/// <summary>
/// What the Android back key does on one screen (AndroidBackMenuConfigManager): closeFunction is
/// sent to the screen to close it, and openFunction to the screen openUICtrlMenuType to open this
/// screen again when the flow goes back to it.
/// </summary>
public class AndroidBackMenuConfig
{
    public int menuType;
    public string closeFunction;
    public string openFunction;
    public int openUICtrlMenuType;
}
