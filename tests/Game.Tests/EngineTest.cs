using System;
using System.Collections.Generic;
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
        NetworkProxy.Reset();
        Assert.Empty(m_Exceptions);
    }
}
