/// <summary>
/// The monster kinds of MonsterConfig.MonsterType.
/// </summary>
public enum EMonsterType
{
    Normal,
    Elite,
    Boss,
    WorldBoss,
    EscortCar,
}
