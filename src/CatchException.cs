using UnityEngine;

public class CatchException : MonoBehaviour
{

    void OnEnable()
    {
#if !MEOW_LOG_FILE
        Application.RegisterLogCallback(HandleLogEntry);
#endif
    }

    void HandleLogEntry(string logEntry, string stackTrace, LogType logType)
    {

        Logger.Log("MU Log - " + logEntry);

#if UNITY_EDITOR || UNITY_IOS
        Logger.Log(stackTrace);
#endif

        if (logType == LogType.Exception)
        {
            if (Application.isEditor)
            {
                Debug.Break();
            }
            else if (GameDirector.Instance())
            {
                GameDirector.Instance().PostErrorLog(1, logEntry, stackTrace, false);
            }
        }
    }

    void OnDisable()
    {
#if !MEOW_LOG_FILE
        Application.RegisterLogCallback(null);
#endif
    }
}
