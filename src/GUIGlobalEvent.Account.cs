/*
 * Relays data and callbacks from game code to UI code. Each entry is a triple: a public raise
 * method, a delegate type and an event. Listeners add and remove handlers with += and -=, and
 * callers invoke the raise method, which forwards its arguments unchanged. Handlers run
 * synchronously, in subscription order, before the raise method returns. No argument is stored, so
 * anything raised while nobody is subscribed is lost rather than queued for a later subscriber.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEvent
{
    /// <summary>
    /// The GameObject is passed as a reference, so every handler and the caller share one object; a
    /// handler that reparents or destroys it changes what later handlers receive.
    /// </summary>
    public void CreateRoleModle(RoleUI.DisplayType type, ulong roleID, GameObject model)
    {
        // Invoking a null event field would throw NullReferenceException, so this check is what
        // turns a raise with no subscribers into a silent no-op; every raise method below repeats
        // it.
        if (OnCreateRoleModle != null)
        {
            // The handlers of a multicast delegate run one after another; if one throws, the
            // exception reaches whoever called CreateRoleModle and the handlers after it do not
            // run.
            OnCreateRoleModle(type, roleID, model);
        }
    }

    /// <summary>
    /// The delegate fixes the signature every subscriber must match, so adding or reordering a
    /// parameter means changing the raise method and every subscribed handler together.
    /// </summary>
    public delegate void CreateRoleModleHandler(RoleUI.DisplayType type, ulong roleID, GameObject model);

    /// <summary>
    /// Because this is an event, code outside GUIGlobalEvent can only add or remove handlers; to
    /// fire it from elsewhere, the raise method has to be called.
    /// </summary>
    public event CreateRoleModleHandler OnCreateRoleModle;

    /// <summary>
    /// Both sides' job and name arrive in one call, so a handler can fill both slots from a single
    /// consistent set; the names are not checked for null before forwarding.
    /// </summary>
    public void InitPVPPlayerInfos(E_JOB_TYPE myJob, string myName, E_JOB_TYPE enemyJob, string enemyName)
    {
        if (OnInitPVPPlayerInfos != null)
        {
            OnInitPVPPlayerInfos(myJob, myName, enemyJob, enemyName);
        }
    }

    public delegate void InitPVPPlayerInfosHandler(E_JOB_TYPE myJob, string myName, E_JOB_TYPE enemyJob, string enemyName);

    public event InitPVPPlayerInfosHandler OnInitPVPPlayerInfos;

    /// <summary>
    /// _index and _count are forwarded without range checks, so a handler that uses _index to pick
    /// a slot has to guard the bounds itself.
    /// </summary>
    public void NoticeWhichSoulChipGet(E_DragonSoulType _type, int _index, int _count)
    {
        if (OnNoticeWhichSoulChipGet != null)
        {
            OnNoticeWhichSoulChipGet(_type, _index, _count);
        }
    }

    public delegate void NoticeWhichSoulChipGetHandler(E_DragonSoulType _type, int _index, int _count);

    public event NoticeWhichSoulChipGetHandler OnNoticeWhichSoulChipGet;

    /// <summary>
    /// The array is handed over by reference, not copied, so a handler that keeps it sees later
    /// changes the caller makes to its elements.
    /// </summary>
    public void PlayGuideInitDatas(PlayGuideConfig[] cfgs)
    {
        if (OnPlayGuideInitDatas != null)
        {
            OnPlayGuideInitDatas(cfgs);
        }
    }

    public delegate void PlayGuideInitDatasHandler(PlayGuideConfig[] cfgs);

    public event PlayGuideInitDatasHandler OnPlayGuideInitDatas;

    /// <summary>
    /// Each side's name and score travel as a pair; the scores are not compared here, so deciding
    /// who leads is left to handlers.
    /// </summary>
    public void RefreshCurrentManorFightInfo(string leftName, int leftScore, string rightName, int rightScore)
    {
        if (OnRefreshCurrentManorFightInfo != null)
        {
            OnRefreshCurrentManorFightInfo(leftName, leftScore, rightName, rightScore);
        }
    }

    public delegate void RefreshCurrentManorFightInfoHandler(string leftName, int leftScore, string rightName, int rightScore);

    public event RefreshCurrentManorFightInfoHandler OnRefreshCurrentManorFightInfo;

    /// <summary>
    /// DragonData goes to every handler as the same instance; changes one handler makes are visible
    /// to the handlers after it.
    /// </summary>
    public void RefreshDragonMainInfo(DragonData data)
    {
        if (OnRefreshDragonMainInfo != null)
        {
            OnRefreshDragonMainInfo(data);
        }
    }

    public delegate void RefreshDragonMainInfoHandler(DragonData data);

    public event RefreshDragonMainInfoHandler OnRefreshDragonMainInfo;

    /// <summary>
    /// type is a plain int here, while NoticeWhichSoulChipGet takes E_DragonSoulType; a caller
    /// holding the enum must cast it, and nothing checks that the int matches a defined value.
    /// </summary>
    public void RefreshDragonSoulChipLockInfo(int type, bool _lock, int _needLevel, int reputationLimit)
    {
        if (OnRefreshDragonSoulChipLockInfo != null)
        {
            OnRefreshDragonSoulChipLockInfo(type, _lock, _needLevel, reputationLimit);
        }
    }

    public delegate void RefreshDragonSoulChipLockInfoHandler(int type, bool _lock, int _needLevel, int reputationLimit);

    public event RefreshDragonSoulChipLockInfoHandler OnRefreshDragonSoulChipLockInfo;

    /// <summary>
    /// leftTime is unsigned, so it cannot hold a negative remainder; a caller that gets one by
    /// subtraction must clamp it first, because in an unchecked context -1 converts to 4294967295.
    /// </summary>
    public void RefreshQualifyAwardLeftTime(uint leftTime)
    {
        if (OnRefreshQualifyAwardLeftTime != null)
        {
            OnRefreshQualifyAwardLeftTime(leftTime);
        }
    }

    public delegate void RefreshQualifyAwardLeftTimeHandler(uint leftTime);

    public event RefreshQualifyAwardLeftTimeHandler OnRefreshQualifyAwardLeftTime;

    /// <summary>
    /// Every handler gets the same array instance; if one sorts or overwrites entries, the handlers
    /// after it in subscription order see the changed array.
    /// </summary>
    public void RefreshQualifyChallengePlayers(QualifyChallengePlayer[] players)
    {
        if (OnRefreshQualifyChallengePlayers != null)
        {
            OnRefreshQualifyChallengePlayers(players);
        }
    }

    public delegate void RefreshQualifyChallengePlayersHandler(QualifyChallengePlayer[] players);

    public event RefreshQualifyChallengePlayersHandler OnRefreshQualifyChallengePlayers;

    /// <summary>
    /// isranklistitem is forwarded without this method branching on it, which lets one handler tell
    /// two kinds of caller apart from a single event.
    /// </summary>
    public void RefreshQualifyPlayerEquipment(uint rank, RemotePlayerInfo remoteInfo, bool isranklistitem)
    {
        if (OnRefreshQualifyPlayerEquipment != null)
        {
            OnRefreshQualifyPlayerEquipment(rank, remoteInfo, isranklistitem);
        }
    }

    public delegate void RefreshQualifyPlayerEquipmentHandler(uint rank, RemotePlayerInfo remoteInfo, bool isranklistitem);

    public event RefreshQualifyPlayerEquipmentHandler OnRefreshQualifyPlayerEquipment;

    /// <summary>
    /// Same sharing rule as the challenge list: the rank array is passed by reference, and a null
    /// array reaches handlers as null.
    /// </summary>
    public void RefreshQualifyRankPlayers(QualifyRankPlayer[] players)
    {
        if (OnRefreshQualifyRankPlayers != null)
        {
            OnRefreshQualifyRankPlayers(players);
        }
    }

    public delegate void RefreshQualifyRankPlayersHandler(QualifyRankPlayer[] players);

    public event RefreshQualifyRankPlayersHandler OnRefreshQualifyRankPlayers;

    /// <summary>
    /// The five values go out in one call so that count, timer and both costs refresh together;
    /// curRemain is not checked against allCount, so a handler showing 3/5 gets whatever was sent,
    /// even 6/5.
    /// </summary>
    public void RefreshQualifyRemainCountAndAgainTime(int curRemain, int allCount, uint againTime, int revertCost, int buyCountCost)
    {
        if (OnRefreshQualifyRemainCountAndAgainTime != null)
        {
            OnRefreshQualifyRemainCountAndAgainTime(curRemain, allCount, againTime, revertCost, buyCountCost);
        }
    }

    public delegate void RefreshQualifyRemainCountAndAgainTimeHandler(int curRemain, int allCount, uint againTime, int revertCost, int buyCountCost);

    public event RefreshQualifyRemainCountAndAgainTimeHandler OnRefreshQualifyRemainCountAndAgainTime;

    /// <summary>
    /// Nine arguments are forwarded in delegate order; jobType and type are different enums, but
    /// level, vip and idx are all int, so mixing them up in the call would still compile.
    /// </summary>
    public void RefreshRobPlayerInfos(int position, int playerId, string name, E_JOB_TYPE jobType, int level, int vip, E_DragonSoulType type, int idx, PetData fightingPet)
    {
        if (OnRefreshRobPlayerInfos != null)
        {
            OnRefreshRobPlayerInfos(position, playerId, name, jobType, level, vip, type, idx, fightingPet);
        }
    }

    public delegate void RefreshRobPlayerInfosHandler(int position, int playerId, string name, E_JOB_TYPE jobType, int level, int vip, E_DragonSoulType type, int idx, PetData fightingPet);

    public event RefreshRobPlayerInfosHandler OnRefreshRobPlayerInfos;

    /// <summary>
    /// itemids and counts are separate arrays whose lengths are never compared, so a handler that
    /// pairs them by index must stop at the shorter one.
    /// </summary>
    public void RefreshTowerEndInfo(bool victor, int coin, int exp, int[] itemids, int[] counts)
    {
        if (OnRefreshTowerEndInfo != null)
        {
            OnRefreshTowerEndInfo(victor, coin, exp, itemids, counts);
        }
    }

    public delegate void RefreshTowerEndInfoHandler(bool victor, int coin, int exp, int[] itemids, int[] counts);

    public event RefreshTowerEndInfoHandler OnRefreshTowerEndInfo;

    /// <summary>
    /// onTimeOver is never called here; only a handler can call it. With no subscriber it never
    /// runs, and with two subscribers that both call it, it runs twice.
    /// </summary>
    public void RefreshTowerStartInfo(float remainTime, string winCondition, Action onTimeOver)
    {
        if (OnRefreshTowerStartInfo != null)
        {
            OnRefreshTowerStartInfo(remainTime, winCondition, onTimeOver);
        }
    }

    public delegate void RefreshTowerStartInfoHandler(float remainTime, string winCondition, Action onTimeOver);

    public event RefreshTowerStartInfoHandler OnRefreshTowerStartInfo;

    /// <summary>
    /// curkill and maxkill are independent ints; a handler that shows a ratio must guard against a
    /// zero maxkill, because nothing here does.
    /// </summary>
    public void RefreshUnionBossMenuInfo(string unionName, int curkill, int maxkill, int unionMoney)
    {
        if (OnRefreshUnionBossMenuInfo != null)
        {
            OnRefreshUnionBossMenuInfo(unionName, curkill, maxkill, unionMoney);
        }
    }

    public delegate void RefreshUnionBossMenuInfoHandler(string unionName, int curkill, int maxkill, int unionMoney);

    public event RefreshUnionBossMenuInfoHandler OnRefreshUnionBossMenuInfo;

    /// <summary>
    /// The three requirement values are forwarded as they are; any comparison with the player's
    /// current level, VIP or crystal happens in handlers.
    /// </summary>
    public void RefreshUnionCreateNeedInfo(int mLevel, int mVIP, int mCrystal)
    {
        if (OnRefreshUnionCreateNeedInfo != null)
        {
            OnRefreshUnionCreateNeedInfo(mLevel, mVIP, mCrystal);
        }
    }

    public delegate void RefreshUnionCreateNeedInfoHandler(int mLevel, int mVIP, int mCrystal);

    public event RefreshUnionCreateNeedInfoHandler OnRefreshUnionCreateNeedInfo;

    /// <summary>
    /// costType arrives as a raw int; this method neither validates it nor maps it to anything,
    /// leaving its meaning to caller and handlers.
    /// </summary>
    public void RefreshUnionDonateCFGInfo(int pos, int unionMoneyAdd, int contributonAdd, int cost, int costType)
    {
        if (OnRefreshUnionDonateCFGInfo != null)
        {
            OnRefreshUnionDonateCFGInfo(pos, unionMoneyAdd, contributonAdd, cost, costType);
        }
    }

    public delegate void RefreshUnionDonateCFGInfoHandler(int pos, int unionMoneyAdd, int contributonAdd, int cost, int costType);

    public event RefreshUnionDonateCFGInfoHandler OnRefreshUnionDonateCFGInfo;

    /// <summary>
    /// curCount and maxCount are not checked against each other, so a handler that derives
    /// remaining donations as maxCount - curCount can get a negative number.
    /// </summary>
    public void RefreshUnionDonateResInfo(int unionMoney, int curCount, int maxCount, int myContribution)
    {
        if (OnRefreshUnionDonateResInfo != null)
        {
            OnRefreshUnionDonateResInfo(unionMoney, curCount, maxCount, myContribution);
        }
    }

    public delegate void RefreshUnionDonateResInfoHandler(int unionMoney, int curCount, int maxCount, int myContribution);

    public event RefreshUnionDonateResInfoHandler OnRefreshUnionDonateResInfo;

    /// <summary>
    /// hadBid and hasFight are both bool and sit next to each other, so swapping them in the call
    /// would compile and silently mislabel the manor state.
    /// </summary>
    public void RefreshUnionManorInfo(uint manorID, string manorName, EMobileUnionManorState tiemState, bool hadBid, bool hasFight, string unionName, UIItem[] awards, int bidUnionCount)
    {
        if (OnRefreshUnionManorInfo != null)
        {
            OnRefreshUnionManorInfo(manorID, manorName, tiemState, hadBid, hasFight, unionName, awards, bidUnionCount);
        }
    }

    public delegate void RefreshUnionManorInfoHandler(uint manorID, string manorName, EMobileUnionManorState tiemState, bool hadBid, bool hasFight, string unionName, UIItem[] awards, int bidUnionCount);

    public event RefreshUnionManorInfoHandler OnRefreshUnionManorInfo;

    /// <summary>
    /// updateTime is forwarded unconverted; its unit is whatever the caller supplies, and handlers
    /// must agree with it.
    /// </summary>
    public void RefreshUnionShopInfo(int myContribution, uint updateTime)
    {
        if (OnRefreshUnionShopInfo != null)
        {
            OnRefreshUnionShopInfo(myContribution, updateTime);
        }
    }

    public delegate void RefreshUnionShopInfoHandler(int myContribution, uint updateTime);

    public event RefreshUnionShopInfoHandler OnRefreshUnionShopInfo;

    /// <summary>
    /// The raise method is TotalLoginInfo but the event is OnTotalLoginInfoDelegate, so subscribers
    /// must attach to that event name; the list is passed by reference.
    /// </summary>
    public void TotalLoginInfo(List<TotalLoginConfig> info, uint loginNum)
    {
        if (OnTotalLoginInfoDelegate != null)
        {
            OnTotalLoginInfoDelegate(info, loginNum);
        }
    }

    public delegate void TotalLoginInfoDelegate(List<TotalLoginConfig> info, uint loginNum);

    public event TotalLoginInfoDelegate OnTotalLoginInfoDelegate;

    /// <summary>
    /// Unity scene objects are forwarded by reference; nothing is built here, so when no handler is
    /// subscribed no billboard appears for this player.
    /// </summary>
    public void AddPlayerBillboard(Camera main, Transform headTransform, string unionName, string name, string vipSprite, uint titleId)
    {
        if (OnAddPlayerBillboard != null)
        {
            OnAddPlayerBillboard(main, headTransform, unionName, name, vipSprite, titleId);
        }
    }

    public delegate void AddPlayerBillboardHandler(Camera main, Transform headTransform, string unionName, string name, string vipSprite, uint titleId);
    public event AddPlayerBillboardHandler OnAddPlayerBillboard;

    /// <summary>
    /// handleOnTimerOver is only passed on; like onTimeOver for the tower, whether and how often it
    /// runs depends entirely on the subscribed handlers.
    /// </summary>
    public void BloodLevelTimeCountDown(uint nLeftTime, Action handleOnTimerOver)
    {
        if (OnBloodLevelTimeCountDown != null)
        {
            OnBloodLevelTimeCountDown(nLeftTime, handleOnTimerOver);
        }
    }

    public delegate void BloodLevelTimeCountDownHandler(uint nLeftTime, Action handleOnTimerOver);
    public event BloodLevelTimeCountDownHandler OnBloodLevelTimeCountDown;

    /// <summary>
    /// The pause flag is not stored, so a panel that subscribes after a pause has no way here to
    /// learn the current state and must wait for the next call.
    /// </summary>
    public void BloodTimePause(bool pause)
    {
        if (OnBloodTimePause != null)
        {
            OnBloodTimePause(pause);
        }
    }

    public delegate void BloodTimePauseHandler(bool pause);
    public event BloodTimePauseHandler OnBloodTimePause;

    /// <summary>
    /// currWorldBossState is a raw int and currCdtime a ulong; both are forwarded with no mapping
    /// or range check.
    /// </summary>
    public void BroadcastWorldBossStatus(uint currOpenBossid, int currWorldBossState, ulong currCdtime)
    {
        if (OnBroadcastWorldBossStatus != null)
        {
            OnBroadcastWorldBossStatus(currOpenBossid, currWorldBossState, currCdtime);
        }
    }

    public delegate void BroadcastWorldBossStatusHandler(uint currOpenBossid, int currWorldBossState, ulong currCdtime);
    public event BroadcastWorldBossStatusHandler OnBroadcastWorldBossStatus;

    /// <summary>
    /// The first parameter, despite its name, carries whichever CommonUI.EButtonType was clicked;
    /// arg1 is forwarded unexamined.
    /// </summary>
    public void ClickCommonBtn(CommonUI.EButtonType strengthen, bool arg1)
    {
        if (OnClickCommonBtn != null)
        {
            OnClickCommonBtn(strengthen, arg1);
        }
    }

    public delegate void ClickCommonBtnHandler(CommonUI.EButtonType strengthen, bool arg1);
    public event ClickCommonBtnHandler OnClickCommonBtn;

    /// <summary>
    /// This event and OnGetShopDetailInfo carry the same SaleShopData type but are separate; a
    /// handler attached to one never hears calls to the other.
    /// </summary>
    public void GetPlayerShopDetailInfo(SaleShopData shopData)
    {
        if (OnGetPlayerShopDetailInfo != null)
        {
            OnGetPlayerShopDetailInfo(shopData);
        }
    }

    public delegate void GetPlayerShopDetailInfoHandler(SaleShopData shopData);
    public event GetPlayerShopDetailInfoHandler OnGetPlayerShopDetailInfo;

    public void GetShopDetailInfo(SaleShopData shopData)
    {
        if (OnGetShopDetailInfo != null)
        {
            OnGetShopDetailInfo(shopData);
        }
    }

    public delegate void GetShopDetailInfoHandler(SaleShopData shopData);
    public event GetShopDetailInfoHandler OnGetShopDetailInfo;

    /// <summary>
    /// The search result list is shared by reference, so a handler that keeps it sees any later
    /// changes the caller makes to it.
    /// </summary>
    public void GetShopListDetailInfo(List<SaleItemData> searchSaleItemList)
    {
        if (OnGetShopListDetailInfo != null)
        {
            OnGetShopListDetailInfo(searchSaleItemList);
        }
    }

    public delegate void GetShopListDetailInfoHandler(List<SaleItemData> searchSaleItemList);
    public event GetShopListDetailInfoHandler OnGetShopListDetailInfo;

    /// <summary>
    /// num and players.Length are forwarded separately and never compared, so a handler that loops
    /// to num must also stay inside the array.
    /// </summary>
    public void HandleOnSacredRuinsEndPlayerInfoNoti(byte num, CrossBattleEndPlayerInfo[] players)
    {
        if (OnHandleOnSacredRuinsEndPlayerInfoNoti != null)
        {
            OnHandleOnSacredRuinsEndPlayerInfoNoti(num, players);
        }
    }

    public delegate void HandleOnSacredRuinsEndPlayerInfoNotiHandler(byte num, CrossBattleEndPlayerInfo[] players);
    public event HandleOnSacredRuinsEndPlayerInfoNotiHandler OnHandleOnSacredRuinsEndPlayerInfoNoti;

    /// <summary>
    /// CopyTeamInfoChg is forwarded as given, with no null check.
    /// </summary>
    public void HandleSacredRuinsMatchPlayerEnd(CopyTeamInfoChg infoChg)
    {
        if (OnHandleSacredRuinsMatchPlayerEnd != null)
        {
            OnHandleSacredRuinsMatchPlayerEnd(infoChg);
        }
    }

    public delegate void HandleSacredRuinsMatchPlayerEndHandler(CopyTeamInfoChg infoChg);
    public event HandleSacredRuinsMatchPlayerEndHandler OnHandleSacredRuinsMatchPlayerEnd;

    /// <summary>
    /// arg5 is typed object, so handlers must cast it themselves; a wrong cast fails inside the
    /// handler and stops the handlers after it.
    /// </summary>
    public void MatchPlayerEnd(int index, string roleName, ushort roleLevel, E_JOB_TYPE job, bool bMatchOrInvite, object arg5, string roleOpenID, ulong roleUID)
    {
        if (OnMatchPlayerEnd != null)
        {
            OnMatchPlayerEnd(index, roleName, roleLevel, job, bMatchOrInvite, arg5, roleOpenID, roleUID);
        }
    }

    public delegate void MatchPlayerEndHandler(int index, string roleName, ushort roleLevel, E_JOB_TYPE job, bool bMatchOrInvite, object arg5, string roleOpenID, ulong roleUID);
    public event MatchPlayerEndHandler OnMatchPlayerEnd;

    /// <summary>
    /// The hint string is forwarded as it is; this method does no formatting or localisation.
    /// </summary>
    public void MonsterNearInfo(string strHint)
    {
        if (OnMonsterNearInfo != null)
        {
            OnMonsterNearInfo(strHint);
        }
    }

    public delegate void MonsterNearInfoHandler(string strHint);
    public event MonsterNearInfoHandler OnMonsterNearInfo;

    /// <summary>
    /// seconds is unsigned, so a caller computing a remaining time must clamp it at zero before
    /// converting.
    /// </summary>
    public void NoticeActionPointTime(uint seconds)
    {
        if (OnNoticeActionPointTime != null)
        {
            OnNoticeActionPointTime(seconds);
        }
    }

    public delegate void NoticeActionPointTimeHandler(uint seconds);
    public event NoticeActionPointTimeHandler OnNoticeActionPointTime;

    /// <summary>
    /// The broadcast array goes to every handler as one shared instance.
    /// </summary>
    public void OpenValueableBoxBroadcast(BroadcastInOpenValueableBox[] broadcastList)
    {
        if (OnOpenValueableBoxBroadcast != null)
        {
            OnOpenValueableBoxBroadcast(broadcastList);
        }
    }

    public delegate void OpenValueableBoxBroadcastHandler(BroadcastInOpenValueableBox[] broadcastList);
    public event OpenValueableBoxBroadcastHandler OnOpenValueableBoxBroadcast;

    /// <summary>
    /// iPerChar is not checked for zero or negative values, so a handler that divides or loops by
    /// it has to guard that itself.
    /// </summary>
    public void RefreshDialogInfo(DialogSection ds, bool bIsLastSection, float fWaitTime, int iPerChar, bool bWriterEffect)
    {
        if (OnRefreshDialogInfo != null)
        {
            OnRefreshDialogInfo(ds, bIsLastSection, fWaitTime, iPerChar, bWriterEffect);
        }
    }

    public delegate void RefreshDialogInfoHandler(DialogSection ds, bool bIsLastSection, float fWaitTime, int iPerChar, bool bWriterEffect);
    public event RefreshDialogInfoHandler OnRefreshDialogInfo;

    /// <summary>
    /// The list is passed by reference together with tag; nothing checks that the list's entries
    /// belong to that tag.
    /// </summary>
    public void RefreshExchangeInMainUIInfo(ushort tag, List<OpenActivityManager.ConvertItemDetail> list)
    {
        if (OnRefreshExchangeInMainUIInfo != null)
        {
            OnRefreshExchangeInMainUIInfo(tag, list);
        }
    }

    public delegate void RefreshExchangeInMainUIInfoHandler(ushort tag, List<OpenActivityManager.ConvertItemDetail> list);
    public event RefreshExchangeInMainUIInfoHandler OnRefreshExchangeInMainUIInfo;

    public void RefreshHeroInfo(E_JOB_TYPE job, string name, int level)
    {
        if (OnRefreshHeroInfo != null)
        {
            OnRefreshHeroInfo(job, name, level);
        }
    }

    public delegate void RefreshHeroInfoHandler(E_JOB_TYPE job, string name, int level);
    public event RefreshHeroInfoHandler OnRefreshHeroInfo;

    /// <summary>
    /// This signature is identical to RefreshPVPRibalHeroInfo's, but the two events are separate; a
    /// handler must attach to the one its caller raises.
    /// </summary>
    public void RefreshLocalPvpRivalHeroInfo(E_JOB_TYPE job, string roleName, ushort roleLevel, int fightForce, uint winNum, uint lostNum, ushort curScore)
    {
        if (OnRefreshLocalPvpRivalHeroInfo != null)
        {
            OnRefreshLocalPvpRivalHeroInfo(job, roleName, roleLevel, fightForce, winNum, lostNum, curScore);
        }
    }

    public delegate void RefreshLocalPvpRivalHeroInfoHandler(E_JOB_TYPE job, string roleName, ushort roleLevel, int fightForce, uint winNum, uint lostNum, ushort curScore);
    public event RefreshLocalPvpRivalHeroInfoHandler OnRefreshLocalPvpRivalHeroInfo;

    /// <summary>
    /// The win count is uint and the remaining count ushort, so a caller with an int must cast
    /// each, and values outside those ranges wrap in an unchecked context.
    /// </summary>
    public void RefreshLocalPvpSelfInfo(uint ingroupPvpWinTimes, ushort ingroupPvpLeftTimes)
    {
        if (OnRefreshLocalPvpSelfInfo != null)
        {
            OnRefreshLocalPvpSelfInfo(ingroupPvpWinTimes, ingroupPvpLeftTimes);
        }
    }

    public delegate void RefreshLocalPvpSelfInfoHandler(uint ingroupPvpWinTimes, ushort ingroupPvpLeftTimes);
    public event RefreshLocalPvpSelfInfoHandler OnRefreshLocalPvpSelfInfo;

    /// <summary>
    /// Both dictionaries are passed by reference, not copied, so a handler that keeps them sees
    /// later additions or removals the caller makes.
    /// </summary>
    public void RefreshMineUIInfo(CurMineStatus noStatus_Mine, int creMineNum, int curGoldCount, int curExpCount, int floorGold, int floorExp, Dictionary<int, int> inBagRewar, Dictionary<int, int> onFloorRewar, int startTime, int buffLeftTime)
    {
        if (OnRefreshMineUIInfo != null)
        {
            OnRefreshMineUIInfo(noStatus_Mine, creMineNum, curGoldCount, curExpCount, floorGold, floorExp, inBagRewar, onFloorRewar, startTime, buffLeftTime);
        }
    }

    public delegate void RefreshMineUIInfoHandler(CurMineStatus noStatus_Mine, int creMineNum, int curGoldCount, int curExpCount, int floorGold, int floorExp, Dictionary<int, int> inBagRewar, Dictionary<int, int> onFloorRewar, int startTime, int buffLeftTime);
    public event RefreshMineUIInfoHandler OnRefreshMineUIInfo;

    public void RefreshOnlineTime(int onlineRewardStage, int time)
    {
        if (OnRefreshOnlineTime != null)
        {
            OnRefreshOnlineTime(onlineRewardStage, time);
        }
    }

    public delegate void RefreshOnlineTimeHandler(int onlineRewardStage, int time);
    public event RefreshOnlineTimeHandler OnRefreshOnlineTime;

    /// <summary>
    /// leftPVPTimes is not checked against maxPVPTimes, and curScore is ushort, so a caller's int
    /// score above 65535 would wrap when cast.
    /// </summary>
    public void RefreshPVPArenaInfo(int minParticipationLevel, ushort curScore, int medal, uint winNum, uint lostNum, int leftPVPTimes, int maxPVPTimes, int honor)
    {
        if (OnRefreshPVPArenaInfo != null)
        {
            OnRefreshPVPArenaInfo(minParticipationLevel, curScore, medal, winNum, lostNum, leftPVPTimes, maxPVPTimes, honor);
        }
    }

    public delegate void RefreshPVPArenaInfoHandler(int minParticipationLevel, ushort curScore, int medal, uint winNum, uint lostNum, int leftPVPTimes, int maxPVPTimes, int honor);
    public event RefreshPVPArenaInfoHandler OnRefreshPVPArenaInfo;

    /// <summary>
    /// mode is a raw int forwarded untouched; its meaning is shared between the caller and handlers
    /// only.
    /// </summary>
    public void RefreshPVPClearingTime(int mode, int seconds)
    {
        if (OnRefreshPVPClearingTime != null)
        {
            OnRefreshPVPClearingTime(mode, seconds);
        }
    }

    public delegate void RefreshPVPClearingTimeHandler(int mode, int seconds);
    public event RefreshPVPClearingTimeHandler OnRefreshPVPClearingTime;

    public void RefreshPVPRibalHeroInfo(E_JOB_TYPE job, string roleName, ushort roleLevel, int fightForce, uint winNum, uint lostNum, ushort curScore)
    {
        if (OnRefreshPVPRibalHeroInfo != null)
        {
            OnRefreshPVPRibalHeroInfo(job, roleName, roleLevel, fightForce, winNum, lostNum, curScore);
        }
    }

    public delegate void RefreshPVPRibalHeroInfoHandler(E_JOB_TYPE job, string roleName, ushort roleLevel, int fightForce, uint winNum, uint lostNum, ushort curScore);
    public event RefreshPVPRibalHeroInfoHandler OnRefreshPVPRibalHeroInfo;

    /// <summary>
    /// vipLevel is forwarded without any range check.
    /// </summary>
    public void RefreshVIPInfo(uint vipLevel)
    {
        if (OnRefreshVIPInfo != null)
        {
            OnRefreshVIPInfo(vipLevel);
        }
    }

    public delegate void RefreshVIPInfoHandler(uint vipLevel);
    public event RefreshVIPInfoHandler OnRefreshVIPInfo;

    /// <summary>
    /// The group type is forwarded together with the head Transform; if no handler is subscribed,
    /// no tag is attached.
    /// </summary>
    public void SetAddSacredRuinsPlayerTag(Transform headTransform, ECrossBattleGroupType sacredRuinsGroupType)
    {
        if (OnSetAddSacredRuinsPlayerTag != null)
        {
            OnSetAddSacredRuinsPlayerTag(headTransform, sacredRuinsGroupType);
        }
    }

    public delegate void SetAddSacredRuinsPlayerTagHandler(Transform headTransform, ECrossBattleGroupType sacredRuinsGroupType);
    public event SetAddSacredRuinsPlayerTagHandler OnSetAddSacredRuinsPlayerTag;

    /// <summary>
    /// Both the failure type and the BossFailureData come from LevelFailureUI's nested types and
    /// are forwarded unchanged.
    /// </summary>
    public void SetBossFairlureInfo(LevelFailureUI.EType type, LevelFailureUI.BossFailureData failureData)
    {
        if (OnSetBossFairlureInfo != null)
        {
            OnSetBossFairlureInfo(type, failureData);
        }
    }

    public delegate void SetBossFairlureInfoHandler(LevelFailureUI.EType type, LevelFailureUI.BossFailureData failureData);
    public event SetBossFairlureInfoHandler OnSetBossFairlureInfo;

    /// <summary>
    /// selectedLine travels separately from listLine, and nothing checks that it appears in the
    /// list.
    /// </summary>
    public void SetCrystalLandInfo(List<stLine> listLine, stLine selectedLine)
    {
        if (OnSetCrystalLandInfo != null)
        {
            OnSetCrystalLandInfo(listLine, selectedLine);
        }
    }

    public delegate void SetCrystalLandInfoHandler(List<stLine> listLine, stLine selectedLine);
    public event SetCrystalLandInfoHandler OnSetCrystalLandInfo;

    public void SetCrystalLandLeftTime(int leftTimes)
    {
        if (OnSetCrystalLandLeftTime != null)
        {
            OnSetCrystalLandLeftTime(leftTimes);
        }
    }

    public delegate void SetCrystalLandLeftTimeHandler(int leftTimes);
    public event SetCrystalLandLeftTimeHandler OnSetCrystalLandLeftTime;

    /// <summary>
    /// sec is a signed int, so a negative value reaches handlers unchanged.
    /// </summary>
    public void SetDevilSquareAddChallengeTime(int sec)
    {
        if (OnSetDevilSquareAddChallengeTime != null)
        {
            OnSetDevilSquareAddChallengeTime(sec);
        }
    }

    public delegate void SetDevilSquareAddChallengeTimeHandler(int sec);
    public event SetDevilSquareAddChallengeTimeHandler OnSetDevilSquareAddChallengeTime;

    /// <summary>
    /// leftTimes, maxTimes and iDefeatWave are independent ints with no ordering check between
    /// them.
    /// </summary>
    public void SetDevilSquareChallengeTimes(int leftTimes, int maxTimes, int iDefeatWave)
    {
        if (OnSetDevilSquareChallengeTimes != null)
        {
            OnSetDevilSquareChallengeTimes(leftTimes, maxTimes, iDefeatWave);
        }
    }

    public delegate void SetDevilSquareChallengeTimesHandler(int leftTimes, int maxTimes, int iDefeatWave);
    public event SetDevilSquareChallengeTimesHandler OnSetDevilSquareChallengeTimes;

    /// <summary>
    /// itenData and the two type values are forwarded as a set for the entry at index i; i is not
    /// range-checked.
    /// </summary>
    public void SetLocalPvpRankEquipInfo(int i, UIItem[] itenData, uint guardianType, int wingType)
    {
        if (OnSetLocalPvpRankEquipInfo != null)
        {
            OnSetLocalPvpRankEquipInfo(i, itenData, guardianType, wingType);
        }
    }

    public delegate void SetLocalPvpRankEquipInfoHandler(int i, UIItem[] itenData, uint guardianType, int wingType);
    public event SetLocalPvpRankEquipInfoHandler OnSetLocalPvpRankEquipInfo;

    public void SetMatchTeamWaitTime(int seconds)
    {
        if (OnSetMatchTeamWaitTime != null)
        {
            OnSetMatchTeamWaitTime(seconds);
        }
    }

    public delegate void SetMatchTeamWaitTimeHandler(int seconds);
    public event SetMatchTeamWaitTimeHandler OnSetMatchTeamWaitTime;

    /// <summary>
    /// The camera and transform are forwarded only; with no subscriber, the low-MP state is never
    /// shown.
    /// </summary>
    public void SetPlayerLowMp(Camera gameCamera, Transform transform)
    {
        if (OnSetPlayerLowMp != null)
        {
            OnSetPlayerLowMp(gameCamera, transform);
        }
    }

    public delegate void SetPlayerLowMpHandler(Camera gameCamera, Transform transform);
    public event SetPlayerLowMpHandler OnSetPlayerLowMp;

    /// <summary>
    /// QTETime is a float and may carry fractions of a second; any rounding for display happens in
    /// handlers.
    /// </summary>
    public void SetQTELeftTime(float QTETime)
    {
        if (OnSetQTELeftTime != null)
        {
            OnSetQTELeftTime(QTETime);
        }
    }

    public delegate void SetQTELeftTimeHandler(float QTETime);
    public event SetQTELeftTimeHandler OnSetQTELeftTime;

    /// <summary>
    /// totalChargeStr is passed alongside curTotalCharge rather than built from it, and isMaxVip is
    /// not computed from vipLevel and nextLevel, so the caller must keep them consistent.
    /// </summary>
    public void SetRefreshVipBasicInfo(uint curTotalCharge, uint dialogRecharge, string totalChargeStr, bool isMaxVip, uint vipLevel, uint nextLevel)
    {
        if (OnSetRefreshVipBasicInfo != null)
        {
            OnSetRefreshVipBasicInfo(curTotalCharge, dialogRecharge, totalChargeStr, isMaxVip, vipLevel, nextLevel);
        }
    }

    public delegate void SetRefreshVipBasicInfoHandler(uint curTotalCharge, uint dialogRecharge, string totalChargeStr, bool isMaxVip, uint vipLevel, uint nextLevel);
    public event SetRefreshVipBasicInfoHandler OnSetRefreshVipBasicInfo;

    /// <summary>
    /// selelctTitleId is not checked against the entries of dataList.
    /// </summary>
    public void SetRoleTitleInfo(List<TitleInMsg> dataList, int selelctTitleId)
    {
        if (OnSetRoleTitleInfo != null)
        {
            OnSetRoleTitleInfo(dataList, selelctTitleId);
        }
    }

    public delegate void SetRoleTitleInfoHandler(List<TitleInMsg> dataList, int selelctTitleId);
    public event SetRoleTitleInfoHandler OnSetRoleTitleInfo;

    /// <summary>
    /// rewardStr, price and canbeGet are forwarded as they are; canbeGet is not derived here from
    /// price.
    /// </summary>
    public void SetSecondVipInfo(string rewardStr, int price, bool canbeGet)
    {
        if (OnSetSecondVipInfo != null)
        {
            OnSetSecondVipInfo(rewardStr, price, canbeGet);
        }
    }

    public delegate void SetSecondVipInfoHandler(string rewardStr, int price, bool canbeGet);
    public event SetSecondVipInfoHandler OnSetSecondVipInfo;

    public void SetShowPlayerToggle(bool bPlayer)
    {
        if (OnSetShowPlayerToggle != null)
        {
            OnSetShowPlayerToggle(bPlayer);
        }
    }

    public delegate void SetShowPlayerToggleHandler(bool bPlayer);
    public event SetShowPlayerToggleHandler OnSetShowPlayerToggle;

    /// <summary>
    /// SignDailySys and the config list are shared by reference with every handler.
    /// </summary>
    public void SetSignUIInfo(SignDailySys obj, List<SignSysConfig> cfgData)
    {
        if (OnSetSignUIInfo != null)
        {
            OnSetSignUIInfo(obj, cfgData);
        }
    }

    public delegate void SetSignUIInfoHandler(SignDailySys obj, List<SignSysConfig> cfgData);
    public event SetSignUIInfoHandler OnSetSignUIInfo;

    /// <summary>
    /// The type value selects nothing here; it is only forwarded, together with the camera and head
    /// transform.
    /// </summary>
    public void ShowBattleRoleDB(Camera gameCamera, Transform headTransform, EBattleRoleDB type)
    {
        if (OnShowBattleRoleDB != null)
        {
            OnShowBattleRoleDB(gameCamera, headTransform, type);
        }
    }

    public delegate void ShowBattleRoleDBHandler(Camera gameCamera, Transform headTransform, EBattleRoleDB type);
    public event ShowBattleRoleDBHandler OnShowBattleRoleDB;

    /// <summary>
    /// iLeftTIme is unsigned, so the caller must clamp it at zero before converting, or the value
    /// wraps.
    /// </summary>
    public void ShowLevelTimer(uint iLeftTIme, ELevelType levelType)
    {
        if (OnShowLevelTimer != null)
        {
            OnShowLevelTimer(iLeftTIme, levelType);
        }
    }

    public delegate void ShowLevelTimerHandler(uint iLeftTIme, ELevelType levelType);
    public event ShowLevelTimerHandler OnShowLevelTimer;

    public void ShowSacredRuinsLeftTime(uint nCountDown)
    {
        if (OnShowSacredRuinsLeftTime != null)
        {
            OnShowSacredRuinsLeftTime(nCountDown);
        }
    }

    public delegate void ShowSacredRuinsLeftTimeHandler(uint nCountDown);
    public event ShowSacredRuinsLeftTimeHandler OnShowSacredRuinsLeftTime;

    /// <summary>
    /// Two ints are forwarded untouched; their meaning rests with the caller and the handlers.
    /// </summary>
    public void ShowWorldBossTimer(int arg0, int arg1)
    {
        if (OnShowWorldBossTimer != null)
        {
            OnShowWorldBossTimer(arg0, arg1);
        }
    }

    public delegate void ShowWorldBossTimerHandler(int arg0, int arg1);
    public event ShowWorldBossTimerHandler OnShowWorldBossTimer;

    /// <summary>
    /// The lowercase method name pairs with the event OnSetGoldenHallThunderInfo, which is the name
    /// subscribers must use; canUseThunderTimes is not checked against the array length.
    /// </summary>
    public void setGoldenHallThunderInfo(uint canUseThunderTimes, GoldenHallThunderDmgInfo[] thunderDmgInfo)
    {
        if (OnSetGoldenHallThunderInfo != null)
        {
            OnSetGoldenHallThunderInfo(canUseThunderTimes, thunderDmgInfo);
        }
    }

    public delegate void SetGoldenHallThunderInfoHandler(uint canUseThunderTimes, GoldenHallThunderDmgInfo[] thunderDmgInfo);
    public event SetGoldenHallThunderInfoHandler OnSetGoldenHallThunderInfo;
}
