/*
 * Acts as one shared hub for gameplay notifications. Code that learns of something, such as a
 * spawn, a death, a sync message or a reward, calls one of the public raiser methods. Each raiser
 * forwards its arguments unchanged to the subscribers of its matching event. The single instance
 * is created lazily by Instance(), so publishers and subscribers must both reach it through that
 * accessor to share the same handler lists. Every raiser checks its event for null first, so
 * raising with no subscribers does nothing, and handlers run synchronously on the caller's thread
 * before the raiser returns.
 */
using UnityEngine;
using System;

/// <summary>
/// The constructor is private, so the only instance is the one Instance() builds. Members declared
/// with the event keyword can be invoked only from inside this class. That is why outside code
/// raises notifications through the public methods, while subscribers attach and detach with += and
/// -=.
/// </summary>
public class GamePlayEvent
{
    /// <summary>
    /// Stays null until the first Instance() call and is never cleared here. Every handler added to
    /// an event keeps its target object reachable for as long as this instance lives, so a
    /// subscriber with a shorter life must remove its handlers with -= to stop receiving calls.
    /// </summary>
    static GamePlayEvent ms_Instance;

    /// <summary>
    /// This is a public Action field, not an event like the others. Outside code can therefore
    /// replace all its handlers with =, clear it by assigning null, or invoke it directly. += and
    /// -= still combine and remove handlers. SyncVariant raises it with its three arguments in the
    /// same order.
    /// </summary>
    public Action<UInt32, UInt32, TransTgtInfo> OnSyncVariant;

    /// <summary>
    /// Private, so no caller can create a second instance whose events nobody else would see.
    /// </summary>
    GamePlayEvent()
    {
    }

