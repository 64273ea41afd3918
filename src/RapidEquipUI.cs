/// <summary>
/// The prompt that offers to put on a better equipment at once.
/// </summary>
public class RapidEquipUI : UILogicBase<RapidEquipUI>
{
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuRapidEquip; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }
}
