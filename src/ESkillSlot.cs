/// <summary>
/// Fixed places in ActorData.SkillSlots: 0 is the basic attack, 1 to 3 the skills, 6 the burst
/// (EX) skill that needs full rage.
/// </summary>
public enum ESkillSlot
{
    EXTREMITY = 6,
}
