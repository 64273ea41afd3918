/// <summary>
/// An abyss level: a copy fought and cleared as the world map's are, at the strength the abyss slot
/// gives it (GameInfo.AdaptPowerFactor, set by the town on entering).
/// </summary>
public class GamePolicyAbyss : GamePolicyPVE
{
    public GamePolicyAbyss(LevelConfig cfg)
        : base(cfg)
    {
    }
}
