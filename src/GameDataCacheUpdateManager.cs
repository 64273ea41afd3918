/*
 * Keeps a dirty flag for each kind of cached game data and turns each set flag into a server
 * request or a call into another manager. SetDirty marks an entry and can send it at once.
 * UpdateCacheDatas sends every marked entry, but only between OnEnter and OnExit or OnReset, which
 * switch a shared enabled flag. SendReqMsg maps each type to its request, skips several of them
 * below a level read from world parameter config, and clears the flag afterwards. Instance()
 * creates one shared object on its first call and returns it after that.
 */
using System;
using System.Collections.Generic;

public class GameDataCacheUpdateManager
{
    /// <summary>
    /// Values count up from 0, and Size is the number of types. InitDirtyList creates one entry for
    /// each value below Size, so a type added before Size gets an entry automatically. It also
    /// needs a case in SendReqMsg, or sending it only clears its flag.
    /// </summary>
    public enum E_CacheDataType
    {
        OnlineReward = 0,
        ScoopMine,
        GetRechargeSys,
        UnionApply,
        EquipcastEndTime,
        WorldBossStatus,
        GoldenHallInfo,
        GetSupplication,  //获取祈愿助手
        GetArtifactInfo,
        UnionBossInfo,
        FightQuickEnter,  //快捷组队数据
        GetSelfEscortInfo, //获取镖车信息
        OperationActionTaskInfo, // 获取冲级奖励数据（OpenActivityManager）
        Carnival,  //狂欢系统
        BuyLimit,  //限购
        BuffInfoOfUnion, //帮派增益数据
        GetManorInfo, // 联盟-领地战
        GetBloodyCastleInfo, //血色城堡信息
        DevilSquareInfo, // 魔界入侵
        CopyTeamMatchMenu, // 组队副本，Arena与野外的红点 data
        DailyTaskCount,
        Size
    }

    /// <summary>
    /// Searches the list in order. Returns null for a type with no entry, such as Size, and
    /// SetDirty and UpdateSimpleData then do nothing.
    /// </summary>
    CacheDataDirty GetDirty(E_CacheDataType type)
    {
        return m_cacheDirtyList.Find(x => x.m_type == type);
    }

    /// <summary>
    /// Created on the first call to Instance().
    /// </summary>
    private static GameDataCacheUpdateManager m_ins;
    List<CacheDataDirty> m_cacheDirtyList;
    /// <summary>
    /// Starts false, so nothing is sent until OnEnter. Only UpdateCacheDatas checks this flag;
    /// SetDirty with forceSimpleUpdate and UpdateSimpleData send even while it is false.
    /// </summary>
    bool m_enable;

    class CacheDataDirty
    {
        public E_CacheDataType m_type;
        public bool m_dirty;
    }

    public GameDataCacheUpdateManager()
    {
        InitDirtyList();
    }

    public static GameDataCacheUpdateManager Instance()
    {
        if (m_ins == null)
        {
            m_ins = new GameDataCacheUpdateManager();
        }
        return m_ins;
    }

    void InitDirtyList()
    {
        m_cacheDirtyList = new List<CacheDataDirty>();

        // Here Size is 21, which gives 21 entries for types 0 through 20, all starting clean.
        for (int i = 0; i < (int)E_CacheDataType.Size; i++)
        {
            CacheDataDirty dirty = new CacheDataDirty();
            dirty.m_dirty = false;
            dirty.m_type = (E_CacheDataType)i;
            m_cacheDirtyList.Add(dirty);
        }

    }

    /// <summary>
    /// Marking a type that is already dirty changes nothing; it stays queued until the next send.
    /// With forceSimpleUpdate the type is sent at once through UpdateSimpleData, whatever the
    /// enabled state.
    /// </summary>
    public void SetDirty(E_CacheDataType type, bool forceSimpleUpdate = false)
    {
        CacheDataDirty dirty = GetDirty(type);
        if (dirty == null)
        {
            return;
        }
        dirty.m_dirty = true;

        if (forceSimpleUpdate)  //基础简单数据类型的更新。
        {
            UpdateSimpleData(type);
        }

    }


