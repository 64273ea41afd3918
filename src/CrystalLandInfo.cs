/*
 * Tracks crystal-gathering state from three server messages. Crystal entries are cached by
 * instance ID, per-player gather counters are copied onto the matching PlayerInfo, and operation
 * results are shown to the user except for one result code.
 */
using System.Collections.Generic;

using NetworkProtocol;
/// <summary>
/// 魔晶矿脉相关信息
/// </summary>
public class CrystalLandInfo : TSingleton<CrystalLandInfo>
{
    /// <summary>
    /// Keyed by crystalInsID; a later message for the same ID replaces the entry, and only Clear
    /// removes entries.
    /// </summary>
    public Dictionary<uint, CrystalGatherCrystalInfo> m_dictCrystalInfo = new Dictionary<uint, CrystalGatherCrystalInfo>();

    public CrystalLandInfo()
    {
        GamePlayEvent.Instance().OnCrystalGatherPlayerInfo += CrystalLandInfo_OnCrystalGatherPlayerInfo;
        GamePlayEvent.Instance().OnCrystalGatherCrystalInfo += CrystalLandInfo_OnCrystalGatherCrystalInfo;
        GamePlayEvent.Instance().OnCrystalGatherOpRst += CrystalLandInfo_OnCrystalGatherOpRst;
    }

    public void Clear()
    {
        m_dictCrystalInfo.Clear();
    }
    void CrystalLandInfo_OnCrystalGatherCrystalInfo(GCCrystalGatherCrystalInfo msg)
    {
        // Only the first validEleNum elements of crystalArray are read; the rest of the array is
        // ignored.
        for (int i = 0; i < msg.validEleNum; i++)
        {
            CrystalGatherCrystalInfo item = msg.crystalArray[i];
            m_dictCrystalInfo[item.crystalInsID] = item;
        }
    }

    void CrystalLandInfo_OnCrystalGatherPlayerInfo(GCCrystalGatherPlayerInfo msg)
    {
        PlayerInfo info = null;
        // The local player is resolved directly and anyone else through PlayerInfoManager; updates
        // for unknown players are dropped.
        if (msg.playerCrystalGatherInfo.playerID == MyPlayerInfo.Instance().ID)
        {
            info = MyPlayerInfo.Instance();
        }
        else
        {
            info = PlayerInfoManager.Instance().GetPlayerInfo(msg.playerCrystalGatherInfo.playerID);
        }

        if (info != null)
        {
            info.CrystalGatherLeftTimes = msg.playerCrystalGatherInfo.crystalGatherLeftTimes;
            info.GatherTargetID = msg.playerCrystalGatherInfo.crystalGatherTgtID;
            // The tick count is scaled by 0.001 into seconds, so 2500 becomes 2.5.
            info.GatherLeftTimeInSeconds = msg.playerCrystalGatherInfo.crystalGatherLeftTick * 0.001f;
            info.Line = (int)msg.playerCrystalGatherInfo.lineID;
        }
    }

    private void CrystalLandInfo_OnCrystalGatherOpRst(GCCrystalGatherOpRst msg)
    {
        // Every result code other than 84200 is passed to Helper.showOpMsg.
        if (msg.crystalSceneOpErrorCode != 84200)
        {
            Helper.showOpMsg(msg.crystalSceneOpErrorCode);
        }
    }
}
