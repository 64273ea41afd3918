using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The program against the game server stand-in: each test starts it on a free port and points the
// server list at it before the program dials (the RSA key takes the program a second).
public abstract class NetTest : EngineTest
{
    /// <summary>
    /// xUnit builds a fresh instance for each test, so the proxy is reset and the server is started
    /// again every time.
    /// </summary>
    protected NetTest()
    {
        // NetworkProxy's queues are static: what an earlier test left waiting goes.
        NetworkProxy.Reset();
        StartServer(0);
    }

    // The town's list of the players around has come in (it would hide a spinner a test shows).
    protected bool m_TownListed;

    protected override GameDirector StartProgram()
    {
        GameDirector director = StartDirector();
        // The handler is added before RunUntil advances the program, so the end of the town's
        // player list can't pass unseen.
        GlobalEvent.Instance().OnGetOtherPlayerInfoMCEnd += end => m_TownListed = end;
        Assert.True(RunUntil(() => GameInfo.Instance().ServerList != null));
        // A false flag shows that nothing has been dialed yet, so the ports below can still be
        // changed in time.
        Assert.False(MComm.CommIns.IsRSAInited);
        // Every entry is repointed, so the test works whichever server the login picks; the login
        // test uses the last one.
        foreach (ServerListItemConfig server in GameInfo.Instance().ServerList)
        {
            server.port = m_Server.Port;
        }
        return director;
    }

    /// <summary>
    /// The loading spinner stands for a request still waiting for its answer or a reconnect in
    /// progress; several tests use it for that.
    /// </summary>
    protected static bool Loading()
    {
        return ComponentSingleton<UILoadingUI>.Ins.IsShowAndActive();
    }
}

public class NetSessionTests : NetTest
{
    [Fact]
    public void HandshakeSendsThePublicKeyAndRaisesTheServersVersions()
    {
        List<uint> versions = new List<uint>();
        StartProgram();
        // Subscribing after StartProgram still catches the event, because the dial waits for the
        // RSA key.
        GlobalEvent.Instance().OnInitCommRsa += (commInfo, srvVersion, protoVersion) => versions.Add(srvVersion);

        Assert.True(RunUntil(() => versions.Count > 0));
        CGInitCommRsa init = Got<CGInitCommRsa>().Single();
        Assert.Equal(2016061601u, init.protoVersion);
        // Zero marks a fresh login; after a dropped link the second handshake carries the previous
        // player ID instead.
        Assert.Equal(0u, init.reconnPrePlayerID);
        // This only checks that the key is not left all zero.
        Assert.Contains(init.publicKey, b => b != 0);
        Assert.Equal(new uint[] { 1 }, versions);
        Assert.True(MComm.CommIns.IsConnected());
    }

    [Fact]
    public void LoginAnswersTheChallengeWithTheSaltedHashOfTheKeptGuestPassword()
    {
        StartProgram();
        string group = GameInfo.Instance().ServerList.Last().srvGroupID.ToString();
        // Credentials are stored for the chosen server's group before the dial, so the program
        // logs in with them instead of registering an account.
        LocalDataAccessor.saveGuestAccPassByGroupId(group, "tester", "secret");
        // The first check string goes out before any challenge; the second one is the answer to
        // it.
        Assert.True(RunUntil(() => Got<CGChkStr>().Count == 1));
        Assert.Empty(Got<CGRegisterAccountReq>());
        Assert.Equal("tester", Got<CGAccount>().Single().playerAccount);

        // The server's challenge: the player's ID and two random strings.
        GCRandStr rand = new GCRandStr { playerID = 4321 };
        rand.randStr1[0] = 7;
        rand.randStr2[0] = 9;
        m_Server.Push(rand);
        Assert.True(RunUntil(() => Got<CGChkStr>().Count == 2));

        string hashed = null;
        byte[] expected = null;
        // The expected answer is built with the same helpers: the account and password are hashed,
        // then the hash is mixed with both random strings.
        MsgHead.hash_passwd("tester", "secret", ref hashed);
        MsgHead.SimpleCrypt(System.Text.Encoding.ASCII.GetBytes(hashed), rand.randStr1, rand.randStr2, ref expected);
        // Only the first expected.Length bytes are compared; the rest of chkStr is not checked.
        Assert.Equal(expected, Got<CGChkStr>()[1].chkStr.Take(expected.Length));
        // The player ID comes from the challenge message, not from the login.
        Assert.Equal(4321u, MyPlayerInfo.Instance().ID);
    }

