/*
 * Handles server-to-client messages about boss fights, world bosses, rankings, rewards, chat,
 * kicks and server-driven monsters, skills and buffs. Each MessageHandlerDeco method is tagged
 * with a MapMessageType value and description. It builds a fresh message object, fills it with
 * FromByteArray from the received buffer, and passes the decoded fields to the GlobalEvent or
 * GamePlayEvent singleton. Some handlers also change shared state:
 * MonsterSpawner.ms_dictBasicMonsterInfo is written by the monster handlers, several GameInfo
 * flags are set, and ms_bInReqReconn links OnPlayerKicked to the delayed reconnect coroutine. The
 * new-logic monster, skill and buff-start handlers do nothing unless GameInfo reports
 * IsServerControl.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MsgHandlers
{
    /// <summary>
    /// Set to true when a kick arrives with reason "need_reconn", and reset by _DelayReconnect once
    /// its delay has passed. While it is true, any later kick that is neither a queue, reconnect
    /// nor duplicate-login kick shows no message box and does not set GameInfo.Kicked, so the
    /// pending reconnect can go ahead.
    /// </summary>
    private static bool ms_bInReqReconn = false;

    [MessageHandlerDeco(MapMessageType.Map_GCM_OBILE_UpdateQualityRes.Value, MapMessageType.Map_GCM_OBILE_UpdateQualityRes.Desc)]
    private static void OnGCMOBILEUpdateQualityRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCUpdateQualityRes msg = new GCUpdateQualityRes();
        // Fills the message fields from rcvBuf using the offset and length the dispatcher passed
        // in. Every handler below decodes the same way before it reads any field.
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().UpdateQualityRes(msg.limbGroup, msg.holeIdx, msg.quality, msg.result);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_OBILE_UpdateMayaAttRes.Value, MapMessageType.Map_GCM_OBILE_UpdateMayaAttRes.Desc)]
    private static void OnGCMOBILEUpdateMayaAttRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCUpdateMayaAttRes msg = new GCUpdateMayaAttRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().UpdateMayaAttRes(msg.cacheAddMayaAtt, msg.result);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_OBILE_SaveMayaAddAttRes.Value, MapMessageType.Map_GCM_OBILE_SaveMayaAddAttRes.Desc)]
    private static void OnGCMOBILESaveMayaAddAttRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCSaveMayaAddAttRes msg = new GCSaveMayaAddAttRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SaveMayaAddAttRes(msg.limbGroup, msg.holeIdx, msg.attribute, msg.result);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_UnionBossInfoRst.Value, MapMessageType.Map_GCM_obile_UnionBossInfoRst.Desc)]
    private static void OnGCMobileUnionBossInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionBossInfoRst msg = new GCMobileUnionBossInfoRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Forwards this player's own fight info and the union boss info together, so listeners get
        // both in a single event.
        GlobalEvent.Instance().UnionBossInfoRst(msg.selfBossFightInfo, msg.unionBossInfo);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_UnionBossFightingRst.Value, MapMessageType.Map_GCM_obile_UnionBossFightingRst.Desc)]
    private static void OnGCMobileUnionBossFightingRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionBossFightingRst msg = new GCMobileUnionBossFightingRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().UnionBossFightingRst(msg.bossFightingRst, msg.bossIndex);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_UnionBossFightingBuffBuyRst.Value, MapMessageType.Map_GCM_obile_UnionBossFightingBuffBuyRst.Desc)]
    private static void OnGCMobileUnionBossFightingBuffBuyRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionBossFightingBuffBuyRst msg = new GCMobileUnionBossFightingBuffBuyRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Both buff type IDs are sent with the result, so the listener can refresh both buff slots
        // from one message.
        GlobalEvent.Instance().UnionBossFightingBuffBuyRst(msg.buffBuyRst, msg.buff1TypeID, msg.buff2TypeID);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_UnionBossFightingNewMonster.Value, MapMessageType.Map_GCM_obile_UnionBossFightingNewMonster.Desc)]
    private static void OnGCMobileUnionBossFightingNewMonster(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionBossFightingNewMonster msg = new GCMobileUnionBossFightingNewMonster();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The basic info is cached only in CrystalLand levels, but the spawn below runs in every
        // level type. The cache is keyed by instance ID, so a repeated ID overwrites the earlier
        // entry.
        if (GameInfo.Instance().LevelType == ELevelType.CrystalLand)
        {
            BasicMonsterInfo newMonsterInfo = new BasicMonsterInfo();

            newMonsterInfo.monsterTypeID = msg.monsterTypeID;
            newMonsterInfo.monsterInsID = msg.monsterInsID;
            newMonsterInfo.monsterHp = msg.monsterHp;
            newMonsterInfo.maxMonsterHp = msg.monsterMaxHp;
            // The cast keeps only the low 16 bits of the integer coordinate. Values outside
            // -32768..32767 wrap: for example, 40000 is stored as -25536.
            newMonsterInfo.monsterPosX = (short)msg.monsterPos.intX;
            newMonsterInfo.monsterPosY = (short)msg.monsterPos.intY;
            newMonsterInfo.monsterPosZ = (short)msg.monsterPos.intZ;
            MonsterSpawner.ms_dictBasicMonsterInfo[newMonsterInfo.monsterInsID] = newMonsterInfo;
        }
        // The integer coordinates are scaled by 0.01 to get world units. For example, (1250, 0,
        // -300) becomes (12.5, 0, -3). The cached short values above are not scaled.
        Vector3 position = new Vector3(msg.monsterPos.intX * 0.01f, msg.monsterPos.intY * 0.01f, msg.monsterPos.intZ * 0.01f);
        // The first-spawn flag is written before SyncSpawnMonster is raised, so anything that
        // reacts to the spawn reads the value for this boss.
        GameInfo.Instance().IsWorldBossFirstSpawn = msg.isNewBoss;
        // The monster is spawned facing 180 degrees about the vertical axis. Current and max HP
        // are cast from the message fields to int.
        GamePlayEvent.Instance().SyncSpawnMonster((int)msg.monsterTypeID, msg.monsterInsID, position, Quaternion.AngleAxis(180, Vector3.up), 9999, 0, 0, true, (int)msg.monsterHp, (int)msg.monsterMaxHp);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_UnionBossFightingHPChg.Value, MapMessageType.Map_GCM_obile_UnionBossFightingHPChg.Desc)]
    private static void OnGCMobileUnionBossFightingHPChg(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
    }
    /// <summary>
    /// Has no MessageHandlerDeco tag, takes an int length and returns bool, so it is reached in a
    /// different way from the tagged handlers. It returns true even when rst is false. In that case
    /// it only logs and changes nothing.
    /// </summary>
    public static bool OnCopyObjectDieResult(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCMobileCopyObjDieRst msg = new GCMobileCopyObjDieRst();
        msg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        Logger.Log("--- CopyObjDieRst rst:" + msg.rst + " InstID:" + msg.beKilledInsID);
        if (msg.rst)
        {
            // The death event is raised before the spawner cache marks the monster dead, so
            // listeners still see the cached entry in its old state.
            GamePlayEvent.Instance().SyncActorDie(msg.killerTypeID, msg.killerInsID, msg.beKilledTypeID, msg.beKilledInsID);
            MonsterSpawner.MarkMonsterInfoDie(msg.beKilledInsID);
        }
        return true;
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_UnionBossFightingEnd.Value, MapMessageType.Map_GCM_obile_UnionBossFightingEnd.Desc)]
    private static void OnGCMobileUnionBossFightingEnd(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionBossFightingEnd msg = new GCMobileUnionBossFightingEnd();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().SyncUnionBossFightingEnd(msg.isSucceed);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_UnionBossFightingNewRank.Value, MapMessageType.Map_GCM_obile_UnionBossFightingNewRank.Desc)]
    private static void OnGCMobileUnionBossFightingNewRank(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionBossFightingNewRank msg = new GCMobileUnionBossFightingNewRank();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // bossType is cast to EBossFightType without any check. An integer with no named member
        // still passes through as an unnamed enum value.
        GlobalEvent.Instance().UnionBossFightingNewRank((EBossFightType)msg.bossType, msg.bossHpMax, msg.bossHpLeft, msg.selfRankInfo, msg.rankInfoArr, msg.curPlayerNum);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_KindomBossInfoRst.Value, MapMessageType.Map_GCM_obile_KindomBossInfoRst.Desc)]
    private static void OnGCMobileKindomBossInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileKindomBossInfoRst msg = new GCMobileKindomBossInfoRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The whole decoded message is passed on rather than selected fields.
        GlobalEvent.Instance().KindomBossInfoRst(msg);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_UseBloodConditionRes.Value, MapMessageType.Map_GCM_obile_UseBloodConditionRes.Desc)]
    private static void OnGCMobileUseBloodConditionRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCUseBloodConditionRes msg = new GCUseBloodConditionRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().UseBloodConditionRes(msg.price);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_UseBloodBottleRes.Value, MapMessageType.Map_GCM_obile_UseBloodBottleRes.Desc)]
    private static void OnGCMobileUseBloodBottleRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCUseBloodBottleRes msg = new GCUseBloodBottleRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Passes the success flag and oriHp as received; no local HP is changed here.
        GamePlayEvent.Instance().UseBloodBottleRes(msg.isSuccess, msg.oriHp);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_BuyMallGoodsRst.Value, MapMessageType.Map_GCM_obile_BuyMallGoodsRst.Desc)]
    private static void OnGCMobileBuyMallGoodsRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileBuyMallGoodsRst msg = new GCMobileBuyMallGoodsRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().BuyMallGoodsRst(msg.autoBuyGoods, msg.responseCode, msg.goodsId, msg.goodsCount);
    }
    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_Chat.Value, MapMessageType.Map_GC_Mobile_Chat.Desc)]
    public static void OnGCMobilChat(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCChat msg = new GCChat();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        Logger.Log("----------------------- OnGCMobilChat --------------------------------");
        // Only a message whose errorCode equals 31000 reaches ReceiveChatData. Any other code is
        // dropped after the log line.
        if (msg.errorCode == 31000)
        {
            GlobalEvent.Instance().ReceiveChatData(msg);
        }

    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_EquipGatherBaseInfoRst.Value, MapMessageType.Map_GCM_obile_EquipGatherBaseInfoRst.Desc)]
    private static void OnGCEquipGatherBaseInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileEquipGatherBaseInfoRst msg = new GCMobileEquipGatherBaseInfoRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Results arrive in pages; pageIndex and isEnd let the listener gather pages until the
        // last one.
        GlobalEvent.Instance().EquipGatherBaseInfoRst(msg.baseInfo, msg.pageIndex, msg.isEnd);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_EquipGatherSelectSkillRst.Value, MapMessageType.Map_GCM_obile_EquipGatherSelectSkillRst.Desc)]
    private static void OnGCEquipGatherSelectSkillRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileEquipGatherSelectSkillRst msg = new GCMobileEquipGatherSelectSkillRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().EquipGatherSelectSkillRst(msg.rst, msg.setIndex, msg.skillId);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_EquipGatherExerciseRst.Value, MapMessageType.Map_GCM_obile_EquipGatherExerciseRst.Desc)]
    private static void OnGCEquipGatherExerciseRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileEquipGatherExerciseRst msg = new GCMobileEquipGatherExerciseRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().EquipGatherExerciseRst(msg.rst, msg.setIndex);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_EquipGatherDataChangeNTF.Value, MapMessageType.Map_GCM_obile_EquipGatherDataChangeNTF.Desc)]
    private static void OnGCEquipGatherDataChangeNTF(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileEquipGatherDataChangeNtf msg = new GCMobileEquipGatherDataChangeNtf();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().EquipGatherDataChangeRst(msg.setIndex, msg.data);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_EquipGatherEquipInfoRst.Value, MapMessageType.Map_GCM_obile_EquipGatherEquipInfoRst.Desc)]
    private static void OnGCEquipGatherEquipInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileEquipGatherEquipInfoRst msg = new GCMobileEquipGatherEquipInfoRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().EquipGatherEquipInfoRst(msg.setIndex, msg.equipList);
    }
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_EquipGatherPickRewardRst.Value, MapMessageType.Map_GCM_obile_EquipGatherPickRewardRst.Desc)]
    private static void OnGCEquipGatherPickRewardRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileEquipGatherPickRewardRst msg = new GCMobileEquipGatherPickRewardRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().EquipGatherPickRewardRst(msg.rst, msg.level, msg.setIndex);
    }
    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_SendFeedBackRst.Value, MapMessageType.Map_GC_Mobile_SendFeedBackRst.Desc)]
    private static void OnSendFeedBackRst_CMD(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileSendFeedBackRst sendFeedBackStruct = new GCMobileSendFeedBackRst();
        sendFeedBackStruct.FromByteArray(rcvBuf, bufOffset, msgLen);
    }
    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_GetWorldBossListRst.Value, MapMessageType.Map_GC_Mobile_GetWorldBossListRst.Desc)]
    private static void OnGetWorldBossListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GC_Mobile_GetWorldBossListRst getWorldBossListRst = new GC_Mobile_GetWorldBossListRst();
        getWorldBossListRst.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The open boss state is cast to EWorldBossActiveState unchecked, and the seconds left to
        // enter are passed on as received.
        GlobalEvent.Instance().WorldBossListRst(getWorldBossListRst.curOpenWorldBossId, (EWorldBossActiveState)getWorldBossListRst.curOpenWorldBossState, getWorldBossListRst.leftEnterWorldBossCopySeconds, getWorldBossListRst.arrayWorldBoss);
    }
    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_JoinWorldBossFightRst.Value, MapMessageType.Map_GC_Mobile_JoinWorldBossFightRst.Desc)]
    private static void OnJoinWorldBossFightRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GC_Mobile_JoinWorldBossFightRst joinWorldBossFightRst = new GC_Mobile_JoinWorldBossFightRst();
        joinWorldBossFightRst.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The response event fires before WorldBossStartTime is updated, so its listeners still
        // see the previous start time.
        GlobalEvent.Instance().JoinWorldBossFightRst((EJoinWorldBossFightResponseCode)joinWorldBossFightRst.responseCode, joinWorldBossFightRst.worldBossId);
        // Only response code 53000 sets the start time, to the current game time plus
        // createBossLeftSeconds. For example, 90 seconds gives a start time 90 seconds after
        // CurrentTime. Other codes leave the stored time as it was.
        if (joinWorldBossFightRst.responseCode == 53000)
            GameInfo.Instance().WorldBossStartTime = GameInfo.Instance().CurrentTime.AddSeconds(joinWorldBossFightRst.createBossLeftSeconds);
    }
    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_BossBuyBuffRst.Value, MapMessageType.Map_GC_Mobile_BossBuyBuffRst.Desc)]
    private static void OnBossBuyBuffRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GC_Mobile_BossBuyBuffRst bossBuyBuffRst = new GC_Mobile_BossBuyBuffRst();
        bossBuyBuffRst.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The response code is cast to EWorldBossBuyBuffResponseCode unchecked. The buff index and
        // ID are passed on so the listener knows which slot changed.
        GamePlayEvent.Instance().WorldBossBuyBuffRst((EWorldBossBuyBuffResponseCode)bossBuyBuffRst.responseCode, bossBuyBuffRst.buffIndex, bossBuyBuffRst.buffId);
    }
    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_BuffListInBossFighting.Value, MapMessageType.Map_GC_Mobile_BuffListInBossFighting.Desc)]
    private static void OnBuffListInWorldBoss(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GC_Mobile_BuffListInBossFighting getBuffListInWorldBossFightingRst = new GC_Mobile_BuffListInBossFighting();
        getBuffListInWorldBossFightingRst.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().BuffListInWorldBoss(getBuffListInWorldBossFightingRst.buff1TypeID, getBuffListInWorldBossFightingRst.buff2TypeID);
    }
    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_AskWorldBossQuestion.Value, MapMessageType.Map_GC_Mobile_AskWorldBossQuestion.Desc)]
    public static void OnAskWorldBossQuestion(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GC_Mobile_AskWorldBossQuestion msg = new GC_Mobile_AskWorldBossQuestion();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().AskWorldBossQuestion(msg.questionId);
    }

    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_WorldBossIssueSkill.Value, MapMessageType.Map_GC_Mobile_WorldBossIssueSkill.Desc)]
    public static void OnWorldBossIssueSkill(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GC_Mobile_WorldBossIssueSkill msg = new GC_Mobile_WorldBossIssueSkill();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().WorldBossIssueSkill(msg.actorID, msg.skillId);
    }

    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_WorldBossWhirl.Value, MapMessageType.Map_GC_Mobile_WorldBossWhirl.Desc)]
    public static void OnWorldBossWhirl(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GC_Mobile_WorldBossWhirl msg = new GC_Mobile_WorldBossWhirl();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().WorldBossWhirl(msg.yAngle);
    }

    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_NoticeWorldBossPosInfo.Value, MapMessageType.Map_GC_Mobile_NoticeWorldBossPosInfo.Desc)]
    public static void OnNoticeWorldBossPosInfo(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GC_Mobile_NoticeWorldBossPosInfo msg = new GC_Mobile_NoticeWorldBossPosInfo();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The boss's facing angle, position and instance ID all arrive in one message and are
        // passed on together.
        GamePlayEvent.Instance().NoticeWorldBossPosInfo(msg.yAngle, msg.pos, msg.bossInsId);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_BossFightSelfInfo.Value, MapMessageType.Map_GCM_obile_BossFightSelfInfo.Desc)]
    public static void OnBossFightSelfInfo(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileBossFightSelfInfo msg = new GCMobileBossFightSelfInfo();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // correctAnswerNum is cast to int before it is passed on.
        GamePlayEvent.Instance().BossFightSelfInfo((int)msg.correctAnswerNum);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_WorldBossFightingEnd.Value, MapMessageType.Map_GCM_obile_WorldBossFightingEnd.Desc)]
    public static void OnWorldBossFightingEnd(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileWorldBossFightingEnd msg = new GCMobileWorldBossFightingEnd();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().SyncWorldBossFightingEnd(msg.isPassed);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_OBILE_ClientSpaceRsp.Value, MapMessageType.Map_GCM_OBILE_ClientSpaceRsp.Desc)]
    public static void OnClientSpaceRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCClientSpaceRst msg = new GCClientSpaceRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().ClientSpaceRst(msg.cliData);
    }

    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_NoticeLockLogin.Value, MapMessageType.Map_GC_Mobile_NoticeLockLogin.Desc)]
    public static void OnNoticeLockLogin(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileNoticeLockLogin msg = new GCMobileNoticeLockLogin();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

    }
    
    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_BroadcastWorldBossStatus.Value, MapMessageType.Map_GC_Mobile_BroadcastWorldBossStatus.Desc)]
    public static void OnBroadcastWorldBossStatus(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCBroadcastWorldBossStatus msg = new GCBroadcastWorldBossStatus();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Status and time are passed on raw, without enum casts.
        GlobalEvent.Instance().BroadcastWorldBossStatus(msg.worldBossID, msg.worldBossStatus, msg.time);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCMobile_PlayerKicked.Value, MapMessageType.Map_GCMobile_PlayerKicked.Desc)]
    public static void OnPlayerKicked(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCPlayerKicked msg = new GCPlayerKicked();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        Logger.Log("OnPlayerKicked:" + msg.kickReason);

        // The comparison is an exact string match, and "need queue" contains a space. It marks the
        // client as queuing and raises LoginQueue; no message box is shown.
        if (msg.kickReason == "need queue")
        {
            GameInfo.Instance().Queuing = true;
            GlobalEvent.Instance().LoginQueue();
        }
        else if (msg.kickReason == "need_reconn")
        {
            // The flag is set before the coroutine starts, so kicks that arrive during the delay
            // fall into the silent path of the final branch.
            ms_bInReqReconn = true;
            // The reconnect is delayed by a random time between 0.5 and 5 seconds. GameDirector
            // hosts the coroutine because this class is static.
            GameDirector.Instance().StartCoroutine(_DelayReconnect(UnityEngine.Random.RandomRange(0.5f, 5f)));
        }
        else
        {
            // While the Reconnector reports a connection in progress, every other kick reason is
            // ignored: no flag is set and no box is shown.
            if (TSingleton<Reconnector>.Instance().IsInConnect())
            {
                return;
            }

            //重复登录直接重启游戏
            if (msg.kickReason == "dup_online_be_kicked")
            {
                // Looks up the localized duplicate-login text. When the table gives null or empty,
                // the raw kick reason is shown instead.
                String retString = StringTable.GetString(EStrCategory.OperationFeedback, (int)OperationFeedBackType.ONLY_LOGIN);

                if (string.IsNullOrEmpty(retString))
                    retString = msg.kickReason;

                ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, retString);

                // Kicked stays true until the player confirms. The OK callback then clears it
                // before restarting the game, and does not quit as the general kick path does.
                GameInfo.Instance().Kicked = true;
                ComponentSingleton<MSGBoxUI>.Ins.delegateOnOK = () => 
                {
                    GameInfo.Instance().Kicked = false;
                    GameDirector.Instance().Restart();
                };
            }
            else if (!ms_bInReqReconn)
            {
                GameInfo.Instance().Kicked = true;
                Logger.LogError("[Quit] Kicked by server. Reason:" + msg.kickReason);
                // The feedback string ID defaults to DUP_LOGIN. A positive errorCode from the
                // server replaces it as the lookup key.
                int errCode = (int)OperationFeedBackType.DUP_LOGIN;
                if (msg.errorCode > 0)
                {
                    errCode = msg.errorCode;
                }

                String feedbackText = StringTable.GetString(EStrCategory.OperationFeedback, errCode);

                // With a positive errorCode, the text is the feedback string followed by " :" and
                // nothing else. Otherwise the kick reason is appended. For example, errorCode 0
                // and reason "abc" give the DUP_LOGIN text + " :abc".
                ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, string.Format("{0} :{1}", feedbackText, (msg.errorCode > 0) ? string.Empty : msg.kickReason));
                ComponentSingleton<MSGBoxUI>.Ins.delegateOnOK = _OnKickedOK;
            }
        }
    } 
    /// <summary>
    /// Coroutine started by the "need_reconn" kick branch. It clears ms_bInReqReconn before calling
    /// Reconnect, so any later kick goes through the normal kick handling again.
    /// </summary>
    private static System.Collections.IEnumerator _DelayReconnect(float fDelay)
    {
        // WaitForSeconds uses scaled time, so a time scale of zero would hold the reconnect back.
        yield return new WaitForSeconds(fDelay);
        ms_bInReqReconn = false;
        TSingleton<Reconnector>.Instance().Reconnect(false, true);
    }

    private static void _OnKickedOK()
    {
        // Ends the application after the player confirms a general kick. Unity ignores
        // Application.Quit in the editor.
        Application.Quit();
    }
    
    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_GeneralRewardNtf.Value, MapMessageType.Map_GCM_obile_GeneralRewardNtf.Desc)]
    public static void OnGeneralRewardNtf(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileGeneralRewardNtf msg = new GCMobileGeneralRewardNtf();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The reward is stored on GameInfo before the event is raised, so listeners of
        // GeneralRewardNtf can also read it there.
        GameInfo.Instance().m_RecentReward = msg;
        GamePlayEvent.Instance().GeneralRewardNtf(msg);
    }

    [MessageHandlerDeco(MapMessageType.Map_GC_MOBILE_GlobalEventNtf.Value, MapMessageType.Map_GC_MOBILE_GlobalEventNtf.Desc)]
    public static void OnGlobalEventNTF(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileGlobalEventNtf msg = new GCMobileGlobalEventNtf();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().GlobalEventNtf(msg.eventType, msg.globalEventId);
    }

    [MessageHandlerDeco(MapMessageType.Map_GC_MOBILE_PickGlobalRewardRst.Value, MapMessageType.Map_GC_MOBILE_PickGlobalRewardRst.Desc)]
    public static void OnPickGlobalRewardRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobilePickGlobalRewardRst msg = new GCMobilePickGlobalRewardRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().PickGlobalRewardRst(msg.rst, msg.globalEventId);
    }

    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_SystemBroadcast.Value, MapMessageType.Map_GC_Mobile_SystemBroadcast.Desc)]
    private static void OnSystemBroadcast(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        Logger.Log("////////OnSystemBroadcast//////////////");

        GC_Mobile_SystemBroadcast _msg = new GC_Mobile_SystemBroadcast();
        _msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The whole decoded broadcast is passed on; nothing is filtered here.
        GlobalEvent.Instance().ReceiveSystemBroadcast(_msg);


    }

    [MessageHandlerDeco(MapMessageType.Map_GC_Mobile_UseGoldenHandRst.Value, MapMessageType.Map_GC_Mobile_UseGoldenHandRst.Desc)]
    private static void OnUseGoldenHandRes(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCUseGoldenHandRes msg = new GCUseGoldenHandRes();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Only the first loopNum results are checked, and only those with result 53300 are kept.
        // For example, loopNum 3 with results [53300, 1, 53300] passes two entries. loopNum must
        // not be more than the length of resultList, or indexing throws.
        List<GoldenHandResStruct> resultList = new List<GoldenHandResStruct>();
        for (int i = 0; i < msg.loopNum; i++)
        {
            if (msg.resultList[i].result == 53300)
            {
                resultList.Add(msg.resultList[i]); 
            }
        }
        // The listener gets the init flag and remaining uses even when the filtered list is empty.
        GlobalEvent.Instance().SetUseGoldenHandRes(msg.init, msg.remainUseNum, resultList);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_Obile_FightingRankListRst.Value, MapMessageType.Map_GCM_Obile_FightingRankListRst.Desc)]
    private static void OnFightingRankListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileFightingRankListRst msg = new GCMobileFightingRankListRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Rank lists arrive page by page; isEnd marks the final page.
        GlobalEvent.Instance().SetFightingRankList(msg.pageIndex, msg.items, msg.isEnd);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_Obile_FightingTargetInfoRst.Value, MapMessageType.Map_GCM_Obile_FightingTargetInfoRst.Desc)]
    private static void OnFightingTargetInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileFightingTargetInfoRst msg = new GCMobileFightingTargetInfoRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Passes EType.Force so the shared target-info handling knows this is the force ranking.
        // The level-rank target handler passes EType.Level instead.
        GlobalEvent.Instance().SetFightingTargetInfo(msg.roleRank, msg.remoteInfo, msg.signetList, ForceRankManager.EType.Force);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_Obile_LevelRankListRst.Value, MapMessageType.Map_GCM_Obile_LevelRankListRst.Desc)]
    private static void OnGCMobileLevelRankListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileLevelRankListRst msg = new GCMobileLevelRankListRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetGCMobileLevelRankListRst(msg.pageIndex, msg.items, msg.isEnd);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_Obile_UnionRankListRst.Value, MapMessageType.Map_GCM_Obile_UnionRankListRst.Desc)]
    private static void OnGCMobileUnionRankListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileUnionRankListRst msg = new GCMobileUnionRankListRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetGCMobileUnionRankListRst(msg.pageIndex, msg.items, msg.isEnd);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_Obile_NewRankListRst.Value, MapMessageType.Map_GCM_Obile_NewRankListRst.Desc)]
    private static void OnGCMobileNewRankListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileNewRankListRst msg = new GCMobileNewRankListRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // rankListType tells the listener which of the new rank lists this page belongs to.
        GlobalEvent.Instance().SetGCMobileNewRankListRst(msg.rankListType, msg.pageIndex, msg.items, msg.isEnd);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_Obile_NewRankListSelfRankRst.Value, MapMessageType.Map_GCM_Obile_NewRankListSelfRankRst.Desc)]
    private static void OnGCMobileNewRankSelfRankListRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileNewRankListSelfRankRst msg = new GCMobileNewRankListSelfRankRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Carries only this player's rank and value for the given list type, not the list entries.
        GlobalEvent.Instance().SetGCMobileNewRankSelfRankRst(msg.rankListType, msg.selfRank, msg.selfRankValue);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_Obile_LevelRankListTargetInfoRst.Value, MapMessageType.Map_GCM_Obile_LevelRankListTargetInfoRst.Desc)]
    private static void OnGCMobileLevelRankListTargetInfoRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileLevelRankListTargetInfoRst msg = new GCMobileLevelRankListTargetInfoRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Same data shape as the force target info, tagged EType.Level.
        GlobalEvent.Instance().SetGCMobileLevelRankListTargetInfoRst(msg.roleRank, msg.remoteInfo, msg.signetList, ForceRankManager.EType.Level);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_Obile_FightingSelfRankRst.Value, MapMessageType.Map_GCM_Obile_FightingSelfRankRst.Desc)]
    private static void OnFightingSelfRankRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileFightingSelfRankRst msg = new GCMobileFightingSelfRankRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GlobalEvent.Instance().SetFightingSelfInfo(msg.selfRank);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_Obile_RegionEndRst.Value, MapMessageType.Map_GCM_Obile_RegionEndRst.Desc)]
    private static void OnRegionEndRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileRegionEndRst msg = new GCMobileRegionEndRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Passes the region ID with the success flag, so the listener knows which region finished.
        GamePlayEvent.Instance().RegionEndRst(msg.isSucceed, msg.rgnID);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_NewLogicCopyMonsters.Value, MapMessageType.Map_GCM_obile_NewLogicCopyMonsters.Desc)]
    private static void OnNewLogicCopyMonsters(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        // Unless the server controls this level, the message is not even decoded.
        if (!GameInfo.Instance().IsServerControl)
        {
            return;
        }

        GCNewLogicCopyMonsters msg = new GCNewLogicCopyMonsters();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Only the first validInfoNum entries are read; any entries after that are ignored.
        for (int i = 0; i < msg.validInfoNum; ++i)
        {
            var monsterInfo = msg.monsterInfos[i];

            // Every valid entry is cached, even one that is skipped for spawning below, so the
            // cache can hold monsters that have no actor.
            MonsterSpawner.ms_dictBasicMonsterInfo[monsterInfo.monsterInsID] = monsterInfo;

            // Skipped when the monster is still waiting to be born, when an actor with this
            // instance ID already exists (so repeated messages never spawn duplicates), or in
            // DevilSquare levels, where nothing is spawned from this message.
            if (monsterInfo.isToBorn
                || ActorManager.Instance().GetMonster(monsterInfo.monsterInsID) != null
                || GameInfo.Instance().LevelType == ELevelType.DevilSquare)
            {
                continue;
            }

            Vector3 position = Vector3.zero;
            // Only the X coordinate is checked. short.MinValue or short.MaxValue there means no
            // usable position. A normal value is scaled by 0.01, so X = 250 becomes 2.5.
            if(monsterInfo.monsterPosX != short.MinValue && monsterInfo.monsterPosX != short.MaxValue)
            {
                position = new Vector3(monsterInfo.monsterPosX * 0.01f, monsterInfo.monsterPosY * 0.01f, monsterInfo.monsterPosZ * 0.01f );
            }
            else if(ActorManager.Instance().LocalPlayer)
            {
                    position = ActorManager.Instance().LocalPlayer.Position;
            }
            else
            {
                continue;
            }

            // The region comes from the current level when a _Level instance exists, and is 0
            // otherwise. HP values are cast to int.
            Monster monster = MonsterSpawner.SpawnMonster((int)monsterInfo.monsterTypeID, monsterInfo.monsterInsID, position, Quaternion.identity, 9999, _Level.Instance() ? _Level.Instance().GetCurrentRegion() : 0, 0, false, (int)monsterInfo.monsterHp, (int)monsterInfo.maxMonsterHp, false);
            if (monster != null)
            {
                // FirstVisibled is called only when the spawner returned a monster; a null result
                // is passed over without a message.
                monster.FirstVisibled();
            }
        }

        // Raised once after the loop, even when no monster was spawned or validInfoNum is zero.
        GlobalEvent.Instance().MonsterInfoRefreshed();
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_NewLogicSkillRst.Value, MapMessageType.Map_GCM_obile_NewLogicSkillRst.Desc)]
    private static void OnNewLogicSkillRst(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        // Skill results from the server are ignored unless the server controls this level; the
        // message is then not decoded.
        if(!GameInfo.Instance().IsServerControl)
        {
            return;
        }

        GCNewLogicSkillRst msg = new GCNewLogicSkillRst();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        GamePlayEvent.Instance().NewLogicSkillRst(msg);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_NewLogicBuffStart.Value, MapMessageType.Map_GCM_obile_NewLogicBuffStart.Desc)]
    private static void OnNewLogicBuffStart(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        if (!GameInfo.Instance().IsServerControl)
        {
            return;
        }

        GCNewLogicBuffStart msg = new GCNewLogicBuffStart();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        // Without a target actor the buff is dropped with only a warning; nothing is queued for
        // later.
        Actor target = ActorManager.Instance().FindActor(msg.targeterID);
        if (target == null)
        {
            Logger.LogWarning("Failed to find buff receiver:" + msg.targeterID);
            return;
        }

        // A missing caster is not fatal: the target is used as its own issuer, so the buff is
        // still applied.
        Actor issuer = ActorManager.Instance().FindActor(msg.buffIssuerID);
        if (issuer == null)
        {
            Logger.LogWarning("Failed to find buff caster:" + msg.buffIssuerID);
            issuer = target;
        }

        target.BuffHandler.AddBuff((int)msg.buffTypeID, issuer);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_NewLogicObjBuffs.Value, MapMessageType.Map_GCM_obile_NewLogicObjBuffs.Desc)]
    private static void OnNewLogicObjBuffs(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCNewLogicObjBuffs msg = new GCNewLogicObjBuffs();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The latest buff list is stored per object ID before the actor lookup, replacing any
        // earlier one. Objects with no actor yet still have their buffs kept. Unlike the other
        // new-logic handlers, this one is not gated on IsServerControl.
        TManager<uint, GCNewLogicObjBuffs>.Instance().Dict[msg.objID] = msg;

        // The per-buff log loop runs only when logging is enabled. Slots whose buffType is 0 are
        // left out of the log.
        if (Logger.ms_bEnabled)
        {
            Logger.Log("[Buff] NewLogicObjBuffs. objID:" + msg.objID);
            foreach (BuffInfo root in msg.objBuffs)
            {
                if (root.buffType != 0)
                {
                    Logger.Log("[Buff] buff ID:" + root.buffType);
                }
            }
        }

        var actor = ActorManager.Instance().FindActor(msg.objID);
        // Sync happens only when both the actor and its BuffHandler exist; otherwise the stored
        // copy above is the only effect.
        if (actor == null || actor.BuffHandler == null)
        {
            return;
        }

        actor.BuffHandler.SyncBuffInfo(msg.objBuffs);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_SrvNotify.Value, MapMessageType.Map_GCM_obile_SrvNotify.Desc)]
    private static void OnSrvNotfy(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileSrvNotify notify = new GCMobileSrvNotify();
        notify.FromByteArray(rcvBuf, bufOffset, msgLen);

        // For a monster-death notice, notiParam1 is the instance ID passed to GetMonster.
        if ((ESrvNotifyType)notify.notifyType == ESrvNotifyType.MonsterDie)
        {
            var monster = ActorManager.Instance().GetMonster(notify.notiParam1);
            // A monster that is missing, already dead or in QTE is left alone, so a repeated or
            // late notice has no effect.
            if (monster != null && !monster.InQTE && monster.IsAlive)
            {
                // Subtracts the monster's full current HP to bring it to zero. The death event
                // then reports killer type and instance as 0, and the spawner cache marks it dead.
                monster.SubtractHPSync(null, monster.ActorData.HP);
                GamePlayEvent.Instance().SyncActorDie(0, 0, (uint)monster.MonsterCfg.ID, monster.ID);
                MonsterSpawner.MarkMonsterInfoDie(monster.ID);
            }
        }
        else if (notify.notifyType == 1)
        {
            Helper.showOpMsg((int)notify.notiParam1);
        }

    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_CopyProcDropMoneyExp.Value, MapMessageType.Map_GCM_obile_CopyProcDropMoneyExp.Desc)]
    private static void OnCopyProcDropMoneyExp(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCCopyProcDropMoneyExp msg = new GCCopyProcDropMoneyExp();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Money, experience and monster counts are passed on as received.
        GamePlayEvent.Instance().CopyProcDropMoneyExp(msg.moneyNum, msg.expNum, msg.monsterNum);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_PlayerSceneLoadedAck.Value, MapMessageType.Map_GCM_obile_PlayerSceneLoadedAck.Desc)]
    private static void OnPlayerSceneLoadedAck(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCPlayerSceneLoadedAck msg = new GCPlayerSceneLoadedAck();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Only the message's arrival matters here; no decoded field is passed on.
        GlobalEvent.Instance().PlayerSceneLoadedAck();
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_PlayerQteRewardList.Value, MapMessageType.Map_GCM_obile_PlayerQteRewardList.Desc)]
    private static void OnPlayerQteRewardList(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCPlayerQteRewardList msg = new GCPlayerQteRewardList();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // The whole reward list message is passed on.
        GamePlayEvent.Instance().PlayerQteRewardList(msg);
    }

    [MessageHandlerDeco(MapMessageType.Map_GCM_obile_AddActionPointByCrystal.Value, MapMessageType.Map_GCM_obile_AddActionPointByCrystal.Desc)]
    private static void OnAddActionPointByCrystal(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCAddActionPointByCrystal msg = new GCAddActionPointByCrystal();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);
        // Only the result field is forwarded.
        GlobalEvent.Instance().AddActionPointByCrystal(msg.result);
    }
}
