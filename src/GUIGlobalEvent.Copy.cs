/*
 * Relays dungeon, tower, lottery, escort, crystal, world-boss, mini-map and input notifications
 * from game logic to subscribed UI objects through one shared GUIGlobalEvent. Nearly every
 * notification is a method that first tests its event for subscribers and then invokes them with
 * its arguments unchanged, so a notification raised before anyone subscribes is lost. Two methods
 * convert their data first: the crystal refreshes turn a uint into text. Two run in the other
 * direction and ask the UI for input: GetIssureSkillSlotID returns a value from its subscriber,
 * and GetMoveDir lets subscribers write into the caller's vector. Arrays, lists and dictionaries
 * are shared with subscribers rather than copied by this code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEvent
{
    /// <summary>
    /// curBuff and buffID are forwarded exactly as given; this method does not check that they
    /// match each other.
    /// </summary>
    public void BuyTowerBuffFeedback(E_UI_TOWER_BTNTYPE curBuff, int buffID)
    {
        // With no subscriber attached the event field is null and the call returns without effect.
        if (OnBuyTowerBuffFeedBack != null)
        {
            // Handlers run in the order they were added, on the caller's thread; if one throws,
            // the remaining handlers are skipped and the exception reaches the caller.
            OnBuyTowerBuffFeedBack(curBuff, buffID);
        }
    }

    public delegate void BuyTowerBuffFeedBackHandler(E_UI_TOWER_BTNTYPE curBuff, int buffID);

    /// <summary>
    /// Declared as an event, so code outside the class can only add or remove handlers; raising it
    /// has to go through BuyTowerBuffFeedback.
    /// </summary>
    public event BuyTowerBuffFeedBackHandler OnBuyTowerBuffFeedBack;

    /// <summary>
    /// The received object is passed to subscribers as it is, so any of them can read or change the
    /// same instance.
    /// </summary>
    public void CrystalConvertInfoToUI(GCGetBlueBuyRedCrystalInfoRst info)
    {
        if (OnCrystalConvertInfoToUIDelegate != null)
        {
            OnCrystalConvertInfoToUIDelegate(info);
        }
    }

    public delegate void CrystalConvertInfoToUIDelegate(GCGetBlueBuyRedCrystalInfoRst info);

    public event CrystalConvertInfoToUIDelegate OnCrystalConvertInfoToUIDelegate;

    /// <summary>
    /// The list reference is shared: a subscriber that adds to or clears obj changes it for later
    /// subscribers and for the caller.
    /// </summary>
    public void CrystalConvertRst(List<GCBlueBuyRedCrystalRst> obj)
    {
        if (OnCrystalConvertRstDelegate != null)
        {
            OnCrystalConvertRstDelegate(obj);
        }
    }

    public delegate void CrystalConvertRstDelegate(List<GCBlueBuyRedCrystalRst> obj);

    public event CrystalConvertRstDelegate OnCrystalConvertRstDelegate;

    /// <summary>
    /// towerNum is unsigned, so a negative floor count cannot be passed.
    /// </summary>
    public void DailyMissionReachTower(List<ReachTowerConfig> data, uint towerNum)
    {
        if (OnDailyMissionReachTowerDelegate != null)
        {
            OnDailyMissionReachTowerDelegate(data, towerNum);
        }
    }

    public delegate void DailyMissionReachTowerDelegate(List<ReachTowerConfig> data, uint towerNum);

    public event DailyMissionReachTowerDelegate OnDailyMissionReachTowerDelegate;

    /// <summary>
    /// lotteryTimes is unsigned and is forwarded without any check against the number of entries in
    /// allReward.
    /// </summary>
    public void DevilSquareLotteryAllRwd(List<DevilSquareRewardInfo> allReward, uint lotteryTimes)
    {
        if (OnDevilSquareLotteryAllRwdDelegate != null)
        {
            OnDevilSquareLotteryAllRwdDelegate(allReward, lotteryTimes);
        }
    }

    public delegate void DevilSquareLotteryAllRwdDelegate(List<DevilSquareRewardInfo> allReward, uint lotteryTimes);

    public event DevilSquareLotteryAllRwdDelegate OnDevilSquareLotteryAllRwdDelegate;

    /// <summary>
    /// Sends one of the lottery child-screen kinds plus a text; des is forwarded even when null or
    /// empty.
    /// </summary>
    public void DevilSquareLotteryChildUI(DevilSquareLotteryUI.EType obj, string des)
    {
        if (OnDevilSquareLotteryChildUIDelegate != null)
        {
            OnDevilSquareLotteryChildUIDelegate(obj, des);
        }
    }

    public delegate void DevilSquareLotteryChildUIDelegate(DevilSquareLotteryUI.EType obj, string des);

    public event DevilSquareLotteryChildUIDelegate OnDevilSquareLotteryChildUIDelegate;

    public void DevilSquareLotteryRstDes(List<string> rewadDes)
    {
        if (OnDevilSquareLotteryRstDesDelegate != null)
        {
            OnDevilSquareLotteryRstDesDelegate(rewadDes);
        }
    }

    public delegate void DevilSquareLotteryRstDesDelegate(List<string> rewadDes);

    public event DevilSquareLotteryRstDesDelegate OnDevilSquareLotteryRstDesDelegate;

    /// <summary>
    /// The same DevilSquareRewardInfo list type as DevilSquareLotteryAllRwd is used here, with
    /// IsOnce added; the two are separate events, so each needs its own subscribers.
    /// </summary>
    public void DevilSquareLotteryRstIndex(List<DevilSquareRewardInfo> indexs, bool IsOnce)
    {
        if (OnDevilSquareLotteryRstIndexDelegate != null)
        {
            OnDevilSquareLotteryRstIndexDelegate(indexs, IsOnce);
        }
    }

    public delegate void DevilSquareLotteryRstIndexDelegate(List<DevilSquareRewardInfo> indexs, bool IsOnce);

    public event DevilSquareLotteryRstIndexDelegate OnDevilSquareLotteryRstIndexDelegate;

    /// <summary>
    /// point is forwarded unchanged; no range check is made on the dice value.
    /// </summary>
    public void DiceEnd(int point)
    {
        if (OnDiceEnd != null)
        {
            OnDiceEnd(point);
        }
    }

    public delegate void DiceEndHandler(int point);

    public event DiceEndHandler OnDiceEnd;

    /// <summary>
    /// A signal with no data, raised only when a caller invokes LevelUpCallBack.
    /// </summary>
    public void LevelUpCallBack()
    {
        if (OnLevelUpCallBack != null)
        {
            OnLevelUpCallBack();
        }
    }

    public delegate void LevelUpCallBackHandler();

    public event LevelUpCallBackHandler OnLevelUpCallBack;

    /// <summary>
    /// Uses the same DragonData type as the pet evolution and unlock results, but is a separate
    /// event that needs its own subscription.
    /// </summary>
    public void PetLevelUpRst(DragonData data)
    {
        if (OnPetLevelUpRst != null)
        {
            OnPetLevelUpRst(data);
        }
    }

    public delegate void PetLevelUpRstHandler(DragonData data);

    public event PetLevelUpRstHandler OnPetLevelUpRst;

    public void PetSkillTip(bool visible)
    {
        if (OnPetSkillTipDelegate != null)
        {
            OnPetSkillTipDelegate(visible);
        }
    }

    public delegate void PetSkillTipDelegate(bool visible);

    public event PetSkillTipDelegate OnPetSkillTipDelegate;

    /// <summary>
    /// The screens show the amount as text.
    /// </summary>
    public void RefreshBlueCrystal(uint blue)
    {
        // If nobody is subscribed, the string conversion below is skipped entirely.
        if (OnRefreshBlueCrystal != null)
        {
            // uint.ToString uses the general format, which adds no group separators; for example
            // 1200 becomes "1200" and 0 becomes "0".
            OnRefreshBlueCrystal(blue.ToString());
        }
    }

    /// <summary>
    /// Subscribers receive a string, not a number, so anything that needs arithmetic has to parse
    /// it back.
    /// </summary>
    public delegate void RefreshBlueCrystalHandler(string blue);

    public event RefreshBlueCrystalHandler OnRefreshBlueCrystal;

    /// <summary>
    /// Calls that leave out showAddExpEffect pass false, so the effect only appears when a caller
    /// asks for it explicitly.
    /// </summary>
    public void RefreshExp(int curExp, int maxExp, bool showAddExpEffect = false)
    {
        if (OnRefreshExp != null)
        {
            // The optional flag is always passed on, so the handler signature has three parameters
            // even though callers may pass two.
            OnRefreshExp(curExp, maxExp, showAddExpEffect);
        }
    }

    /// <summary>
    /// A handler must accept all three values; the delegate has no default for showAddExpEffect.
    /// </summary>
    public delegate void RefreshExpHandler(int curExp, int maxExp, bool showAddExpEffect);

    public event RefreshExpHandler OnRefreshExp;

    /// <summary>
    /// The screens show the amount as text.
    /// </summary>
    public void RefreshRedCrystal(uint red)
    {
        if (OnRefreshRedCrystal != null)
        {
            // Same conversion as the blue crystal: for example 35 becomes "35".
            OnRefreshRedCrystal(red.ToString());
        }
    }

    public delegate void RefreshRedCrystalHandler(string red);

    public event RefreshRedCrystalHandler OnRefreshRedCrystal;

    /// <summary>
    /// When the caller omits answerReward, subscribers receive null for it and must handle that
    /// case.
    /// </summary>
    public void SetBossWinDatas(int rank, int dpsReward, int dpsExpReward, int rankReward, int comtributionReward, UIItem award, int lastHitReward, UIItem answerReward = null)
    {
        if (OnSetBossWinDatas != null)
        {
            // The eight values are positional and five of them are int, so an argument in the
            // wrong position still compiles.
            OnSetBossWinDatas(rank, dpsReward, dpsExpReward, rankReward, comtributionReward, award, lastHitReward, answerReward);
        }
    }

    public delegate void SetBossWinDatasHandler(int rank, int dpsReward, int dpsExpReward, int rankReward, int comtributionReward, UIItem award, int lastHitReward, UIItem answerReward);

    public event SetBossWinDatasHandler OnSetBossWinDatas;

    /// <summary>
    /// awards is passed by reference, so subscribers share the caller's array.
    /// </summary>
    public void SetDevilSquareWinAward(int WN, LevelClearingAward[] awards)
    {
        if (OnSetDevilSquareWinAward != null)
        {
            OnSetDevilSquareWinAward(WN, awards);
        }
    }

    public delegate void SetDevilSquareWinAwardHandler(int WN, LevelClearingAward[] awards);

    public event SetDevilSquareWinAwardHandler OnSetDevilSquareWinAward;

    /// <summary>
    /// Clearing data for a level is passed as a single object; subscribers read every field from
    /// the same instance.
    /// </summary>
    public void SetLevelClearingDatas(LevelPVEClearingData pveClearData)
    {
        if (OnSetLevelClearingDatas != null)
        {
            OnSetLevelClearingDatas(pveClearData);
        }
    }

    public delegate void SetLevelClearingDatasHandler(LevelPVEClearingData pveClearData);

    public event SetLevelClearingDatasHandler OnSetLevelClearingDatas;

    public void SetReachLevelInfo(List<ReachLevelConfig> data)
    {
        if (OnSetReachLevelInfoDelegate != null)
        {
            OnSetReachLevelInfoDelegate(data);
        }
    }

    public delegate void SetReachLevelInfoDelegate(List<ReachLevelConfig> data);

    public event SetReachLevelInfoDelegate OnSetReachLevelInfoDelegate;

    /// <summary>
    /// arg0 is forwarded as is; nothing here stores it.
    /// </summary>
    public void ActiveLevelStarCounter(bool arg0)
    {
        if (OnActiveLevelStarCounter != null)
        {
            OnActiveLevelStarCounter(arg0);
        }
    }

    public delegate void ActiveLevelStarCounterHandler(bool arg0);
    public event ActiveLevelStarCounterHandler OnActiveLevelStarCounter;

    /// <summary>
    /// The camera and hint transform are Unity objects owned by the caller, and only their
    /// references are passed on; uid is the value that RemoveDropHint also carries.
    /// </summary>
    public void AddDropHint(Camera gameCamera, Transform tsHint, ulong uid, bool bEquip, E_UI_ITEMS_QUALITY eQuality, string strName)
    {
        if (OnAddDropHint != null)
        {
            // Six arguments are forwarded in the declared order; bEquip, eQuality and strName
            // reach subscribers exactly as given.
            OnAddDropHint(gameCamera, tsHint, uid, bEquip, eQuality, strName);
        }
    }

    public delegate void AddDropHintHandler(Camera gameCamera, Transform tsHint, ulong uid, bool bEquip, E_UI_ITEMS_QUALITY eQuality, string strName);
    public event AddDropHintHandler OnAddDropHint;

    /// <summary>
    /// Pairs with RemoveMiniMapMonster, which carries only the same Transform; subscribers that
    /// want to remove an entry have to match it by that reference.
    /// </summary>
    public void AddMiniMapMonster(Transform transform, MinMapCtrl.E_Actor_Type arg1)
    {
        if (OnAddMiniMapMonster != null)
        {
            OnAddMiniMapMonster(transform, arg1);
        }
    }

    public delegate void AddMiniMapMonsterHandler(Transform transform, MinMapCtrl.E_Actor_Type arg1);
    public event AddMiniMapMonsterHandler OnAddMiniMapMonster;

    public void BloodupdateAddAcquaredExp(int currExp, int levelMonstersExpSum)
    {
        if (OnBloodupdateAddAcquaredExp != null)
        {
            OnBloodupdateAddAcquaredExp(currExp, levelMonstersExpSum);
        }
    }

    public delegate void BloodupdateAddAcquaredExpHandler(int currExp, int levelMonstersExpSum);
    public event BloodupdateAddAcquaredExpHandler OnBloodupdateAddAcquaredExp;

    /// <summary>
    /// Vector3 is a struct, so each subscriber receives its own copy of the position.
    /// </summary>
    public void BloodyCastleMonsterDie(Vector3 position)
    {
        if (OnBloodyCastleMonsterDie != null)
        {
            OnBloodyCastleMonsterDie(position);
        }
    }

    public delegate void BloodyCastleMonsterDieHandler(Vector3 position);
    public event BloodyCastleMonsterDieHandler OnBloodyCastleMonsterDie;

    /// <summary>
    /// exps, golds, items and itemNums all have type uint[], so swapping any two of them compiles;
    /// nothing here checks that the arrays have matching lengths.
    /// </summary>
    public void BloodyCastleRewardD(int[] monstescount, int currExp, int creditsExp, int credits, int flipNum, int ngra, uint[] exps, uint[] golds, uint[] items, uint[] itemNums, byte[] flipCardIndices)
    {
        if (OnBloodyCastleRewardD != null)
        {
            // All eleven arguments are forwarded in order without conversion; the arrays are
            // shared with subscribers.
            OnBloodyCastleRewardD(monstescount, currExp, creditsExp, credits, flipNum, ngra, exps, golds, items, itemNums, flipCardIndices);
        }
    }

    public delegate void BloodyCastleRewardDHandler(int[] monstescount, int currExp, int creditsExp, int credits, int flipNum, int ngra, uint[] exps, uint[] golds, uint[] items, uint[] itemNums, byte[] flipCardIndices);
    public event BloodyCastleRewardDHandler OnBloodyCastleRewardD;

    /// <summary>
    /// A signal with no data; subscribers only learn that it happened.
    /// </summary>
    public void CancelSelectEscortRst()
    {
        if (OnCancelSelectEscortRst != null)
        {
            OnCancelSelectEscortRst();
        }
    }

    public delegate void CancelSelectEscortRstHandler();
    public event CancelSelectEscortRstHandler OnCancelSelectEscortRst;

    public void EnterInviteTeamMenu(string copyName)
    {
        if (OnEnterInviteTeamMenu != null)
        {
            OnEnterInviteTeamMenu(copyName);
        }
    }

    public delegate void EnterInviteTeamMenuHandler(string copyName);
    public event EnterInviteTeamMenuHandler OnEnterInviteTeamMenu;

    /// <summary>
    /// Both rates are forwarded as floats without clamping, so values outside any expected range
    /// reach subscribers unchanged.
    /// </summary>
    public void EscortObjChangeNtf(float goblinsHPRate, float carriageHPRate)
    {
        if (OnEscortObjChangeNtf != null)
        {
            OnEscortObjChangeNtf(goblinsHPRate, carriageHPRate);
        }
    }

    public delegate void EscortObjChangeNtfHandler(float goblinsHPRate, float carriageHPRate);
    public event EscortObjChangeNtfHandler OnEscortObjChangeNtf;

    /// <summary>
    /// The dictionary is shared, not copied: changes a subscriber makes to canbeplunderlist are
    /// visible to the caller and to later subscribers.
    /// </summary>
    public void GetCanBePlunderListRst(Dictionary<ulong, CanBePlunderEscort> canbeplunderlist)
    {
        if (OnGetCanBePlunderListRst != null)
        {
            OnGetCanBePlunderListRst(canbeplunderlist);
        }
    }

    public delegate void GetCanBePlunderListRstHandler(Dictionary<ulong, CanBePlunderEscort> canbeplunderlist);
    public event GetCanBePlunderListRstHandler OnGetCanBePlunderListRst;

    /// <summary>
    /// -1 while no skill slot on screen is pressed.
    /// </summary>
    public int GetIssureSkillSlotID()
    {
        // With several subscribers, a multicast delegate returns only the last handler's result;
        // for example, if handlers return 3 and then 5, this method returns 5.
        return OnGetIssureSkillSlotID != null ? OnGetIssureSkillSlotID() : -1;
    }

    /// <summary>
    /// The only delegate in this file with a return type; it takes no arguments and supplies a slot
    /// ID back to the caller.
    /// </summary>
    public delegate int GetIssureSkillSlotIDHandler();
    public event GetIssureSkillSlotIDHandler OnGetIssureSkillSlotID;

    /// <summary>
    /// The caller's own variable is passed by ref; with no subscriber it stays exactly as it was
    /// before the call.
    /// </summary>
    public void GetMoveDir(ref Vector3 moveDirection)
    {
        if (OnGetMoveDir != null)
        {
            // Every subscriber receives the same ref variable in turn, so a later handler sees
            // what an earlier one wrote, and the caller ends up with the last value written.
            OnGetMoveDir(ref moveDirection);
        }
    }

    /// <summary>
    /// Handlers must declare the parameter as ref Vector3; one that does not assign it leaves the
    /// incoming value in place.
    /// </summary>
    public delegate void GetMoveDirHandler(ref Vector3 moveDirection);
    public event GetMoveDirHandler OnGetMoveDir;

    public void GetPlunderEscortInfoRst(GCGetPlunderEscortInfoRst data)
    {
        if (OnGetPlunderEscortInfoRst != null)
        {
            OnGetPlunderEscortInfoRst(data);
        }
    }

    public delegate void GetPlunderEscortInfoRstHandler(GCGetPlunderEscortInfoRst data);
    public event GetPlunderEscortInfoRstHandler OnGetPlunderEscortInfoRst;

    /// <summary>
    /// Ten positional arguments, most of them int in current/all pairs; swapping, for example,
    /// currentEscortCount and allEscortCount compiles and goes unnoticed.
    /// </summary>
    public void GetSelfEscortInfoRst(uint currentEscortId, int currentProgress, int currentEscortCount, int allEscortCount, int currentCrystalCount, int allCrystalCount, int currentPlunderCount, int allPlunderCount, bool progressRewardPickedInfos, uint progressRewardId)
    {
        if (OnGetSelfEscortInfoRst != null)
        {
            OnGetSelfEscortInfoRst(currentEscortId, currentProgress, currentEscortCount, allEscortCount, currentCrystalCount, allCrystalCount, currentPlunderCount, allPlunderCount, progressRewardPickedInfos, progressRewardId);
        }
    }

    public delegate void GetSelfEscortInfoRstHandler(uint currentEscortId, int currentProgress, int currentEscortCount, int allEscortCount, int currentCrystalCount, int allCrystalCount, int currentPlunderCount, int allPlunderCount, bool progressRewardPickedInfos, uint progressRewardId);
    public event GetSelfEscortInfoRstHandler OnGetSelfEscortInfoRst;

    public void GlobalCastleDateUpdate()
    {
        if (OnGlobalCastleDateUpdate != null)
        {
            OnGlobalCastleDateUpdate();
        }
    }

    public delegate void GlobalCastleDateUpdateHandler();
    public event GlobalCastleDateUpdateHandler OnGlobalCastleDateUpdate;

    /// <summary>
    /// Adds a point by roleID at an x/z position; HandleOnDeleteSacredRuinsMinMapPoint carries only
    /// the same roleID, so the two are matched by that key.
    /// </summary>
    public void HandleOnAddSacredRuinsMinMapPoint(ulong roleID, MainBattleUI.E_MinMapPointType pointType, float x, float z)
    {
        if (OnHandleOnAddSacredRuinsMinMapPoint != null)
        {
            OnHandleOnAddSacredRuinsMinMapPoint(roleID, pointType, x, z);
        }
    }

    public delegate void HandleOnAddSacredRuinsMinMapPointHandler(ulong roleID, MainBattleUI.E_MinMapPointType pointType, float x, float z);
    public event HandleOnAddSacredRuinsMinMapPointHandler OnHandleOnAddSacredRuinsMinMapPoint;

    /// <summary>
    /// Only the roleID is sent, so subscribers must already know which point belongs to it.
    /// </summary>
    public void HandleOnDeleteSacredRuinsMinMapPoint(ulong roleID)
    {
        if (OnHandleOnDeleteSacredRuinsMinMapPoint != null)
        {
            OnHandleOnDeleteSacredRuinsMinMapPoint(roleID);
        }
    }

    public delegate void HandleOnDeleteSacredRuinsMinMapPointHandler(ulong roleID);
    public event HandleOnDeleteSacredRuinsMinMapPointHandler OnHandleOnDeleteSacredRuinsMinMapPoint;

    /// <summary>
    /// The win and lose reward arrays are shared with subscribers; selfGroupResult is an int
    /// forwarded without any check.
    /// </summary>
    public void HandleOnSacredRuinsBattleStatistic(int selfGroupResult, CrossBattleEndRewardItem[] winRewards, CrossBattleEndRewardItem[] loseRewards)
    {
        if (OnHandleOnSacredRuinsBattleStatistic != null)
        {
            OnHandleOnSacredRuinsBattleStatistic(selfGroupResult, winRewards, loseRewards);
        }
    }

    public delegate void HandleOnSacredRuinsBattleStatisticHandler(int selfGroupResult, CrossBattleEndRewardItem[] winRewards, CrossBattleEndRewardItem[] loseRewards);
    public event HandleOnSacredRuinsBattleStatisticHandler OnHandleOnSacredRuinsBattleStatistic;

    public void HandleOnSacredRuinsKillCount(int arg0)
    {
        if (OnHandleOnSacredRuinsKillCount != null)
        {
            OnHandleOnSacredRuinsKillCount(arg0);
        }
    }

    public delegate void HandleOnSacredRuinsKillCountHandler(int arg0);
    public event HandleOnSacredRuinsKillCountHandler OnHandleOnSacredRuinsKillCount;

    public void HandleOnSacredRuinsLeftTips(int arg0)
    {
        if (OnHandleOnSacredRuinsLeftTips != null)
        {
            OnHandleOnSacredRuinsLeftTips(arg0);
        }
    }

    public delegate void HandleOnSacredRuinsLeftTipsHandler(int arg0);
    public event HandleOnSacredRuinsLeftTipsHandler OnHandleOnSacredRuinsLeftTips;

    public void HandleOnSacredRuinsMatchResult(bool matching)
    {
        if (OnHandleOnSacredRuinsMatchResult != null)
        {
            OnHandleOnSacredRuinsMatchResult(matching);
        }
    }

    public delegate void HandleOnSacredRuinsMatchResultHandler(bool matching);
    public event HandleOnSacredRuinsMatchResultHandler OnHandleOnSacredRuinsMatchResult;

    /// <summary>
    /// Only x and z are sent, with no height, along with a rotation; the values pass through
    /// unchanged.
    /// </summary>
    public void HandleOnSacredRuinsMinMapUpdate(ulong roleID, float x, float z, Quaternion rotation)
    {
        if (OnHandleOnSacredRuinsMinMapUpdate != null)
        {
            OnHandleOnSacredRuinsMinMapUpdate(roleID, x, z, rotation);
        }
    }

    public delegate void HandleOnSacredRuinsMinMapUpdateHandler(ulong roleID, float x, float z, Quaternion rotation);
    public event HandleOnSacredRuinsMinMapUpdateHandler OnHandleOnSacredRuinsMinMapUpdate;

    /// <summary>
    /// seconds is unsigned and is forwarded together with the status type; how it is used is up to
    /// the subscribers.
    /// </summary>
    public void HandleOnSacredRuinsOpenStatus(ECrossBattleStatusType type, uint seconds)
    {
        if (OnHandleOnSacredRuinsOpenStatus != null)
        {
            OnHandleOnSacredRuinsOpenStatus(type, seconds);
        }
    }

    public delegate void HandleOnSacredRuinsOpenStatusHandler(ECrossBattleStatusType type, uint seconds);
    public event HandleOnSacredRuinsOpenStatusHandler OnHandleOnSacredRuinsOpenStatus;

    /// <summary>
    /// The blue and red scores are positional uints of the same type, so swapping them compiles
    /// unnoticed.
    /// </summary>
    public void HandleOnSacredRuinsShowScore(uint blueTeamScore, uint redTeamScore)
    {
        if (OnHandleOnSacredRuinsShowScore != null)
        {
            OnHandleOnSacredRuinsShowScore(blueTeamScore, redTeamScore);
        }
    }

    public delegate void HandleOnSacredRuinsShowScoreHandler(uint blueTeamScore, uint redTeamScore);
    public event HandleOnSacredRuinsShowScoreHandler OnHandleOnSacredRuinsShowScore;

    /// <summary>
    /// Carries only the transform that ShowCollectInCrystalLand also carries; both events pass the
    /// same kind of reference.
    /// </summary>
    public void HideCollectInCrystalLand(Transform transform)
    {
        if (OnHideCollectInCrystalLand != null)
        {
            OnHideCollectInCrystalLand(transform);
        }
    }

    public delegate void HideCollectInCrystalLandHandler(Transform transform);
    public event HideCollectInCrystalLandHandler OnHideCollectInCrystalLand;

    public void HideMatchMenu()
    {
        if (OnHideMatchMenu != null)
        {
            OnHideMatchMenu();
        }
    }

    public delegate void HideMatchMenuHandler();
    public event HideMatchMenuHandler OnHideMatchMenu;

    /// <summary>
    /// levelDatas is shared with subscribers; a null or empty array is forwarded as given.
    /// </summary>
    public void InitAbyssLevelData(AbyssLevelData[] levelDatas)
    {
        if (OnInitAbyssLevelData != null)
        {
            OnInitAbyssLevelData(levelDatas);
        }
    }

    public delegate void InitAbyssLevelDataHandler(AbyssLevelData[] levelDatas);
    public event InitAbyssLevelDataHandler OnInitAbyssLevelData;

    public void InitAbyssRefreshCount(uint refreshLevelNum)
    {
        if (OnInitAbyssRefreshCount != null)
        {
            OnInitAbyssRefreshCount(refreshLevelNum);
        }
    }

    public delegate void InitAbyssRefreshCountHandler(uint refreshLevelNum);
    public event InitAbyssRefreshCountHandler OnInitAbyssRefreshCount;

    /// <summary>
    /// A signal with no data; subscribers have to gather any layer details themselves.
    /// </summary>
    public void InitTowerLayers()
    {
        if (OnInitTowerLayers != null)
        {
            OnInitTowerLayers();
        }
    }

    public delegate void InitTowerLayersHandler();
    public event InitTowerLayersHandler OnInitTowerLayers;

    public void InitWorldBossData(List<WorldBossLevelData> listData)
    {
        if (OnInitWorldBossData != null)
        {
            OnInitWorldBossData(listData);
        }
    }

    public delegate void InitWorldBossDataHandler(List<WorldBossLevelData> listData);
    public event InitWorldBossDataHandler OnInitWorldBossData;

    public void PickBranchTaskRewardRst(int type)
    {
        if (OnPickBranchTaskRewardRst != null)
        {
            OnPickBranchTaskRewardRst(type);
        }
    }

    public delegate void PickBranchTaskRewardRstHandler(int type);
    public event PickBranchTaskRewardRstHandler OnPickBranchTaskRewardRst;

    public void PickFristRechargeRewardSuccess()
    {
        if (OnPickFristRechargeRewardSuccess != null)
        {
            OnPickFristRechargeRewardSuccess();
        }
    }

    public delegate void PickFristRechargeRewardSuccessHandler();
    public event PickFristRechargeRewardSuccessHandler OnPickFristRechargeRewardSuccess;

    public void PickMonthCardRewardSuccess()
    {
        if (OnPickMonthCardRewardSuccess != null)
        {
            OnPickMonthCardRewardSuccess();
        }
    }

    public delegate void PickMonthCardRewardSuccessHandler();
    public event PickMonthCardRewardSuccessHandler OnPickMonthCardRewardSuccess;

    public void RefreshBloodCastleCanceMatch()
    {
        if (OnRefreshBloodCastleCanceMatch != null)
        {
            OnRefreshBloodCastleCanceMatch();
        }
    }

    public delegate void RefreshBloodCastleCanceMatchHandler();
    public event RefreshBloodCastleCanceMatchHandler OnRefreshBloodCastleCanceMatch;

    /// <summary>
    /// onMatchPanelShown is passed on but never invoked here; if no subscriber is attached, or none
    /// calls it, the callback never runs.
    /// </summary>
    public void RefreshBloodCastleStartMatch(Action onMatchPanelShown)
    {
        if (OnRefreshBloodCastleStartMatch != null)
        {
            // Each subscriber receives the same Action instance, so several subscribers could each
            // invoke it.
            OnRefreshBloodCastleStartMatch(onMatchPanelShown);
        }
    }

    public delegate void RefreshBloodCastleStartMatchHandler(Action onMatchPanelShown);
    public event RefreshBloodCastleStartMatchHandler OnRefreshBloodCastleStartMatch;

    /// <summary>
    /// matchPlayerNum is sent separately from matchPlayers, and nothing checks that it equals the
    /// array's length.
    /// </summary>
    public void RefreshBloodyCastleMatchResult(int matchPlayerNum, BloodyCastleMatchPlayerInfo[] matchPlayers, bool isFinal, int beginTimestamp)
    {
        if (OnRefreshBloodyCastleMatchResult != null)
        {
            OnRefreshBloodyCastleMatchResult(matchPlayerNum, matchPlayers, isFinal, beginTimestamp);
        }
    }

    public delegate void RefreshBloodyCastleMatchResultHandler(int matchPlayerNum, BloodyCastleMatchPlayerInfo[] matchPlayers, bool isFinal, int beginTimestamp);
    public event RefreshBloodyCastleMatchResultHandler OnRefreshBloodyCastleMatchResult;

    /// <summary>
    /// buffRewardFlyTarget is a Vector3 struct, so each subscriber gets its own copy.
    /// </summary>
    public void RefreshBuffDrop(UIItem buffItem, Vector3 buffRewardFlyTarget)
    {
        if (OnRefreshBuffDrop != null)
        {
            OnRefreshBuffDrop(buffItem, buffRewardFlyTarget);
        }
    }

    public delegate void RefreshBuffDropHandler(UIItem buffItem, Vector3 buffRewardFlyTarget);
    public event RefreshBuffDropHandler OnRefreshBuffDrop;

    /// <summary>
    /// bSucceed travels alongside the buff array and cost object; this method forwards them
    /// whatever the result.
    /// </summary>
    public void RefreshBuffWorldBoss(WorldBossBuff[] arrBuffs, WorldBossBuffCost cost, bool bSucceed)
    {
        if (OnRefreshBuffWorldBoss != null)
        {
            OnRefreshBuffWorldBoss(arrBuffs, cost, bSucceed);
        }
    }

    public delegate void RefreshBuffWorldBossHandler(WorldBossBuff[] arrBuffs, WorldBossBuffCost cost, bool bSucceed);
    public event RefreshBuffWorldBossHandler OnRefreshBuffWorldBoss;

    public void RefreshCastleInfe(int leftTimes, int maxTimes, uint maxScore)
    {
        if (OnRefreshCastleInfe != null)
        {
            OnRefreshCastleInfe(leftTimes, maxTimes, maxScore);
        }
    }

    public delegate void RefreshCastleInfeHandler(int leftTimes, int maxTimes, uint maxScore);
    public event RefreshCastleInfeHandler OnRefreshCastleInfe;

    /// <summary>
    /// iCurrFloor, arg1 and arg2 are forwarded in order without checks.
    /// </summary>
    public void RefreshCurTowerLayer(int iCurrFloor, int arg1, bool arg2)
    {
        if (OnRefreshCurTowerLayer != null)
        {
            OnRefreshCurTowerLayer(iCurrFloor, arg1, arg2);
        }
    }

    public delegate void RefreshCurTowerLayerHandler(int iCurrFloor, int arg1, bool arg2);
    public event RefreshCurTowerLayerHandler OnRefreshCurTowerLayer;

    public void RefreshMineRedTip()
    {
        if (OnRefreshMineRedTip != null)
        {
            OnRefreshMineRedTip();
        }
    }

    public delegate void RefreshMineRedTipHandler();
    public event RefreshMineRedTipHandler OnRefreshMineRedTip;

    public void RefreshSacredSeal(uint arg0)
    {
        if (OnRefreshSacredSeal != null)
        {
            OnRefreshSacredSeal(arg0);
        }
    }

    public delegate void RefreshSacredSealHandler(uint arg0);
    public event RefreshSacredSealHandler OnRefreshSacredSeal;

    public void RefreshTowerDatas(UITowerData towerData)
    {
        if (OnRefreshTowerDatas != null)
        {
            OnRefreshTowerDatas(towerData);
        }
    }

    public delegate void RefreshTowerDatasHandler(UITowerData towerData);
    public event RefreshTowerDatasHandler OnRefreshTowerDatas;

    public void RefreshTowerEnergyPoint(int energy, int maxEnergy)
    {
        if (OnRefreshTowerEnergyPoint != null)
        {
            OnRefreshTowerEnergyPoint(energy, maxEnergy);
        }
    }

    public delegate void RefreshTowerEnergyPointHandler(int energy, int maxEnergy);
    public event RefreshTowerEnergyPointHandler OnRefreshTowerEnergyPoint;

    public void RefreshTowerOwnPVEData(int oneKeyRewardFloor, int lastPVEFloor, int pveCoinNum, int pveExpsNum)
    {
        if (OnRefreshTowerOwnPVEData != null)
        {
            OnRefreshTowerOwnPVEData(oneKeyRewardFloor, lastPVEFloor, pveCoinNum, pveExpsNum);
        }
    }

    public delegate void RefreshTowerOwnPVEDataHandler(int oneKeyRewardFloor, int lastPVEFloor, int pveCoinNum, int pveExpsNum);
    public event RefreshTowerOwnPVEDataHandler OnRefreshTowerOwnPVEData;

    public void RefreshTowerVipBtns(int vipLevel, int cost2x, int cost3x)
    {
        if (OnRefreshTowerVipBtns != null)
        {
            OnRefreshTowerVipBtns(vipLevel, cost2x, cost3x);
        }
    }

    public delegate void RefreshTowerVipBtnsHandler(int vipLevel, int cost2x, int cost3x);
    public event RefreshTowerVipBtnsHandler OnRefreshTowerVipBtns;

    public void RefreshWorldBossCorrectQuestionCount(int iRightCount)
    {
        if (OnRefreshWorldBossCorrectQuestionCount != null)
        {
            OnRefreshWorldBossCorrectQuestionCount(iRightCount);
        }
    }

    public delegate void RefreshWorldBossCorrectQuestionCountHandler(int iRightCount);
    public event RefreshWorldBossCorrectQuestionCountHandler OnRefreshWorldBossCorrectQuestionCount;

    /// <summary>
    /// Carries only the uid, the same kind of value that AddDropHint sends.
    /// </summary>
    public void RemoveDropHint(ulong uid)
    {
        if (OnRemoveDropHint != null)
        {
            OnRemoveDropHint(uid);
        }
    }

    public delegate void RemoveDropHintHandler(ulong uid);
    public event RemoveDropHintHandler OnRemoveDropHint;

    /// <summary>
    /// Only the Transform reference identifies the entry; a different Transform for the same
    /// monster would not match one that was added earlier.
    /// </summary>
    public void RemoveMiniMapMonster(Transform transform)
    {
        if (OnRemoveMiniMapMonster != null)
        {
            OnRemoveMiniMapMonster(transform);
        }
    }

    public delegate void RemoveMiniMapMonsterHandler(Transform transform);
    public event RemoveMiniMapMonsterHandler OnRemoveMiniMapMonster;

    public void SelectEscortRst(uint escortid)
    {
        if (OnSelectEscortRst != null)
        {
            OnSelectEscortRst(escortid);
        }
    }

    public delegate void SelectEscortRstHandler(uint escortid);
    public event SelectEscortRstHandler OnSelectEscortRst;

    public void SetBuffBuyBtnEnable(bool arg0)
    {
        if (OnSetBuffBuyBtnEnable != null)
        {
            OnSetBuffBuyBtnEnable(arg0);
        }
    }

    public delegate void SetBuffBuyBtnEnableHandler(bool arg0);
    public event SetBuffBuyBtnEnableHandler OnSetBuffBuyBtnEnable;

    public void SetCrystalLandInBattleCount(Transform transform, int arg1)
    {
        if (OnSetCrystalLandInBattleCount != null)
        {
            OnSetCrystalLandInBattleCount(transform, arg1);
        }
    }

    public delegate void SetCrystalLandInBattleCountHandler(Transform transform, int arg1);
    public event SetCrystalLandInBattleCountHandler OnSetCrystalLandInBattleCount;

    public void SetDevilSquareForMainUIData(string strHint, int arg1)
    {
        if (OnSetDevilSquareForMainUIData != null)
        {
            OnSetDevilSquareForMainUIData(strHint, arg1);
        }
    }

    public delegate void SetDevilSquareForMainUIDataHandler(string strHint, int arg1);
    public event SetDevilSquareForMainUIDataHandler OnSetDevilSquareForMainUIData;

    /// <summary>
    /// arg1 is typed object, so any value, including a boxed number or null, reaches subscribers,
    /// which must cast it themselves.
    /// </summary>
    public void SetMiniMap(int ID, object arg1)
    {
        if (OnSetMiniMap != null)
        {
            OnSetMiniMap(ID, arg1);
        }
    }

    public delegate void SetMiniMapHandler(int ID, object arg1);
    public event SetMiniMapHandler OnSetMiniMap;

    /// <summary>
    /// Three strings are positional; swapping notice, background or voice compiles without error.
    /// </summary>
    public void SetSacredRuinsHit(string notice, string background, string voice)
    {
        if (OnSetSacredRuinsHit != null)
        {
            OnSetSacredRuinsHit(notice, background, voice);
        }
    }

    public delegate void SetSacredRuinsHitHandler(string notice, string background, string voice);
    public event SetSacredRuinsHitHandler OnSetSacredRuinsHit;

    public void SetSkillPointTip(int remainPoint)
    {
        if (OnSetSkillPointTip != null)
        {
            OnSetSkillPointTip(remainPoint);
        }
    }

    public delegate void SetSkillPointTipHandler(int remainPoint);
    public event SetSkillPointTipHandler OnSetSkillPointTip;

    public void ShowChatDataToTeamMatch(ChatData data)
    {
        if (OnShowChatDataToTeamMatch != null)
        {
            OnShowChatDataToTeamMatch(data);
        }
    }

    public delegate void ShowChatDataToTeamMatchHandler(ChatData data);
    public event ShowChatDataToTeamMatchHandler OnShowChatDataToTeamMatch;

    public void ShowCollectInCrystalLand(Transform transform)
    {
        if (OnShowCollectInCrystalLand != null)
        {
            OnShowCollectInCrystalLand(transform);
        }
    }

    public delegate void ShowCollectInCrystalLandHandler(Transform transform);
    public event ShowCollectInCrystalLandHandler OnShowCollectInCrystalLand;

    /// <summary>
    /// The question object is shared with subscribers, and arg1 is forwarded beside it without
    /// checks.
    /// </summary>
    public void ShowQuesWorldBoss(Question question, int arg1)
    {
        if (OnShowQuesWorldBoss != null)
        {
            OnShowQuesWorldBoss(question, arg1);
        }
    }

    public delegate void ShowQuesWorldBossHandler(Question question, int arg1);
    public event ShowQuesWorldBossHandler OnShowQuesWorldBoss;

    public void UpdateMoveAndSkillID()
    {
        if (OnUpdateMoveAndSkillID != null)
        {
            OnUpdateMoveAndSkillID();
        }
    }

    public delegate void UpdateMoveAndSkillIDHandler();
    public event UpdateMoveAndSkillIDHandler OnUpdateMoveAndSkillID;

    /// <summary>
    /// isRight is forwarded as is; counting correct answers is done through
    /// RefreshWorldBossCorrectQuestionCount, not here.
    /// </summary>
    public void WorldBossQuestionResultCallback(bool isRight)
    {
        if (OnWorldBossQuestionResultCallback != null)
        {
            OnWorldBossQuestionResultCallback(isRight);
        }
    }

    public delegate void WorldBossQuestionResultCallbackHandler(bool isRight);
    public event WorldBossQuestionResultCallbackHandler OnWorldBossQuestionResultCallback;

    /// <summary>
    /// The lower-case method name raises OnShowBloodCastleLevelstate; look for that event name when
    /// tracing subscribers.
    /// </summary>
    public void showBloodCastleLevelstate(string showState, bool isMapStatefinish)
    {
        if (OnShowBloodCastleLevelstate != null)
        {
            OnShowBloodCastleLevelstate(showState, isMapStatefinish);
        }
    }

    public delegate void ShowBloodCastleLevelstateHandler(string showState, bool isMapStatefinish);
    /// <summary>
    /// Handlers attached here receive showState and isMapStatefinish exactly as the caller passed
    /// them.
    /// </summary>
    public event ShowBloodCastleLevelstateHandler OnShowBloodCastleLevelstate;
}