    [Fact]
    public void NoRoleMakesAWarriorThatIsSelectedAndALaterListSelectsThePlayingRoleAgain()
    {
        EnterTown();
        // With no role on the account, EnterTown's login ends in exactly one creation request for
        // a warrior.
        CGCreateRole create = Got<CGCreateRole>().Single();
        Assert.Equal((int)E_JOB_TYPE.WARRIOR, create.createJob);
        Assert.NotEmpty(create.createRoleName);
        ulong role = Got<CGSelectRole>().Single().roleID;
        Assert.Equal(role, MyPlayerInfo.Instance().RoleID);
        Assert.Equal(create.createRoleName, MyPlayerInfo.Instance().Name);

        GCRoleList list = new GCRoleList { roleNum = 2 };
        list.roleList[0] = new BasicRoleInfo_CSharp { roleID = 5 };
        // The playing role is placed second, so a program that just took the first entry would
        // select role 5 and fail.
        list.roleList[1] = new BasicRoleInfo_CSharp { roleID = (uint)role };
        m_Server.Push(list);
        Assert.True(RunUntil(() => Got<CGSelectRole>().Count == 2));
        Assert.Equal(role, Got<CGSelectRole>()[1].roleID);
    }

    [Fact]
    public void KeepAliveGoesOutAgainAfterItsEchoAndTheRoundTripIsThePing()
    {
        StartProgram();
        // A second keep-alive only goes out after the first one's echo, so two within 3000 frames
        // show the round trip happened.
        Assert.True(RunUntil(() => Got<CGKeepAlive>().Count == 2, 3000));
        uint ping = 0, connTimes = 0;
        Assert.Equal(MComm.EConnStatus.Connected, MComm.CommIns.GetConnStatus(ref ping, ref connTimes));
        Assert.InRange(ping, 0u, 500u);
        // One connection so far, with no reconnect yet.
        Assert.Equal(1u, connTimes);
    }

    [Fact]
    public void ServerClockRunsOnFromTheServersTickAndDateWhichMsgHandlersNeverSee()
    {
        EnterTown();
        Assert.True(RunUntil(() => m_TownListed));
        // The spinner is shown by hand; it is still up at the end, which shows the time messages
        // never reach the handlers that would hide it.
        ComponentSingleton<UILoadingUI>.Ins.Show();
        DateTime date = new DateTime(2030, 1, 1, 12, 0, 0, DateTimeKind.Utc);
        m_Server.Push(new GCTimeAdjust { srvTick = 5000000 });
        m_Server.Push(new GCTimeBiasInfo { srvTick = 5000000, srvTime = (uint)new DateTimeOffset(date).ToUnixTimeSeconds() });

        // The clock keeps running from the pushed date, so a 5 second window is allowed instead of
        // an exact match.
        Assert.True(RunUntil(() => Math.Abs((MComm.CommIns.GetSrvTime().ToUniversalTime() - date).TotalSeconds) < 5));
        uint tick = 0;
        Assert.True(MComm.CommIns.GetSrvTick(ref tick));
        // The tick starts from the pushed value and may only have moved on a little while the test
        // ran.
        Assert.InRange(tick, 5000000u, 5005000u);
        Assert.True(Loading());
    }

