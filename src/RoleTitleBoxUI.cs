using System.Collections.Generic;

/// <summary>
/// The notice of new titles: it names the titles won and closes on its button.
/// </summary>
public class RoleTitleBoxUI : UILogicBase<RoleTitleBoxUI>
{
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuRoleTitleBox; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    public void SetData(List<int> titleIds)
    {
        uiCtrlObj.GetComponentInChildren<UILabel>().text = GUIHelper.TitleNames(titleIds);
    }

    void CloseBtnOnClick()
    {
        Hide(true);
    }
}
