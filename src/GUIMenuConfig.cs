/// <summary>
/// Holds the screen identifiers and the render-queue starting points for the UI. E_UINameType gives
/// each screen an explicit number; DailyTasksUI, for instance, reports MenuDailyTasks = 731 as its
/// own type. The numbers come in ranges marked by the comments, are not contiguous and do not
/// follow the listing order. C# accepts two names on one value, which would make them
/// indistinguishable, so a new screen needs a number no other member has. E_RenderQueueStartAt sets
/// where each window kind's render queue begins.
/// </summary>
public class GUIMenuConfig
{
    //======= Begin Login ===================

    public enum E_UINameType
    {
        /// <summary>
        /// Every member has an explicit value, so the order the members are written in does not
        /// decide their numbers. Values are skipped in places, such as 12, 16, 23 and 24.
        /// </summary>
        MenuLoginView = 1,

        MenuCreateRole = 2,

        MenuSelectRole = 3,

        MenuCharacterDetail = 4,

        MenuCharacterValue = 5,

        MenuCharacterSkill = 6,

        MenuCharacterRune = 7,

        MenuCharacterBadge = 8,

        MenuCharacterHorse = 9,

        MenuCharacterRidePet = 10,

        MenuLevelUp = 11,

        MenuNewRoleGift = 13,

        MenuEquip = 14,

        MenuScene = 15,

        MenuBag = 17,

        MenuGemStone = 18,

        MenuSmelt = 19,

        MenuStrenghten = 20,

        MenuGreatSword = 21,

        MenuOtherPlayer = 22,

        MenuFriend = 25,

        MenuChat = 26,

        MenuTaskWild = 27,

        MenuTaskExplore = 28,

        MenuTaskRecycle = 29,

        MenuTaskTeam = 30,

        MenuTaskAccess = 31,

        MenuTaskGod = 32,

        MenuTeam = 33,

        MenuInviteTeam = 34,

        MenuFindTeam = 35,

        MenuTraining = 36,

        MenuForge = 37,

        MenuPlayerBoard = 38,

        MenuPlayerFace = 39,

        MenuAchieve = 40,

        MenuChallengeArena = 43,

        MenuAlert = 44,

        MenuAlert2Button = 45,

        MenuVIP = 46,

        MenuMail = 48,

        MenuGuild = 49,

        MenuNoviceGuide = 50,

        MenuShopLSP = 51,

        MenuShopSRD = 52,

        MenuShopHF = 53,

        MenuLTS = 54,

        MenuSYJ = 55,

        MenuPet = 56,

        MenuPetSendList = 57,

        MenuPetRecieveList = 58,

        MenuFirstPay = 59,

        MenuExchangeItem = 60,

        MenuDice = 61,

        MenuChoiceDice = 62,

        MenuRotationDiceEvent = 63,

        MenuStartRotationDice = 64,

        MenuNPCTalkDice = 65,

        MenuRove = 66,

        MenuShop_MZC = 68,

        MenuRank = 69,

        MenuShowInfo = 70,

        MenuRTQ = 71,

        MenuJjc = 72,

        MenuShopZS = 73,

        MenuLock = 74,

        MenuCountry = 75,

        MenuTitle = 76,

        MenuMapTest = 77,

        MenuSenior = 78,

        MenuNyrw = 80,

        MenuGeneral = 81,

        MenuJDZM = 82,

        MenuMergeServer = 83,

        MenuTHLM = 84,

        MenuGZLRB = 85,

        //登陆界面

        MenuLogin = 101,

        /// <summary>
        /// The login screens run from 101 to 108 without gaps.
        /// </summary>
        MenuServerList = 102,

        MenuLoginLoading = 103,

        MenuQQ = 104,

        MenuQQInit = 105,

        MenuNet = 106,

        MenuNetServerList = 107,

        MenuTest = 108,

        //功能界面

        MenuBuy = 200,

        /// <summary>
        /// Function screens start at 200. ActivityMenu at 201 is a different member from
        /// MenuActivity at 901 further down.
        /// </summary>
        ActivityMenu = 201,

        MenuQian = 202,

        MenuLoot = 203,

        MenuFalmeNTS = 204,

        MenuAddReward = 209,

        MenuCopyReward = 210,

        MenuFund = 213,

        MenuExtrasInstance = 240,

        MenuXSZ = 401,

        MenuJPHTTask = 402,

        MenuIMLYRecharge = 404,

        /// <summary>
        /// 508 sits between 404 and 407 in the listing; its value, not its place, is what counts.
        /// </summary>
        MenuXRHHTaskUI = 508,

        MenuThreeYearDayAwardUI = 407,

        MenuWARAMZC = 503,

        MenuWARAMZCShop = 504,

        MenuK3Q3Node = 505,

        MenuK3Q3HB = 506,

        MenuK3Q3Task = 507,

        MenuAllInOne = 509,

        MenuFortuneCat = 510,

        MenuFCTaskBagUI = 511,

        MenuGACTaskUI = 512,

        MenuGACScorePerformUI = 513,

        MenuGACResultUI = 514,

        MenuGACToggle = 515,

        MenuLuckBoard = 516,

        //马上有惊喜

        MenuMSYJKZ = 336,

        MenuMSYJKZDoubleHit = 337,

        MenuFlyExpUI = 405,

