/// <summary>
/// One position (1 to 15) of the abyss (abyssIndex_mobile): how hard its level is made and what its
/// chest gives.
/// </summary>
public class AbyssLevelIndexConfig
{
    public int Index;
    public float PowerFactor;
    /// <summary>
    /// Gold and seeing are yesterday's highest power times these factors, scaled by player level.
    /// </summary>
    public float GoldFactor;
    public float SeeingFactor;
    public int IncentivesProps;
    public int amount;
    public int GemPackage;
    public int Item1;
    public int Item1Num;
}
