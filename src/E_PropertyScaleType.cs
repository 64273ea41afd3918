/// <summary>
/// The source whose property table scales a property.
/// </summary>
public enum E_PropertyScaleType
{
    GEM = 0,
    REFINE = 1,
    WING = 2,
    ROLE_TITLE = 3,
    SUPPLICATION = 4,
}