    [Fact]
    public void AfterTheSwitchToEncryptionMessagesGoBothWaysAndKeepAlivesGoOn()
    {
        EnterTown();
        List<int> online = new List<int>();
        GlobalEvent.Instance().OnOnlineRst += (onlineRst, timeZone) => online.Add(timeZone);
        m_Server.SwitchToEncrypted();
        // The count is taken after the switch, so the third condition needs a keep-alive that went
        // over the encrypted link.
        int keepAlives = Got<CGKeepAlive>().Count;

        m_Server.Push(new GCOnlineRst { timeZone = 8 });
        NetworkProxy.SendChat("hello");
        Assert.True(RunUntil(() => Got<CGChat>().Count == 1 && online.Count == 1 && Got<CGKeepAlive>().Count > keepAlives, 3000));
        Assert.Equal("hello", Got<CGChat>()[0].chatCont);
        Assert.Equal(8, online[0]);
        Assert.True(MComm.CommIns.IsConnected());
    }

    [Fact]
    public void ADroppedLinkIsDialedAgainTheRoleReselectedAndTheHeldBackRequestsResent()
    {
        EnterTown();
        uint player = MyPlayerInfo.Instance().ID;
        ulong role = Got<CGSelectRole>().Single().roleID;
        m_Server.Drop();
        Assert.True(RunUntil(() => TSingleton<Reconnector>.Instance().IsInConnect()));
        // The reconnect shows the spinner, unlike a kick that asks for a reconnect.
        Assert.True(Loading());
        NetworkProxy.SendChat("held");
        // Both requests are sent while the link is down: the chat is held and resent afterwards,
        // while the branch task request never goes out.
        NetworkProxy.sendGetBranchTaskReq();

        Assert.True(RunUntil(() => !TSingleton<Reconnector>.Instance().IsInConnect()));
        Assert.Equal(player, Got<CGInitCommRsa>()[1].reconnPrePlayerID);
        Assert.Equal(role, Got<CGSelectRole>()[1].roleID);
        Assert.True(RunUntil(() => Got<CGChat>().Count == 1));
        Assert.Equal("held", Got<CGChat>()[0].chatCont);
        Assert.Empty(Got<CGGetBranchTaskReq>());
    }

    [Fact]
    public void ARefusedLoginIsToldToThePlayerAndGoesNoFurther()
    {
        m_Server.OnlineRst = 2;
        GameDirector director = StartProgram();
        Assert.True(RunUntil(() => View<MSGBoxUI>() != null));
        Assert.Equal("The login failed. Please try again later.", Label(View<MSGBoxUI>(), "m_MSGLabel"));
        // A role list the server sends after all finds the link closed: no role is selected.
        GCRoleList roles = new GCRoleList { roleNum = 1 };
        roles.roleList[0].roleID = 5;
        m_Server.Push(roles);
        // This just runs 60 frames and ignores the result, giving a late role list time to be
        // handled.
        RunUntil(() => false, 60);
        Assert.Empty(Got<CGSelectRole>());
        Assert.False(MComm.CommIns.IsConnected());
        // A single handshake shows that the refusal leads to no redial.
        Assert.Single(Got<CGInitCommRsa>());
        Assert.Null(director.CurGameState);
    }

    [Fact]
    public void TheReconnectsEndAsksTheTownForTheBloodCastleInfoAgain()
    {
        EnterTown();
        // Before the drop there is no such request, so the one counted afterwards comes from the
        // reconnect's end.
        Assert.Empty(Got<CGGetBloodyCastleInfoReq>());
        m_Server.Drop();
        Assert.True(RunUntil(() => TSingleton<Reconnector>.Instance().IsInConnect()));
        Assert.True(RunUntil(() => !TSingleton<Reconnector>.Instance().IsInConnect()));
        Assert.True(RunUntil(() => Got<CGGetBloodyCastleInfoReq>().Count == 1));
    }

