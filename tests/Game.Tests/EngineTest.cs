using System;
using System.Collections.Generic;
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
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Exception)
        {
            m_Exceptions.Add(condition + "\n" + stackTrace);
        }
    }

    // The program's start, as the host does it.
    protected static GameDirector StartDirector()
    {
        GameObject go = new GameObject("GameDirector");
        GameDirector director = go.AddComponent<GameDirector>();
        EngineLoop.RunFrame();
        return director;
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

    public virtual void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        EngineLoop.Reset();
        MComm.CommIns.ResetCommStat();
        Assert.Empty(m_Exceptions);
    }
}
