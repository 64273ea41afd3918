// Engine stand-in: Time, Debug, Application, Screen and PlayerPrefs. Not the Unity engine itself.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        // The stand-in runs every frame with the same length of time.
        public const float FrameTime = 1f / 30f;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = FrameTime;
        public static float maximumDeltaTime = 0.333f;

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Here realtimeSinceStartup and unscaledTime move only when Advance runs, by the fixed
        /// frame time. In Unity they follow the real clock. So here WaitForSecondsRealtime also
        /// counts frames.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; private set; }
        /// <summary>
        /// smoothDeltaTime is just deltaTime here. Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = FrameTime;
            deltaTime = FrameTime * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
            unscaledTime += FrameTime;
            realtimeSinceStartup += FrameTime;
        }

        internal static void ResetClock()
        {
            frameCount = 0;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            time = 0f;
            unscaledTime = 0f;
            timeSinceLevelLoad = 0f;
            timeScale = 1f;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static bool isDebugBuild
        {
            // This is always true here. Unity gives false in a player that is not a development
            // build.
            get { return true; }
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The overloads that take a context ignore it. Unity uses the context to point at the
        /// object from the Console.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }

        public static void LogException(Exception exception)
        {
            Application.Report(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty, LogType.Exception);
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }

        public static void Assert(bool condition)
        {
            if (!condition)
            {
                Write(LogType.Assert, "Assertion failed");
            }
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
            {
                Write(LogType.Assert, message);
            }
        }

        /// <summary>
        /// This does nothing in this stub. Unity pauses the editor.
        /// </summary>
        public static void Break()
        {
        }

        /// <summary>
        /// These draw calls draw nothing here. Unity shows the lines in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        static void Write(LogType type, object message)
        {
            Application.Report(message == null ? "Null" : message.ToString(), type == LogType.Log ? string.Empty : Environment.StackTrace, type);
        }
    }

    public static class StackTraceUtility
    {
        public static string ExtractStackTrace()
        {
            return Environment.StackTrace;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage { Chinese = 6, English = 10, Korean = 23, Unknown = 42, ChineseSimplified = 40, ChineseTraditional = 41 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static LogCallback ms_LegacyCallback;
        static string ms_DataPath;
        static string ms_PersistentDataPath;

        public static event LogCallback logMessageReceived;

        // The stand-in plays the game as the mobile player it was made for.
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage = SystemLanguage.ChineseSimplified;
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        public static string version = "1.0.0";
        public static string bundleIdentifier = "com.game.client";
        public static string loadedLevelName = string.Empty;
        public static int loadedLevel;

        // Quit ends the pump: the host's loop checks this.
        public static bool isQuitting { get; private set; }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
        }

        // <content root>/Assets: the folder above the program that holds Assets/Resources.
        public static string dataPath
        {
            get
            {
                if (ms_DataPath == null)
                {
                    ms_DataPath = FindAssets(AppContext.BaseDirectory) ?? FindAssets(Directory.GetCurrentDirectory()) ?? Path.Combine(Directory.GetCurrentDirectory(), "Assets");
                }
                return ms_DataPath;
            }
            set { ms_DataPath = value; }
        }

        static string FindAssets(string dir)
        {
            for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                if (Directory.Exists(Path.Combine(d.FullName, "Assets", "Resources")))
                {
                    return Path.Combine(d.FullName, "Assets");
                }
            }
            return null;
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        // A writable folder of this run's own; a host or test may point it elsewhere.
        public static string persistentDataPath
        {
            get
            {
                if (ms_PersistentDataPath == null)
                {
                    ms_PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent-" + Environment.ProcessId);
                    Directory.CreateDirectory(ms_PersistentDataPath);
                }
                return ms_PersistentDataPath;
            }
            set
            {
                ms_PersistentDataPath = value;
                Directory.CreateDirectory(value);
            }
        }

        public static string temporaryCachePath
        {
            get
            {
                string p = Path.Combine(persistentDataPath, "cache");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static void Quit()
        {
            isQuitting = true;
        }

        public static void OpenURL(string url)
        {
            // This only logs the link, where Unity opens it.
            Debug.Log("OpenURL: " + url);
        }

        public static void RegisterLogCallback(LogCallback handler)
        {
            ms_LegacyCallback = handler;
        }

        public static void RegisterLogCallbackThreaded(LogCallback handler)
        {
            ms_LegacyCallback = handler;
        }

        public static void LoadLevel(string name)
        {
            EngineLoop.UnloadScene();
            loadedLevelName = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            // The operation returned is already done, with progress 1. In Unity, loading finishes
            // over later frames.
            LoadLevel(name);
            return new AsyncOperation();
        }

        internal static void ResetCallbacks()
        {
            ms_LegacyCallback = null;
            logMessageReceived = null;
            isQuitting = false;
        }

        static bool ms_Reporting;

        internal static void Report(string condition, string stackTrace, LogType type)
        {
            TextWriter w = type == LogType.Log ? Console.Out : Console.Error;
            w.WriteLine((type == LogType.Log ? string.Empty : type + ": ") + condition);
            if (ms_Reporting)
            {
                return;
            }
            ms_Reporting = true;
            try
            {
                if (ms_LegacyCallback != null)
                {
                    ms_LegacyCallback(condition, stackTrace, type);
                }
                if (logMessageReceived != null)
                {
                    logMessageReceived(condition, stackTrace, type);
                }
            }
            finally
            {
                ms_Reporting = false;
            }
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

    public static class Screen
    {
        public const int DefaultWidth = 1280;
        public const int DefaultHeight = 720;

        public static int width = DefaultWidth;
        public static int height = DefaultHeight;
        public static float dpi = 160f;
        public static int sleepTimeout;
        public static bool fullScreen = true;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;

        public static Resolution currentResolution
        {
            // The refresh rate is fixed at 60 here, where Unity reports the display's own.
            get { return new Resolution { width = width, height = height, refreshRate = 60 }; }
        }

        internal static void Reset()
        {
            width = DefaultWidth;
            height = DefaultHeight;
        }

        public static void SetResolution(int w, int h, bool full)
        {
            // The new size takes effect at once here. Unity applies it when the current frame is
            // finished.
            width = w;
            height = h;
            fullScreen = full;
        }
    }

    // Kept in memory for the run, as the issue asks of the stand-in.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> ms_Values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { ms_Values[key] = value; }
        public static void SetFloat(string key, float value) { ms_Values[key] = value; }
        public static void SetString(string key, string value) { ms_Values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return ms_Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v; return ms_Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { object v; return ms_Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { return ms_Values.ContainsKey(key); }
        public static void DeleteKey(string key) { ms_Values.Remove(key); }
        public static void DeleteAll() { ms_Values.Clear(); }
        /// <summary>
        /// Save does nothing here, so no value outlives the process. Unity writes the values to
        /// disk.
        /// </summary>
        public static void Save() { }
    }
}
