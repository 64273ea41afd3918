/// <summary>
/// The store's payment screen (MyCard); it keeps the back key while it shows.
/// </summary>
public class GamePayUI : UILogicBase<GamePayUI>
{
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuGamePay; }
    }
}
