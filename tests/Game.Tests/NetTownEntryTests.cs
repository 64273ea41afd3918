using System;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

// A session from login into the town with nothing fed by hand, and what the server changes there.
public class NetTownEntryTests : NetTest
{
    [Fact]
    public void AfterLoginTheHeroStandsInTheTown()
    {
        EnterTown();
        // The role's bags come with its selection; the equipment's list lets the town spawn him.
        Assert.True(RunUntil(() => ActorManager.Instance().LocalPlayer != null && ActorManager.Instance().LocalPlayer.State == EActorState.Move));
        Assert.True(BagManager.Instance().equipReady);
        Assert.Equal(m_Server.TownLevelID, GameInfo.Instance().LevelID);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<LocalPlayer>());
    }

    [Fact]
    public void AnotherClientsPlayerStandsInTheTownAndTheWaitScreenGoes()
    {
        // Another client logs in and plays a new role (its account and role requests, bare).
        using Socket other = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        other.ReceiveTimeout = 5000;
        other.Connect("127.0.0.1", m_Server.Port);
        CGAccount account = new CGAccount();
        foreach (FieldInfo f in typeof(CGAccount).GetFields().Where(f => f.FieldType == typeof(string)))
        {
            f.SetValue(account, "other");
        }
        Send(other, account);
        Send(other, new CGCreateRole { accountName = "other", createRoleName = "Ally", createJob = (int)E_JOB_TYPE.ARCHER });
        GCCreateRoleRst created = Read<GCCreateRoleRst>(other);
        Send(other, new CGSelectRole { roleID = created.roleDBID });
        uint allyID = Read<GCRoleSelectRst>(other).roleID;

        EnterTown();
        Assert.True(RunUntil(() => CityRemoteActorManager.Instance().GetRemotePlayer(allyID) != null));
        Assert.Single(CityRemoteActorManager.Instance().RemotePlayers);
        Assert.Equal(E_JOB_TYPE.ARCHER, CityRemoteActorManager.Instance().GetRemotePlayer(allyID).JobCfg.JobType);
        Assert.False(Loading());
    }

    static void Send(Socket socket, MsgBase msg)
    {
        socket.Send(msg.GetBytes(), msg.GetMsgLen(), SocketFlags.None);
    }

    // The next message of type T the server sends on the socket; the ones before it are passed over.
    static T Read<T>(Socket socket) where T : MsgBase, new()
    {
        ushort cmd = (ushort)typeof(T).GetField("wCmd").GetValue(null);
        byte[] frame;
        do frame = ReadFrame(socket);
        while (BitConverter.ToUInt16(frame, 2) != cmd);
        T msg = new T();
        msg.FromByteArray(frame, 0, frame.Length);
        return msg;
    }

    [Fact]
    public void ActionPointsAndCrystalsFromTheServerReachTheAssetsAndTheHud()
    {
        EnterTown();
        Assert.True(RunUntil(() => MainUI.Ins.IsShowAndActive()));
        string red = null;
        GUIGlobalEvent.Instance().OnRefreshRedCrystal += value => red = value;

        // Action points come as the old value and the change: the total is kept.
        m_Server.Push(new GCObjEventMobile { eventType = (uint)GSEvt_ObjAttrChg.EET_TIRED, originVal = 150, chgVal = -6 });
        // Crystals come as the change alone: a gain and a spending add up.
        m_Server.Push(new GCObjEventMobile { eventType = (uint)GSEvt_ObjAttrChg.EET_REDGEMS, chgVal = 30 });
        m_Server.Push(new GCObjEventMobile { eventType = (uint)GSEvt_ObjAttrChg.EET_REDGEMS, chgVal = -10 });
        m_Server.Push(new GCObjEventMobile { eventType = (uint)GSEvt_ObjAttrChg.EET_BLUEGEMS, chgVal = 5 });
        AssetProperty assets = MyPlayerInfo.Instance().MyAssetProperty;
        Assert.True(RunUntil(() => assets.blue_crystal == 5));
        Assert.Equal(144u, assets.ap);
        Assert.Equal(20u, assets.red_crystal);
        Assert.Equal("20", red);
        Assert.Equal("144/" + AssetProperty.MAX_AP, MainUI.Ins.GetWinObj().GetComponent<MainAccessor>().m_ActionPointLabel.text);
    }
}
