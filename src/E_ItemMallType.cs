/// <summary>
/// The currency shop of the mall.
/// </summary>
public enum E_ItemMallType
{
    RedCrystal = 0,
    BlueCrystal = 1,
    Honor = 2,
    Medal = 3,
    SacredSeal = 4,
}
