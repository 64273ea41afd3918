using System.Collections.Generic;

/// <summary>
/// The notice of expired titles: it names each title that ran out since it opened and closes on its
/// button.
/// </summary>
public class RoleTitleHintUI : UILogicBase<RoleTitleHintUI>
{
    List<int> m_expired = new List<int>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuRoleTitleHint; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    protected override void DestroyMenuProc()
    {
        m_expired.Clear();
        base.DestroyMenuProc();
    }

    public void SetInvalidTitle(int titleId)
    {
        m_expired.Add(titleId);
        uiCtrlObj.GetComponentInChildren<UILabel>().text = GUIHelper.TitleNames(m_expired);
    }

    void CloseBtnOnClick()
    {
        Hide(true);
    }
}
