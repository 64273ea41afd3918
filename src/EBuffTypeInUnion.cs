/// <summary>
/// The union's blessing buffs (UnionBlessingConfig.Benediction_type), numbered from 1 as the table
/// writes them.
/// </summary>
public enum EBuffTypeInUnion
{
    EBuffType_SingleCopy_EXP = 1,
    EBuffType_SingleCopy_COIN,
    EBuffType_TeamCopy_EXP,
    EBuffType_TeamCopy_COIN,
    EBuffType_WorldBossCopy_EXP,
    EBuffType_WorldBossCopy_COIN,
    EBuffType_DevilSquare_Coin,
}