    public void ResetDirty()
    {
        for (int i = 0; i < m_cacheDirtyList.Count; i++)
        {
            m_cacheDirtyList[i].m_dirty = false;
        }
    }

    /// <summary>
    /// After enabling, marks daily task count, operation task info and union buff info, so the next
    /// UpdateCacheDatas requests them.
    /// </summary>
    public void OnEnter()
    {
        m_enable = true;
        MarkNeedUpdateTypes();
    }
    public void OnExit()
    {
        m_enable = false;
    }

    /// <summary>
    /// Unlike OnExit, this also clears every pending flag, so nothing queued before the reset is
    /// sent after the next OnEnter, apart from the three types OnEnter marks again.
    /// </summary>
    public void OnReset()
    {
        m_enable = false;
        ResetDirty();
    }

    public void MarkNeedUpdateTypes()
    {
        SetDirty(E_CacheDataType.DailyTaskCount, false);
        SetDirty(E_CacheDataType.OperationActionTaskInfo, false);
        SetDirty(E_CacheDataType.BuffInfoOfUnion, false);
    }

    /// <summary>
    /// Goes through the entries in enum order. Each dirty entry is sent once per call, because
    /// SendReqMsg clears its flag.
    /// </summary>
    public void UpdateCacheDatas()
    {
        if (!m_enable)
        {
            return;
        }

        if (m_cacheDirtyList == null)
        {
            return;
        }

        CacheDataDirty dirty = null;
        for (int i = 0; i < m_cacheDirtyList.Count; i++)
        {
            dirty = m_cacheDirtyList[i];
            if (dirty == null)
            {
                continue;
            }

            if (dirty.m_dirty)
            {
                SendReqMsg(dirty);
            }
        }
    }

    /// <summary>
    /// Sends only if the flag is set, so calling it for a clean type does nothing.
    /// </summary>
    public void UpdateSimpleData(E_CacheDataType bType)
    {

        CacheDataDirty dirty = GetDirty(bType);
        if (dirty != null && dirty.m_dirty)
        {
            SendReqMsg(dirty);
        }
    }

    void SendReqMsg(CacheDataDirty bDirty)
    {
        switch (bDirty.m_type)
        {
            case E_CacheDataType.GoldenHallInfo:
                GetGoldenHallInfo();
                break;
            case E_CacheDataType.GetRechargeSys:
                GamePayManager.Instance().GetRechargeSysInfo();
                break;
            case E_CacheDataType.EquipcastEndTime:
                SendEquipcastEndTimeMsg();
                break;
            case E_CacheDataType.OnlineReward:
                RequestOnlineRewardsOnLevelUp();
                break;
            case E_CacheDataType.ScoopMine:
                NetworkProxy.SendScoopMineSysReq();
                break;
            case E_CacheDataType.UnionApply:
                // The apply list is requested only when one of the two UnionManager checks passes.
                // Otherwise nothing is sent, but the flag is still cleared below.
                if (UnionManager.Instance().isUnionCDR() || UnionManager.Instance().isUnionVICE())
                {
                    GUIGlobalEventHandler.Instance().RequestUnionApplyList();
                }
                break;
            case E_CacheDataType.WorldBossStatus:
                RequestWorldBossStatus();
                break;
            case E_CacheDataType.GetSupplication:
                NetworkProxy.SendMobileGetSupplicationReq();
                break;
            case E_CacheDataType.GetArtifactInfo:
                NetworkProxy.SendCGMobileGetArtifactInfoReq();
                break;
            case E_CacheDataType.UnionBossInfo:
                //Do nothing
                break;
            case E_CacheDataType.FightQuickEnter:
                NetworkProxy.SendUnionFightQuickEnterReq();
                break;
            case E_CacheDataType.GetSelfEscortInfo:
                SendGetSelfEscortInfo();
                break;
            case E_CacheDataType.OperationActionTaskInfo:
                GetOperationActionTaskInfo();
                break;
            case E_CacheDataType.Carnival:
                CarnivalManager.Instance().SendMsg();
                break;
            case E_CacheDataType.BuyLimit:
                BuyLimitManager.Instance().SendMsg();
                break;
            case E_CacheDataType.BuffInfoOfUnion:
                UnionManager.Instance().HandleOnBuffInfoOfUnionReq();//联盟增益
                break;
            case E_CacheDataType.GetManorInfo:
                SendUnionGetManorInfoReq();
                break;
            case E_CacheDataType.GetBloodyCastleInfo:
                NetworkProxy.SendGetBloodyCastleInfoReq();
                break;
            case E_CacheDataType.DevilSquareInfo:
                NetworkProxy.SendDevilSquareInfoReq();
                break;
            case E_CacheDataType.CopyTeamMatchMenu:
                WorldMapManager.Instance().OpenCopyTeamMatchMenu(false);//Arena与野外的战斗红点信息
                break;
            case E_CacheDataType.DailyTaskCount:
                GetDailyTaskCount();
                break;
            default:
                break;
        }
        // Cleared even when a level check or other condition skipped the request, so a skipped
        // type is not tried again until it is marked dirty again.
        bDirty.m_dirty = false;
    }