        MenuRechargeSimple = 403,

        MenuDressUp = 408,

        MenuGemStar = 409,

        /// <summary>
        /// From here the values run from 413 to 424 without gaps.
        /// </summary>
        MenuAwakeUI = 413,
        MenuFourSkill = 414,
        MenuTwentyOneBlessing = 415,
        MenuTitleShopUI = 416,
        MenuTutorFame = 417,
        MenuTutorRank = 418,
        MenuArtifact = 419,
        MenuArtifactResult = 420,
        MenuSummonWish = 421,
        MenuCharacterWing = 422,
        MenuCharacterWingUpgrade = 423,
        MenuCapacityWash = 424,

        MenuAuctionHouseUI = 426,

        MenuENYLRB = 425,

        //征西界面

        //Camp

        MenuHook = 701,

        MenuHookReward = 711,

        MenuClassicINS = 720,

        MenuSchedule = 730,
        /// <summary>
        /// DailyTasksUI returns this value from MyMenuType.
        /// </summary>
        MenuDailyTasks = 731,

        MenuNEWWELFARE = 740,

        MenuGuildRank = 751,
        MenuGuildEvent = 752,
        MenuPointsMall = 753,

        // The screens of the game's own menus; Unknow is no screen.
        Unknow = 0,
        /// <summary>
        /// The values after Unknow run from 800 to 837 without gaps.
        /// </summary>
        MenuACPopup = 800,
        MenuAbyss = 801,
        MenuAnnouncement = 802,
        MenuArenaPVP = 803,
        MenuAstrology = 804,
        MenuAutoPVP = 805,
        MenuCrystalConvert = 806,
        MenuCrystalLand = 807,
        MenuDailyMission = 808,
        MenuDevilSquareLottery = 809,
        MenuEscortUI = 810,
        MenuFightEvaluation = 811,
        MenuGamepad = 812,
        MenuGetItem = 813,
        MenuGoldTree = 814,
        MenuGoldenCastle = 815,
        MenuLevelClearing = 816,
        MenuLoading = 817,
        MenuLocalPvp = 818,
        MenuMOLPay = 819,
        MenuMSGBox = 820,
        MenuMainUI = 821,
        MenuNewBie = 822,
        MenuPlayGuide = 823,
        MenuPopup = 824,
        MenuQualifying = 825,
        MenuReborn = 826,
        MenuSceneTextureUI = 827,
        MenuSmashGlass = 828,
        MenuSpeedySweep = 829,
        MenuStrengthen = 830,
        MenuSweepReward = 831,
        MenuTotalLogin = 832,
        MenuTower = 833,
        MenuTowerHUD = 834,
        MenuTransSystemUI = 835,
        MenuUILoading = 836,
        MenuUnion = 837,
        // The screens that the first commit calls but does not hold, from 838.
        MenuSkill = 838,
        MenuCommon = 839,
        MenuGamePay = 840,
        MenuShareInfo = 841,
        MenuRapidEquip = 842,
        MenuQTELate = 843,
        // More screens that the first commit calls but does not hold, from 860.
        MenuHelp = 860,
        // The actors' screens from 980.
        MenuBattleHUD = 980,
        MenuQTE = 981,
        MenuWingPreview = 982,
        // The town screens from 900.
        MenuActionPoint = 900,
        MenuActivity = 901,
        MenuBloodCastle = 902,
        MenuBloodCastleReward = 903,
        MenuDevilSquareEntrance = 904,
        MenuDialog = 905,
        /// <summary>
        /// 906 is not used in this block: 905 is followed by 907.
        /// </summary>
        MenuEscortResult = 907,
        MenuFading = 908,
        MenuHintBox = 909,
        MenuHintBoxEx = 910,
        MenuLevelFailure = 911,
        MenuLevelUpHint = 912,
        MenuLocalPvpRank = 913,
        MenuLotteryBox = 914,
        MenuMainBattle = 915,
        MenuNPCBillboard = 916,
        MenuRewar = 917,
        MenuRoutineTasks = 918,
        MenuSacredRuinsBattleStatistic = 919,
        MenuScoopMine = 920,
        MenuTeamMatch = 921,
        MenuUnionManorFight = 922,
        MenuUnionManorWaiting = 923,
        MenuWorldBoss = 924,
        MenuRebornUI = 925,
        // The managers' screens from 950.
        MenuBuyLimit = 950,
        MenuExchangeInMainUI = 951,
        MenuRoleTitleBox = 952,
        MenuRoleTitleHint = 953,
        MenuSacredRuins = 954,
        MenuSale = 955,
        MenuSetting = 956,
        MenuSignSys = 957,
        MenuVipShow = 958
    }

    // Where each kind of window starts its panels' render queue: later kinds draw over earlier ones.
    public enum E_RenderQueueStartAt
    {
        /// <summary>
        /// Starting points are 100 apart, e.g. Popup at 3200 and ACPopup at 3300, so each kind has
        /// 100 values before the next kind's start. NewBie, at 3600, starts highest and draws over
        /// the rest.
        /// </summary>
        FrontOrder_PanelLayer1_Root = 3100,
        Popup = 3200,
        ACPopup = 3300,
        MOLPay = 3400,
        HintAndMSGBox = 3500,
        NewBie = 3600,
    }
}
