using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh engine; an exception that the engine caught in a message fails the test.
public abstract class EngineTest : IDisposable
{
    protected readonly List<string> m_Exceptions = new List<string>();

    protected EngineTest()
    {
        EngineLoop.Reset();
        ReleaseGameSingletons();
        RestoreStaticValues();
        // The same rolls (hits, misses, drops) in every run of a test.
        UnityEngine.Random.InitState(1);
        Application.logMessageReceived += OnLog;
    }

    static Dictionary<FieldInfo, object> ms_InitialStatics;

    // The game's and the plug-ins' static numbers, flags and texts as they were before the first test.
    static void RestoreStaticValues()
    {
        const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        if (ms_InitialStatics == null)
        {
            ms_InitialStatics = new Dictionary<FieldInfo, object>();
            foreach (Assembly asm in new[] { typeof(GameDirector).Assembly, typeof(UILabel).Assembly })
            {
                foreach (Type t in asm.GetTypes())
                {
                    if (t.IsGenericTypeDefinition)
                    {
                        continue;
                    }
                    foreach (FieldInfo f in t.GetFields(flags))
                    {
                        if (!f.IsLiteral && !f.IsInitOnly && (f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string)))
                        {
                            ms_InitialStatics[f] = f.GetValue(null);
                        }
                    }
                }
            }
            return;
        }
        foreach (KeyValuePair<FieldInfo, object> pair in ms_InitialStatics)
        {
            pair.Key.SetValue(null, pair.Value);
        }
    }

    // A fresh program for each test: the game's singletons (a static field holding an instance of its
    // own class, and TSingleton<T>) are let go, so the hubs and managers start over.
    static void ReleaseGameSingletons()
    {
        const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        foreach (Type t in typeof(GameDirector).Assembly.GetTypes())
        {
            if (t.IsGenericTypeDefinition)
            {
                continue;
            }
            foreach (FieldInfo f in t.GetFields(flags))
            {
                if (f.FieldType == t && !f.IsInitOnly && !f.IsLiteral && !t.IsValueType)
                {
                    f.SetValue(null, null);
                }
            }
            if (t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null && !typeof(UnityEngine.Object).IsAssignableFrom(t))
            {
                typeof(TSingleton<>).MakeGenericType(t).GetMethod("Release").Invoke(null, null);
            }
        }
        // The spawners' managers (closed generics, not among the types above).
        foreach (Type t in new[] { typeof(TManager<NpcSpawner, Npc>), typeof(TManager<MonsterSpawner, Monster>) })
        {
            t.GetField("ms_Instance", flags).SetValue(null, null);
        }
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Exception)
        {
            m_Exceptions.Add(condition + "\n" + stackTrace);
        }
    }

    static DateTime ms_LastStart = DateTime.MinValue;

    // The program's start, as the host does it.
    protected static GameDirector StartDirector()
    {
        ms_LastStart = DateTime.UtcNow;
        GameObject go = new GameObject("GameDirector");
        GameDirector director = go.AddComponent<GameDirector>();
        EngineLoop.RunFrame();
        return director;
    }

    // A program started by an earlier test makes its RSA key on a thread a second after its start,
    // into the cipher plug-in's one key pair: a test that uses the plug-in itself waits that out.
    protected static void WaitForEarlierRsaKeys()
    {
        TimeSpan left = ms_LastStart.AddSeconds(1.5) - DateTime.UtcNow;
        if (left > TimeSpan.Zero)
        {
            System.Threading.Thread.Sleep(left);
        }
    }

    // Runs frames at a pace that lets the sockets' threads answer, until the condition holds.
    protected static bool RunUntil(Func<bool> condition, int maxFrames = 600)
    {
        for (int i = 0; i < maxFrames && !condition(); i++)
        {
            EngineLoop.RunFrame();
            System.Threading.Thread.Sleep(2);
        }
        return condition();
    }

    // The game server stand-in of a test that started one; it stops with the test.
    protected GameServer m_Server;

    protected GameServer StartServer(int port = GameServer.DEFAULT_PORT)
    {
        m_Server = new GameServer(port);
        m_Server.Start();
        return m_Server;
    }

    // The program's start before its login (a test base may point the server list elsewhere here).
    protected virtual GameDirector StartProgram()
    {
        return StartDirector();
    }

    // The program's start through the login and the loading state into the town, with a hero of the
    // level, through the test's game server (started here if the test has none yet).
    protected GameDirector EnterTown(uint level = 1)
    {
        if (m_Server == null)
        {
            StartServer();
        }
        m_Server.RoleLevel = level;
        GameDirector director = StartProgram();
        Assert.True(RunUntil(() => director.CurGameState is GameStateCity));
        return director;
    }

    // A server message, handed on where MComm hands on what it receives.
    protected static void Feed(MsgBase msg)
    {
        byte[] bytes = msg.GetBytes();
        MsgHandlers.HandleMsg(MComm.CommIns, BitConverter.ToUInt16(bytes, 2), msg.GetMsgLen(), bytes, 0);
    }

    // The last message of type T that the client sent, waited for until the server has one (other
    // than before). m_Server.Received<T>() is the last one at once, or null.
    protected T Sent<T>(T before = null) where T : MsgBase, new()
    {
        T msg = null;
        RunUntil(() => (msg = m_Server.Received<T>()) != null && (before == null || Seq(msg) != Seq(before)), 300);
        Assert.True(msg != null && (before == null || Seq(msg) != Seq(before)), typeof(T).Name + " not sent");
        return msg;
    }

    protected static uint Seq(MsgBase msg)
    {
        return ((MsgHead)msg.GetType().GetField("msgHead").GetValue(msg)).msgSeq;
    }

    // Every message of type T that the clients sent so far, decoded, at once.
    protected List<T> Got<T>() where T : MsgBase, new()
    {
        ushort cmd = (ushort)typeof(T).GetField("wCmd").GetValue(null);
        List<T> list = new List<T>();
        foreach (byte[] bytes in m_Server.AllReceived.Where(b => BitConverter.ToUInt16(b, 2) == cmd))
        {
            T msg = new T();
            msg.FromByteArray(bytes, 0, bytes.Length);
            list.Add(msg);
        }
        return list;
    }

    // The window of the screen while it shows, else null.
    protected static Transform View<T>() where T : UILogicBase<T>
    {
        GameObject view = ComponentSingleton<T>.Ins.GetWinObj();
        return view != null && view.activeInHierarchy ? view.transform : null;
    }

    protected static string Label(Transform view, string path)
    {
        return view.Find(path).GetComponent<UILabel>().text;
    }

    // NGUI's click message, sent straight to the object (no frame runs).
    protected static void Click(GameObject go)
    {
        go.SendMessage("OnClick");
    }

    protected static void Click(Component button)
    {
        Click(button.gameObject);
    }

    // A tap as the UI camera gives it: only a shown object whose collider (if it has one) is on gets
    // the click; then a frame runs.
    protected static void Tap(Transform view, string path)
    {
        Tap(view.Find(path).gameObject);
    }

    protected static void Tap(GameObject go)
    {
        Collider col = go.GetComponent<Collider>();
        if (go.activeInHierarchy && (col == null || col.enabled))
        {
            Click(go);
        }
        EngineLoop.RunFrame();
    }

    // A widget's object, under the parent if one is given.
    protected static T Make<T>(string name, Component parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go.AddComponent<T>();
    }

    // The next whole message a server sends on a raw socket: its length first, then the rest.
    protected static byte[] ReadFrame(System.Net.Sockets.Socket s)
    {
        byte[] head = new byte[2];
        for (int got = 0; got < 2; ) got += s.Receive(head, got, 2 - got, System.Net.Sockets.SocketFlags.None);
        byte[] frame = new byte[BitConverter.ToUInt16(head, 0)];
        head.CopyTo(frame, 0);
        for (int got = 2; got < frame.Length; ) got += s.Receive(frame, got, frame.Length - got, System.Net.Sockets.SocketFlags.None);
        return frame;
    }

    // The server's bag of equipment, holding one iron sword (item 5001).
    protected static void FeedSwordInBag()
    {
        GCReceiveBagItemList bag = new GCReceiveBagItemList { bagType = 2 };
        bag.itemList[0].itemType = 5001;
        bag.itemList[0].itemDurableOrNum = 1;
        Feed(bag);
    }

    // The client space the server keeps for the player: the guides done so far (3: all of them).
    protected static void FeedGuidesAchieved(byte guides)
    {
        GCClientSpaceRst space = new GCClientSpaceRst();
        space.cliData.cliSpace[(int)EClientSpacePos.GuideAchieved] = guides;
        Feed(space);
    }

    // A tap on the banner of the system in the main screen's popup, once the town has read the
    // resource server's activities (the guides done).
    protected static void TapPopupBanner(POPUP_OPENSYS_ID sys)
    {
        FeedGuidesAchieved(3);
        Feed(new GCReceiveBagItemList { bagType = 1 });
        Assert.True(RunUntil(() => View<MainUI>().Find("PopupBtn/RedTip").gameObject.activeSelf, 100));
        Tap(View<MainUI>(), "PopupBtn");
        Tap(View<PopupUI>().GetComponentsInChildren<TextureDataVisitor>().First(v => v.m_textData.m_ID == (int)sys).gameObject);
    }

    // The server's switch to a map (a level or the town), until it is loaded and the hero stands there.
    protected static void SwitchTo(int iLevelID)
    {
        Feed(new GCMobileSwitchMap { switchRst = 30000, tgtMapID = (uint)iLevelID });
        Assert.True(RunUntil(() => GameInfo.Instance().LevelID == iLevelID && !(GameDirector.Instance().CurGameState is GameStateLoading)
            && ActorManager.Instance().LocalPlayer != null && ActorManager.Instance().LocalPlayer.State == EActorState.Move, 300));
    }

    // The daily board, opened from the main screen, with its kill task 2 (Forest Path) taken.
    protected static GCGetDailyTaskListRes OpenDailyKillTask()
    {
        Tap(View<MainUI>(), "DailyTasksBtn");
        GCGetDailyTaskListRes list = new GCGetDailyTaskListRes() { result = 54800 };
        list.dailyTaskList.curGirdID = 1;
        list.dailyTaskList.alreadyAcceptTask.taskID = 2;
        list.dailyTaskList.alreadyAcceptTask.curTaskStatus = (int)TaskStatusForDailyTask.AcceptTask_DailyTask;
        Feed(list);
        EngineLoop.RunFrames(60);
        return list;
    }

    // The frames of the time and one more.
    protected static void Wait(float seconds)
    {
        EngineLoop.RunFrames((int)(seconds * 30f) + 1);
    }

    public virtual void Dispose()
    {
        if (m_Server != null)
        {
            m_Server.Stop();
        }
        Application.logMessageReceived -= OnLog;
        EngineLoop.Reset();
        MComm.CommIns.ResetCommStat();
        NetworkProxy.Reset();
        Assert.Empty(m_Exceptions);
    }
}
