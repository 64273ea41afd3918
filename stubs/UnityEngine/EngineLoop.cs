// Engine stand-in: the frame pump that runs the engine's messages on one thread. It is the stand-in's
// own API (the host and the tests call RunFrame and RunFrames); the Unity engine has no such class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal sealed class InvokeEntry
        {
            internal readonly string m_Method;
            internal float m_Time;
            internal readonly float m_Repeat;

            internal InvokeEntry(string method, float time, float repeat)
            {
                m_Method = method;
                m_Time = time;
                m_Repeat = repeat;
            }
        }

        sealed class PendingDestroy
        {
            internal Object m_Object;
            internal float m_Time;
        }

        static readonly List<MonoBehaviour> ms_Behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> ms_Registered = new HashSet<MonoBehaviour>();
        static readonly List<PendingDestroy> ms_Destroys = new List<PendingDestroy>();
        static readonly List<Behaviour> ms_EngineParts = new List<Behaviour>();
        static readonly Dictionary<string, MethodInfo> ms_Methods = new Dictionary<string, MethodInfo>();
        static readonly Dictionary<string, Type> ms_Types = new Dictionary<string, Type>();

        // Called after each frame, for hosts that watch the game (the stand-in's own hook).
        public static event Action FrameEnded;

        public static int FrameCount
        {
            get { return Time.frameCount; }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                RunFrame();
            }
        }

        // Runs frames until the condition holds or maxFrames have run; true when it held.
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition())
                {
                    return true;
                }
                RunFrame();
            }
            return condition();
        }

        public static void RunFrame()
        {
            Time.Advance();
            MonoBehaviour[] snapshot = ms_Behaviours.ToArray();

            foreach (MonoBehaviour mb in snapshot)
            {
                if (!mb.m_Started && Runs(mb))
                {
                    mb.m_Started = true;
                    object ret = Message(mb, "Start");
                    if (ret is IEnumerator)
                    {
                        mb.StartCoroutine((IEnumerator)ret);
                    }
                }
            }
            foreach (MonoBehaviour mb in snapshot)
            {
                if (mb.m_Started && Runs(mb))
                {
                    // FixedUpdate runs exactly once per frame here, followed by one physics step,
                    // whereas Unity runs it zero or more times per frame to keep a fixed timestep.
                    Message(mb, "FixedUpdate");
                }
            }
            Physics.Step();
            foreach (MonoBehaviour mb in snapshot)
            {
                if (mb.m_Started && Runs(mb))
                {
                    Message(mb, "Update");
                }
            }
            RunInvokes(snapshot);
            RunCoroutines(snapshot, false);
            RunEngineParts();
            foreach (MonoBehaviour mb in snapshot)
            {
                if (mb.m_Started && Runs(mb))
                {
                    Message(mb, "LateUpdate");
                }
            }
            foreach (MonoBehaviour mb in snapshot)
            {
                if (mb.m_Started && Runs(mb))
                {
                    // OnGUI is called once per frame here, while Unity can call it several times
                    // in a frame, once for each GUI event such as layout and repaint.
                    Message(mb, "OnGUI");
                }
            }
            RunCoroutines(ms_Behaviours.ToArray(), true);
            // Delayed and pending destroys are carried out here, after LateUpdate, OnGUI and the
            // end-of-frame coroutines, while Unity destroys objects once the current Update loop
            // ends and before rendering.
            RunDestroys();
            Input.EndFrame();
            if (FrameEnded != null)
            {
                FrameEnded();
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy;
        }

        internal static void AddEnginePart(Behaviour part)
        {
            ms_EngineParts.Add(part);
        }

        // Prefab assets and inactive objects hold their parts still.
        static void RunEngineParts()
        {
            foreach (Behaviour part in ms_EngineParts.ToArray())
            {
                if (part.m_Destroyed)
                {
                    ms_EngineParts.Remove(part);
                }
                else if (part.m_Enabled && part.m_GameObject != null && part.m_GameObject.m_InScene && part.m_GameObject.activeInHierarchy)
                {
                    part.EngineUpdate();
                }
            }
        }

        static void RunInvokes(MonoBehaviour[] snapshot)
        {
            foreach (MonoBehaviour mb in snapshot)
            {
                if (mb.m_Destroyed || mb.m_Invokes.Count == 0 || !mb.m_GameObject.activeInHierarchy)
                {
                    continue;
                }
                foreach (InvokeEntry entry in mb.m_Invokes.ToArray())
                {
                    if (entry.m_Time > Time.time || !mb.m_Invokes.Contains(entry))
                    {
                        continue;
                    }
                    if (entry.m_Repeat > 0f)
                    {
                        entry.m_Time += entry.m_Repeat;
                    }
                    else
                    {
                        mb.m_Invokes.Remove(entry);
                    }
                    MethodInfo m = FindMethod(mb.GetType(), entry.m_Method, null);
                    if (m == null)
                    {
                        Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + entry.m_Method + " couldn't be called.");
                        continue;
                    }
                    Call(mb, m, null);
                }
            }
        }

        static void RunCoroutines(MonoBehaviour[] snapshot, bool endOfFrame)
        {
            foreach (MonoBehaviour mb in snapshot)
            {
                if (mb.m_Coroutines.Count == 0)
                {
                    continue;
                }
                foreach (Coroutine co in mb.m_Coroutines.ToArray())
                {
                    if (co.m_StepFrame == Time.frameCount && !endOfFrame)
                    {
                        continue;
                    }
                    if (co.Ready(endOfFrame))
                    {
                        co.Step();
                    }
                }
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            ms_Destroys.Add(new PendingDestroy { m_Object = obj, m_Time = Time.time + delay });
        }

        static void RunDestroys()
        {
            foreach (PendingDestroy pd in ms_Destroys.ToArray())
            {
                if (pd.m_Time <= Time.time)
                {
                    ms_Destroys.Remove(pd);
                    pd.m_Object.DoDestroy();
                }
            }
        }

        internal static void Register(MonoBehaviour mb)
        {
            if (ms_Registered.Add(mb))
            {
                ms_Behaviours.Add(mb);
            }
        }

        internal static void Unregister(MonoBehaviour mb)
        {
            if (ms_Registered.Remove(mb))
            {
                ms_Behaviours.Remove(mb);
            }
        }

        // Destroys every object of the scene and starts the clock again: a fresh engine for the next run.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.ms_SceneObjects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    go.DoDestroy();
                }
            }
            GameObject.ms_SceneObjects.Clear();
            ms_Behaviours.Clear();
            ms_Registered.Clear();
            ms_Destroys.Clear();
            ms_EngineParts.Clear();
            Physics.Reset();
            Input.Reset();
            RenderSettings.Reset();
            Time.ResetClock();
            Screen.Reset();
            PlayerPrefs.DeleteAll();
            Resources.ClearCache();
            Application.ResetCallbacks();
        }

        // Destroys every scene object not kept by DontDestroyOnLoad, as a scene load does.
        public static void UnloadScene()
        {
            foreach (GameObject go in GameObject.ms_SceneObjects.ToArray())
            {
                if (go.transform.parent == null && !go.m_DontDestroyOnLoad)
                {
                    go.DoDestroy();
                }
            }
        }

        // ---- reflection helpers ----

        // Calls an engine message (Awake, Update, ...) if the behaviour declares it; exceptions are logged as the engine does.
        internal static object Message(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, null);
            if (m == null || m.GetParameters().Length != 0)
            {
                return null;
            }
            return Call(mb, m, null);
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            string key = type.FullName + ":" + name + ":" + (arg == null ? "" : arg.GetType().FullName);
            MethodInfo found;
            if (ms_Methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))))
                    {
                        if (found == null || ps.Length == (arg == null ? 0 : 1))
                        {
                            found = m;
                        }
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            ms_Methods[key] = found;
            return found;
        }

        internal static Type FindType(string name)
        {
            Type found;
            if (ms_Types.TryGetValue(name, out found))
            {
                return found;
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name, false);
                if (t != null)
                {
                    found = t;
                    break;
                }
            }
            ms_Types[name] = found;
            return found;
        }
    }
}
