using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The managers' tests: the town entered through the game server stand-in, server messages fed where
// MComm feeds them, requests read back at the server.
public abstract class ManagersTestBase : EngineTest
{
    protected GameServer m_server;

    // Logs in and enters the town as the program does.
    protected void EnterTown()
    {
        m_server = new GameServer();
        m_server.Start();
        GameDirector director = StartDirector();
        Assert.True(RunUntil(() => director.CurGameState is GameStateCity));
    }

    protected static void Feed(MsgBase msg)
    {
        byte[] bytes = msg.GetBytes();
        MsgHandlers.HandleMsg(MComm.CommIns, BitConverter.ToUInt16(bytes, 2), msg.GetMsgLen(), bytes, 0);
    }

    // The last request of type T that reaches the server, once there is one other than before.
    protected T Sent<T>(T before = null) where T : MsgBase, new()
    {
        T msg = null;
        RunUntil(() => (msg = m_server.Received<T>()) != null && (before == null || Seq(msg) != Seq(before)), 300);
        Assert.True(msg != null && (before == null || Seq(msg) != Seq(before)), typeof(T).Name + " not sent");
        return msg;
    }

    protected static uint Seq(MsgBase msg)
    {
        return ((MsgHead)msg.GetType().GetField("msgHead").GetValue(msg)).msgSeq;
    }

    protected static void Click(Component button)
    {
        button.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    public override void Dispose()
    {
        if (m_server != null)
        {
            m_server.Stop();
        }
        base.Dispose();
    }
}
