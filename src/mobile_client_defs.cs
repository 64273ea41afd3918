/// <summary>
/// Wire structs of the mobile protocol: public fields in the order MsgHead reads and writes them,
/// fixed-size arrays created whole so every slot can be serialised.
/// </summary>

public class AbyssLevel
{
    /// <summary>
    /// With no constructor, a new AbyssLevel starts with every bool false and every uint zero, and
    /// that is what an untouched slot inside AbyssSys holds.
    /// </summary>
    public bool isLock;
    public uint passLevelFightNum;
    public uint passLevelPlayerLevel;
    public bool canGetAward;
    public bool canSweep;
    public uint abyssLevelID;
    public bool isAddBuff;
}

/// <summary>
/// Holds a fixed block of sixteen AbyssLevel entries, followed by three scalar fields. The
/// constructor allocates every entry, so a freshly built AbyssSys has no null slot.
/// </summary>
public class AbyssSys
{
    /// <summary>
    /// Creating the array only yields sixteen null references, and the constructor fills them. The
    /// literal 16 here and the loop bound must change together. A larger bound throws
    /// IndexOutOfRangeException, and a smaller one leaves nulls at the end.
    /// </summary>
    public AbyssLevel[] abyssLevel = new AbyssLevel[16];
    public uint nextResetLevelTime;
    public uint refreshLevelNum;
    public bool isFirst;

    public AbyssSys()
    {
        // Field initialisers run before the constructor body, so abyssLevel already exists with
        // length 16 when this loop indexes it. Each slot gets its own instance, never a shared
        // one.
        for (int i = 0; i < 16; ++i)
            abyssLevel[i] = new AbyssLevel();
    }
}

public class AccountAgentInfoItem
{
    /// <summary>
    /// Five separate uint role fields stand in place of an array. Each one is assigned on its own,
    /// and all start at zero.
    /// </summary>
    public uint id;
    /// <summary>
    /// Strings start as string.Empty instead of null throughout these types, so reading an
    /// untouched instance never meets a null string.
    /// </summary>
    public string account = string.Empty;
    public uint lockLoginEndTime;
    public uint role1;
    public uint role2;
    public uint role3;
    public uint role4;
    public uint role5;
}

/// <summary>
/// A page of twenty AchievementStruct slots plus itemNum. The array always has length 20, and
/// nothing here ties itemNum to it, so itemNum is a separate value that can differ from the slot
/// count.
/// </summary>
public class AchievementListPage
{
    public AchievementStruct[] achievementListPage = new AchievementStruct[20];
    public uint itemNum;

    public AchievementListPage()
    {
        // Allocates all twenty entries, so every slot can be written even when fewer are
        // meaningful.
        for (int i = 0; i < 20; ++i)
            achievementListPage[i] = new AchievementStruct();
    }
}

/// <summary>
/// Same twenty-slot layout as AchievementListPage, but for AchievementParamStruct and without a
/// count field.
/// </summary>
public class AchievementParamListPage
{
    public AchievementParamStruct[] achievementParamListPage = new AchievementParamStruct[20];

    public AchievementParamListPage()
    {
        for (int i = 0; i < 20; ++i)
            achievementParamListPage[i] = new AchievementParamStruct();
    }
}

public class AchievementParamStruct
{
    /// <summary>
    /// condition is unsigned while param is a signed int, so param can hold negative values such as
    /// -1 that condition cannot.
    /// </summary>
    public uint condition;
    public int param;
}

public class AchievementStruct
{
    /// <summary>
    /// id is signed, and the two flags are bytes rather than bools, so each flag can hold any value
    /// from 0 to 255, not just two states.
    /// </summary>
    public int id;
    public byte isRewarded;
    public byte isEstablished;
}

public class ActionPoint_CSharp
{
    /// <summary>
    /// Five uints with no constructor, all starting at zero. DetailRoleInfo_CSharp embeds one
    /// instance through a field initialiser.
    /// </summary>
    public uint curActionPoint;
    public uint nextAddOnePointTime;
    public uint nextAddSixtyPointTime;
    public uint addActionPointUseTimes;
    public uint nextResetAddAPNumTime;
}

public class ActiveCodeData
{
    public string activeCode = string.Empty;
    public uint generatedTime;
    public string usedAccount = string.Empty;
    public uint usedTime;
}

public class ActivityFightInfo
{
    /// <summary>
    /// resInsUID is a 64-bit ulong while the value fields are 32-bit. GoldenHallInfo holds three
    /// arrays of three of these records each.
    /// </summary>
    public ulong resInsUID;
    public string resInsName = string.Empty;
    public uint resValue;
    public uint resPercent;
}

public class ArtifactSignetStruct
{

    /// <summary>
    /// Returns 0, which matches the class having no fields. Other GetMsgLen methods here instead
    /// add up their fields' byte widths.
    /// </summary>
    public static ushort GetMsgLen()
    {
        return 0;
    }
}

public class AttackInfo
{
    public uint attackerID;
    public uint attackTick;
    public uint dmgVal;
    public uint infoFlag;
}

public class BasicMonsterInfo
{
    public uint monsterTypeID;
    public uint monsterRegion;
    public uint monsterInsID;
    public uint monsterHp;
    public uint maxMonsterHp;
    /// <summary>
    /// Positions are signed 16-bit shorts, limited to -32768 through 32767. MobileVec and
    /// PosInMsg_CSharp use 32-bit ints for coordinates instead.
    /// </summary>
    public short monsterPosX;
    public short monsterPosY;
    public short monsterPosZ;
    /// <summary>
    /// isToBorn is the only bool and comes last, after the three shorts.
    /// </summary>
    public bool isToBorn;
}

public class BasicRoleInfo_CSharp
{
    public string roleName = string.Empty;
    public uint roleID;
    public int roleClass;
    public uint roleLevel;
    public bool hasLocked;
    public uint artifactID;
    public uint wingDressID;
    public uint equipDressID;

    /// <summary>
    /// Returns a constant expression. Nothing derives it from the fields, so adding, removing or
    /// retyping a field leaves this value unchanged unless the sum is edited to match.
    /// </summary>
    public static ushort GetMsgLen()
    {
        // After the first term, the widths match roleID through equipDressID in declaration order:
        // uint 4, int 4, uint 4, bool 1, then three uints at 4 each, which makes 25. With the
        // leading 26 the total is 51.
        return 26 + 4 + 4 + 4 + 1 + 4 + 4 + 4;
    }
}

public class BloodyCastleCoffinHurtInfo
{
    public string playerName = string.Empty;
    public uint totalHurt;
}

public class BloodyCastleMatchPlayerInfo
{
    public string name = string.Empty;
    public uint job;
    public uint fightNum;
    public uint level;
    public string roleOpenID = string.Empty;
    public uint vipLv;
}

public class BranchTaskInfo
{
    /// <summary>
    /// A ushort array is zero-filled on creation, so it needs no constructor loop, unlike the
    /// object arrays elsewhere. Each element holds 0 to 65535.
    /// </summary>
    public ushort[] performDatas = new ushort[10];
    public uint lastRefreshLevel;
    public uint pickRewards;
}

