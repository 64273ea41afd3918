/*
 * Draws log lines on screen with IMGUI. Any code can call the static Add, even before an instance
 * exists, and the live instance draws the shared messages as stacked boxes each frame and wipes
 * them all every ClearTime seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenLog : MonoBehaviour
{
    struct Log
    {
        /// <summary>
        /// Log
        /// </summary>
        /// <param name="strMsg"> message</param>
        /// <param name="iType"> 0:Log 1:Warning 2:Error </param>
        public Log(string strMsg, int iType)
        {
            strMessage = strMsg;
            this.iType = iType;
        }
        public string strMessage;
        public int iType;
    }
    public GUIStyle logStyle;
    public GUIStyle warningStyle;
    public GUIStyle errorStyle;
    public Rect rect;
    public float IntervalSize = 16;
    public float ClearTime = 1;

    /// <summary>
    /// Static, so messages from Add persist across instances and scene loads until the next clear.
    /// </summary>
    static List<Log> messages = new List<Log>();

    static ScreenLog ms_Instance=null;
    public static ScreenLog Instance()
    {
        return ms_Instance;
    }

    void Start()
    {
        ms_Instance = this;
        GameObject.DontDestroyOnLoad(ms_Instance);
    }

    private float nowTime;
    void Update()
    {
        // The whole list is cleared at once, not by each message's age; with ClearTime 1, a line
        // added 0.9 s into a cycle shows for only about 0.1 s.
        if (nowTime < ClearTime)
        {
            nowTime += Time.deltaTime;
        }
        else
        {
            messages.Clear();
            nowTime = 0;
        }
    }

    void OnGUI()
    {
        Display();
    }

    private void Display()
    {
        for (int i = 0; i < messages.Count; i++)
        {
            // Rows are IntervalSize apart; type values other than 0, 1 and 2 are not drawn but
            // still take up a row.
            if (messages[i].iType == 0)
            {
                GUI.Box(new Rect(0, i * IntervalSize, rect.width, rect.height), messages[i].strMessage, logStyle);
            }
            else if (messages[i].iType == 1)
            {
                GUI.Box(new Rect(0, i * IntervalSize, rect.width, rect.height), messages[i].strMessage, warningStyle);

            }
            else if (messages[i].iType == 2)
            {
                GUI.Box(new Rect(0, i * IntervalSize, rect.width, rect.height), messages[i].strMessage, errorStyle);
            }
        }
    }

    public static void Add(string message, int iType)
    {
        messages.Add(new Log(message, iType));
    }
}
