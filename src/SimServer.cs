/// <summary>
/// Plays the game server for a level run offline (MComm.UseSimServer, which LevelTester turns on):
/// MComm hands it every message that is not forced, and it answers the requests a level waits for
/// at once, feeding the reply's bytes to MsgHandlers as if they came from the socket. What the
/// server would only record (moves, hits, fight reports) is dropped.
/// </summary>
public class SimServer
{
    private static SimServer ms_Instance;

    public static SimServer Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new SimServer();
        }
        return ms_Instance;
    }

    /// <summary>
    /// Called each time sim mode is turned on. The sim server keeps nothing between requests, so a
    /// new level starts from nothing already.
    /// </summary>
    public void Reset()
    {
        Logger.Log("SimServer: offline server on");
    }

    public void HandleMsg(MsgBase msg)
    {
        if (msg is CGMobileCopyLoadingComplete)
        {
            _Reply(new GCPlayerSceneLoadedAck());
        }
        else if (msg is CGMobileRegionEndReq)
        {
            CGMobileRegionEndReq req = (CGMobileRegionEndReq)msg;
            GCMobileRegionEndRst rst = new GCMobileRegionEndRst();
            rst.isSucceed = true;
            rst.rgnID = req.rgnID;
            _Reply(rst);
        }
        else if (msg is CGMobileCopyBossDie)
        {
            CGMobileCopyBossDie req = (CGMobileCopyBossDie)msg;
            _ReplyObjDie(req.bossInsID, req.bossTypeID, req.killerInsID, req.killerTypeID);
        }
        else if (msg is CGMobileCopyObjDie)
        {
            CGMobileCopyObjDie req = (CGMobileCopyObjDie)msg;
            _ReplyObjDie(req.beKilledInsID, req.beKilledTypeID, req.killerInsID, req.killerTypeID);
        }
        else if (msg is CGMobileCopyRebirth)
        {
            GCMobileCopyRebirthRst rst = new GCMobileCopyRebirthRst();
            rst.rst = true;
            rst.rebirthType = (uint)((CGMobileCopyRebirth)msg).rebirthType;
            rst.playerID = MyPlayerInfo.Instance().ID;
            _Reply(rst);
        }
        else if (msg is CGMobileCopyPlayerRagePointReq)
        {
            GCMobileCopyPlayerRagePoint rst = new GCMobileCopyPlayerRagePoint();
            rst.ragePoint = (uint)MyPlayerInfo.Instance().m_Rage;
            _Reply(rst);
        }
        else if (msg is CGUseBloodConditionReq || msg is CGMobileResetBloodBottlePriceReq)
        {
            // Offline the blood bottle costs nothing.
            _Reply(new GCUseBloodConditionRes());
        }
        else if (msg is CGUseBloodBottleReq)
        {
            GCUseBloodBottleRes rst = new GCUseBloodBottleRes();
            rst.isSuccess = true;
            rst.oriHp = ((CGUseBloodBottleReq)msg).oriHp;
            _Reply(rst);
        }
    }

    private void _ReplyObjDie(uint uiBeKilledInsID, uint uiBeKilledTypeID, uint uiKillerInsID, uint uiKillerTypeID)
    {
        GCMobileCopyObjDieRst rst = new GCMobileCopyObjDieRst();
        rst.rst = true;
        rst.beKilledInsID = uiBeKilledInsID;
        rst.beKilledTypeID = uiBeKilledTypeID;
        rst.killerInsID = uiKillerInsID;
        rst.killerTypeID = uiKillerTypeID;
        _Reply(rst);
    }

    private void _Reply(MsgBase rst)
    {
        // The frame starts with its length and its command, two bytes each.
        byte[] bytes = rst.GetBytes();
        MsgHandlers.HandleMsg(MComm.CommIns, System.BitConverter.ToUInt16(bytes, 2), rst.GetMsgLen(), bytes, 0);
    }
}
