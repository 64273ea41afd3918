/// <summary>
/// One skill of the skill table (SkillConfigManager): its name and icon, its damage terms, its cost
/// and what kind of skill it is.
/// </summary>
public class ReactSkillConfig
{
    public uint ID;
    public string Name;
    /// <summary>
    /// Format text: {0} takes BaseDamage and {1} DamageFactor as a percent.
    /// </summary>
    public string Desc;
    public string Icon;
    public string Anim;
    /// <summary>
    /// Seconds before the skill may be used again, and the fan it hits: radius and angle in degrees.
    /// </summary>
    public float CD;
    public float Range;
    public float Angle;
    /// <summary>
    /// Damage = attack * DamageFactor + BaseDamage.
    /// </summary>
    public float BaseDamage;
    public float DamageFactor;
    public float Accuracy;
    public float CritRate;
    public float CritMultiply;
    public float MP;
    public float SkillPower;
    public string HitSFX;
    public bool IsNormalAttack;
    public bool IsBurstSkill;
    /// <summary>
    /// A skill the actor has by nature, usable even while skills are blocked.
    /// </summary>
    public bool NativeSkill;
}
