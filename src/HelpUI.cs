using UnityEngine;

/// <summary>
/// The help screen. Its view holds one page per help type, named after the type; ShowHelp shows the
/// page of the type asked for.
/// </summary>
public class HelpUI : UILogicBase<HelpUI>
{
    public enum HelpMenuType
    {
        None,
        Equip,
        Pet,
        Skill,
        Astrology,
        Strength,
        Maya,
        EquipTemple,
        Union,
        UnionFight,
        Sale,
        Pray,
        Artifact,
        TransSystem,
        Qualifying,
    }

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuHelp; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    public void ShowHelp(HelpMenuType type)
    {
        Show();
        if (uiCtrlObj == null)
        {
            return;
        }
        string page = type.ToString();
        foreach (Transform t in uiCtrlObj.GetComponentsInChildren<Transform>(true))
        {
            if (System.Enum.IsDefined(typeof(HelpMenuType), t.name))
            {
                t.gameObject.SetActive(t.name == page);
            }
        }
    }

    private void CloseBtnOnClick()
    {
        Hide(true);
    }
}
