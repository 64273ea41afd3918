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

    /// <summary>
    /// The town is one state for the program's life: it keeps its data between entries (and its
    /// subscriptions, which its exits leave in place).
    /// </summary>
    private GameStateCity m_CityState;

    private List<ErrorLog> m_listErrorLog = new List<ErrorLog>();

    /// <summary>
    /// The game server of the server list that the client connected to; null until then.
    /// </summary>
    private ServerListItemConfig m_GameServer;

    /// <summary>
    /// Set once the server accepted a role: from then on a dropped link is reconnected.
    /// </summary>
    private bool m_bRoleSelected = false;

    private GlobalJoystickHandler m_JoystickHandler;

    /// <summary>
    /// The gamepad's simulated cursor over the menus (a level turns it off).
    /// </summary>
    public bool JoystickSimCursor
    {
        get { return GlobalJoystickHandler.EnableSimCursor; }
        set { m_JoystickHandler.SetJoystickSimCursorEnabled(value); }
    }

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
        // The Android back key: back through the screens opened, or the question to quit.
        gameObject.AddComponent<BackFunctionCrtl>();
        Logger.Log("GameDirector started", typeof(GameDirector));
        // The device's own screen size (the low quality setting halves it) and the gamepad's
        // cursor over the menus, as the first scene had them.
        GameInfo.Instance().ScreenWidth = Screen.width;
        GameInfo.Instance().ScreenHeight = Screen.height;
        m_JoystickHandler = gameObject.AddComponent<GlobalJoystickHandler>();

        // The server's first map switch after login (no town or level yet) starts the loading, and
        // its acknowledgement of a loaded level ends the loading screen. The keepers of the
        // server's quest, crystal land and boss ranking news listen from now on.
        GlobalEvent.Instance().OnSwitchLevel += HandleOnSwitchLevel;
        GlobalEvent.Instance().OnPlayerSceneLoadedAck += HandleOnPlayerSceneLoadedAck;
        TaskInfo.Instance();
        TSingleton<CrystalLandInfo>.Instance();
        TSingleton<GlobalBossFightInfo>.Instance();
        // The keepers of the player's bag, pets, union, VIP, titles and skill points hear the server
        // from the login on.
        BagManager.Instance();
        PetManager.Instance();
        UnionManager.Instance();
        VipManager.Instance();
        RoleTitleManager.Instance();
        SkillManager.Instance();
        // The chat keeps what arrives while its window is closed, and plays the announcements.
        MUChatManager.Instance();
        // The player's settings block comes from the server at login.
        TSingleton<ClientSpaceInfo>.Instance();

        // The money and experience a level the client runs gives are dropped and counted from now on.
        TSingleton<LocalLevelDropManager>.Instance();

        // The game server login: the RSA key is made on a worker thread meanwhile; each connect
        // logs in with the server group's guest account (registering one first if there is none),
        // then selects the role or creates one.
        MComm.CommIns.BeginInitRsa();
        GlobalEvent.Instance().OnInitCommRsa += HandleOnInitCommRsa;
        GlobalEvent.Instance().OnRegisterAccountRst += HandleOnRegisterAccountRst;
        GlobalEvent.Instance().OnRoleListRst += HandleOnRoleListRst;
        GlobalEvent.Instance().OnCreateRoleRst += HandleOnCreateRoleRst;
        GlobalEvent.Instance().OnRoleSelectRst += HandleOnRoleSelectRst;
        GlobalEvent.Instance().OnOnlineRst += HandleOnOnlineRst;

        // The download flow: the resource settings, then the channel, the shutdown notice, the
        // version and the server list from the resource server. The tables ship in Resources.
        CSVHelper.LOCAL_MARK = true;
        gameObject.AddComponent<BackgroundLoadManager>();
        gameObject.AddComponent<AssetBundleDownloader>().loadChannelData(OnRemoteResourcesLoaded);
    }

    /// <summary>
    /// The download flow's end: the servers of the server list become the game's, and the login
    /// notices it fetched are read (the town's notice button shows them).
    /// </summary>
    private void OnRemoteResourcesLoaded(object param)
    {
        GameInfo.Instance().ServerList = AssetBundleDownloader.Instance().serverConfigList;
        NoticeManager.Instance().parseNotice();
    }

    void Update()
    {
        _UpdateNetwork();
        if (m_CurGameState != null)
        {
            m_CurGameState.Update();
        }
    }

    void OnDestroy()
    {
        GlobalEvent.Instance().OnSwitchLevel -= HandleOnSwitchLevel;
        GlobalEvent.Instance().OnPlayerSceneLoadedAck -= HandleOnPlayerSceneLoadedAck;
        GlobalEvent.Instance().OnInitCommRsa -= HandleOnInitCommRsa;
        GlobalEvent.Instance().OnRegisterAccountRst -= HandleOnRegisterAccountRst;
        GlobalEvent.Instance().OnRoleListRst -= HandleOnRoleListRst;
        GlobalEvent.Instance().OnCreateRoleRst -= HandleOnCreateRoleRst;
        GlobalEvent.Instance().OnRoleSelectRst -= HandleOnRoleSelectRst;
        GlobalEvent.Instance().OnOnlineRst -= HandleOnOnlineRst;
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

    /// <summary>
    /// The network's frame: connects to the game server once the server list and the RSA key are
    /// there, then pumps MComm and NetworkProxy. A link that drops after a role was selected is
    /// reconnected.
    /// </summary>
    private void _UpdateNetwork()
    {
        GameInfo info = GameInfo.Instance();
        if (m_GameServer == null && info.ServerList != null && info.ServerList.Length > 0 && MComm.CommIns.IsRSAInited)
        {
            // The server the player chose last time (server_idx), else the list's last one.
            if (info.ServerIndex <= 0)
            {
                info.ServerIndex = PlayerPrefs.GetInt(E_LOCAL_DATA.server_idx.ToString(), info.ServerList[info.ServerList.Length - 1].index);
            }
            m_GameServer = info.getServerWithIndex(info.ServerIndex);
            if (m_GameServer != null)
            {
                // The chosen server's notice board, and its activities with their pictures (the
                // town shows them), are fetched.
                AssetBundleDownloader.Instance().loadActivityFile(info.ServerIndex);
                AssetBundleDownloader.Instance().loadNoticeFile(info.ServerIndex, param => NoticeManager.Instance().parseNotice());
                MComm.CommIns.InitComm(m_GameServer.ip, m_GameServer.port, null);
            }
        }
        MComm.CommIns.NetUpdate();
        NetworkProxy.Update();
        if (m_bRoleSelected && !m_bInRestart && !MComm.CommIns.IsConnected() && !TSingleton<Reconnector>.Instance().IsInConnect())
        {
            TSingleton<Reconnector>.Instance().Reconnect();
        }
    }

    private void HandleOnInitCommRsa(byte[] commInfo, uint srvVersion, uint protoVersion)
    {
        string[] guest = LocalDataAccessor.getGuestAccPassByGroupId(m_GameServer.srvGroupID.ToString());
        if (guest == null)
        {
            NetworkProxy.SendRegisterAccount();
            return;
        }
        _Login(guest[0], guest[1]);
    }

    /// <summary>
    /// The login's answer (0 ok, 1 timeout, 2 failed) carries the server's time zone, which the
    /// server's times count from. A refused login is told to the player and its link closed.
    /// </summary>
    private void HandleOnOnlineRst(int iOnlineRst, int iTimeZone)
    {
        if (iOnlineRst != 0)
        {
            Logger.LogError("GameDirector: login refused: " + iOnlineRst);
            MComm.CommIns.ResetCommStat();
            Helper.showOpMsg((int)(iOnlineRst == 1 ? OperationFeedBackType.LOGIN_TIMEOUT : OperationFeedBackType.LOGIN_FAILED));
            return;
        }
        GameInfo.Instance().UpdateTimeZone(iTimeZone);
    }

    /// <summary>
    /// A new guest account is kept for the server group and logged in with.
    /// </summary>
    private void HandleOnRegisterAccountRst(GCRegisterAccountRst rst)
    {
        if (!rst.registerSucc)
        {
            Logger.LogError("GameDirector: guest account registration failed");
            return;
        }
        LocalDataAccessor.saveGuestAccPassByGroupId(m_GameServer.srvGroupID.ToString(), rst.account, rst.passwd);
        _Login(rst.account, rst.passwd);
    }

    private void _Login(string strAccount, string strPassword)
    {
        MyPlayerInfo.Instance().Account = strAccount;
        MComm.CommIns.StartLoginProcedure(strAccount, strPassword);
    }

    /// <summary>
    /// The role that was playing is selected again (after a reconnect), else the first; an account
    /// with no role creates one, and the server's next role list selects it.
    /// </summary>
    private void HandleOnRoleListRst(int roleNum, BasicRoleInfo_CSharp[] roleList)
    {
        if (roleNum <= 0)
        {
            NetworkProxy.SendCreateRole(RoleNameConfigManager.Instance().GetMaleNameByRandom(), E_JOB_TYPE.WARRIOR);
            return;
        }
        BasicRoleInfo_CSharp role = roleList[0];
        for (int i = 1; i < roleNum && i < roleList.Length; i++)
        {
            if (roleList[i].roleID == MyPlayerInfo.Instance().RoleID)
            {
                role = roleList[i];
            }
        }
        NetworkProxy.SendSelectRole(role.roleID);
    }

    private void HandleOnCreateRoleRst(int createJob, string createRoleName, ulong roleDBID, int createRst)
    {
        if (createRst != 0)
        {
            Logger.LogError("GameDirector: creating role " + createRoleName + " failed: " + createRst);
        }
    }

    private void HandleOnRoleSelectRst(uint selectRst, uint roleID)
    {
        if (selectRst != 0)
        {
            Logger.LogError("GameDirector: selecting role " + roleID + " failed: " + selectRst);
            return;
        }
        m_bRoleSelected = true;
    }

    /// <summary>
    /// The town and the levels load the next level themselves; before either (or while loading) the
    /// director does.
    /// </summary>
    private void HandleOnSwitchLevel(int iLevelID)
    {
        if (m_CurGameState == null || m_CurGameState.GetGameState() == EGameState.Loading)
        {
            ChangeGameState(EGameState.Loading, iLevelID);
        }
    }

    /// <summary>
    /// The server has the loaded level: its loading screen goes.
    /// </summary>
    private void HandleOnPlayerSceneLoadedAck()
    {
        ComponentSingleton<LoadingUI>.Ins.Hide();
    }

    private GameStateBase _CreateGameState(EGameState eState)
    {
        switch (eState)
        {
            case EGameState.Loading:
                return new GameStateLoading();
            case EGameState.City:
                return m_CityState ?? (m_CityState = new GameStateCity());
            case EGameState.Play:
                return new GameStatePlay();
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
    /// Leaves the current state and starts the game over, as after a duplicate login: the link
    /// closes, the held-back requests go, and the next network frame dials the server again and
    /// logs in as at the start (a fresh login, naming no previous player).
    /// </summary>
    public void Restart()
    {
        m_bInRestart = true;
        if (m_CurGameState != null)
        {
            m_CurGameState.OnExit();
            m_CurGameState = null;
        }
        m_bRoleSelected = false;
        m_GameServer = null;
        MyPlayerInfo.Instance().SetID(0);
        MComm.CommIns.ResetCommStat();
        NetworkProxy.Reset();
        m_bInRestart = false;
    }
}
