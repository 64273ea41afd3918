/*
 * Relays a large set of UI-triggered notifications from UI code to subscribed listeners: match
 * queues, castle and tower modes, escorts, mining, dice, rewards and lottery steps among them.
 * Every method has one shape: test its event for null, then either invoke all handlers with the
 * caller's arguments unchanged or return without effect. These events belong to the same object as
 * those in the other parts of GUIGlobalEventHandler and share its lifetime. No method validates
 * arguments or returns a value, so a caller cannot tell whether anyone handled a raise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GUIGlobalEventHandler
{
    /// <summary>
    /// If nothing has subscribed to OnAddEnergyPoint the call is a no-op; a raise made before the
    /// listener attaches is dropped, not remembered.
    /// </summary>
    public void AddEnergyPoint()
    {
        if (OnAddEnergyPoint != null)
        {
            OnAddEnergyPoint();
        }
    }

    public delegate void AddEnergyPointHandler();

    /// <summary>
    /// Declared with the event keyword, so code outside the class can only add or remove handlers;
    /// only GUIGlobalEventHandler can invoke it, which is why each event has a public wrapper
    /// method.
    /// </summary>
    public event AddEnergyPointHandler OnAddEnergyPoint;

    /// <summary>
    /// BeginDice and EndDiceEndCallBack raise unrelated events, and nothing here enforces that an
    /// end follows a begin, so listeners cannot assume the two are paired.
    /// </summary>
    public void BeginDice()
    {
        if (OnBeginDice != null)
        {
            OnBeginDice();
        }
    }

    public delegate void BeginDiceHandler();

    public event BeginDiceHandler OnBeginDice;

    /// <summary>
    /// levelId is forwarded as-is; zero or negative values are not filtered here.
    /// </summary>
    public void BeginRandomMatchTeam(int levelId)
    {
        if (OnBeginRandomMatchTeam != null)
        {
            OnBeginRandomMatchTeam(levelId);
        }
    }

    public delegate void BeginRandomMatchTeamDelegate(int levelId);

    public event BeginRandomMatchTeamDelegate OnBeginRandomMatchTeam;

    /// <summary>
    /// Both true and false for isSolo raise the same event, so handlers must branch on the flag
    /// themselves.
    /// </summary>
    public void BloodCastleMatchUIEnd(bool isSolo)
    {
        if (OnBloodCastleMatchUIEnd != null)
        {
            OnBloodCastleMatchUIEnd(isSolo);
        }
    }

    public delegate void BloodCastleMatchUIEndDelegate(bool isSolo);

    public event BloodCastleMatchUIEndDelegate OnBloodCastleMatchUIEnd;

    public void BloodyCastleUIOpen()
    {
        if (OnBloodyCastleUIOpen != null)
        {
            OnBloodyCastleUIOpen();
        }
    }

    public delegate void BloodyCastleUIOpenHandler();

    public event BloodyCastleUIOpenHandler OnBloodyCastleUIOpen;

    /// <summary>
    /// go is passed by reference exactly as the caller supplies it; if it is null or already
    /// destroyed, handlers receive it in that state because no check happens here.
    /// </summary>
    public void BuffCrystalBtnCallBack(GameObject go)
    {
        if (OnBuffCrystalBtnCallBack != null)
        {
            OnBuffCrystalBtnCallBack(go);
        }
    }

    public delegate void BuffCrystalBtnCallBackHandler(GameObject go);

    public event BuffCrystalBtnCallBackHandler OnBuffCrystalBtnCallBack;

    /// <summary>
    /// This is a separate event from OnBuffCrystalBtnCallBack even though the signature matches;
    /// subscribing to one never triggers the other.
    /// </summary>
    public void BuffGoldBtnCallBack(GameObject go)
    {
        if (OnBuffGoldBtnCallBack != null)
        {
            OnBuffGoldBtnCallBack(go);
        }
    }

    public delegate void BuffGoldBtnCallBackHandler(GameObject go);

    public event BuffGoldBtnCallBackHandler OnBuffGoldBtnCallBack;

    public void BuyLimitUseBlueCrystalReq()
    {
        if (OnBuyLimitUseBlueCrystalReq != null)
        {
            OnBuyLimitUseBlueCrystalReq();
        }
    }

    public delegate void BuyLimitUseBlueCrystalReqHandler();

    public event BuyLimitUseBlueCrystalReqHandler OnBuyLimitUseBlueCrystalReq;

    /// <summary>
    /// CancelBloodMatch, ExitBloodMatchUI and StartBloodMatch each raise their own event, so a
    /// listener that needs all three must subscribe three times.
    /// </summary>
    public void CancelBloodMatch()
    {
        if (OnCancelBloodMatch != null)
        {
            OnCancelBloodMatch();
        }
    }

    public delegate void CancelBloodMatchDelegate();

    public event CancelBloodMatchDelegate OnCancelBloodMatch;

    /// <summary>
    /// One event carries both cases: match true and match false both raise OnCancelMatchOrInvite.
    /// </summary>
    public void CancelMatchOrInvite(bool match)
    {
        if (OnCancelMatchOrInvite != null)
        {
            OnCancelMatchOrInvite(match);
        }
    }

    public delegate void CancelMatchOrInviteDelegate(bool match);

    public event CancelMatchOrInviteDelegate OnCancelMatchOrInvite;

    public void CheckTeamMatchJoin_CopyQueues()
    {
        if (OnCheckTeamMatchJoin_CopyQueues != null)
        {
            OnCheckTeamMatchJoin_CopyQueues();
        }
    }

    public delegate void CheckTeamMatchJoin_CopyQueuesHandler();

    public event CheckTeamMatchJoin_CopyQueuesHandler OnCheckTeamMatchJoin_CopyQueues;

    /// <summary>
    /// bCost is forwarded without interpretation; what it changes is up to the subscriber.
    /// </summary>
    public void ConfirmReborn(bool bCost)
    {
        if (OnConfirmReborn != null)
        {
            OnConfirmReborn(bCost);
        }
    }

    public delegate void ConfirmRebornHandler(bool bCost);

    public event ConfirmRebornHandler OnConfirmReborn;

    /// <summary>
    /// Raises OnCrystalLandEnterGameDelegate, whose name carries a Delegate suffix unlike the
    /// method, so subscribers attach to that name. iLine is not range-checked.
    /// </summary>
    public void CrystalLandEnterGame(int iLine)
    {
        if (OnCrystalLandEnterGameDelegate != null)
        {
            OnCrystalLandEnterGameDelegate(iLine);
        }
    }

    public delegate void CrystalLandEnterGameDelegate(int iLine);

    public event CrystalLandEnterGameDelegate OnCrystalLandEnterGameDelegate;

    public void CrystalLandOpen()
    {
        if (OnCrystalLandOpenDelegate != null)
        {
            OnCrystalLandOpenDelegate();
        }
    }

    public delegate void CrystalLandOpenDelegate();

    public event CrystalLandOpenDelegate OnCrystalLandOpenDelegate;

    /// <summary>
    /// Same visible/count signature as DailyMissionFightTip in the Character part, but a distinct
    /// event with its own listeners.
    /// </summary>
    public void DailyMissionTowerTip(bool visible, int count)
    {
        if (OnDailyMissionTowerTip != null)
        {
            OnDailyMissionTowerTip(visible, count);
        }
    }

    public delegate void DailyMissionTowerTipHandler(bool visible, int count);

    public event DailyMissionTowerTipHandler OnDailyMissionTowerTip;

    public void DevilSquareClose()
    {
        if (OnDevilSquareCloseDelegate != null)
        {
            OnDevilSquareCloseDelegate();
        }
    }

    public delegate void DevilSquareCloseDelegate();

    public event DevilSquareCloseDelegate OnDevilSquareCloseDelegate;

    public void DevilSquareLotteryClose()
    {
        if (OnDevilSquareLotteryCloseDelegate != null)
        {
            OnDevilSquareLotteryCloseDelegate();
        }
    }

    public delegate void DevilSquareLotteryCloseDelegate();

    public event DevilSquareLotteryCloseDelegate OnDevilSquareLotteryCloseDelegate;

    /// <summary>
    /// Although the method name starts with Set, it only raises OnDevilSquareOpenDelegate; no value
    /// is stored.
    /// </summary>
    public void SetDevilSquareOpen()
    {
        if (OnDevilSquareOpenDelegate != null)
        {
            OnDevilSquareOpenDelegate();
        }
    }

    public delegate void DevilSquareOpenDelegate();

    public event DevilSquareOpenDelegate OnDevilSquareOpenDelegate;

    public void DevilSquareStartBattle()
    {
        if (OnDevilSquareStartBattleDelegate != null)
        {
            OnDevilSquareStartBattleDelegate();
        }
    }

    public delegate void DevilSquareStartBattleDelegate();

    public event DevilSquareStartBattleDelegate OnDevilSquareStartBattleDelegate;

    public void DevilSquareWipeout()
    {
        if (OnDevilSquareWipeoutDelegate != null)
        {
            OnDevilSquareWipeoutDelegate();
        }
    }

    public delegate void DevilSquareWipeoutDelegate();

    public event DevilSquareWipeoutDelegate OnDevilSquareWipeoutDelegate;

    public void EndDiceEndCallBack()
    {
        if (OnEndDiceEndCallBack != null)
        {
            OnEndDiceEndCallBack();
        }
    }

    public delegate void EndDiceEndCallBackHandler();

    public event EndDiceEndCallBackHandler OnEndDiceEndCallBack;

    /// <summary>
    /// id is passed through as an int with no lookup or validation.
    /// </summary>
    public void EnterWorldBossLevelReq(int id)
    {
        if (OnEnterWorldBossLevelReq != null)
        {
            OnEnterWorldBossLevelReq(id);
        }
    }

    public delegate void EnterWorldBossLevelReqHandler(int id);

    public event EnterWorldBossLevelReqHandler OnEnterWorldBossLevelReq;

    public void ExitBloodMatchUI()
    {
        if (OnExitBloodMatchUI != null)
        {
            OnExitBloodMatchUI();
        }
    }

    public delegate void ExitBloodMatchUIDelegate();

    public event ExitBloodMatchUIDelegate OnExitBloodMatchUI;

    public void ExitLevel()
    {
        if (OnExitLevel != null)
        {
            OnExitLevel();
        }
    }

    public delegate void ExitLevelHandler();

    public event ExitLevelHandler OnExitLevel;

    /// <summary>
    /// Distinct from ExitLevel: the two raise different events, so a listener on OnExitLevel is not
    /// called when this one is raised.
    /// </summary>
    public void ExitLevelAfterDead()
    {
        if (OnExitLevelAfterDead != null)
        {
            OnExitLevelAfterDead();
        }
    }

    public delegate void ExitLevelAfterDeadHandler();

    public event ExitLevelAfterDeadHandler OnExitLevelAfterDead;

    public void ExitTowerMenu()
    {
        if (OnExitTowerMenu != null)
        {
            OnExitTowerMenu();
        }
    }

    public delegate void ExitTowerMenuHandler();

    public event ExitTowerMenuHandler OnExitTowerMenu;

    /// <summary>
    /// progressid is unsigned, so no negative value can arrive; zero is forwarded like any other.
    /// </summary>
    public void GetPickEscortProgressReward(uint progressid)
    {
        if (OnGetPickEscortProgressReward != null)
        {
            OnGetPickEscortProgressReward(progressid);
        }
    }

    public delegate void GetPickEscortProgressRewardHandler(uint progressid);

    public event GetPickEscortProgressRewardHandler OnGetPickEscortProgressReward;

    /// <summary>
    /// times goes to handlers unchanged, including zero or negative counts.
    /// </summary>
    public void GetTowerPVEReward(int times)
    {
        if (OnGetTowerPVEReward != null)
        {
            OnGetTowerPVEReward(times);
        }
    }

    public delegate void GetTowerPVERewardHandler(int times);

    public event GetTowerPVERewardHandler OnGetTowerPVEReward;

    /// <summary>
    /// Forwards ID, inviteType and teamID in that order; ID and teamID are both uint, so swapping
    /// them at a call site compiles and only shows up in behaviour.
    /// </summary>
    public void JionTeam(uint ID, int inviteType, uint teamID)
    {
        if (OnJionTeam != null)
        {
            OnJionTeam(ID, inviteType, teamID);
        }
    }

    public delegate void JionTeamDelegate(uint ID, int inviteType, uint teamID);

    public event JionTeamDelegate OnJionTeam;

    public void LevelClearingGetRewards()
    {
        if (OnLevelClearingGetRewards != null)
        {
            OnLevelClearingGetRewards();
        }
    }

    public delegate void LevelClearingGetRewardsHandler();

    public event LevelClearingGetRewardsHandler OnLevelClearingGetRewards;

    public void NextTowerLayer()
    {
        if (OnNextTowerLayer != null)
        {
            OnNextTowerLayer();
        }
    }

    public delegate void NextTowerLayerHandler();

    public event NextTowerLayerHandler OnNextTowerLayer;

    public void OpenAbyssMenu()
    {
        if (OnOpenAbyssMenu != null)
        {
            OnOpenAbyssMenu();
        }
    }

    public delegate void OpenAbyssMenuHandler();

    public event OpenAbyssMenuHandler OnOpenAbyssMenu;

    /// <summary>
    /// Raises OnOpenBloodCastle, whose delegate type is OpenBloodCastleUIDelegate; the type name
    /// differs, but this is the event raised.
    /// </summary>
    public void OpenBloodCastle()
    {
        if (OnOpenBloodCastle != null)
        {
            OnOpenBloodCastle();
        }
    }

    public delegate void OpenBloodCastleUIDelegate();

    public event OpenBloodCastleUIDelegate OnOpenBloodCastle;

    public void OpenMapLevelMenu()
    {
        if (OnOpenMapLevelMenu != null)
        {
            OnOpenMapLevelMenu();
        }
    }

    public delegate void OpenMapLevelMenuHandler();

    public event OpenMapLevelMenuHandler OnOpenMapLevelMenu;

    public void OpenMineMenu()
    {
        if (OnOpenMineMenu != null)
        {
            OnOpenMineMenu();
        }
    }

    public delegate void OpenMineMenuHandler();

    public event OpenMineMenuHandler OnOpenMineMenu;

    public void OpenSkillMenu()
    {
        if (OnOpenSkillMenu != null)
        {
            OnOpenSkillMenu();
        }
    }

    public delegate void OpenSkillMenuHandler();

    public event OpenSkillMenuHandler OnOpenSkillMenu;

    public void OpenTowerMenu()
    {
        if (OnOpenTowerMenu != null)
        {
            OnOpenTowerMenu();
        }
    }

    public delegate void OpenTowerMenuHandler();

    public event OpenTowerMenuHandler OnOpenTowerMenu;

    public void OpenWorldBossMenu()
    {
        if (OnOpenWorldBossMenu != null)
        {
            OnOpenWorldBossMenu();
        }
    }

    public delegate void OpenWorldBossMenuHandler();

    public event OpenWorldBossMenuHandler OnOpenWorldBossMenu;

    public void QTELateClose()
    {
        if (OnQTELateCloseDelegate != null)
        {
            OnQTELateCloseDelegate();
        }
    }

    public delegate void QTELateCloseDelegate();

    public event QTELateCloseDelegate OnQTELateCloseDelegate;

    public void RequestAbyssCloseUI()
    {
        if (OnRequestAbyssCloseUI != null)
        {
            OnRequestAbyssCloseUI();
        }
    }

    public delegate void RequestAbyssCloseUIHandler();

    public event RequestAbyssCloseUIHandler OnRequestAbyssCloseUI;

    /// <summary>
    /// iLevelIndex and bAddBuff reach every handler together; the index is not bounds-checked.
    /// </summary>
    public void RequestAbyssEnterLevel(int iLevelIndex, bool bAddBuff)
    {
        if (OnRequestAbyssEnterLevel != null)
        {
            OnRequestAbyssEnterLevel(iLevelIndex, bAddBuff);
        }
    }

    public delegate void RequestAbyssEnterLevelHandler(int iLevelIndex, bool bAddBuff);

    public event RequestAbyssEnterLevelHandler OnRequestAbyssEnterLevel;

    public void RequestAbyssGetReward(int iLevelIndex)
    {
        if (OnRequestAbyssGetReward != null)
        {
            OnRequestAbyssGetReward(iLevelIndex);
        }
    }

    public delegate void RequestAbyssGetRewardHandler(int iLevelIndex);

    public event RequestAbyssGetRewardHandler OnRequestAbyssGetReward;

    public void RequestAbyssRefresh()
    {
        if (OnRequestAbyssRefresh != null)
        {
            OnRequestAbyssRefresh();
        }
    }

    public delegate void RequestAbyssRefreshHandler();

    public event RequestAbyssRefreshHandler OnRequestAbyssRefresh;

    public void RequestAbyssWipeOutLevel()
    {
        if (OnRequestAbyssWipeOutLevel != null)
        {
            OnRequestAbyssWipeOutLevel();
        }
    }

    public delegate void RequestAbyssWipeOutLevelHandler();

    public event RequestAbyssWipeOutLevelHandler OnRequestAbyssWipeOutLevel;

    /// <summary>
    /// The argument is a uint progressid, while RequestSelectEscort below takes a bool; the two
    /// raise separate events.
    /// </summary>
    public void RequestCancelSelectEscort(uint progressid)
    {
        if (OnRequestCancelSelectEscort != null)
        {
            OnRequestCancelSelectEscort(progressid);
        }
    }

    public delegate void RequestCancelSelectEscortHandler(uint progressid);

    public event RequestCancelSelectEscortHandler OnRequestCancelSelectEscort;

    /// <summary>
    /// bossID and cost are both int, so their order at a call site is not checked by the compiler.
    /// </summary>
    public void RequestEnterDungeonBossFight(int bossID, int cost)
    {
        if (OnRequestEnterDungeonBossFight != null)
        {
            OnRequestEnterDungeonBossFight(bossID, cost);
        }
    }

    public delegate void RequestEnterDungeonBossFightHandler(int bossID, int cost);

    public event RequestEnterDungeonBossFightHandler OnRequestEnterDungeonBossFight;

    /// <summary>
    /// The Mecth spelling appears in the method, delegate and event names alike; subscribers must
    /// use OnRequestSacredRuinsCancelMecth exactly.
    /// </summary>
    public void RequestSacredRuinsCancelMecth()
    {
        if (OnRequestSacredRuinsCancelMecth != null)
        {
            OnRequestSacredRuinsCancelMecth();
        }
    }

    public delegate void SacredRuinsCancelMecthDelegate();

    public event SacredRuinsCancelMecthDelegate OnRequestSacredRuinsCancelMecth;

    public void RequestSacredRuinsGetOpenStatus()
    {
        if (OnRequestSacredRuinsGetOpenStatus != null)
        {
            OnRequestSacredRuinsGetOpenStatus();
        }
    }

    public delegate void SacredRuinsGetOpenStatusDelegate();

    public event SacredRuinsGetOpenStatusDelegate OnRequestSacredRuinsGetOpenStatus;

    public void RequestSacredRuinsMecth()
    {
        if (OnRequestSacredRuinsMecth != null)
        {
            OnRequestSacredRuinsMecth();
        }
    }

    public delegate void SacredRuinsMecthDelegate();

    public event SacredRuinsMecthDelegate OnRequestSacredRuinsMecth;

    public void RequestSelectEscort(bool isCrystal)
    {
        if (OnRequestSelectEscort != null)
        {
            OnRequestSelectEscort(isCrystal);
        }
    }

    public delegate void RequestSelectEscortHandler(bool isCrystal);

    public event RequestSelectEscortHandler OnRequestSelectEscort;

    /// <summary>
    /// Four values are forwarded in fixed order. isEscort and crystalEscort are both bool, so a
    /// call site can swap them without a compile error; escortOwnerId is ulong while escortId is
    /// uint.
    /// </summary>
    public void RequestStartEscortOrPlunder(bool isEscort, ulong escortOwnerId, uint escortId, bool crystalEscort)
    {
        if (OnRequestStartEscortOrPlunder != null)
        {
            OnRequestStartEscortOrPlunder(isEscort, escortOwnerId, escortId, crystalEscort);
        }
    }

    public delegate void RequestStartEscortOrPlunderHandler(bool isEscort, ulong escortOwnerId, uint escortId, bool crystalEscort);

    public event RequestStartEscortOrPlunderHandler OnRequestStartEscortOrPlunder;

    public void RequestWipeBloodCastleLevel()
    {
        if (OnRequestWipeBloodCastleLevel != null)
        {
            OnRequestWipeBloodCastleLevel();
        }
    }

    public delegate void RequestWipeBloodCastleLevelDelegate();

    public event RequestWipeBloodCastleLevelDelegate OnRequestWipeBloodCastleLevel;

    /// <summary>
    /// The lowercase s belongs to the event name as well, so subscribers attach to
    /// OnRequestsetCanBePlunderList exactly.
    /// </summary>
    public void RequestsetCanBePlunderList()
    {
        if (OnRequestsetCanBePlunderList != null)
        {
            OnRequestsetCanBePlunderList();
        }
    }

    public delegate void RequestsetCanBePlunderListHandler();

    public event RequestsetCanBePlunderListHandler OnRequestsetCanBePlunderList;

    /// <summary>
    /// MatchOrInvite is a bool, so one event covers both cases, as with CancelMatchOrInvite.
    /// </summary>
    public void StartBloodMatch(bool MatchOrInvite)
    {
        if (OnStartBloodMatch != null)
        {
            OnStartBloodMatch(MatchOrInvite);
        }
    }

    public delegate void StartBloodMatchDelegate(bool MatchOrInvite);

    public event StartBloodMatchDelegate OnStartBloodMatch;

    /// <summary>
    /// halidom is a Transform handed on by reference; a null or destroyed one is forwarded
    /// unchanged.
    /// </summary>
    public void StartCollectCrystalLandInBattle(Transform halidom)
    {
        if (OnStartCollectCrystalLandInBattleDelegate != null)
        {
            OnStartCollectCrystalLandInBattleDelegate(halidom);
        }
    }

    public delegate void StartCollectCrystalLandInBattleDelegate(Transform halidom);

    public event StartCollectCrystalLandInBattleDelegate OnStartCollectCrystalLandInBattleDelegate;

    public void StartGoldenCastleWar()
    {
        if (OnStartGoldenCastleWar != null)
        {
            OnStartGoldenCastleWar();
        }
    }

    public delegate void StartGoldenCastleWarHandler();

    public event StartGoldenCastleWarHandler OnStartGoldenCastleWar;

    /// <summary>
    /// StartScoopMine and StopScoopMine are independent raises; nothing here records whether
    /// scooping began, so a stop with no earlier start still reaches subscribers.
    /// </summary>
    public void StartScoopMine()
    {
        if (OnStartScoopMine != null)
        {
            OnStartScoopMine();
        }
    }

    public delegate void StartScoopMineHandler();

    public event StartScoopMineHandler OnStartScoopMine;

    /// <summary>
    /// consumeCrystal and nums are forwarded together; nums may be zero or negative since nothing
    /// checks it.
    /// </summary>
    public void StopScoopMine(bool consumeCrystal, int nums)
    {
        if (OnStopScoopMine != null)
        {
            OnStopScoopMine(consumeCrystal, nums);
        }
    }

    public delegate void StopScoopMineHandler(bool consumeCrystal, int nums);

    public event StopScoopMineHandler OnStopScoopMine;

    /// <summary>
    /// type is not checked against the defined members of E_UI_TOWER_BTNTYPE, because a C# enum
    /// variable can hold any underlying integer.
    /// </summary>
    public void TowerAddBuff(E_UI_TOWER_BTNTYPE type)
    {
        if (OnTowerAddBuff != null)
        {
            OnTowerAddBuff(type);
        }
    }

    public delegate void TowerAddBuffHandler(E_UI_TOWER_BTNTYPE type);

    public event TowerAddBuffHandler OnTowerAddBuff;

    public void TowerAgain()
    {
        if (OnTowerAgain != null)
        {
            OnTowerAgain();
        }
    }

    public delegate void TowerAgainHandler();

    public event TowerAgainHandler OnTowerAgain;

    /// <summary>
    /// TowerStart passes a layer, while TowerStartDirect passes none, and they raise separate
    /// events; a listener must subscribe to both to see every start.
    /// </summary>
    public void TowerStart(int layer)
    {
        if (OnTowerStart != null)
        {
            OnTowerStart(layer);
        }
    }

    public delegate void TowerStartHandler(int layer);

    public event TowerStartHandler OnTowerStart;

    public void TowerStartDirect()
    {
        if (OnTowerStartDirect != null)
        {
            OnTowerStartDirect();
        }
    }

    public delegate void TowerStartDirectHandler();

    public event TowerStartDirectHandler OnTowerStartDirect;

    /// <summary>
    /// UseAddDiceItem raises its own event, apart from BeginDice, so using the item does not start
    /// a roll through this class.
    /// </summary>
    public void UseAddDiceItem()
    {
        if (OnUseAddDiceItem != null)
        {
            OnUseAddDiceItem();
        }
    }

    public delegate void UseAddDiceItemHandler();

    public event UseAddDiceItemHandler OnUseAddDiceItem;

    public void UsePandaBuff()
    {
        if (OnUsePandaBuff != null)
        {
            OnUsePandaBuff();
        }
    }

    public delegate void UsePandaBuffHandler();

    public event UsePandaBuffHandler OnUsePandaBuff;

    /// <summary>
    /// The method is PascalCase, but the event is OngetPickTaskReward with a lowercase g;
    /// subscribers must use that exact name.
    /// </summary>
    public void GetPickTaskReward(int tasktype)
    {
        if (OngetPickTaskReward != null)
        {
            OngetPickTaskReward(tasktype);
        }
    }

    public delegate void getPickTaskRewardDelegate(int tasktype);

    public event getPickTaskRewardDelegate OngetPickTaskReward;

    /// <summary>
    /// index is forwarded unchecked; the lowercase method name is kept as is.
    /// </summary>
    public void intoCastleUI(int index)
    {
        if (OnintoCastleUI != null)
        {
            OnintoCastleUI(index);
        }
    }

    public delegate void intoCastleUIHandler(int index);

    public event intoCastleUIHandler OnintoCastleUI;

    public void OpenCastleFeteUI()
    {
        if (OnopenCastleFeteUI != null)
        {
            OnopenCastleFeteUI();
        }
    }

    public delegate void openCastleFeteUIHandler();

    public event openCastleFeteUIHandler OnopenCastleFeteUI;

    public void OpenGoldenTreasureUI()
    {
        if (OnopenGoldenTreasureUI != null)
        {
            OnopenGoldenTreasureUI();
        }
    }

    public delegate void openGoldenTreasureUIHandler();

    public event openGoldenTreasureUIHandler OnopenGoldenTreasureUI;

    /// <summary>
    /// Raises OnquitMineUI, the event with a lowercase q.
    /// </summary>
    public void QuitMineUI()
    {
        if (OnquitMineUI != null)
        {
            OnquitMineUI();
        }
    }

    public delegate void quitMineUIHandler();

    public event quitMineUIHandler OnquitMineUI;

    /// <summary>
    /// It takes a uint missionId like GetFightReward and GetTowerReward, yet each raises its own
    /// event, so reward listeners subscribe per kind.
    /// </summary>
    public void GetReachLevelReward(uint missionId)
    {
        if (OnGetReachLevelReward != null)
        {
            OnGetReachLevelReward(missionId);
        }
    }

    public delegate void GetReachLevelRewardHandler(uint missionId);
    public event GetReachLevelRewardHandler OnGetReachLevelReward;

    public void GetTowerReward(uint missionId)
    {
        if (OnGetTowerReward != null)
        {
            OnGetTowerReward(missionId);
        }
    }

    public delegate void GetTowerRewardHandler(uint missionId);
    public event GetTowerRewardHandler OnGetTowerReward;

    /// <summary>
    /// data and soulType go to handlers together; the soul type is not validated against the enum's
    /// defined values.
    /// </summary>
    public void PetLevelUpRequest(DragonData data, E_DragonSoulType soulType)
    {
        if (OnPetLevelUpRequest != null)
        {
            OnPetLevelUpRequest(data, soulType);
        }
    }

    public delegate void PetLevelUpRequestHandler(DragonData data, E_DragonSoulType soulType);
    public event PetLevelUpRequestHandler OnPetLevelUpRequest;

    public void SetCrystalConvertRequest()
    {
        if (OnSetCrystalConvertRequest != null)
        {
            OnSetCrystalConvertRequest();
        }
    }

    public delegate void SetCrystalConvertRequestHandler();
    public event SetCrystalConvertRequestHandler OnSetCrystalConvertRequest;

    /// <summary>
    /// SetDevilSquareAllLottery and SetDevilSquareOnceLottery are both parameterless but raise
    /// distinct events; a listener does not learn which kind was raised unless it subscribes to
    /// each.
    /// </summary>
    public void SetDevilSquareAllLottery()
    {
        if (OnSetDevilSquareAllLottery != null)
        {
            OnSetDevilSquareAllLottery();
        }
    }

    public delegate void SetDevilSquareAllLotteryHandler();
    public event SetDevilSquareAllLotteryHandler OnSetDevilSquareAllLottery;

    public void SetDevilSquareConfirmRst()
    {
        if (OnSetDevilSquareConfirmRst != null)
        {
            OnSetDevilSquareConfirmRst();
        }
    }

    public delegate void SetDevilSquareConfirmRstHandler();
    public event SetDevilSquareConfirmRstHandler OnSetDevilSquareConfirmRst;

    /// <summary>
    /// indexs is a reference, so every handler gets the same List instance: if one handler changes
    /// it, later handlers in the invocation list see the change. A null list is forwarded too.
    /// </summary>
    public void SetDevilSquareLotteryAniOver(List<DevilSquareRewardInfo> indexs)
    {
        if (OnSetDevilSquareLotteryAniOver != null)
        {
            OnSetDevilSquareLotteryAniOver(indexs);
        }
    }

    public delegate void SetDevilSquareLotteryAniOverHandler(List<DevilSquareRewardInfo> indexs);
    public event SetDevilSquareLotteryAniOverHandler OnSetDevilSquareLotteryAniOver;

    public void SetDevilSquareOnceLottery()
    {
        if (OnSetDevilSquareOnceLottery != null)
        {
            OnSetDevilSquareOnceLottery();
        }
    }

    public delegate void SetDevilSquareOnceLotteryHandler();
    public event SetDevilSquareOnceLotteryHandler OnSetDevilSquareOnceLottery;
}