    [Fact]
    public void TheDuplicateLoginKicksOKLogsInAgainAndComesBackToTheTown()
    {
        GameDirector director = EnterTown();
        ulong role = Got<CGSelectRole>().Single().roleID;
        m_Server.Push(new GCPlayerKicked { kickReason = "dup_online_be_kicked" });
        Assert.True(RunUntil(() => View<MSGBoxUI>() != null));
        Assert.Equal("Your account logged in on another device. The game starts over.", Label(View<MSGBoxUI>(), "m_MSGLabel"));

        Tap(View<MSGBoxUI>(), "ConfirmBtn");
        Assert.True(RunUntil(() => Got<CGSelectRole>().Count == 2 && director.CurGameState is GameStateCity));
        // Confirming starts a full login again: a second account message, and a handshake with no
        // previous player ID.
        Assert.Equal(2, Got<CGAccount>().Count);
        Assert.Equal(0u, Got<CGInitCommRsa>()[1].reconnPrePlayerID);
        Assert.Equal(role, Got<CGSelectRole>()[1].roleID);
        // The kick flag is cleared once the login comes back to the town.
        Assert.False(GameInfo.Instance().Kicked);
        Assert.True(RunUntil(() => View<MainUI>() != null));
    }

    [Fact]
    public void AKickAskingForAReconnectDialsAgainWithoutTheSpinnerAndKeepsTheRole()
    {
        EnterTown();
        uint player = MyPlayerInfo.Instance().ID;
        ulong role = Got<CGSelectRole>().Single().roleID;
        m_Server.Push(new GCPlayerKicked { kickReason = "need_reconn" });
        Assert.True(RunUntil(() => TSingleton<Reconnector>.Instance().IsInConnect()));
        // Unlike a dropped link, this reconnect does not show the spinner.
        Assert.False(Loading());

        Assert.True(RunUntil(() => Got<CGSelectRole>().Count == 2 && !TSingleton<Reconnector>.Instance().IsInConnect()));
        Assert.Equal(player, Got<CGInitCommRsa>()[1].reconnPrePlayerID);
        Assert.Equal(role, Got<CGSelectRole>()[1].roleID);
        Assert.True(MComm.CommIns.IsConnected());
    }

    [Fact]
    public void ARequestShowsTheSpinnerUntilAnAnswerOtherThanTheFrequentOnes()
    {
        EnterTown();
        bool online = false;
        GlobalEvent.Instance().OnOnlineRst += (rst, timeZone) => online = true;
        m_Server.Push(new GCOnlineRst());
        // The test first waits until every earlier request has been answered, so the spinner seen
        // next belongs to the new request alone.
        Assert.True(RunUntil(() => m_TownListed && online && !Loading()));
        NetworkProxy.SendCGTransInfoReq();
        Assert.True(Loading());

        // Chat and system broadcasts come often and do not count as an answer: the spinner stays
        // up after 30 frames.
        m_Server.Push(new GCChat());
        m_Server.Push(new GC_Mobile_SystemBroadcast());
        EngineLoop.RunFrames(30);
        Assert.True(Loading());
        // Any other answer, here an online result, hides the spinner.
        m_Server.Push(new GCOnlineRst());
        Assert.True(RunUntil(() => !Loading()));
    }

    [Fact]
    public void ASafeRequestWithoutItsAnswerTimesOutAfterThreeSecondsOfGameTime()
    {
        EnterTown();
        List<uint> timeouts = new List<uint>();
        NetworkProxy.SendCGTaransToIllusion(id => timeouts.Add(id));
        // Two identical requests are queued and one answer is pushed, so only one of them can time
        // out.
        NetworkProxy.SendCGTaransToIllusion(id => timeouts.Add(id));
        m_Server.Push(new GCTransToIllusion());
        int start = Time.frameCount;

        Assert.True(RunUntil(() => timeouts.Count > 0, 200));
        // 88 to 95 frames for three seconds means the test loop moves game time about 1/30 s a
        // frame.
        Assert.InRange(Time.frameCount - start, 88, 95);
        // A further 100 frames bring no second timeout, and the one reported names the request's
        // command ID.
        EngineLoop.RunFrames(100);
        Assert.Equal(new uint[] { CGTransToIllusion.wCmd }, timeouts);
    }

