/// <summary>
/// An actor's live fighting values: HP, MP and rage, its team and current enemy, speed, the skills
/// in its slots and their cooldowns, and the flags that buffs switch (move, attack, cast, rebound,
/// sneak).
/// </summary>
public class ActorData
{
    /// <summary>
    /// Slots 0 (basic attack) to 6 (ESkillSlot.EXTREMITY).
    /// </summary>
    public const int SKILL_SLOT_NUM = 7;

    public int HP;
    public int MaxHP;
    public int MP;
    public int MaxMP;
    public uint Level;

    /// <summary>
    /// 0 to 100; full rage lets the EX slot cast and starts the rage time.
    /// </summary>
    public int Rage;
    public bool InRage;

    public int TeamID;
    public Actor Enemy;
    public float Speed;

    public uint[] SkillSlots = new uint[SKILL_SLOT_NUM];

    /// <summary>
    /// Seconds left before each slot may cast again.
    /// </summary>
    public float[] SkillCD = new float[SKILL_SLOT_NUM];

    public bool CanMove = true;
    public bool CanNormalAttack = true;
    public bool CanUseSkill = true;

    /// <summary>
    /// A dodge arms a counter-attack bonus on the next hit this actor lands.
    /// </summary>
    public bool InDodge;

    /// <summary>
    /// While set, ReboundFactor of each hit taken goes back to the attacker.
    /// </summary>
    public bool CanRebound;
    public float ReboundFactor;

    public bool Sneak;

    /// <summary>
    /// Share added to the actor's size by buffs (0.2: 20% larger).
    /// </summary>
    public float AddScale;
}