public class BroadcastInOpenValueableBox
{
    public string roleName = string.Empty;
    public uint itemID;
    public uint itemNum;
}

public class BroadcastInfo_CSharp
{
    public uint nId;
    public string accountName = string.Empty;
    public uint nBeginTime;
    public uint nEndTime;
    public uint nIntervalTime;
    public string pszContent = string.Empty;
    public uint nBroadcastType;
}

public class BuffInfo
{
    public uint buffInsID;
    public uint buffType;
    public uint buffIssuerID;
    public uint leftTick;
}

public class CacheAddMayaAtt
{
    /// <summary>
    /// MayaSys embeds exactly one of these. limbGroup and holeIdx are plain uints with no bound
    /// enforced here, even though MayaSys holds 4 limb groups of 6 holes each.
    /// </summary>
    public uint limbGroup;
    public uint holeIdx;
    public uint attribute;
}

public class CanBePlunderEscort
{
    public ulong roleId;
    public string roleName = string.Empty;
}

public class CliChatInfo
{
    /// <summary>
    /// Both members are built by field initialisers, so a new CliChatInfo always has a nested item
    /// record and a join-copy record to write into.
    /// </summary>
    public ItemInMsg_CSharp itemDB1 = new ItemInMsg_CSharp();
    public CliChatInfo_JoinCopy additionInfo1 = new CliChatInfo_JoinCopy();
}

public class CliChatInfo_JoinCopy
{
    public uint bigMapID;
    /// <summary>
    /// inviteType is a signed int, while the other two fields are unsigned.
    /// </summary>
    public int inviteType;
    public uint teamID;
}

public class ClientSpace
{
    /// <summary>
    /// A 64-byte buffer, zero-filled on creation. Its length is fixed by this initialiser, and
    /// nothing in the class resizes it.
    /// </summary>
    public byte[] cliSpace = new byte[64];
}

public class ConsignmentShopBriefInfo
{
    public uint nId;
    public string shopName = string.Empty;
}

public class ConsignmentShopDetailInfo
{
    /// <summary>
    /// The three arrays all have length 5. Only item holds objects and needs the constructor loop,
    /// because the two uint arrays start zero-filled.
    /// </summary>
    public ItemInMsg_CSharp[] item = new ItemInMsg_CSharp[5];
    public uint[] itemPrice = new uint[5];
    public uint[] itemOnTime = new uint[5];

    public ConsignmentShopDetailInfo()
    {
        for (int i = 0; i < 5; ++i)
            item[i] = new ItemInMsg_CSharp();
    }
}

public class CopyTeamInfoChg
{
    public int infoType;
    public ulong roleUID;
    public string roleOpenID = string.Empty;
    public string roleName = string.Empty;
    public uint roleJob;
    /// <summary>
    /// roleLevel is a ushort here, so a level above 65535 does not fit. Other types in this file
    /// carry the level as uint.
    /// </summary>
    public ushort roleLevel;
    /// <summary>
    /// The score sub-record is created inline, so it is never null on a new instance.
    /// </summary>
    public PvpScoreInfoOfRole scoreMatchInfoOfRole = new PvpScoreInfoOfRole();
}

public class CrystalGatherCrystalInfo
{
    public uint crystalTypeID;
    public uint crystalInsID;
    public uint dropPos;
}

public class DBEquipGatherInfo
{
    public ulong nRoleUid;
    public uint defaultSkillId;
    public uint selectSetIndex;
    public uint selectedSkillId;
    /// <summary>
    /// Eight SingleEquipGatherData slots. selectSetIndex is a plain uint, and nothing here checks
    /// it against the eight slots.
    /// </summary>
    public SingleEquipGatherData[] gatherSet = new SingleEquipGatherData[8];

    public DBEquipGatherInfo()
    {
        // Each SingleEquipGatherData allocates its own angerSkills and attrs arrays in its field
        // initialisers. Building one DBEquipGatherInfo therefore creates 8 records and 16 inner
        // arrays.
        for (int i = 0; i < 8; ++i)
            gatherSet[i] = new SingleEquipGatherData();
    }
}

public class DBPetInfo
{
    public ulong roleUID;
    /// <summary>
    /// pets, petSoul and PetSoulFragments all have length 6. Only pets holds objects, so only pets
    /// is filled by the constructor.
    /// </summary>
    public PetData[] pets = new PetData[6];
    public uint fightingPet;
    public bool isSoulStart;
    /// <summary>
    /// Both soul arrays start zero-filled and need no loop.
    /// </summary>
    public uint[] petSoul = new uint[6];
    public uint[] PetSoulFragments = new uint[6];
    public uint leftDrawCount;
    public uint plunderCount;
    public uint lastResetCountTime;
    public uint plunderFlag;

    public DBPetInfo()
    {
        for (int i = 0; i < 6; ++i)
            pets[i] = new PetData();
    }
}

public class DailyTaskList
{
    public uint levelYesterday;
    public uint nextResetDailyTaskTime;
    /// <summary>
    /// round, changeUseCountByAward and curGirdID are signed ints and can go negative, whereas the
    /// use counts around them are unsigned.
    /// </summary>
    public int round;
    public uint alreadyUseCount;
    public int changeUseCountByAward;
    public int curGirdID;
    /// <summary>
    /// Twenty-four task IDs, all zero at creation.
    /// </summary>
    public uint[] taskList = new uint[24];
    /// <summary>
    /// A single DailyTaskStruct built inline, not an array.
    /// </summary>
    public DailyTaskStruct alreadyAcceptTask = new DailyTaskStruct();
    public uint addUseCountByVIP;
    public RoundValuableBoxForDailyTask[] roundValuableBox = new RoundValuableBoxForDailyTask[5];

    public DailyTaskList()
    {
        // Fills the five box slots. Each RoundValuableBoxForDailyTask holds one bool, so every
        // slot starts false.
        for (int i = 0; i < 5; ++i)
            roundValuableBox[i] = new RoundValuableBoxForDailyTask();
    }
}

public class DailyTaskStruct
{
    public uint taskID;
    /// <summary>
    /// challengeNum is a 16-bit ushort and curTaskStatus a signed int, so the three fields have
    /// three different widths.
    /// </summary>
    public ushort challengeNum;
    public int curTaskStatus;
}

