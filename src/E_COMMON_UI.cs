/// <summary>
/// The sub-systems of the common menu; Num is their count.
/// </summary>
public enum E_COMMON_UI
{
    BAG = 0,
    PET,
    STRENGTH,
    SKILL,
    TEMPLE,
    MAYA,
    ASTROLOGY,
    ACHIEVEMENT,
    UNION,
    SUPPLICATION,
    ARTIFACT,
    ROLETITLE,
    Variant,
    SELL,
    Num,
}
