using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The program's start: one GameDirector lives for the whole run. It holds the current game state and
/// drives it, and it is the coroutine runner that the states, policies and handlers start their
/// coroutines on.
/// </summary>
public class GameDirector : MonoBehaviour
{
    public struct ErrorLog
    {
        public int iType;
        public string strMsg;
        public string strStack;
    }

    private static GameDirector ms_Instance;

    public static GameDirector Instance()
    {
        return ms_Instance;
    }

    public bool m_bInRestart = false;

    private GameStateBase m_CurGameState;

    private List<ErrorLog> m_listErrorLog = new List<ErrorLog>();

    public bool JoystickSimCursor { get; set; }

    public GameStateBase CurGameState
    {
        get { return m_CurGameState; }
    }

    /// <summary>
    /// The error and exception logs posted in this run: 1 for logged errors, 0 for exceptions.
    /// </summary>
    public List<ErrorLog> ErrorLogs
    {
        get { return m_listErrorLog; }
    }

    void Awake()
    {
        ms_Instance = this;
        DontDestroyOnLoad(gameObject);
        Logger.ms_bEnabled = Debug.isDebugBuild;
        gameObject.AddComponent<CatchException>();
        Logger.Log("GameDirector started", typeof(GameDirector));
    }

    void Update()
    {
        if (m_CurGameState != null)
        {
            m_CurGameState.Update();
        }
    }

    void OnDestroy()
    {
        if (m_CurGameState != null)
        {
            m_CurGameState.OnExit();
            m_CurGameState = null;
        }
        if (ms_Instance == this)
        {
            ms_Instance = null;
        }
    }

    public void ChangeGameState(EGameState eState, object param)
    {
        GameStateBase newState = _CreateGameState(eState);
        if (newState == null)
        {
            Logger.LogError("GameDirector: no game state " + eState);
            return;
        }
        Logger.Log("ChangeGameState " + (m_CurGameState == null ? "None" : m_CurGameState.GetGameState().ToString()) + " -> " + eState, typeof(GameDirector));
        if (m_CurGameState != null)
        {
            m_CurGameState.OnExit();
        }
        m_CurGameState = newState;
        m_CurGameState.OnEnter(param);
    }

    private GameStateBase _CreateGameState(EGameState eState)
    {
        switch (eState)
        {
            case EGameState.Loading:
                return new GameStateLoading();
        }
        return null;
    }

    /// <summary>
    /// Called at the end of every town entry: the parts that keep the server's day data ask for it again.
    /// </summary>
    public void GameInfoUpdate()
    {
        GlobalEvent.Instance().GameInfoUpdate();
    }

    public void PostErrorLog(int iType, string strMsg, string strStack, bool bPrint = true)
    {
        ErrorLog log = new ErrorLog();
        log.iType = iType;
        log.strMsg = strMsg;
        log.strStack = strStack;
        m_listErrorLog.Add(log);
        if (bPrint)
        {
            System.Console.Error.WriteLine("[ErrorLog " + iType + "] " + strMsg);
        }
    }

    /// <summary>
    /// Leaves the current state and starts the game over, as after a duplicate login.
    /// </summary>
    public void Restart()
    {
        m_bInRestart = true;
        if (m_CurGameState != null)
        {
            m_CurGameState.OnExit();
            m_CurGameState = null;
        }
        m_bInRestart = false;
    }
}