public class DetailRoleInfo_CSharp
{
    /// <summary>
    /// Embedded first and built inline. BasicRoleInfo_CSharp.GetMsgLen covers only this nested
    /// part, and this class declares no GetMsgLen of its own.
    /// </summary>
    public BasicRoleInfo_CSharp basicInfo = new BasicRoleInfo_CSharp();
    /// <summary>
    /// The four stats are ushorts, capped at 65535, while curExp and the pools below are uints.
    /// </summary>
    public ushort curStr;
    public ushort curInt;
    public ushort curAgi;
    public ushort curCon;
    public uint curExp;
    /// <summary>
    /// curMoney is a signed 64-bit long, the only long field in these types. It can go beyond the
    /// uint range of the other currency fields and can be negative.
    /// </summary>
    public long curMoney;
    public uint curHp;
    public uint curMp;
    public uint maxHp;
    public uint maxMp;
    public uint glodNum;
    public uint blueCrystal;
    public uint redCrystal;
    public uint prestigeVal;
    public uint honorVal;
    public uint knowledgeVal;
    public uint vipLev;
    public uint vipCharged;
    public uint skillPoint;
    public uint dragonSummonedNum;
    public uint dragonPill;
    public uint dragonSoul;
    public uint dragonSoulPiece;
    public uint bagNum;
    /// <summary>
    /// Built inline, so the action-point record always exists with all-zero values.
    /// </summary>
    public ActionPoint_CSharp actionPoint = new ActionPoint_CSharp();
    public uint validSweepTimes;
    public uint reviveCoinNum;
    public uint medalNum;
    public uint leftPvpTimes;
    public uint unionFightMemerIndex;
    public uint skillPoint2;
    public uint crystalGatherLeftTimes;
    public uint curTitleID;
    /// <summary>
    /// isFinish5Star is a lone bool placed between uints.
    /// </summary>
    public bool isFinish5Star;
    public uint sacredSeal;
}

public class DevilSquareRewardInfo
{
    public uint reward;
    public uint rewardNum;
}

public class EscortData
{
    /// <summary>
    /// The running counts are signed ints, while the IDs and reset times are uints.
    /// </summary>
    public int currentProgress;
    public uint currentEscortId;
    public int successTotalCount;
    public int failTotalCount;
    public int cancelTotalCount;
    public int crystalTotalCount;
    public int plunderCount;
    public uint countLastResetTime;
    public uint progressLastResetTime;
    /// <summary>
    /// progressRewardPickedInfos is a single bool, not a collection.
    /// </summary>
    public bool progressRewardPickedInfos;
    public uint progressRewardId;
    public uint getEscortLevel;
    public bool isCrystalEscort;
    public uint unuseArg;
    public uint unuseArg2;
}

public class ExchangeItemBaseInfoInPlayer
{
    /// <summary>
    /// activityID is a ushort here but a uint in ExchangeItemConfigBaseInfo. The per-player record
    /// therefore only fits IDs up to 65535.
    /// </summary>
    public ushort activityID;
    public ushort already_rev_num;
}

public class ExchangeItemConfigBaseInfo
{
    public uint activityID;
    public uint startTime;
    public uint endTime;
}

public class FightEffectInfo
{
    public uint skillUserID;
    /// <summary>
    /// skillTypeID, petTypeID, hitState and hitDirection are ushorts. ReportHurtInfo carries
    /// skillTypeID as a uint instead.
    /// </summary>
    public ushort skillTypeID;
    public bool isSkillUserShadow;
    public bool isNormalSkill;
    public uint targeterID;
    public ushort petTypeID;
    public ushort hitState;
    public ushort hitDirection;
}

public class FightingRankListItem
{
    /// <summary>
    /// Same fields, types and order as LevelRankListItem.
    /// </summary>
    public uint roleId;
    public string roleName = string.Empty;
    public uint roleClass;
    public uint roleLevel;
    public uint roleRank;
    public uint FightingCapable;
}

public class FindUnionNameByUnionIDResStruct
{
    public string unionName = string.Empty;
    public uint unionID;
}

public class GMQryAccountInfoRst
{
    public uint srvGrpId;
    public string accountName = string.Empty;
    /// <summary>
    /// createDate, inGameTime and outGameTime are strings, unlike the uint lock end times further
    /// down.
    /// </summary>
    public string createDate = string.Empty;
    public string inGameTime = string.Empty;
    public string outGameTime = string.Empty;
    public ulong accountUid;
    /// <summary>
    /// Five role UIDs, zero-filled. roleNameList below has the same length of five and needs object
    /// allocation.
    /// </summary>
    public ulong[] arrayRoleUid = new ulong[5];
    public GMRoleNameInAccountInfoRst[] roleNameList = new GMRoleNameInAccountInfoRst[5];
    public uint lockChatEndTime;
    public uint lockLoginEndTime;

    public GMQryAccountInfoRst()
    {
        // Fills only roleNameList, because arrayRoleUid holds ulongs and already exists.
        for (int i = 0; i < 5; ++i)
            roleNameList[i] = new GMRoleNameInAccountInfoRst();
    }
}

public class GMQryRoleInfoRst_BasicInfo
{
    public uint srvGrpId;
    public ulong roleUid;
    public string roleName = string.Empty;
    public string accountName = string.Empty;
    public uint job;
    public uint level;
    public uint exp;
    public uint goldNum;
    public uint redCrystal;
    public uint blueCrystal;
    public uint honoursNum;
    public uint knowledgeVal;
    public uint unionID;
    public uint union_enterleave_time;
    /// <summary>
    /// Both arrays hold five entries. Each is filled by its own loop in the constructor.
    /// </summary>
    public WingData[] wingData = new WingData[5];
    public GuardianData[] guardianData = new GuardianData[5];
    public uint playerSeen;
    public uint totalOfLoginTime;
    public uint lastLogoutTime;

    public GMQryRoleInfoRst_BasicInfo()
    {
        // Two separate loops, so wingData and guardianData each get five distinct instances and
        // share none.
        for (int i = 0; i < 5; ++i)
            wingData[i] = new WingData();
        for (int i = 0; i < 5; ++i)
            guardianData[i] = new GuardianData();
    }
}

public class GMRoleNameInAccountInfoRst
{
    public string roleName = string.Empty;
}

public class GoldTreeRecord
{
    public string roleName = string.Empty;
    public uint getItemID;
    public uint getItemNum;
    public uint costItemNum;
}

public class GoldenHallInfo
{
    public uint guardUnionID;
    public string guardUnionName = string.Empty;
    public uint occupyStTime;
    public uint stateEndTime;
    public uint curState;
    public uint crystalHPMax;
    public uint goldenGuardAtkNum;
    public uint guardUnionLevel;
    public uint inFightingGuardNum;
    public uint inFightingAtkerNum;
    public uint inFightUnionNum;
    public uint crystalHP;
    public uint crystalAngry;
    /// <summary>
    /// Three arrays of three ActivityFightInfo each, so every GoldenHallInfo carries nine
    /// fight-info records.
    /// </summary>
    public ActivityFightInfo[] guardPlayerRankInfo = new ActivityFightInfo[3];
    public ActivityFightInfo[] atkPlayerRankInfo = new ActivityFightInfo[3];
    public ActivityFightInfo[] unionRankInfo = new ActivityFightInfo[3];

    public GoldenHallInfo()
    {
        // The three loops run in the order the arrays are declared. Each array gets its own
        // instances, and no element is shared between arrays.
        for (int i = 0; i < 3; ++i)
            guardPlayerRankInfo[i] = new ActivityFightInfo();
        for (int i = 0; i < 3; ++i)
            atkPlayerRankInfo[i] = new ActivityFightInfo();
        for (int i = 0; i < 3; ++i)
            unionRankInfo[i] = new ActivityFightInfo();
    }
}

