/// <summary>
/// Result of topping up the tower energy (GCAddFullTowerEnergyRes.result); other codes are shown
/// as operation feedback.
/// </summary>
public enum ETowerRst
{
    AddEnergy_Success = 0,
}
