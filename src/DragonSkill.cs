/// <summary>
/// A pet skill at its next level, as the pet screen would show it.
/// </summary>
public class DragonSkill
{
}