public class GoldenHallThunderDmgInfo
{
    public ulong resInsUID;
    public string resInsName = string.Empty;
    public uint resValue;
    public bool isCrit;
}

public class GoldenHandResStruct
{
    public uint getCoinNum;
    public uint costCrystal;
    public uint critRate;
    public uint result;
}

public class GuardianData
{
    public uint guardianType;
    public uint endAbsoluteTime;
    public bool isAutoResume;
}

public class HoleAttInMayaSys
{
    public uint attribute;
    public uint attributeVal;
}

public class HoleInMayaSys
{
    public bool isLock;
    /// <summary>
    /// quality is a byte, limited to 0 to 255, while attribute is a full uint.
    /// </summary>
    public byte quality;
    public uint attribute;
}

public class IngroupPvpRankInfoEle
{
    public uint winTimes;
    public uint fightNum;
    /// <summary>
    /// Embeds a whole RemotePlayerInfo. Its constructor allocates eight ItemInMsg_CSharp entries
    /// plus an artifact record, so each rank element builds those as well.
    /// </summary>
    public RemotePlayerInfo playerInfo = new RemotePlayerInfo();
}

public class ItemExcelInfo_CSharp
{
    /// <summary>
    /// Ten uints, zero-filled, with no constructor needed.
    /// </summary>
    public uint[] excelVal = new uint[10];
}

public class ItemInMsg_CSharp
{
    public ulong itemUID;
    public ushort itemType;
    public byte itemLev;
    public uint stones;
    /// <summary>
    /// Five ushort attachments, zero-filled. GetMsgLen counts them as 5 * 2 bytes, so the length
    /// here and that term must agree.
    /// </summary>
    public ushort[] itemAttach = new ushort[5];
    public uint itemDurableOrNum;
    public uint itemFlags;

    /// <summary>
    /// Returns a constant sum of byte widths in declaration order, with nothing derived from the
    /// fields at run time.
    /// </summary>
    public static ushort GetMsgLen()
    {
        // 8 for the ulong itemUID, 2 for itemType, 1 for the byte itemLev, 4 for stones, 5 * 2 for
        // itemAttach, then 4 each for itemDurableOrNum and itemFlags: 33 in total.
        return 8 + 2 + 1 + 4 + 5 * 2 + 4 + 4;
    }
}

public class ItemInOpenValueableBoxReward
{
    public uint configID;
    public uint itemID;
    public uint itemNum;
}

public class ItemInPurcharse
{
    public uint itemID;
    public uint itemNum;
    /// <summary>
    /// itemLevel is signed, while the ID and count are unsigned.
    /// </summary>
    public int itemLevel;
}

public class ItemNotiInfo
{
    public uint itemType;
    public uint itemNum;
}

public class KillMonsterInfo
{
    /// <summary>
    /// monsterTypeID is a ushort here, whereas BasicMonsterInfo and MobileUnionShopItemInfo use
    /// uint for their type IDs.
    /// </summary>
    public ushort monsterTypeID;
    public uint monsterNum;
}

public class LevelRankListItem
{
    /// <summary>
    /// Same fields, types and order as FightingRankListItem, so a value copied field by field
    /// between the two loses nothing.
    /// </summary>
    public uint roleId;
    public string roleName = string.Empty;
    public uint roleClass;
    public uint roleLevel;
    public uint roleRank;
    public uint FightingCapable;
}

public class LimbGroupInMayaSys
{
    /// <summary>
    /// Six HoleInMayaSys slots, filled by the constructor.
    /// </summary>
    public HoleInMayaSys[] holeList = new HoleInMayaSys[6];

    public LimbGroupInMayaSys()
    {
        for (int i = 0; i < 6; ++i)
            holeList[i] = new HoleInMayaSys();
    }
}

public class MayaSys
{
    /// <summary>
    /// Four limb groups of six holes each: building one MayaSys creates 24 HoleInMayaSys objects
    /// through the nested constructors.
    /// </summary>
    public LimbGroupInMayaSys[] limbGroup = new LimbGroupInMayaSys[4];
    /// <summary>
    /// Exactly one cached attribute record, built inline.
    /// </summary>
    public CacheAddMayaAtt cacheAddMayaAtt = new CacheAddMayaAtt();
    public uint alreadyUse_freeUpdateQualityNum;
    public uint nextUpdateTime_freeUpdateQualityNum;

    public MayaSys()
    {
        for (int i = 0; i < 4; ++i)
            limbGroup[i] = new LimbGroupInMayaSys();
    }
}

public class MobileFightRoleInfoBasic
{
    public ulong roleUID;
    public string roleName = string.Empty;
}

public class MobileFightingRankInfo
{
    public ulong roleUID;
    public string roleName = string.Empty;
    public uint playerRank;
    public uint dmgValue;
}

public class MobileHurtInfo
{
    public uint defenderID;
    /// <summary>
    /// damage is a signed int, while leftHp is unsigned. ReportHurtInfo instead carries damage as a
    /// uint.
    /// </summary>
    public int damage;
    public uint leftHp;
    public ushort hitState;
    public ushort hitDirection;
    public int infoFlag;

    /// <summary>
    /// Copies all six fields one by one into a caller-supplied instance. outInfo must not be null,
    /// or the first assignment throws NullReferenceException. The writes change the object outInfo
    /// refers to and never reassign outInfo itself. Passing this instance as its own target leaves
    /// it unchanged. A field added to MobileHurtInfo is not copied until a matching line is added
    /// here.
    /// </summary>
    public void ToInMsg(ref MobileHurtInfo outInfo)
    {
        outInfo.defenderID = defenderID;
        outInfo.damage = damage;
        outInfo.leftHp = leftHp;
        outInfo.hitState = hitState;
        outInfo.hitDirection = hitDirection;
        outInfo.infoFlag = infoFlag;
    }
}

public class MobileKindomBossInfo
{
    public uint currentBossIndex;
    public uint lastFightEndTime;
    public uint leftHpPercent;
    public uint fightConsum;
    public uint fightNum;
    public uint ownerUnionID;
    public string ownerUnionName = string.Empty;
    public uint currentFightingBossIndex;
    public uint currentBossFightingPastTime;
    public uint currentBossFightingLeftTime;
    public uint resetWeekID;
    public uint resetFightID;
}

public class MobileMoveInfo
{
    /// <summary>
    /// direction and speed are ushorts, while the start point is a MobileVec of 32-bit ints built
    /// inline.
    /// </summary>
    public ushort direction;
    public ushort speed;
    public MobileVec stPt = new MobileVec();
}

public class MobilePickableItem
{
    /// <summary>
    /// Wraps one ItemInMsg_CSharp, built inline, so the wrapper never holds a null item.
    /// </summary>
    public ItemInMsg_CSharp resItemInfo = new ItemInMsg_CSharp();
}