    /// <summary>
    /// Returns the shared instance, creating it on the first call; later calls return that same
    /// object. For example, a subscriber that does Instance().OnLevelUp += h and a publisher that
    /// later calls Instance().LevelUp(5, 10) meet on the same event, and h receives (5, 10).
    /// </summary>
    public static GamePlayEvent Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new GamePlayEvent();
        }
        return ms_Instance;
    }

    /// <summary>
    /// Passes the array itself rather than a copy. Every handler sees the same elements, and any
    /// change one handler makes to them is visible to the handlers that run after it.
    /// </summary>
    public void RemotePlayerPetList(PetData[] petList)
    {
        // Invoking a null event throws NullReferenceException. This check makes a call with no
        // subscribers a no-op, and every raiser in the class uses the same guard.
        if (OnRemotePlayerPetList != null)
        {
            // Runs all subscribers in the order they were added. If one of them throws, the
            // remaining handlers are skipped and the exception propagates to whoever called this
            // method.
            OnRemotePlayerPetList(petList);
        }
    }

    public void GeneralRewardNtf(GCMobileGeneralRewardNtf msg)
    {
        if (OnGeneralRewardNtf != null)
        {
            OnGeneralRewardNtf(msg);
        }
    }

    /// <summary>
    /// bLocal is forwarded exactly as given; this class makes no distinction of its own between the
    /// local player and other players.
    /// </summary>
    public void PlayerCreated(Actor actor, bool bLocal)
    {
        if (OnPlayerCreated != null)
        {
            OnPlayerCreated(actor, bLocal);
        }
    }

    /// <summary>
    /// Raises OnPlayerVariantCreatedHandler, an event whose name ends in Handler. It has the same
    /// (Actor, bool) shape as OnPlayerCreated but its own subscriber list, so a handler on one
    /// event never fires for calls to the other.
    /// </summary>
    public void PlayerVariantCreated(Actor actor, bool bLocal)
    {
        if (OnPlayerVariantCreatedHandler != null)
        {
            OnPlayerVariantCreatedHandler(actor, bLocal);
        }
    }

    public void PlayerInited(Actor actor)
    {
        if (OnPlayerInited != null)
        {
            OnPlayerInited(actor);
        }
    }
    /// <summary>
    /// Kept apart from PlayerInited, so a pet initialization and a player initialization reach
    /// different subscriber lists even though both carry a single Actor.
    /// </summary>
    public void PetInited(Actor actor)
    {
        if (OnPetInited != null)
        {
            OnPetInited(actor);
        }
    }

    /// <summary>
    /// uiPetInstID travels beside petData as a separate value. Nothing here checks that the two
    /// agree or that info and petData are non-null.
    /// </summary>
    public void PlayerAppear(RemotePlayerInfo info, PetData petData, UInt32 uiPetInstID)
    {
        if (OnPlayerAppear != null)
        {
            OnPlayerAppear(info, petData, uiPetInstID);
        }
    }

    /// <summary>
    /// bServer defaults to true, so a call written PlayerDisappear(id) reaches handlers as (id,
    /// true). The handler delegate has no default, so subscribers always receive an explicit value.
    /// </summary>
    public void PlayerDisappear(UInt32 uiPlayerID, bool bServer = true)
    {
        if (OnPlayerDisappear != null)
        {
            OnPlayerDisappear(uiPlayerID, bServer);
        }
    }

    public void MonsterSpawned(Actor actor)
    {
        if (OnMonsterSpawned != null)
        {
            OnMonsterSpawned(actor);
        }
    }

    public void MonsterInited(Monster m)
    {
        if (OnMonsterInited != null)
        {
            OnMonsterInited(m);
        }
    }

    public void ActorDead(Actor actor)
    {
        if (OnActorDead != null)
        {
            OnActorDead(actor);
        }
    }

    /// <summary>
    /// iSkillIdx defaults to -1 when the caller leaves it out. The value is forwarded as is, so
    /// subscribers receive -1 for every call that omits it.
    /// </summary>
    public void MonsterDead(Monster m, int iSkillIdx = -1)
    {
        if (OnMonsterDead != null)
        {
            OnMonsterDead(m, iSkillIdx);
        }
    }

    public void ActorEnterTrigger(Actor actor, int iTriggerID)
    {
        if (OnActorEnterTrigger != null)
        {
            OnActorEnterTrigger(actor, iTriggerID);
        }
    }

    public void ActorLeaveTrigger(Actor actor, int iTriggerID)
    {
        if (OnActorLeaveTrigger != null)
        {
            OnActorLeaveTrigger(actor, iTriggerID);
        }
    }

    /// <summary>
    /// Raises OnCustomEvent, but the method itself is spelled CustomEvnet, and callers must use
    /// that exact spelling.
    /// </summary>
    public void CustomEvnet(Actor actor, int iEventID)
    {
        if (OnCustomEvent != null)
        {
            OnCustomEvent(actor, iEventID);
        }
    }

    /// <summary>
    /// arrItems reaches every handler as one shared array. pos is a Vector3 struct, so each handler
    /// gets its own copy. This event's delegate type is declared just below this method rather than
    /// with the other delegate types.
    /// </summary>
    public void DropPickableItems(UInt32 uiActorID, MobilePickableItem[] arrItems, Vector3 pos)
    {
        if (OnDropPickableItems != null)
        {
            OnDropPickableItems(uiActorID, arrItems, pos);
        }
    }

    public delegate void DropPickableItemsHandler(UInt32 uiActorID, MobilePickableItem[] arrItems, Vector3 pos);

    /// <summary>
    /// Forwards the result flag, both region indices, the bag type, the slot and the two item
    /// records in one call. Nothing here looks at bSuccess, so handlers also receive the item data
    /// when it is false.
    /// </summary>
    public void PickItem(bool bSuccess, int iRegionSrc, int iRegionDest, BagType eBagType, int iSlot, ItemInMsg_CSharp itemSrc, ItemInMsg_CSharp itemDest)
    {
        if (OnPickItem != null)
        {
            OnPickItem(bSuccess, iRegionSrc, iRegionDest, eBagType, iSlot, itemSrc, itemDest);
        }
    }

    /// <summary>
    /// The change is a signed int and the current total an unsigned value, and neither is derived
    /// from the other here. AddExp(7, 50, 1200) reaches every handler as (7, 50, 1200) with no
    /// arithmetic or consistency check applied.
    /// </summary>
    public void AddExp(UInt32 uiActorID, int iAddExp, UInt32 uiCurrExp)
    {
        if (OnAddExp != null)
        {
            OnAddExp(uiActorID, iAddExp, uiCurrExp);
        }
    }

    /// <summary>
    /// The level argument is called uiCurrLevel here and uiLevel in LevelUpHandler. Binding is by
    /// position, so the mismatch in names has no effect.
    /// </summary>
    public void LevelUp(UInt32 uiActorID, UInt32 uiCurrLevel)
    {
        if (OnLevelUp != null)
        {
            OnLevelUp(uiActorID, uiCurrLevel);
        }
    }

    public void AddMoney(UInt32 uiActorID, int iAddMoney, UInt32 uiCurrMoney)
    {
        if (OnAddMoney != null)
        {
            OnAddMoney(uiActorID, iAddMoney, uiCurrMoney);
        }
    }

    /// <summary>
    /// The red crystal, blue crystal and revive coin raisers all share the (UInt32, int) shape.
    /// Each still has its own delegate type and event, so a handler added to one never sees calls
    /// made to the others.
    /// </summary>
    public void AddRedCrystal(UInt32 uiActorID, int iAddValue)
    {
        if (OnAddRedCrystal != null)
        {
            OnAddRedCrystal(uiActorID, iAddValue);
        }
    }

    public void AddBlueCrystal(UInt32 uiActorID, int iAddValue)
    {
        if (OnAddBlueCrystal != null)
        {
            OnAddBlueCrystal(uiActorID, iAddValue);
        }
    }

    public void RefreshReviveCoin(UInt32 uiActorID, int iAddValue)
    {
        if (OnRefreshReviveCoin != null)
        {
            OnRefreshReviveCoin(uiActorID, iAddValue);
        }
    }

    public void AddKnowledge(UInt32 uiActorID, int iAdd, UInt32 uiCurr)
    {
        if (OnAddKnowledge != null)
        {
            OnAddKnowledge(uiActorID, iAdd, uiCurr);
        }
    }

    /// <summary>
    /// Unlike the other value-change raisers, this one carries no actor id. Subscribers receive
    /// only the signed change and the resulting value.
    /// </summary>
    public void SyncMPChange(int iChangeValue, UInt32 uiCurrValue)
    {
        if (OnSyncMPChange != null)
        {
            OnSyncMPChange(iChangeValue, uiCurrValue);
        }
    }

    /// <summary>
    /// Like DropPickableItems, this hands the same array instance to every handler instead of a
    /// copy.
    /// </summary>
    public void TimeOutPickableItems(MobilePickableItem[] items)
    {
        if (OnTimeOutPickableItems != null)
        {
            OnTimeOutPickableItems(items);
        }
    }

    /// <summary>
    /// Handlers run inside this call, so any work they do finishes before the caller continues past
    /// this method.
    /// </summary>
    public void SyncPlayerMove(UInt32 uiPlayerID, Vector3 pos, float fYaw, float fSpeed)
    {
        if (OnSyncPlayerMove != null)
        {
            OnSyncPlayerMove(uiPlayerID, pos, fYaw, fSpeed);
        }
    }

    /// <summary>
    /// Despite its name, this is a raiser, not a handler. It forwards to the
    /// OnCopyMoveInfoCheckRstHandler event, whose type is CopyMoveInfoCheckRstDelegate. Its player
    /// id is 64-bit, while the other raisers use 32-bit ids.
    /// </summary>
    public void CopyMoveInfoCheckRstHandler(PosInMsg_CSharp startPos, PosInMsg_CSharp endPos, UInt64 toCheckPlayerID, UInt32 toCheckIndex)
    {
        if (OnCopyMoveInfoCheckRstHandler != null)
        {
            OnCopyMoveInfoCheckRstHandler(startPos, endPos, toCheckPlayerID, toCheckIndex);
        }
    }

    public void SyncUseSkill(UInt32 uiActorID, UInt32 uiSlot, UInt32 uiSection, Vector3 pos, float fYaw)
    {
        if (OnSyncUseSkill != null)
        {
            OnSyncUseSkill(uiActorID, uiSlot, uiSection, pos, fYaw);
        }
    }

    /// <summary>
    /// Forwards seven values in a fixed order. SyncHurtInfoHandler names the second one uiDefender
    /// instead of uiDefenderID. Since arguments bind by position, publishers and subscribers must
    /// agree on the order, not the names.
    /// </summary>
    public void SyncHurtInfo(UInt32 uiAttackerID, UInt32 uiDefenderID, int iDamage, UInt32 uiHP, UInt16 usHitState, float fYaw, int iFlag)
    {
        if (OnSyncHurtInfo != null)
        {
            OnSyncHurtInfo(uiAttackerID, uiDefenderID, iDamage, uiHP, usHitState, fYaw, iFlag);
        }
    }

    /// <summary>
    /// Raises OnMonsterFirstVisibled; the event name drops the Sync prefix that this method
    /// carries.
    /// </summary>
    public void SyncMonsterFirstVisibled(UInt32 uiMonsterID)
    {
        if (OnMonsterFirstVisibled != null)
        {
            OnMonsterFirstVisibled(uiMonsterID);
        }
    }

    public void SyncSelectEnemy(UInt32 uiActor, UInt32 uiEnemy)
    {
        if (OnSyncSelectEnemy != null)
        {
            OnSyncSelectEnemy(uiActor, uiEnemy);
        }
    }

    public void SyncTeleport(UInt32 uiActor, Vector3 position)
    {
        if (OnSyncTeleport != null)
        {
            OnSyncTeleport(uiActor, position);
        }
    }

    /// <summary>
    /// An Action field with no handlers is also null, so the same guard as for the events is needed
    /// before invoking OnSyncVariant.
    /// </summary>
    public void SyncVariant(UInt32 uiActor, UInt32 transLasttime, TransTgtInfo transtgtinfo)
    {
        if (OnSyncVariant != null)
        {
            OnSyncVariant(uiActor, transLasttime, transtgtinfo);
        }
    }

    /// <summary>
    /// The last two parameters default to -1 and are forwarded even when omitted. So
    /// SyncSpawnMonster(cfg, id, pos, rot, team, region, mark, true) reaches handlers with iCurrHP
    /// = -1 and iMaxHP = -1. pos and rot are structs, so each handler gets its own copy.
    /// </summary>
    public void SyncSpawnMonster(int iCfgID, UInt32 uiInstID, Vector3 pos, Quaternion rot, int iTeam, int iRegion, int iMark, bool bSpawnAnim, int iCurrHP = -1, int iMaxHP = -1)
    {
        if (OnSyncSpawnMonster != null)
        {
            OnSyncSpawnMonster(iCfgID, uiInstID, pos, rot, iTeam, iRegion, iMark, bSpawnAnim, iCurrHP, iMaxHP);
        }
    }

    public void SyncMonsterHP(UInt32 uiMonsterID, int iHPChange, UInt32 uiHPLeft)
    {
        if (OnSyncMonsterHP != null)
        {
            OnSyncMonsterHP(uiMonsterID, iHPChange, uiHPLeft);
        }
    }

    /// <summary>
    /// Passes four UInt32 values, the two killer values first and then the two defender values,
    /// matching the parameter order of SyncActorDieHandler.
    /// </summary>
    public void SyncActorDie(UInt32 uiKillerCfgID, UInt32 uiKillerInstID, UInt32 uiDefenderCfgID, UInt32 uiDefenderInstID)
    {
        if (OnSyncActorDie != null)
        {
            OnSyncActorDie(uiKillerCfgID, uiKillerInstID, uiDefenderCfgID, uiDefenderInstID);
        }
    }

    /// <summary>
    /// The union boss and world boss endings use separate events with identical (bool) shapes, so
    /// subscribing to one does not deliver the other.
    /// </summary>
    public void SyncUnionBossFightingEnd(bool bSucceed)
    {
        if (OnSyncUnionBossFightingEnd != null)
        {
            OnSyncUnionBossFightingEnd(bSucceed);
        }
    }

    public void SyncWorldBossFightingEnd(bool bSucceed)
    {
        if (OnSyncWorldBossFightingEnd != null)
        {
            OnSyncWorldBossFightingEnd(bSucceed);
        }
    }

    /// <summary>
    /// Takes no arguments, so subscribers learn only that the call happened.
    /// </summary>
    public void ChangedEquip()
    {
        if (OnChangedEquip != null)
        {
            OnChangedEquip();
        }
    }

    public void TowerBuffRes(int iResult, uint uiBuffID)
    {
        if (OnTowerBuffRes != null)
        {
            OnTowerBuffRes(iResult, uiBuffID);
        }
    }

    /// <summary>
    /// Hands subscribers the defender Actor and the ReactSkillConfig objects themselves, not ids,
    /// together with the unsigned damage amount.
    /// </summary>
    public void LocalPlayerMakeDamage(Actor defender, ReactSkillConfig skill, UInt32 uiDamage)
    {
        if (OnLocalPlayerMakeDamage != null)
        {
            OnLocalPlayerMakeDamage(defender, skill, uiDamage);
        }
    }

    public void UseBloodConditionRes(UInt32 uiPrice)
    {
        if (OnUseBloodConditionRes != null)
        {
            OnUseBloodConditionRes(uiPrice);
        }
    }

    public void UseBloodBottleRes(bool bSuccess, UInt32 uiOrigHP)
    {
        if (OnUseBloodBottleRes != null)
        {
            OnUseBloodBottleRes(bSuccess, uiOrigHP);
        }
    }

    public void CamAnimEvent(int iCamAnimEvent)
    {
        if (OnCamAnimEvent != null)
        {
            OnCamAnimEvent(iCamAnimEvent);
        }
    }

    public void DialogEnd(int iDialogID)
    {
        if (OnDialogEnd != null)
        {
            OnDialogEnd(iDialogID);
        }
    }

    public void PlayerUsedSkill(int iSkillID)
    {
        if (OnPlayerUsedSkill != null)
        {
            OnPlayerUsedSkill(iSkillID);
        }
    }

    public void WorldBossBuyBuffRst(EWorldBossBuyBuffResponseCode eRet, int iBuffIdx, int iBuffID)
    {
        if (OnWorldBossBuyBuffRst != null)
        {
            OnWorldBossBuyBuffRst(eRet, iBuffIdx, iBuffID);
        }
    }

    public void BuffListInWorldBoss(int iBuffID1, int iBuffID2)
    {
        if (OnBuffListInWorldBoss != null)
        {
            OnBuffListInWorldBoss(iBuffID1, iBuffID2);
        }
    }

    public void AskWorldBossQuestion(int iQuestionID)
    {
        if (OnAskWorldBossQuestion != null)
        {
            OnAskWorldBossQuestion(iQuestionID);
        }
    }

    public void WorldBossIssueSkill(UInt32 uiActorID, UInt32 uiSkillSlot)
    {
        if (OnWorldBossIssueSkill != null)
        {
            OnWorldBossIssueSkill(uiActorID, uiSkillSlot);
        }
    }

    public void WorldBossWhirl(float fYaw)
    {
        if (OnWorldBossWhirl != null)
        {
            OnWorldBossWhirl(fYaw);
        }
    }

    /// <summary>
    /// yAngle is an int here, while WorldBossWhirl and the sync raisers pass yaw as a float.
    /// </summary>
    public void NoticeWorldBossPosInfo(int yAngle, PosInMsg_CSharp pos, int bossInsId)
    {
        if (OnNoticeWorldBossPosInfo != null)
        {
            OnNoticeWorldBossPosInfo(yAngle, pos, bossInsId);
        }
    }

    public void BossFightSelfInfo(int correctAnswerNum)
    {
        if (OnBossFightSelfInfo != null)
        {
            OnBossFightSelfInfo(correctAnswerNum);
        }
    }

    /// <summary>
    /// The parameter type is nested inside _Level, so subscribers must name it
    /// _Level.EWorldBossEvent in their handler signatures.
    /// </summary>
    public void WorldBossEvent(_Level.EWorldBossEvent eEvent)
    {
        if (OnWorldBossEvent != null)
        {
            OnWorldBossEvent(eEvent);
        }
    }

    public void ClientSpaceRst(ClientSpace cliData)
    {
        if (OnClientSpaceRst != null)
        {
            OnClientSpaceRst(cliData);
        }
    }

    public void CopyFightTimeOut()
    {
        if (OnCopyFightTimeOut != null)
        {
            OnCopyFightTimeOut();
        }
    }

    /// <summary>
    /// This class keeps nothing between calls. If a monster list arrives over several calls,
    /// combining the arrays until bEnd is up to the subscribers.
    /// </summary>
    public void CopyMonsters(MonsterInfoCliExt[] monsters, bool bEnd)
    {
        if (OnCopyMonsters != null)
        {
            OnCopyMonsters(monsters, bEnd);
        }
    }

    public void NewLogicSkillRst(GCNewLogicSkillRst msg)
    {
        if (OnNewLogicSkillRst != null)
        {
            OnNewLogicSkillRst(msg);
        }
    }

    public void CopyProcDropMoneyExp(UInt32 uiMoney, UInt32 uiExp, UInt32 uiMonsterNum)
    {
        if (OnCopyProcDropMoneyExp != null)
        {
            OnCopyProcDropMoneyExp(uiMoney, uiExp, uiMonsterNum);
        }
    }

    public void RegionEndRst(bool bSucceed, int iRegion)
    {
        if (OnRegionEndRst != null)
        {
            OnRegionEndRst(bSucceed, iRegion);
        }
    }

    public void PlayerQteRewardList(GCPlayerQteRewardList msg)
    {
        if (OnPlayerQteRewardList != null)
        {
            OnPlayerQteRewardList(msg);
        }
    }

    public void PvpFightEnd(GCMobilePvpFightEnd msg)
    {
        if (OnPvpFightEnd != null)
        {
            OnPvpFightEnd(msg);
        }
    }

    public void BloodCastleLevelStop()
    {
        if (OnBloodCastleLevelStop != null)
        {
            OnBloodCastleLevelStop();
        }
    }

    public void BloodCastleMonsterNum(int normal, int Elite)
    {
        if (OnBloodCastleMonsterNum != null)
        {
            OnBloodCastleMonsterNum(normal, Elite);
        }
    }

    /// <summary>
    /// Raises OnchangeLeveLstate. C# is case-sensitive, so callers and subscribers must match the
    /// unusual casing of both names exactly.
    /// </summary>
    public void changeLeveLstate(int state)
    {
        if (OnchangeLeveLstate != null)
        {
            OnchangeLeveLstate(state);
        }
    }

    public void TowerCompleteFloor(GCCompleteFloorRes msg)
    {
        if (OnTowerCompleteFloor != null)
        {
            OnTowerCompleteFloor(msg);
        }
    }

    public void ClearingDrawACardRst(GCMobileRandPickEvent msg)
    {
        if (OnClearingDrawACardRst != null)
        {
            OnClearingDrawACardRst(msg);
        }
    }

    /// <summary>
    /// The event is named OnEscortChangeCarDelegate and its type EscortChangeCarDelegate. The
    /// raiser passes no data at all.
    /// </summary>
    public void EscortChangeCar()
    {
        if (OnEscortChangeCarDelegate != null)
        {
            OnEscortChangeCarDelegate();
        }
    }

    /// <summary>
    /// Each delegate type below fixes the signature of one or more events. A handler must match the
    /// parameter types and order of its event's delegate, though parameter names may differ.
    /// </summary>
    public delegate void PlayerCreatedHandler(Actor actor, bool bLocal);

    public delegate void PlayerVariantCreatedHandler(Actor actor, bool bLocal);

    public delegate void PlayerInitedHandler(Actor actor);

    public delegate void PetInitedHandler(Actor actor);

    public delegate void PlayerAppearHandler(RemotePlayerInfo info, PetData petData, UInt32 uiPetInstID);

    public delegate void MonsterSpawnedHandler(Actor actor);

    public delegate void MonsterInitedHandler(Monster m);

    /// <summary>
    /// Outside this class, these events can only have handlers added or removed. Invoking or
    /// reassigning them is possible only here, through the raiser methods above.
    /// </summary>
    public event PlayerCreatedHandler OnPlayerCreated;

    public event PlayerVariantCreatedHandler OnPlayerVariantCreatedHandler;

    public event PlayerInitedHandler OnPlayerInited;

    /// <summary>
    /// Typed with PlayerInitedHandler rather than PetInitedHandler. Both take one Actor, so any
    /// method of that shape can subscribe here.
    /// </summary>
    public event PlayerInitedHandler OnPetInited;

    public event MonsterSpawnedHandler OnMonsterSpawned;

    public event MonsterInitedHandler OnMonsterInited;

    public event PlayerAppearHandler OnPlayerAppear;

    public delegate void RemotePlayerPetListHandler(PetData[] petList);
    public event RemotePlayerPetListHandler OnRemotePlayerPetList;

    public delegate void PlayerDisappearHandler(UInt32 uiPlayerID, bool bServer);
    public event PlayerDisappearHandler OnPlayerDisappear;

    public delegate void ActorDeadHandler(Actor actor);
    public delegate void MonsterDeadHandler(Monster m, int iSkillIdx);
    public delegate void ActerEnterTriggerHandler(Actor actor, int iTriggerID);
    public delegate void ActerLeaveTriggerHandler(Actor actor, int iTriggerID);
    public delegate void CustomEventHandler(Actor actor, int iEventID);
    public delegate void PickItemHandler(bool bSuccess, int iRegionSrc, int iRegionDest, BagType eBagType, int iSlot, ItemInMsg_CSharp itemSrc, ItemInMsg_CSharp itemDest);
    public delegate void AddExpHandler(UInt32 uiActorID, int iAddExp, UInt32 uiCurrExp);
    public delegate void AddKnowledgeHandler(UInt32 uiActorID, int iAdd, UInt32 uiCurr);
    public delegate void LevelUpHandler(UInt32 uiActorID, UInt32 uiLevel);
    public delegate void AddMoneyHandler(UInt32 uiActorID, int iAddMoney, UInt32 uiCurrMoney);
    public delegate void AddRedCrystalHandler(UInt32 uiActorID, int iAddValue);
    public delegate void AddBlueCrystalHandler(UInt32 uiActorID, int iAddValue);
    public delegate void RefreshReviveCoinHandler(UInt32 uiActorID, int iAddValue);

    public delegate void TimeOutPickableItemsHandler(MobilePickableItem[] items);
    public delegate void SyncPlayerMoveHandler(UInt32 uiPlayerID, Vector3 pos, float fYaw, float fSpeed);

    public delegate void CopyMoveInfoCheckRstDelegate(PosInMsg_CSharp startPos, PosInMsg_CSharp endPos, UInt64 toCheckPlayerID, UInt32 toCheckIndex);

    public delegate void SyncUseSkillHandler(UInt32 uiActorID, UInt32 uiSlot, UInt32 uiSection, Vector3 pos, float fYaw);
    public delegate void SyncHurtInfoHandler(UInt32 uiAttackerID, UInt32 uiDefender, int iDamage, UInt32 uiHP, UInt16 usHitState, float fYaw, int iFlag);
    public delegate void SyncMonsterFirstVisibledHandler(UInt32 uiMonsterID);
    public delegate void SyncSelectEnemyHandler(UInt32 uiActor, UInt32 uiEnemy);
    public delegate void SyncTeleportHandler(UInt32 uiActor, Vector3 position);
    public delegate void SyncSpawnMonsterHandler(int iCfgID, UInt32 uiInstID, Vector3 pos, Quaternion rot, int iTeam, int iRegion, int iMark, bool bSpawnAnim, int iCurrHP, int iMaxHP);
    public delegate void SyncMonsterHPHandler(UInt32 uiMonsterID, int iHPChange, UInt32 uiHPLeft);
    public delegate void SyncActorDieHandler(UInt32 uiKillerCfgID, UInt32 uiKillerInstID, UInt32 uiDefenderCfgID, UInt32 uiDefenderInstID);
    public delegate void SyncUnionBossFightingEndHandler(bool bSucceed);
    public delegate void SyncWorldBossFightingEndHandler(bool bSucceed);
    public delegate void GeneralRewardNtfHandler(GCMobileGeneralRewardNtf msg);
    public delegate void SyncMPChangeHandler(int iChangeValue, UInt32 uiCurrValue);
    public delegate void ChangedEquipHandler();
    public delegate void TowerBuffResHandler(int iResult, uint uiBuffID);

    public event MonsterDeadHandler OnMonsterDead;

    public event ActorDeadHandler OnActorDead;

    public event ActerEnterTriggerHandler OnActorEnterTrigger;

    public event ActerLeaveTriggerHandler OnActorLeaveTrigger;

    public event CustomEventHandler OnCustomEvent;

    public event DropPickableItemsHandler OnDropPickableItems;

    public event PickItemHandler OnPickItem;

    public event AddExpHandler OnAddExp;

    public event LevelUpHandler OnLevelUp;

    public event AddMoneyHandler OnAddMoney;

    public event TimeOutPickableItemsHandler OnTimeOutPickableItems;

    public event SyncPlayerMoveHandler OnSyncPlayerMove;

    public event CopyMoveInfoCheckRstDelegate OnCopyMoveInfoCheckRstHandler;

    public event SyncUseSkillHandler OnSyncUseSkill;
    public event SyncHurtInfoHandler OnSyncHurtInfo;
    public event SyncMonsterFirstVisibledHandler OnMonsterFirstVisibled;
    public event SyncSelectEnemyHandler OnSyncSelectEnemy;
    public event SyncTeleportHandler OnSyncTeleport;
    public event SyncSpawnMonsterHandler OnSyncSpawnMonster;
    public event SyncMonsterHPHandler OnSyncMonsterHP;
    public event SyncActorDieHandler OnSyncActorDie;
    public event SyncUnionBossFightingEndHandler OnSyncUnionBossFightingEnd;
    public event SyncWorldBossFightingEndHandler OnSyncWorldBossFightingEnd;
    public event GeneralRewardNtfHandler OnGeneralRewardNtf;
    public event AddRedCrystalHandler OnAddRedCrystal;
    public event AddBlueCrystalHandler OnAddBlueCrystal;
    public event RefreshReviveCoinHandler OnRefreshReviveCoin;
    public event AddKnowledgeHandler OnAddKnowledge;
    public event SyncMPChangeHandler OnSyncMPChange;
    public event ChangedEquipHandler OnChangedEquip;
    public event TowerBuffResHandler OnTowerBuffRes;

    public delegate void LocalPlayerMakeDamageHandler(Actor defender, ReactSkillConfig skill, UInt32 uiDamage);
    public event LocalPlayerMakeDamageHandler OnLocalPlayerMakeDamage;

    public delegate void UseBloodConditionResHandler(UInt32 uiPrice);
    public event UseBloodConditionResHandler OnUseBloodConditionRes;

    public delegate void UseBloodBottleResHandler(bool bSuccess, UInt32 uiOrigHP);
    public event UseBloodBottleResHandler OnUseBloodBottleRes;

    public delegate void CamAnimEventHandler(int iCamAnimEvent);
    public event CamAnimEventHandler OnCamAnimEvent;

    public delegate void DialogEndHandler(int iDialogID);
    public event DialogEndHandler OnDialogEnd;

    public delegate void PlayerUsedSkillHandler(int iSkillID);
    public event PlayerUsedSkillHandler OnPlayerUsedSkill;

    public delegate void WorldBossBuyBuffRstHandler(EWorldBossBuyBuffResponseCode eRet, int iBuffIdx, int iBuffID);
    public event WorldBossBuyBuffRstHandler OnWorldBossBuyBuffRst;

    public delegate void BuffListInWorldBossHandler(int iBuffID1, int iBuffID2);
    public event BuffListInWorldBossHandler OnBuffListInWorldBoss;

    public delegate void AskWorldBossQuestionHandler(int iQuestionID);
    public event AskWorldBossQuestionHandler OnAskWorldBossQuestion;

    public delegate void WorldBossIssueSkillHandler(UInt32 uiActorID, UInt32 uiSkillSlot);
    public event WorldBossIssueSkillHandler OnWorldBossIssueSkill;

    public delegate void WorldBossWhirlHandler(float fYaw);
    public event WorldBossWhirlHandler OnWorldBossWhirl;

    public delegate void NoticeWorldBossPosInfoHandler(int yAngle, PosInMsg_CSharp pos, int bossInsId);
    public event NoticeWorldBossPosInfoHandler OnNoticeWorldBossPosInfo;

    //魂兽竞技 答题正确数量
    public delegate void BossFightSelfInfoHandler(int correctAnswerNum);
    public event BossFightSelfInfoHandler OnBossFightSelfInfo;

    public delegate void WorldBossEventHandler(_Level.EWorldBossEvent eEvent);
    public event WorldBossEventHandler OnWorldBossEvent;

    public delegate void ClientSpaceRstHandler(ClientSpace cliData);
    public event ClientSpaceRstHandler OnClientSpaceRst;

    public delegate void CopyFightTimeOutHandler();
    public event CopyFightTimeOutHandler OnCopyFightTimeOut;

    public delegate void CopyMonstersHandler(MonsterInfoCliExt[] monsters, bool bEnd);
    public event CopyMonstersHandler OnCopyMonsters;

    public delegate void NewLogicSkillRstHandler(GCNewLogicSkillRst msg);
    public event NewLogicSkillRstHandler OnNewLogicSkillRst;

    public delegate void CopyProcDropMoneyExpHandler(UInt32 uiMoney, UInt32 uiExp, UInt32 uiMonsterNum);
    public event CopyProcDropMoneyExpHandler OnCopyProcDropMoneyExp;

    public delegate void RegionEndRstHandler(bool bSucceed, int iRegion);
    public event RegionEndRstHandler OnRegionEndRst;

    public delegate void PlayerQteRewardListHandler(GCPlayerQteRewardList msg);
    public event PlayerQteRewardListHandler OnPlayerQteRewardList;

    public delegate void PvpFightEndHandler(GCMobilePvpFightEnd msg);
    public event PvpFightEndHandler OnPvpFightEnd;
 
    //流沙幻界相关事件
    public delegate void BloodCastleLevelStopDelegate();
    public delegate void BloodCastleMonsterNumDelegate(int normal, int Elite);
    public delegate void changeLeveLstateDelegate(int state);

    public event BloodCastleLevelStopDelegate OnBloodCastleLevelStop;
    public event BloodCastleMonsterNumDelegate OnBloodCastleMonsterNum;
    public event changeLeveLstateDelegate OnchangeLeveLstate;

    //幻塔相关事件 
    public delegate void TowerCompleteFloorDelegate(GCCompleteFloorRes msg);
    public event TowerCompleteFloorDelegate OnTowerCompleteFloor;

    //魂兽夺宝相关事件
    public delegate void ClearingDrawACardRstHandler(GCMobileRandPickEvent msg);
    public event ClearingDrawACardRstHandler OnClearingDrawACardRst; 

    //3V3运送副本更换车
    public delegate void EscortChangeCarDelegate();

    public event EscortChangeCarDelegate OnEscortChangeCarDelegate;

    #region 水晶大乱斗
    public delegate void CrystalGatherCrystalInfoHandler(GCCrystalGatherCrystalInfo msg);

    public delegate void CrystalGatherPlayerInfoHandler(GCCrystalGatherPlayerInfo msg);

    public delegate void CrystalGatherOpRstHandler(GCCrystalGatherOpRst msg);

    public event CrystalGatherCrystalInfoHandler OnCrystalGatherCrystalInfo;

    public event CrystalGatherPlayerInfoHandler OnCrystalGatherPlayerInfo;

    public event CrystalGatherOpRstHandler OnCrystalGatherOpRst;

    /// <summary>
    /// Each raiser in this region passes one message object to its event. The braceless if guards
    /// only the single invocation line that follows it.
    /// </summary>
    public void CrystalGatherCrystalInfo(GCCrystalGatherCrystalInfo msg)
    {
        if (OnCrystalGatherCrystalInfo != null)
            OnCrystalGatherCrystalInfo(msg);
    }

    public void CrystalGatherPlayerInfo(GCCrystalGatherPlayerInfo msg)
    {
        if (OnCrystalGatherPlayerInfo != null)
            OnCrystalGatherPlayerInfo(msg);
    }

    public void CrystalGatherOpRst(GCCrystalGatherOpRst msg)
    {
        if (OnCrystalGatherOpRst != null)
            OnCrystalGatherOpRst(msg);
    }
    #endregion

    #region 神圣遗迹
    public delegate void CrossBattleHalidomNotiHandler(CrossBattleHalidomInfo msg);

    public delegate void CrossBattlePlayerInfoNotiHandler(CrossBattlePlayerInfo msg);

    public event CrossBattleHalidomNotiHandler OnCrossBattleHalidomNoti;

    public event CrossBattlePlayerInfoNotiHandler OnCrossBattlePlayerInfoNoti;

    public void CrossBattleHalidomNoti(CrossBattleHalidomInfo msg)
    {
        if(OnCrossBattleHalidomNoti != null)
            OnCrossBattleHalidomNoti(msg); 
    }

    public void CrossBattlePlayerInfoNoti(CrossBattlePlayerInfo msg)
    {
        if(OnCrossBattlePlayerInfoNoti != null)
            OnCrossBattlePlayerInfoNoti(msg);  
    }

    /// <summary>
    /// Raises OnSacredRuinsPlaceItemInfoNoti, not an event named after this method. The delegate
    /// type is spelled SacredRuinsePlaceItemInfoNotiDelegate, and subscribers must use that
    /// spelling when they declare a variable of that type.
    /// </summary>
    public void CrossBattlePlaceItemInfoNoti(CrossBattlePlaceItemInfo[] placeItemInfos)
    {
        if (OnSacredRuinsPlaceItemInfoNoti != null)
            OnSacredRuinsPlaceItemInfoNoti(placeItemInfos); 
    }
    public delegate void SacredRuinsePlaceItemInfoNotiDelegate(CrossBattlePlaceItemInfo[] placeItemInfos);
    public event SacredRuinsePlaceItemInfoNotiDelegate OnSacredRuinsPlaceItemInfoNoti;

    /// <summary>
    /// Handle OnSacredRuinsSaveHalidom event
    /// </summary>
    public void HandleOnSacredRuinsSaveHalidom(int groupType)
    {
        // groupType is forwarded unchanged, with no range check in this method.
        if (OnSacredRuinsSaveHalidom != null)
            OnSacredRuinsSaveHalidom(groupType);
    }

    /// <summary>
    /// Sacred Ruins Save Halidom event
    /// </summary>
    public delegate void SacredRuinsSaveHalidomDelegate(int groupType);
    public event SacredRuinsSaveHalidomDelegate OnSacredRuinsSaveHalidom;
    #endregion
}