    void RequestOnlineRewardsOnLevelUp()
    {
        // With no config entry 55, the request is always sent. With the entry, it is sent only at
        // or above its parValue level. For example, with parValue 20, a level 19 player sends
        // nothing and a level 20 player sends the request.
        WorldParConfig config = WorldParConfigManager.Instance().getParConfig(55);
        if (config != null)
        {
            if (MyPlayerInfo.Instance().Level >= config.parValue)
            {
                NetworkProxy.SendOnlineRewardStateReq();
            }
        }
        else
        {
            NetworkProxy.SendOnlineRewardStateReq();
        }
        
    }

    void RequestWorldBossStatus()
    {
        WorldParConfig parCfg = WorldParConfigManager.Instance().getParConfig(22);
        uint levelRestrict = parCfg.parValue;
        // Below the level in config 22 nothing is sent. Otherwise the status broadcast message is
        // sent and the send time is logged.
        if (MyPlayerInfo.Instance().Level < levelRestrict)
        {
            return;
        }

        CGBroadcastWorldBossStatus msg = new CGBroadcastWorldBossStatus();
        NetworkProxy.SendMsg(msg);
        Logger.Log("RequestWorldBossStatus " + DateTime.Now);
    }

    void SendEquipcastEndTimeMsg()
    {
        MyPlayerInfo myInfo = MyPlayerInfo.Instance();
        // This type sends the golden hall box base info request, gated on the level in config 139.
        uint levelRestrict = WorldParConfigManager.Instance().getParConfig(139).parValue;
        if (myInfo.Level >= levelRestrict)
        {
            NetworkProxy.SendCGMobileGoldenHallBoxBaseInfoReq();
        }
    }

    //主公升级，和上线时检查黄金商会是否有抢购 
    void GetGoldenHallInfo()
    {
        // Sends only when GameStatePlay has no instance and the GoldenCastleUI is not showing.
        if (GameStatePlay.Instance() == null && ComponentSingleton<GoldenCastleUI>.Ins.IsShow == false)
        {
            NetworkProxy.SendCGGoldenHallInfoReq();
        }
    }

    void SendGetSelfEscortInfo()
    {
        WorldParConfig parCfg = WorldParConfigManager.Instance().getParConfig(207);
        uint getEscortIfo = parCfg.parValue;
        // Same level gate as above, using config 207.
        if (MyPlayerInfo.Instance().Level >= getEscortIfo)
        {
            NetworkProxy.SendGetSelfEscortInfoReq();
        }
    }

    void GetOperationActionTaskInfo()
    {
        // Skipped while OpenActivityJumpMark is set.
        if (!GameInfo.Instance().OpenActivityJumpMark)
            OpenActivityManager.Instance().SendGetOperationActionTaskInfoReq();
    }

    void SendUnionGetManorInfoReq()
    {
        // The NotificationManager flag is set before the request goes out.
        NotificationManager.Instance().isManorRstEnd = true;
        NetworkProxy.SendUnionGetManorInfoReq();
    }

    void GetDailyTaskCount()
    {
        // Does nothing unless a GameStateCity instance exists, and SendReqMsg still clears the
        // dirty flag afterwards.
        if (GameStateCity.Instance() != null)
            GameStateCity.Instance().GetDailyTaskDataFromServer();
    }

}
