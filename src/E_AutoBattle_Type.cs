/// <summary>
/// The auto-battle mode: off, move only, or move and use skills.
/// </summary>
public enum E_AutoBattle_Type
{
    Inacitve = 0,
    AutoMoveNotSkill = 1,
    AutoMoveAndSkill = 2,
}
