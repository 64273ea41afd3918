using System;
using UnityEngine;
using Xunit;

// The town's tests start the program, log in through the game server stand-in and enter the town.
public abstract class TownTest : EngineTest
{
    protected readonly GameServer m_Server = new GameServer();

    protected TownTest()
    {
        m_Server.Start();
    }

    // The program's start through the login and the loading state into the town, with a hero of the level.
    protected GameStateCity EnterTown(uint level = 30)
    {
        m_Server.RoleLevel = level;
        GameDirector director = StartDirector();
        Assert.True(RunUntil(() => director.CurGameState is GameStateCity));
        return GameStateCity.Instance();
    }

    // The last message of the type that the client sent, once the server has it.
    protected T Sent<T>() where T : MsgBase, new()
    {
        T msg = null;
        RunUntil(() => (msg = m_Server.Received<T>()) != null, 200);
        return msg;
    }

    // A server message, handed on where MComm hands on what it receives.
    protected static void Feed(MsgBase msg)
    {
        byte[] bytes = msg.GetBytes();
        MsgHandlers.HandleMsg(MComm.CommIns, BitConverter.ToUInt16(bytes, 2), msg.GetMsgLen(), bytes, 0);
    }

    protected static Transform View<T>() where T : UILogicBase<T>
    {
        GameObject view = ComponentSingleton<T>.Ins.GetWinObj();
        return view != null && view.activeInHierarchy ? view.transform : null;
    }

    protected static string Label(Transform view, string path)
    {
        return view.Find(path).GetComponent<UILabel>().text;
    }

    protected static void Click(Transform view, string path)
    {
        view.Find(path).gameObject.SendMessage("OnClick");
        EngineLoop.RunFrame();
    }

    public override void Dispose()
    {
        m_Server.Stop();
        base.Dispose();
    }
}

public class TownTests : TownTest
{
    [Fact]
    public void EnteringTheTownShowsItsHudAndAsksForRemotePlayersLevelsAndTasks()
    {
        EnterTown();

        Transform main = View<MainUI>();
        Assert.NotNull(main);
        Assert.Equal(MyPlayerInfo.Instance().Name, Label(main, "m_NameLabel"));
        Assert.Equal("30", Label(main, "m_LevelLabel"));
        Assert.Null(View<LoadingUI>());
        Assert.Equal(30u, Sent<CGGetOtherPlayerInfoInMC>().playerLevel);
        Assert.NotNull(Sent<CGGetPlayerLevelStateReq>());
        Assert.NotNull(Sent<CGGetDailyTaskListReq>());
        Assert.NotNull(Sent<CGGetBranchTaskReq>());

        GCGetOtherPlayerInfoInMC others = new GCGetOtherPlayerInfoInMC();
        others.remotePlayerInfoList[0].playerID = 77;
        others.remotePlayerInfoList[0].playerRoleName = "Other";
        others.remotePlayerInfoList[0].playerRoleJob = 1;
        others.remotePlayerInfoList[0].unionID = 5;
        Feed(others);
        Feed(new GCGetOtherPlayerInfoInMCEnd() { end = true });
        Assert.Equal(5u, Sent<CGFindUnionNameByUnionIDReq>().unionIDList[0]);
        Assert.NotNull(CityRemoteActorManager.Instance().GetRemotePlayer(77));
    }
}
