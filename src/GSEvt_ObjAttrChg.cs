/// <summary>
/// GCObjEventMobile.eventType: which attribute of the player changed.
/// </summary>
public enum GSEvt_ObjAttrChg
{
    EET_EXP = 1,
    EET_EXP_REBIRTH,
    EET_MP,
    EET_GOLD,
    EET_REDGEMS,
    EET_BLUEGEMS,
    EET_TIRED,
    EET_AP,
    EET_REVIVE_COINS,
    EET_KNOWLEDGE,
    EET_UPT_HONOR_POINT,
    EET_UP_ASTROLOGY,
    EET_UPT_PVP_TIMES,
    EET_UPT_PRESTIGE,
    EET_UPT_WAR_TIMES,
    EET_UPT_CRY_GATHER_TIMES,
    EET_SACREDSEAL,
}
