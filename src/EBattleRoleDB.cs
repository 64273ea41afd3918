/// <summary>
/// The status popups shown over a fighter's head (BattleHUDUIHurt).
/// </summary>
public enum EBattleRoleDB
{
    Block,
    Dodge,
    Immune,
    Miss,
}
