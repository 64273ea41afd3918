/*
 * Decodes bag header and bag item list messages and forwards their fields to GlobalEvent, which
 * receives the bag type and mark with each.
 */
using UnityEngine;
using GameCmd;

public partial class MsgHandlers
{
    public static bool OnReceiveBagMark(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCReceiveBagMark getMsg = new GCReceiveBagMark();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);

        GlobalEvent.Instance().ReceiveBagMark(getMsg.bagType, getMsg.listLen, getMsg.mark, getMsg.unlockEndGrid_Normal);
        return true;
    }

    public static bool OnReceiveBagItemList(MComm inMComm, byte[] msgBuf, int msgBufOffset, int msgLen)
    {
        GCReceiveBagItemList getMsg = new GCReceiveBagItemList();
        getMsg.FromByteArray(msgBuf, msgBufOffset, msgLen);
        // Two zero arguments are passed in fixed positions for this list message.
        GlobalEvent.Instance().ReceiveBagItemList(getMsg.bagType, getMsg.itemList, 0u, 0u, getMsg.ListNumber, getMsg.mark);
        return true;
    }
}
