/*
 * Tests for the shared engine helpers. The singleton and the keyed manager hold shared state, so
 * each test clears or releases it before use. The memory pool reuses released buffers. The logger
 * and the exception catcher report errors to the director. The screen log and the timer components
 * are driven only by frames from EngineLoop. Tests that log exceptions on purpose clear
 * m_Exceptions at the end.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CoreRulesTests : EngineTest
{
    class Pooled
    {
    }

    [Fact]
    public void SingletonIsLazyReleasesAndDoesNotAutoCreateOnRequest()
    {
        // Releasing first means an instance left over from an earlier test cannot decide the
        // result, so Instance(false) is expected to return null and not create one.
        TSingleton<Pooled>.Release();
        Assert.Null(TSingleton<Pooled>.Instance(false));
        Pooled first = TSingleton<Pooled>.Instance();
        Assert.Same(first, TSingleton<Pooled>.Instance());
        TSingleton<Pooled>.Release();
        // After the second Release, the next Instance() must build a new object, not hand back the
        // first one.
        Assert.Null(TSingleton<Pooled>.Instance(false, true));
        Assert.NotSame(first, TSingleton<Pooled>.Instance());
    }

    [Fact]
    public void ManagerAddKeepsTheFirstEntityAndMissingKeyGivesDefault()
    {
        TManager<int, string> mgr = TManager<int, string>.Instance();
        // The manager is one shared instance, so it is emptied before the test adds its own keys.
        mgr.Clear();
        mgr.Add(1, "first");
        // The second Add with key 1 is ignored, and "first" stays stored.
        mgr.Add(1, "second");
        Assert.Equal("first", mgr.Get(1));
        Assert.Null(mgr.Get(2));
        mgr.Remove(1);
        Assert.Empty(mgr.Dict);
    }

    [Fact]
    public void MemoryPoolHandsOutClearedChunksAndGrowsWhenEmpty()
    {
        // Each chunk here is 8 bytes and one exists at the start. The second Allocate finds the
        // pool empty and must grow it with another 8-byte chunk.
        MemoryPool pool = new MemoryPool(8, 1);
        byte[] chunk = pool.Allocate();
        chunk[0] = 42;
        byte[] extra = pool.Allocate();
        Assert.Equal(8, extra.Length);
        pool.Release(chunk);
        // The released chunk comes back as the same array, with the 42 written into it reset to 0.
        byte[] again = pool.Allocate();
        Assert.Same(chunk, again);
        Assert.Equal(0, again[0]);
    }

    [Fact]
    public void LoggerPrintsOnlyWhenEnabledAndPostsErrorsToTheDirector()
    {
        GameDirector director = StartDirector();
        List<string> seen = new List<string>();
        Application.logMessageReceived += (c, s, t) => seen.Add(c);

        Logger.ms_bEnabled = false;
        Logger.Log("hidden");
        Assert.DoesNotContain(seen, m => m.Contains("hidden"));
        Logger.ms_bEnabled = true;
        Logger.Log("shown");
        Assert.Contains(seen, m => m.Contains("shown"));

        Logger.LogError("broken");
        Assert.Contains(director.ErrorLogs, e => e.iType == 1 && e.strMsg == "broken");
        Logger.LogException(new System.InvalidOperationException("boom"));
        Assert.Contains(director.ErrorLogs, e => e.iType == 0 && e.strStack.Contains("boom"));
        // The error and the exception logged above on purpose are removed so they are not counted
        // as failures.
        m_Exceptions.Clear();
    }

    [Fact]
    public void CatchExceptionPostsExceptionsWhileEnabled()
    {
        GameDirector director = StartDirector();
        CatchException catcher = director.GetComponent<CatchException>();

        Debug.LogException(new System.Exception("caught"));
        Assert.Contains(director.ErrorLogs, e => e.iType == 1 && e.strMsg.Contains("caught"));

        // Once the component is disabled, logging an exception must leave the director's error
        // count unchanged.
        catcher.enabled = false;
        int count = director.ErrorLogs.Count;
        Debug.LogException(new System.Exception("after"));
        Assert.Equal(count, director.ErrorLogs.Count);
        m_Exceptions.Clear();
    }

    [Fact]
    public void ScreenLogClearsItsMessagesAfterClearTime()
    {
        GameObject go = new GameObject("ScreenLog");
        ScreenLog screenLog = go.AddComponent<ScreenLog>();
        screenLog.ClearTime = 0.1f;
        EngineLoop.RunFrame();
        Assert.Same(screenLog, ScreenLog.Instance());

        ScreenLog.Add("message", 2);
        IList<object> messages = Messages();
        Assert.Single(messages);
        // With ClearTime at 0.1, five frames are expected to pass that time, so the message has
        // been removed.
        EngineLoop.RunFrames(5);
        Assert.Empty(Messages());
    }

    static IList<object> Messages()
    {
        // The message list is a private static field, so it is read by reflection and copied into
        // a list.
        System.Collections.IList list = (System.Collections.IList)typeof(ScreenLog).GetField("messages", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        return new List<object>(System.Linq.Enumerable.Cast<object>(list));
    }

    [Fact]
    public void DelayDestroyAndRotateSelfRunOnTheEngineFrames()
    {
        GameObject timed = new GameObject("Timed");
        timed.AddComponent<TimerManager>();
        DelayDestroy delay = timed.AddComponent<DelayDestroy>();
        bool called = false;
        // The callback and the destroy are due after 0.5 seconds. The test expects that time to
        // fall between the tenth and the twentieth frame.
        delay.SetBasicInfo(() => called = true, 0.5f);

        GameObject spinner = new GameObject("Spinner");
        RotateSelf rotate = RotateSelf.Get(spinner);
        Assert.Same(rotate, RotateSelf.Get(spinner));

        EngineLoop.RunFrames(10);
        Assert.False(called);
        Assert.True(timed);
        EngineLoop.RunFrames(10);
        Assert.True(called);
        Assert.False(timed);

        // Over the 20 frames run above, z is expected to be 30 degrees per second times the
        // elapsed time, checked to 2 decimal places.
        Assert.Equal(30f * 20 * Time.FrameTime, spinner.transform.localEulerAngles.z, 2);
    }
}