    [Fact]
    public void TheServersUdpInfoOpensAUdpChannelWhoseDatagramsAreDispatched()
    {
        EnterTown();
        List<int> online = new List<int>();
        GlobalEvent.Instance().OnOnlineRst += (onlineRst, timeZone) => online.Add(timeZone);
        SCUdpInfo info = new SCUdpInfo { udpSelfSrvID = 9 };
        // The address bytes go in machine order, while the port is turned into network byte order
        // before it is narrowed to ushort.
        info.udpSrvIP = BitConverter.ToUInt32(System.Net.IPAddress.Loopback.GetAddressBytes(), 0);
        info.udpSrvPort = (ushort)System.Net.IPAddress.HostToNetworkOrder((short)m_Server.UdpPort);
        m_Server.Push(info);
        Assert.True(RunUntil(() => MComm.CommIns.m_asynchUdp != null));
        Assert.Equal(9u, MComm.CommIns.m_udpTgtID);

        // The way MComm.SendMsg hands on a message that is not TCP; the server's UDP side echoes it.
        GCOnlineRst msg = new GCOnlineRst { timeZone = 3 };
        // The message goes out on the UDP channel directly, and its echo is handled like any
        // received message, raising OnOnlineRst.
        Assert.True(MComm.CommIns.m_asynchUdp.SendMsg(msg.GetBytes(), msg.GetMsgLen()));
        Assert.True(RunUntil(() => online.Count == 1));
        Assert.Equal(3, online[0]);
    }

    static LocalPlayer SpawnHero(GameServer server)
    {
        // The equipment's bag page makes the town spawn the player's hero.
        server.Push(new GCReceiveBagItemList { bagType = (uint)BagType.EquipBlob });
        // Waits until the town has spawned the local player from the pushed bag list.
        Assert.True(RunUntil(() => ActorManager.Instance().LocalPlayer != null));
        return ActorManager.Instance().LocalPlayer;
    }

    [Fact]
    public void TheHerosMovesGoToTheServerAndARemotePlayerFollowsItsSyncedMoves()
    {
        EnterTown();
        LocalPlayer hero = SpawnHero(m_Server);
        // Moves are sent only when the game is not solo, so this is switched off first.
        GameInfo.Instance().IsSolo = false;
        // Standing, facing west: the longest interval sends the spot and the heading anyway.
        hero.TargetRotation = hero.transform.rotation = Quaternion.LookRotation(Vector3.left);
        Assert.True(RunUntil(() => Got<CGMobileMoveInfo>().Count > 0, 40));
        CGMobileMoveInfo move = Got<CGMobileMoveInfo>()[0];
        // The position goes out in hundredths, cut down to an int.
        Assert.Equal((int)(hero.Position.z * 100), move.moveInfo.stPt.vecZ);
        Assert.Equal(49151, move.moveInfo.direction);
        Assert.Equal(0, move.moveInfo.speed);

        RemotePlayerInfo info = new RemotePlayerInfo { playerID = 777, roleUID = 5, playerRoleJob = (uint)E_JOB_TYPE.WARRIOR };
        PlayerInfoManager.Instance().AddRemotePlayerInfo(info);
        ActorHelper.CreateRemotePlayer(777, Vector3.zero, Quaternion.identity);
        RemotePlayer other = ActorManager.Instance().GetRemotePlayer(777);
        EngineLoop.RunFrames(5);
        other.ActorEvent.SyncMove(new Vector3(3, 0, 0), 90, 0);
        EngineLoop.RunFrames(60);
        // A small move is walked over 60 frames and ends near x = 3.
        Assert.InRange(other.Position.x, 2.5f, 3.5f);
        other.ActorEvent.SyncMove(new Vector3(50, 0, 0), 90, 0);
        EngineLoop.RunFrame();
        // A far target is reached within a single frame instead of being walked, matched here to
        // one decimal place.
        Assert.Equal(50f, other.Position.x, 1);
    }

