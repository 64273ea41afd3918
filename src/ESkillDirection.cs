/// <summary>
/// The way a skill sweeps, which picks the victim's hit animation.
/// </summary>
public enum ESkillDirection
{
    None,
    Forward,
    LeftToRight,
    RightToLeft,
    Quake,
    Rand,
}
