/// <summary>
/// The notice of a new VIP level: it shows the player's level and closes on its button.
/// </summary>
public class VipShowUI : UILogicBase<VipShowUI>
{
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuVipShow; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        OnShowActive();
    }

    protected override void OnShowActive()
    {
        uiCtrlObj.GetComponentInChildren<UILabel>().text = "VIP" + VipManager.Instance().VipLevel;
    }

    void CloseBtnOnClick()
    {
        Hide(true);
    }
}
