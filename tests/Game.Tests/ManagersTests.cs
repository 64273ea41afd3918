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
        // Other test runs on this machine may hold the port for a while.
        for (int i = 0; m_server == null; i++)
        {
            try
            {
                m_server = new GameServer();
                m_server.Start();
            }
            catch (System.Net.Sockets.SocketException) when (i < 100)
            {
                m_server = null;
                System.Threading.Thread.Sleep(100);
            }
        }
        GameDirector director = StartDirector();
        Assert.True(RunUntil(() => director.CurGameState is GameStateCity));
    }

    protected static void Feed(MsgBase msg)
    {
        byte[] bytes = msg.GetBytes();
        MsgHandlers.HandleMsg(MComm.CommIns, BitConverter.ToUInt16(bytes, 2), msg.GetMsgLen(), bytes, 0);
    }

    // The requests of type T that reach the server, once there are at least count of them.
    protected List<T> Sent<T>(int count = 1) where T : MsgBase, new()
    {
        RunUntil(() => m_server.Received<T>().Count >= count, 300);
        List<T> sent = m_server.Received<T>();
        Assert.True(sent.Count >= count, typeof(T).Name + " sent " + sent.Count + " times");
        return sent;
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
