using UnityEngine;

/// <summary>
/// Handles GC_CUSTOM_MSG: the in-copy custom message that another player's client sent with
/// CGMobileIncopyCustomMsg, relayed by the server. cliMsgType says what it carries, as
/// NetworkProxy packs it: 1 monster first visible, 2 enemy selected, 3 teleport, 4 monster
/// spawned, 7 blood castle monster counts. Positions travel in hundredths.
/// </summary>
public static class CustomMsgHandler
{
    public static void HandleMsg(MComm inMComm, byte[] rcvBuf, int bufOffset, ushort msgLen)
    {
        GCMobileIncopyCustomMsg msg = new GCMobileIncopyCustomMsg();
        msg.FromByteArray(rcvBuf, bufOffset, msgLen);

        switch (msg.cliMsgType)
        {
            case 1:
                GamePlayEvent.Instance().SyncMonsterFirstVisibled(msg.customArg1);
                break;
            case 2:
                GamePlayEvent.Instance().SyncSelectEnemy(msg.customArg1, msg.customArg2);
                break;
            case 3:
                GamePlayEvent.Instance().SyncTeleport(msg.customArg1, _ToPosition(msg.srcPos));
                break;
            case 4:
                // tgtPos carries the packed yaw (0..65535), the spawn point's mark and the
                // spawn-animation flag.
                Quaternion rot = Quaternion.AngleAxis((ushort)msg.tgtPos.intX / 65535.0f * 360.0f, Vector3.up);
                GamePlayEvent.Instance().SyncSpawnMonster((int)msg.customArg1, msg.customArg2, _ToPosition(msg.srcPos), rot,
                    (int)msg.customArg3, (int)msg.customArg4, msg.tgtPos.intY, msg.tgtPos.intZ != 0);
                break;
            case 7:
                GamePlayEvent.Instance().BloodCastleMonsterNum((int)msg.customArg1, (int)msg.customArg2);
                break;
        }
    }

    private static Vector3 _ToPosition(PosInMsg_CSharp pos)
    {
        return new Vector3(pos.intX * 0.01f, pos.intY * 0.01f, pos.intZ * 0.01f);
    }
}