public class MobilePlayerTaskInfo
{
    public uint lastFinishedTaskID;
    public uint currentTaskID;
    public uint currentTaskStatus;
    public uint currentTaskProgress;
}

public class MobileUnionApplyInfo
{
    public uint applyRequestID;
    /// <summary>
    /// The nested applicant record is created inline, between two uints.
    /// </summary>
    public MobileUnionMemberSimpleInfo applyerInfo = new MobileUnionMemberSimpleInfo();
    public uint applyTime;
}

public class MobileUnionBidInfo
{
    public uint unionID;
    public string unionName = string.Empty;
    public uint bidUnionMoney;
    public uint bidTime;
}

public class MobileUnionBossFastestKillInfo
{
    public uint bossIndex;
    public uint unionID;
    public string unionName = string.Empty;
    public uint usedTime;
    public uint killTime;
}

public class MobileUnionBossInfo
{
    public uint passedBossIndex;
    public uint lastFightEndTime;
    public uint usedFightTimes;
    public uint leftFightTimes;
    public uint currentFightingBossIndex;
    public uint currentBossFightingPastTime;
    public uint currentBossFightingLeftTime;
}

public class MobileUnionCreateInfo
{
    public string unionName = string.Empty;
    public uint voiceGroupID;
}

public class MobileUnionDetailInfo
{
    /// <summary>
    /// The simple info is embedded first and built inline. The owner UID is 64-bit, while the money
    /// field is 32-bit.
    /// </summary>
    public MobileUnionSimpleInfo simpleInfo = new MobileUnionSimpleInfo();
    public ulong ownerRoleUID;
    public uint applyCond;
    public uint unionMoney;
}

public class MobileUnionFightDieData
{
    public uint unionId;
    public uint unionMemberDiedTotalCount;
}

public class MobileUnionFightInfo
{
    /// <summary>
    /// Two score records and five PK records, all allocated by the constructor.
    /// </summary>
    public MobileUnionFightScoreInfo[] scoreInfo = new MobileUnionFightScoreInfo[2];
    public MobileUnionFightPKInfo[] pkInfo = new MobileUnionFightPKInfo[5];

    public MobileUnionFightInfo()
    {
        // Two loops fill the two arrays independently, with lengths 2 and 5 matching the
        // initialisers above.
        for (int i = 0; i < 2; ++i)
            scoreInfo[i] = new MobileUnionFightScoreInfo();
        for (int i = 0; i < 5; ++i)
            pkInfo[i] = new MobileUnionFightPKInfo();
    }
}

public class MobileUnionFightJoinedInfo
{
    public uint unionId;
    /// <summary>
    /// Three participant slots, each with two strings that start empty.
    /// </summary>
    public MobileUnionFightJoinedMember[] partiList = new MobileUnionFightJoinedMember[3];

    public MobileUnionFightJoinedInfo()
    {
        for (int i = 0; i < 3; ++i)
            partiList[i] = new MobileUnionFightJoinedMember();
    }
}

public class MobileUnionFightJoinedMember
{
    public ulong roleUID;
    public string roleName = string.Empty;
    /// <summary>
    /// roleJob is a byte here, capped at 255, whereas MobileUnionMemberSimpleInfo carries roleJob
    /// as a uint.
    /// </summary>
    public byte roleJob;
    public ushort roleLevel;
    public uint roleFighting;
    public string roleOpenID = string.Empty;
}

public class MobileUnionFightPKInfo
{
    public uint fightCountdown;
    /// <summary>
    /// Three separate bools, each set on its own. Nothing in this type prevents firstUnionWin and
    /// secondUnionWin from both being true.
    /// </summary>
    public bool endFlag;
    public bool firstUnionWin;
    public bool secondUnionWin;
    public uint score;
    public uint joinedMemberNum;
}

public class MobileUnionFightScoreInfo
{
    public uint unionID;
    public string unionName = string.Empty;
    public uint totalScore;
}

public class MobileUnionMemberBossFightInfo
{
    public bool isInFighting;
    public ulong roleUID;
    public bool isBuffBuyed;
}

public class MobileUnionMemberDetailInfo
{
    public MobileUnionMemberSimpleInfo simpleInfo = new MobileUnionMemberSimpleInfo();
    public uint roleContribution;
    public uint roleOfflineTime;
    public uint donateTimeOfToday;
    public uint lastPickRewardTimeOfOccupy;
}

public class MobileUnionMemberSimpleInfo
{
    public ulong roleUID;
    public string roleName = string.Empty;
    public uint roleJob;
    public uint roleLevel;
    public uint roleFightCapacity;
    public uint roleDonateTimes;
    public uint infoFlag;
}

public class MobileUnionMemberSimpleInfoExt
{
    public ulong roleUID;
    public uint lastOfflineTime;
}

public class MobileUnionShopInfo
{
    public uint lastUpdateTime;
    /// <summary>
    /// Twenty shop item slots, filled by the constructor.
    /// </summary>
    public MobileUnionShopItemInfo[] unionShopItems = new MobileUnionShopItemInfo[20];

    public MobileUnionShopInfo()
    {
        for (int i = 0; i < 20; ++i)
            unionShopItems[i] = new MobileUnionShopItemInfo();
    }
}

public class MobileUnionShopItemInfo
{
    public uint itemTypeID;
    public uint itemNum;
    public uint needContribution;
}

public class MobileUnionSimpleInfo
{
    public uint unionID;
    public string unionName = string.Empty;
    public uint voiceGroupID;
    public string unionDesc = string.Empty;
    public uint displayMemberNum;
    public uint unionFightNum;
}

public class MobileUnionSingleManorInfo
{
    public uint manorId;
    public uint manorState;
    public uint firstUnionID;
    public string firstUnionName = string.Empty;
    public uint secondUnionID;
    public string secondUnionName = string.Empty;
    public uint firstUnionTotalScore;
    public uint secondUnionTotalScore;
    public uint fightStateCountdownTime;
    public uint occupyUnionID;
    public string occupyUnionName = string.Empty;
    public uint occupyLeftTime;
    public uint openState;
    /// <summary>
    /// currentBidUnionCount is a signed int, while every other numeric field here is unsigned.
    /// </summary>
    public int currentBidUnionCount;
}

public class MobileVec
{
    /// <summary>
    /// Signed 32-bit coordinates, wider than the shorts in BasicMonsterInfo.
    /// </summary>
    public int vecX;
    public int vecY;
    public int vecZ;
}

public class MonsterInfoCliExt
{
    /// <summary>
    /// The basic monster record is embedded and built inline, followed by one uint.
    /// </summary>
    public BasicMonsterInfo basicMonsterInfo = new BasicMonsterInfo();
    public uint monsterMark;
}

public class MuxLogAccountChangeRecord
{
    /// <summary>
    /// logbase comes first and is built inline. MuxLogRoleBagChangeRecord embeds its own separate
    /// MuxLogBase the same way, so the two records never share one.
    /// </summary>
    public MuxLogBase logbase = new MuxLogBase();
    public uint changeType;
}

