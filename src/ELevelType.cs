/// <summary>
/// The kind of a level (LevelConfig.Type), written as its number in the level table; each kind has
/// its own game policy (GameStatePlay._CreateGamePolicy). Unknow is the value outside any level.
/// </summary>
public enum ELevelType
{
    Unknow = 0,
    City = 1,
    PVE = 2,
    TowerPVE = 3,
    PVP = 4,
    AutoPVP = 5,
    LocalPvp = 6,
    Abyss = 7,
    UnionBoss = 8,
    DungeonBoss = 9,
    Newbie = 10,
    WorldBoss = 11,
    DevilSquare = 12,
    PetSoul = 13,
    BloodCastle = 14,
    UnionFight = 15,
    GoldenCastle = 16,
    Escort = 17,
    CrystalLand = 18,
    SacredRuins = 19,
}
