/// <summary>
/// The growth systems that the fight evaluation rates, numbered from 1: the evaluation's config i and
/// the server's power percent i+1 belong to the system of value i+1.
/// </summary>
public enum E_FIGHTEVALUATION_TYPE
{
    STRENGTH = 1,
    PET,
    WING,
    SKILL,
    GUARDIAN,
    REFINED,
    GEM,
    EQUIP,
    TEMPLE,
    MAYA,
    ASTROLOGY,
    SUPPLICATION,
    ARTIFACT,
}