    [Fact]
    public void EffectsOfAFrameArePackedSixteenToAMessageAndALoneOneGoesAsItIs()
    {
        EnterTown();
        LocalPlayer hero = SpawnHero(m_Server);
        // Effects are sent only under server control with a LevelStatistics object in the scene,
        // and the frame lets that object start.
        GameInfo.Instance().IsServerControl = true;
        new GameObject("Level").AddComponent<LevelStatistics>();
        EngineLoop.RunFrame();
        // Seventeen effects in one frame: sixteen fill one array message and the seventeenth goes
        // alone as a single request.
        for (int i = 0; i < 17; i++)
        {
            NetworkProxy.SendNewLogicEffectReq(hero.ID, hero.ID, 10001, 1, 2);
        }
        Assert.True(RunUntil(() => Got<CGNewLogicEffectReq>().Count == 1));

        CGNewLogicEffectArrayReq pack = Got<CGNewLogicEffectArrayReq>().Single();
        Assert.Equal(16u, pack.effectNum);
        // Index 15 is the last packed entry, and it keeps the user, skill type and hit direction
        // that were passed.
        Assert.Equal(hero.ID, pack.effectInfos[15].skillUserID);
        Assert.Equal(10001, pack.effectInfos[15].skillTypeID);
        Assert.Equal(2, pack.effectInfos[15].hitDirection);
        Assert.Equal(hero.ID, Got<CGNewLogicEffectReq>()[0].effectInfo.targeterID);
    }

    [Fact]
    public void ClientSpaceFromTheServerSetsTheSwitchesAndAChangedSwitchSavesTheWholeBlock()
    {
        EnterTown();
        ClientSpaceInfo space = TSingleton<ClientSpaceInfo>.Instance();
        GCClientSpaceRst rst = new GCClientSpaceRst();
        rst.cliData.cliSpace[(int)EClientSpacePos.Inited] = 1;
        rst.cliData.cliSpace[(int)EClientSpacePos.MusicEnabled] = 1;
        rst.cliData.cliSpace[(int)EClientSpacePos.GuideAchieved] = 1;
        rst.cliData.cliSpace[(int)EClientSpacePos.IsCompletedLocalPvp] = 1;
        m_Server.Push(rst);
        Assert.True(RunUntil(() => MyPlayerInfo.Instance().IsCompletedLocalPvp));
        bool sound;
        space.Get(EClientSpacePos.SFXEnabled, out sound);
        // A switch the server left at 0 reads as off.
        Assert.False(sound);
        // The guide switch is also copied into PlayerPrefs under the role ID.
        Assert.Equal(1, PlayerPrefs.GetInt(MyPlayerInfo.Instance().RoleID + "_guide"));
        // Receiving the block sends no save back.
        Assert.Empty(Got<CGClientSpaceSaveReq>());

        GUIGlobalEventHandler.Instance().SetSound(true);
        Assert.True(RunUntil(() => Got<CGClientSpaceSaveReq>().Count == 1));
        // The first eight bytes must match exactly, so the save carries the switches received as
        // well as the changed one.
        Assert.Equal(new byte[] { 1, 1, 0, 1, 0, 0, 1, 0 }, Got<CGClientSpaceSaveReq>()[0].cliData.cliSpace.Take(8));
    }

    [Fact]
    public void ADailyTaskListAskedWithoutAnAnswerLiftsTheAnimationBlockAfterSixSeconds()
    {
        EnterTown();
        MyPlayerInfo.Instance().Level = 15;
        MenuPlatform.Ins.ActiveAnimationBlock(true);
        GUIGlobalEventHandler.Instance().OpenDailyTaskMenu();
        Assert.True(RunUntil(() => Got<CGGetDailyTaskListReq>().Count == 1));

        // Six seconds is about 180 frames: after 170 the block is still up, and by 185 it is gone.
        EngineLoop.RunFrames(170);
        Assert.True(MenuPlatform.Ins.m_UIAnimationBlock.gameObject.activeSelf);
        EngineLoop.RunFrames(15);
        Assert.False(MenuPlatform.Ins.m_UIAnimationBlock.gameObject.activeSelf);
    }

