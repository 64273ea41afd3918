/// <summary>
/// What a sacred-ruins gather request asks: gather a relic, take it over, or place it.
/// </summary>
public enum CrossBattleHalidomOpType
{
    GATHER = 0,
    TAKEURNEXT = 1,
    PLACEITEM = 2,
}