public class MuxLogBase
{
    public uint id;
    public ulong accountUid;
    public string accountName = string.Empty;
    public ulong roleUid;
    public string roleName = string.Empty;
    /// <summary>
    /// clientIP is held as a string, not a numeric address.
    /// </summary>
    public string clientIP = string.Empty;
    public uint actionTime;
}

public class MuxLogRoleBagChangeRecord
{
    public MuxLogBase logbase = new MuxLogBase();
    public uint propType;
    public uint incDecFlag;
    public uint changeNum;
    public uint triggerType;
    public uint finalNum;
    public uint extParam;
}

public class MuxMailAttachmentBlob_CSharp
{
    public uint gold;
    public uint redCrystal;
    public uint blueCrystal;
    public uint seen;
    public uint honour;
    public uint exp;
    public uint medal;
    public uint unionContribution;
    public uint constellationFragment;
    public uint petSoul;
    /// <summary>
    /// Five item slots, filled by the constructor, placed between the ten currency uints and
    /// sacredSeal.
    /// </summary>
    public ItemInMsg_CSharp[] arrItem = new ItemInMsg_CSharp[5];
    public uint sacredSeal;

    public MuxMailAttachmentBlob_CSharp()
    {
        for (int i = 0; i < 5; ++i)
            arrItem[i] = new ItemInMsg_CSharp();
    }
}

public class MuxMailBriefInfo
{
    public uint nId;
    public uint reason;
    public uint haveRead;
    public uint haveAttachment;
    public uint sendTime;
    public uint leftTime;
}

public class MuxMail_CSharp
{
    public uint nId;
    public uint nGId;
    public uint reason;
    public string pszSenderName = string.Empty;
    public ulong nSenderUid;
    public string pszReceiverName = string.Empty;
    public ulong nReceiverUid;
    public uint sendTime;
    /// <summary>
    /// Built inline, and its own constructor allocates five ItemInMsg_CSharp entries, so each
    /// MuxMail_CSharp starts with a full attachment block.
    /// </summary>
    public MuxMailAttachmentBlob_CSharp stAttachment = new MuxMailAttachmentBlob_CSharp();
    public uint nReadStatus;
    public uint nAttachmentStatus;
    public uint nMailType;
    public uint nLeftTime;
    /// <summary>
    /// Three independent argument strings, each starting empty.
    /// </summary>
    public string reasonArg0 = string.Empty;
    public string reasonArg1 = string.Empty;
    public string reasonArg2 = string.Empty;
}

public class NewRankListItemStruct
{
    public uint rank;
    public uint id;
    /// <summary>
    /// id and id2 are two separate uints, both in every rank entry.
    /// </summary>
    public uint id2;
    public string name = string.Empty;
    public uint job;
    public uint level;
    public uint fighting;
    public uint rankValue;
    public uint otherValue;
}

public class OccupantInfoInTower
{
    public uint floor;
    public string playerName = string.Empty;
    /// <summary>
    /// playerUID is 64-bit, while the level, fight and time fields are 32-bit.
    /// </summary>
    public ulong playerUID;
    public uint playerLevel;
    public uint playerFight;
    public uint remainTime;
    public uint protectEndTime;
    public uint pvpEnergyNum;
    public uint playerJob;
}

public class OperateActionTaskPurcharse
{
    public int activityID;
    /// <summary>
    /// activityID and rechargeID are signed ints, while needBlueCrystal is unsigned.
    /// </summary>
    public int rechargeID;
    /// <summary>
    /// Five purchase item slots, filled by the constructor.
    /// </summary>
    public ItemInPurcharse[] itemList = new ItemInPurcharse[5];
    public uint needBlueCrystal;

    public OperateActionTaskPurcharse()
    {
        for (int i = 0; i < 5; ++i)
            itemList[i] = new ItemInPurcharse();
    }
}

public class PetData
{
    /// <summary>
    /// Four uints with no constructor. DBPetInfo holds six of these, and RemotePlayerInfoForMC
    /// embeds one.
    /// </summary>
    public uint petType;
    public uint exp;
    public uint evolutionLevel;
    public uint petMaxHp;
}

public class PetRevengeInfo
{
    public uint seqId;
    public uint roleId;
    public string roleName = string.Empty;
    public uint roleClass;
    public uint roleLevel;
    public uint rolePetType;
    public uint rolePetEvoLevel;
    public uint plunderSoulFragmentId;
    public uint soulFragmentNum;
    public bool isNormalPlunder;
    public uint revengeFlag;
    public uint plunderTime;
}

public class PetSoulPlunderTargetInfo
{
    public uint roleId;
    public string roleName = string.Empty;
    public uint roleClass;
    public uint roleLevel;
    public uint soulFragmentId;
    public bool isRobot;
    public uint fightingPet;
}

public class PlayerAstrologySys
{
    /// <summary>
    /// Three uint arrays of lengths 20, 20 and 12, all zero-filled on creation, so this class has
    /// no constructor.
    /// </summary>
    public uint[] getAstrologyList = new uint[20];
    public uint[] cacheAstrologyList = new uint[20];
    public uint[] equipAstrologyList = new uint[12];
    public uint equipAstrologyLimitGridNum;
    public uint decNum;
    public uint curFloor;
    public uint getAstrologyInCurFloor;
    public uint toSixFloorFirst;
    public uint nextUpdateTime;
}

public class PlayerCrystalGatherInfo
{
    public uint lineID;
    public uint playerID;
    public uint gatherMode;
    public uint crystalGatherLeftTimes;
    public uint crystalGatherTgtID;
    public uint crystalGatherLeftTick;
}

public class PlayerFeedBackMsg
{
    public uint id;
    public string accountName = string.Empty;
    public string roleName = string.Empty;
    public uint sendTime;
    public string content = string.Empty;
}

public class PlayerLevelStruct
{
    public uint levelGetStarNumOrComTowerNum;
    public uint historyBestTime;
    public uint challengeNumToday;
    public uint addChallnegeNumToday;
    public uint sweepNumToday;
    public uint resetSweepNumToday;
    public uint levelLock;
}

public class PlayerQteReward
{
    public uint itemID;
    public uint itemNum;
}

public class PlayerTowerInfo
{
    public uint lastComTowerNum;
    public uint nextOneButtonTime;
    public uint totalOfOccupyTowerTime;
    public uint lastOccTowerNum;
    public uint nextChallengeTime;
    public uint nextResetChallengeTime;
    public uint firstTimeLoginTime;
    public uint oneButton_TowerNum;
}

public class PlayerTransInfo
{
    /// <summary>
    /// equipedTransIndex is signed here but unsigned in PlayerTransInfoDB. Each of the eight
    /// targets holds four skill records, which makes 32 TransSkillInfo objects per instance.
    /// </summary>
    public int equipedTransIndex;
    public TransTgtInfo[] transTgtInfos = new TransTgtInfo[8];