    [Fact]
    public void OfflineTheSimServerAnswersALevelsRequestsWhileForcedOnesStillGoToTheSocket()
    {
        EnterTown();
        List<string> overtime = new List<string>();
        Application.logMessageReceived += (condition, stack, type) =>
        {
            if (condition.Contains("msgID"))
            {
                overtime.Add(condition);
            }
        };
        List<int> regions = new List<int>();
        GamePlayEvent.Instance().OnRegionEndRst += (bSucceed, iRegion) => regions.Add(bSucceed ? iRegion : -1);
        MComm.CommIns.UseSimServer = true;

        NetworkProxy.SendRegionEnd(3);
        // The simulated server answers at once, without a frame, with success for region 3.
        Assert.Equal(new[] { 3 }, regions);
        NetworkProxy.Send5StarReq();
        // A forced request still goes to the socket even while the simulated server is on.
        Assert.True(RunUntil(() => Got<CGMobile5StarReq>().Count == 1));
        EngineLoop.RunFrames(100);
        Assert.Empty(overtime);
        // No region-end request reaches the socket, and no timeout message mentioning a msgID was
        // logged.
        Assert.Empty(Got<CGMobileRegionEndReq>());
    }

    [Fact]
    public void AnEmptyDatagramDoesNotStopTheUdpChannel()
    {
        EnterTown();
        List<int> online = new List<int>();
        GlobalEvent.Instance().OnOnlineRst += (onlineRst, timeZone) => online.Add(timeZone);
        using (System.Net.Sockets.UdpClient udpServer = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0)))
        {
            // Five seconds keeps Receive from blocking forever if no datagram comes.
            udpServer.Client.ReceiveTimeout = 5000;
            SCUdpInfo info = new SCUdpInfo();
            info.udpSrvIP = BitConverter.ToUInt32(System.Net.IPAddress.Loopback.GetAddressBytes(), 0);
            info.udpSrvPort = (ushort)System.Net.IPAddress.HostToNetworkOrder((short)((System.Net.IPEndPoint)udpServer.Client.LocalEndPoint).Port);
            m_Server.Push(info);
            Assert.True(RunUntil(() => MComm.CommIns.m_asynchUdp != null));

            // The client's datagram tells its endpoint; an empty datagram goes before its echo.
            GCOnlineRst msg = new GCOnlineRst { timeZone = 3 };
            Assert.True(MComm.CommIns.m_asynchUdp.SendMsg(msg.GetBytes(), msg.GetMsgLen()));
            System.Net.IPEndPoint client = null;
            byte[] datagram = udpServer.Receive(ref client);
            // The empty datagram goes first; the echo that follows still arrives, which shows the
            // channel kept reading after it.
            udpServer.Send(new byte[0], 0, client);
            udpServer.Send(datagram, datagram.Length, client);
            Assert.True(RunUntil(() => online.Count == 1));
        }
    }

    [Fact]
    public void MessagesThatFillTheReceiveBufferDuringAStallAreAllReadAfterIt()
    {
        EnterTown();
        AssetProperty assets = MyPlayerInfo.Instance().MyAssetProperty;
        // 3000 messages of 36 bytes are more than the 40 KB receive buffer holds between frames.
        for (int i = 0; i < 3000; i++)
        {
            m_Server.Push(new GCObjEventMobile { eventType = (uint)GSEvt_ObjAttrChg.EET_BLUEGEMS, chgVal = 1 });
        }
        // Sleeping blocks the frame loop, so the messages pile up in the socket while nothing
        // reads them.
        System.Threading.Thread.Sleep(1000);
        // Each message adds one, so exactly 3000 shows that none was lost or read twice.
        Assert.True(RunUntil(() => assets.blue_crystal == 3000));
    }
}
