#region 抬头
//	描述:  控制台输出，只能在客户端类中使用，请不要用在服务器类中
#endregion
#region using

using UnityEngine;
using System;
#endregion 

/// <summary>
/// Static logging front end: Log, LogWarning and LogError write to one sink chosen from
/// ms_eLogMode, and LogError and LogException also upload through GameDirector when an instance
/// exists.
/// </summary>
public class Logger
{
    #region Public Function

    /// <summary>
    /// Gates Log, LogWarning and ForceLog only; LogError and LogException run regardless of it.
    /// </summary>
    public static bool ms_bEnabled;

    /// <summary>
    /// Log
    /// type建议传自身标示
    /// </summary>
    public static void Log(object message, System.Type type = null)
    {
        if (!ms_bEnabled)
        {
            return;
        }

        // Flags are tested in the order Console, File, Screen, and only the first one that is set
        // receives the message; with the default Console | Screen, that is the console.
        if ((ms_eLogMode & ELogMode.Console) > 0)
        {
            // Only the console path prepends the current time, so type Foo gives "<time>:Foo:msg".
            _ConsoleLog(DateTime.Now + ":" +
                        ((type != null) ? type.ToString() + ":" : string.Empty) +
                        message);

        }
        else if ((ms_eLogMode & ELogMode.File) > 0)
        {
            _FileLog(((type != null) ? type.ToString() + ":" : string.Empty) + message);
        }
        else if ((ms_eLogMode & ELogMode.Screen) > 0)
        {
            _ScreenLog(((type != null) ? type.ToString() + ":" : string.Empty) + message);
        }
    }
    
    public static void ForceLog(object msg)
    {
        // Goes through Log, so it is still gated by ms_bEnabled, and console output carries the
        // "MU Log - " prefix twice.
        Log("MU Log - " + msg);
    }

    public static void LogWarning(object message, System.Type type = null)
    {
        if (!ms_bEnabled)
        {
            return;
        }
        if ((ms_eLogMode & ELogMode.Console) > 0)
        {
            _ConsoleWarning(((type != null) ? type.ToString() + ":" : string.Empty) + message);
        }
        else if ((ms_eLogMode & ELogMode.File) > 0)
        {
            _FileWarning(((type != null) ? type.ToString() + ":" : string.Empty) + message);
        }
        else if ((ms_eLogMode & ELogMode.Screen) > 0)
        {
            _ScreenWarning(((type != null) ? type.ToString() + ":" : string.Empty) + message);
        }
    }

    public static void LogError(object message, System.Type type = null)
    {
        if ((ms_eLogMode & ELogMode.Console) > 0)
        {
            // Only the Windows editor logs this as an error; every other platform writes it as a
            // warning.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                _ConsoleError(((type != null) ? type.ToString() + ":" : string.Empty) + message);
            }
            else
            {
                _ConsoleWarning(((type != null) ? type.ToString() + ":" : string.Empty) + message);
            }
        }
        else if ((ms_eLogMode & ELogMode.File) > 0)
        {
            _FileError(((type != null) ? type.ToString() + ":" : string.Empty) + message);
        }
        else if ((ms_eLogMode & ELogMode.Screen) > 0)

        {
            _ScreenError(((type != null) ? type.ToString() + ":" : string.Empty) + message);
        }

        // The stack trace is captured here and uploaded with code 1; LogException uses code 0 with
        // the text "Exception".
        string stackStr = StackTraceUtility.ExtractStackTrace();

        //GameDirector存在的时候，上传errorlog
        if (GameDirector.Instance())
        {
            GameDirector.Instance().PostErrorLog(1, message.ToString(), stackStr);
        }
    }

    public static void LogException(System.Exception ex)
    {
        // Goes straight to Unity's exception log and bypasses both ms_bEnabled and ms_eLogMode.
        Debug.LogException(ex);
        //GameDirector存在的时候，上传exceptionlog
        if (GameDirector.Instance())
        {
            GameDirector.Instance().PostErrorLog(0, "Exception", ex.ToString());
        }
    }

    #endregion

    #region Private Function

    static void _ConsoleLog(object message)
    {

        // On platforms outside this list, plain logs are dropped, while warnings and errors are
        // not filtered.
        if (Application.platform == RuntimePlatform.WindowsEditor
            || Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.WindowsPlayer
            || Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Debug.Log("MU Log - " + message);
        }
    }

    static void _ConsoleWarning(object message)
    {
        Debug.LogWarning("MU Warning - " + message);

    }

    static void _ConsoleError(object message)
    {
        Debug.LogError("MU Error - " + message);

    }

    static void _FileLog(object message)
    {

    }

    static void _FileWarning(object message)
    {

    }

    static void _FileError(object message)
    {

    }

    static void _ScreenLog(object message)
    {
        // The second argument is the ScreenLog type: 0 for log, 1 for warning, 2 for error.
        ScreenLog.Add(message.ToString(), 0);
    }

    static void _ScreenWarning(object message)
    {
        ScreenLog.Add(message.ToString(), 1);
    }

    static void _ScreenError(object message)
    {
        ScreenLog.Add(message.ToString(), 2);
    }
    #endregion

    #region Member Variable

    private static ELogMode ms_eLogMode = ELogMode.Console | ELogMode.Screen;

    #endregion
}