    public PlayerTransInfo()
    {
        for (int i = 0; i < 8; ++i)
            transTgtInfos[i] = new TransTgtInfo();
    }
}

public class PlayerTransInfoDB
{
    /// <summary>
    /// Mirrors PlayerTransInfo with uint fields and the slimmer TransTgtInfoDB entries. It keeps
    /// the same 8 by 4 shape.
    /// </summary>
    public uint equipedTransIndex;
    public TransTgtInfoDB[] transTgtInfos = new TransTgtInfoDB[8];

    public PlayerTransInfoDB()
    {
        for (int i = 0; i < 8; ++i)
            transTgtInfos[i] = new TransTgtInfoDB();
    }
}

public class PosInMsg_CSharp
{
    public int intX;
    public int intY;
    public int intZ;

    public static ushort GetMsgLen()
    {
        // Three 4-byte ints, for a total of 12.
        return 4 + 4 + 4;
    }
}

public class PvpRankInfoEle
{
    public uint srvGroupID;
    public string roleName = string.Empty;
    public ulong roleUID;
    public uint roleClass;
    public uint roleLev;
    public uint scoreRank;
    /// <summary>
    /// The score sub-record is built inline and sits last, after the 64-bit role UID and the uint
    /// fields.
    /// </summary>
    public PvpScoreInfoOfRole pvpScoreInfo = new PvpScoreInfoOfRole();
}

public class PvpScoreInfoOfRole
{
    public uint fightNum;
    public uint winNum;
    public uint lostNum;
    /// <summary>
    /// curScore is a ushort, so a score above 65535 does not fit, while the fight, win and loss
    /// counts are uints.
    /// </summary>
    public ushort curScore;
}

public class QualifyingChallengeRecord
{
    public uint challengeSuccess;
    public uint challengeChangedRank;
    public uint challengeTime;
    public uint targetRoleId;
    public string targetName = string.Empty;
    public uint targetClass;
    public uint targetLevel;
    public uint targetType;
    public uint activeChallenge;
    public uint targetVipLev;
}

public class QualifyingChallengeTarget
{
    public uint targetId;
    public string targetName = string.Empty;
    public uint targetClass;
    public uint targetLevel;
    public uint targetRank;
    public uint targetFightingCapable;
    public uint targetType;
    public uint targetVipLev;
    public uint targetRobotDataId;
}

public class QualifyingData
{
    public uint selfHighestRank;
    public uint currentRank;
    public uint prayedBuffId;
    public uint prayedBuffEndTime;
    public uint prayCount;
    public uint challengeFlag;
    public uint resetChallengeLeftCountTimes;
    public uint lastChallengeCdTime;
    public uint challengeLeftCount;
    public uint lastResetChallAndPrayTime;
    public uint rankOfLastRefresh;
    public uint lastDailyRewardPickTime;
    public uint openTime;
    public uint rankLastModifyTime;
    public uint lastRefreshTime;
    public uint beWorshipedCount;
    /// <summary>
    /// Five 64-bit targets, zero-filled on creation.
    /// </summary>
    public ulong[] worshipTargets = new ulong[5];
}

public class QualifyingRankListItem
{
    public uint roleId;
    public string roleName = string.Empty;
    public uint roleClass;
    public uint roleLevel;
    public uint roleRank;
    /// <summary>
    /// isRobot and robotDataId are separate fields, and nothing here makes one depend on the other.
    /// </summary>
    public bool isRobot;
    public uint robotDataId;
}

public class RechargeListItem
{
    public uint getCrystal;
    public uint needMoney;
    public uint unitType;
}

public class RemotePlayerArtifactData
{
    public ushort artifactID;
    public ushort artifactRank;
}

public class RemotePlayerArtifactSignetList
{
    /// <summary>
    /// Twelve signet slots, each two bytes wide in field terms (star and elementLv), filled by the
    /// constructor.
    /// </summary>
    public SignetInRemotePlayer[] signetList = new SignetInRemotePlayer[12];

    public RemotePlayerArtifactSignetList()
    {
        for (int i = 0; i < 12; ++i)
            signetList[i] = new SignetInRemotePlayer();
    }
}

public class RemotePlayerEquipInfoForMC
{
    /// <summary>
    /// Uses the same types as the matching fields in ItemInMsg_CSharp, ushort itemType and byte
    /// itemLev, so those two values copy across without conversion.
    /// </summary>
    public ushort itemType;
    public byte itemLev;
}

public class RemotePlayerInfo
{
    public uint playerID;
    public ulong roleUID;
    public string playerRoleName = string.Empty;
    public ushort playerRoleLevel;
    public uint playerRoleJob;
    public uint playerTeamNum;
    /// <summary>
    /// Four skill IDs, zero-filled, followed by eight full ItemInMsg_CSharp slots that the
    /// constructor allocates.
    /// </summary>
    public uint[] playerEquipSkill = new uint[4];
    public ItemInMsg_CSharp[] playerEquip = new ItemInMsg_CSharp[8];
    /// <summary>
    /// wingType is a signed int here but a ushort in RemotePlayerInfoForMC and WingData.
    /// </summary>
    public int wingType;
    public uint guardianType;
    public uint unionID;
    public uint playerMaxHp;
    public uint playerMaxMp;
    public uint playerCurHp;
    public uint playerCurMp;
    public uint playerFightNum;
    public uint unionFightMemberIndex;
    /// <summary>
    /// The artifact record is built inline and holds two ushorts.
    /// </summary>
    public RemotePlayerArtifactData artifactData = new RemotePlayerArtifactData();
    public uint wingDressID;
    public uint equipDressID;
    public uint titleID;
    public uint crossBattleGroupType;

    public RemotePlayerInfo()
    {
        for (int i = 0; i < 8; ++i)
            playerEquip[i] = new ItemInMsg_CSharp();
    }
}

public class RemotePlayerInfoForMC
{
    /// <summary>
    /// roleUID comes before playerID here, the reverse of RemotePlayerInfo, so the two types lay
    /// their leading fields out differently.
    /// </summary>
    public ulong roleUID;
    public uint playerID;
    public string playerRoleName = string.Empty;
    public uint playerRoleLevel;
    public uint playerRoleJob;
    public uint playerTeamNum;
    public uint[] playerEquipSkill = new uint[4];
    public RemotePlayerEquipInfoForMC[] playerEquip = new RemotePlayerEquipInfoForMC[8];
    /// <summary>
    /// wingType is a ushort here, narrower than the int in RemotePlayerInfo.
    /// </summary>
    public ushort wingType;
    public uint guardianType;
    public uint unionID;
    public uint vip;
    /// <summary>
    /// One PetData, built inline.
    /// </summary>
    public PetData playerPetInfo = new PetData();
    public uint titleID;

    public RemotePlayerInfoForMC()
    {
        for (int i = 0; i < 8; ++i)
            playerEquip[i] = new RemotePlayerEquipInfoForMC();
    }
}

