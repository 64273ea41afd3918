/// <summary>
/// The world parameters the game names, by their ID in the world parameter table
/// (WorldParConfigManager.getParConfig); other parameters are asked for by their number.
/// </summary>
public enum E_WORLD_PAR
{
    // Levels at which a system opens.
    UNION_OPEN = 401,
    // The pets' opening level, the parameter PopupUI reads as 3.
    PET_NO_1 = 3,
    STREN_OPEN = 403,
    ASTROLOGY_OPEN = 404,
    CHALLENGE_OPEN = 405,
    CopyLevelOpenLevel = 406,
    EXCHANGE_IN_MAINUI_OPENLEVEL = 407,
    EXCHANGE_IN_MAINUI_TAGID = 408,

    // Blood castle: opening and closing hour and minute, daily count, free bag slots needed and
    // the sweep ticket item.
    BLOOD_CASTLE_OPENTIME_H = 410,
    BLOOD_CASTLE_OPENTIME_M = 411,
    BLOOD_CASTLE_CLOSETIME_H = 412,
    BLOOD_CASTLE_CLOSETIME_M = 413,
    BLOOD_CASTLE_COUNT = 414,
    BLOOD_CASTLE_NEEDBAGNUM = 415,
    BLOODCASTLE_WIPE_TICKET = 416,

    // Devil square: daily count, sweep ticket count and the VIP level that may sweep.
    DEVIL_SQUARE_TIMES = 420,
    DEVILSQUARE_WIPE_TICKET = 421,
    DEVILSQUARE_WIPE_VIPLEVEL = 422,

    // Escort: daily escorts, plunders and crystal refreshes.
    ESCORT_TOTAL_COUNT = 425,
    ESCORT_PLUNDER_COUNT = 426,
    ESCORT_CRYSTAL_TIMES = 427,

    // Pets.
    PET_LOW_SOUL_DRAW = 430,
    QUICK_ROB_PETSOUL_CRYSTAL_COST = 431,

    // Mine: the buff's length in hours and its bonus.
    SCOOPMINE_BUFFDURATION = 435,
    SCOOPMINE_BUFF_EFFECT = 436,

    OPENVALUEABLEBOX_1_NEED_SLOT = 440,
    OPENVALUEABLEBOX_10_NEED_SLOT = 441,
    MINGYUNZHUANPAN_ADD_DICE_COUNT = 442,
    TEAM_MATCH_TIME = 443,
    UnionMonarBidMin = 444,
}
