/// <summary>
/// The pet souls by tier (Unkown is the low tier, index 0 of the soul draws) and the crystals paid
/// in their place.
/// </summary>
public enum E_DragonSoulType
{
    Unkown = 0,
    Middle,
    High,
    BlueCrystal,
    RedAndBlueCrystal,
}