public class ReportHurtInfo
{
    public uint atkerID;
    public uint defenderID;
    public uint skillTypeID;
    public bool isNormalSkill;
    public uint resMonsterTypeID;
    /// <summary>
    /// damage is unsigned here, while MobileHurtInfo carries it as a signed int.
    /// </summary>
    public uint damage;
    public uint infoFlag;
}

public class RewardToReachLevel
{
    public bool hasReceiveGift;
}

public class RgnKillMonsterInfo
{
    public ushort rgnID;
    /// <summary>
    /// Ten kill-count slots per region, allocated by the constructor. rgnID is a ushort.
    /// </summary>
    public KillMonsterInfo[] rgnKillInfo = new KillMonsterInfo[10];

    public RgnKillMonsterInfo()
    {
        for (int i = 0; i < 10; ++i)
            rgnKillInfo[i] = new KillMonsterInfo();
    }
}

public class RobotRoleExtraAttr
{
    public uint attack;
    public uint defense;
    public uint maxHp;
    public uint maxMp;
    public uint hitRate;
    public uint dodgeRate;
    public uint critRate;
    public uint critAddRate;
    public uint blockRate;
}

public class RoleAgentInfoItem
{
    public string account = string.Empty;
    public uint uid;
    public string name = string.Empty;
    public uint lockChatEndTime;
}

public class RoleInGroupPvpInfo
{
    public uint lastResetTime;
    public uint ingroupPvpWinTimes;
    /// <summary>
    /// ingroupPvpLeftTimes is a ushort, while the other counters are uints.
    /// </summary>
    public ushort ingroupPvpLeftTimes;
    public uint ingroupPvpWinPercent;
    public uint prizeProgess;
}

public class RoleNameInfo
{
    public ulong roleUid;
    public string roleName = string.Empty;
}

public class RoleVipLvData
{
    public ulong roleUID;
    /// <summary>
    /// vipLv is a byte, capped at 255, the same width as VipData.vipLevel.
    /// </summary>
    public byte vipLv;
}

public class RoundValuableBoxForDailyTask
{
    public bool canRev;
}

public class ScoopMineInfo
{
    /// <summary>
    /// Two uint arrays of three, zero-filled on creation.
    /// </summary>
    public uint[] awardItemListInBasket = new uint[3];
    public uint[] awardItemListOnFloor = new uint[3];
}

public class ScoopMineSysStruct
{
    public uint curMineStatus;
    public uint mineID;
    /// <summary>
    /// startTime is a signed int, while mineID and the status are uints.
    /// </summary>
    public int startTime;
    /// <summary>
    /// Eleven ScoopMineInfo slots, each owning its own two arrays. The constructor allocates all
    /// eleven.
    /// </summary>
    public ScoopMineInfo[] mine = new ScoopMineInfo[11];
    public uint coinAndExp;
    public uint coinAndExpOnFloor;

    public ScoopMineSysStruct()
    {
        for (int i = 0; i < 11; ++i)
            mine[i] = new ScoopMineInfo();
    }
}

public class ServerIdentity
{
    public uint server_type;
    public uint server_index;
}

public class ServerStatusData
{
    public uint srv_grp_id;
    public uint server_id;
    public uint server_status;
    public uint use_ram_size;
    public uint active_user;
}

public class SignDailySys
{
    public uint alreadyReceiveNum;
    public uint alreadyReceiveBaseGift;
    public uint alreadyReceiveVipGift;
    public uint nextResetSignTime;
    public uint resetReceiveNumTime;
}

public class SignetInRemotePlayer
{
    /// <summary>
    /// Both values are bytes, limited to 0 to 255.
    /// </summary>
    public byte star;
    public byte elementLv;
}

public class SingleEquipGatherData
{
    public uint currentLevel;
    /// <summary>
    /// Three skill slots and six attribute slots, zero-filled. Each instance gets its own arrays
    /// from these initialisers.
    /// </summary>
    public uint[] angerSkills = new uint[3];
    public uint[] attrs = new uint[6];
    public uint pickRewardFlags;
}

public class SkillCDInfo
{
    public uint skillTypeID;
    public uint minSkillInterval;
}

public class SkillForMobile
{
    /// <summary>
    /// skillLevel and attachSkillPoint are bytes, capped at 255, while skillID is a uint.
    /// </summary>
    public byte skillLevel;
    public byte attachSkillPoint;
    public uint skillID;
    public bool isLock;
}

public class SupplicationInfo
{
    public uint[] attrDatas = new uint[10];
}

public class TitleInMsg
{
    public uint titleID;
    /// <summary>
    /// isHave is a byte rather than a bool, so it can hold values other than 0 and 1.
    /// </summary>
    public byte isHave;
}

public class TransSkillInfo
{
    public uint transSkillTypeID;
    /// <summary>
    /// transSkillLevel is signed here but unsigned in TransSkillInfoDB.
    /// </summary>
    public int transSkillLevel;
}

public class TransSkillInfoDB
{
    public uint transSkillLevel;
}

public class TransTgtInfo
{
    public uint tgtMonsterTypeID;
    public int tgtMonsterStarNum;
    /// <summary>
    /// Four skill slots per target, filled by the constructor.
    /// </summary>
    public TransSkillInfo[] transSkillInfos = new TransSkillInfo[4];

    public TransTgtInfo()
    {
        for (int i = 0; i < 4; ++i)
            transSkillInfos[i] = new TransSkillInfo();
    }
}

public class TransTgtInfoDB
{
    public uint tgtMonsterStarNum;
    /// <summary>
    /// Four DB skill slots, allocated by the constructor and mirroring TransTgtInfo.
    /// </summary>
    public TransSkillInfoDB[] transSkillInfos = new TransSkillInfoDB[4];

    public TransTgtInfoDB()
    {
        for (int i = 0; i < 4; ++i)
            transSkillInfos[i] = new TransSkillInfoDB();
    }
}

public class TssData
{
    /// <summary>
    /// A 256-byte buffer, zero-filled on creation and fixed in length.
    /// </summary>
    public byte[] tssData = new byte[256];
}

public class UnionRankListItem
{
    public uint unionRank;
    public uint unionID;
    public string unionName = string.Empty;
    public uint fightingCapable;
    public uint memberNum;
}

public class VipData
{
    public uint totalRecharge;
    /// <summary>
    /// vipLevel is a byte, while startVipLevelOfDailyRewards is a signed int, so the two level
    /// fields differ in width and sign.
    /// </summary>
    public byte vipLevel;
    public uint vipLevelLastModifyTime;
    public uint getRewards;
    public uint getDailyRewards;
    public int startVipLevelOfDailyRewards;
    public uint lastResetTime;
}

public class WingData
{
    public bool isActivate;
    public bool isShow;
    /// <summary>
    /// wingType is a ushort, matching RemotePlayerInfoForMC but narrower than the int in
    /// RemotePlayerInfo.
    /// </summary>
    public ushort wingType;
    public uint costSoul;
    public uint currentLevelFailReturnSoul;
    public uint currentLevelFailCount;
    public uint wingOpenTime;
}
