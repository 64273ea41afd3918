/// <summary>
/// Monsters a level's rules single out.
/// </summary>
public enum ESpecialMonsterType
{
    None = 0,
    BloodCastleTower = 1,
    BloodCastleCoffin = 2,
    BloodCastleBoss = 3,
}
