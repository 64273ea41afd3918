/// <summary>
/// The skill screen of the common menu, with the skill bar's slots.
/// </summary>
public class SkillUI : UILogicBase<SkillUI>
{
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuSkill; }
    }

    /// <summary>
    /// The first slot of the skill bar with no skill set.
    /// </summary>
    public GUISkillSlot GetEmptySkillEquip()
    {
        if (uiCtrlObj == null)
        {
            return null;
        }
        return System.Array.Find(uiCtrlObj.GetComponentsInChildren<GUISkillSlot>(), x => x.m_skillID == 0);
    }
}
