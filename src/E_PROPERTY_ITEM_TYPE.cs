/// <summary>
/// The property tables an ActorProperty keeps (its propGroup in GCPropertyInfo). The layers from
/// BASE to PET_ADD are summed, the SCALE_ layers raise that sum by their share, and the result is
/// STATIC; FINAL is STATIC plus BUFF. ActorProperty reaches STATIC (15) and BUFF (17) by number.
/// </summary>
public enum E_PROPERTY_ITEM_TYPE
{
    BASE = 0,
    EQUIP = 1,
    REFINED = 2,
    GUARDIAN = 3,
    ROLET_TITLE = 4,
    SUPPLICATION = 5,
    ACTORPROPERTYADD = 6,
    PET_ADD = ACTORPROPERTYADD,
    SCALE_ROLE_TITLE = 7,
    SCALE_SUPPLICATION = 8,
    FINAL = 10,
    STATICFINAL = 11,
    STATIC = 15,
    BUFF = 17,

    MAX = 18,
}
