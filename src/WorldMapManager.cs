using System;
using System.Collections.Generic;

/// <summary>
/// The world map's levels: their states as the server lists them (in pages, in the order of the map's
/// entries from entry 1), their sweeps, and the team match opened from the map. The map's own screen is not among the game's sources: entering runs the action
/// waiting for it and asks for the level states.
/// </summary>
public class WorldMapManager
{
    public enum ELevelType
    {
        NormalLevel,
        DevilSquareLevel,
    }

    /// <summary>
    /// A level's difficulty, numbered as EMobileCopyDiffcult.
    /// </summary>
    public enum ELevelNandu
    {
        normal = 0,
    }

    /// <summary>
    /// The states of one page of levels.
    /// </summary>
    const int LEVELS_PER_PAGE = 10;

    static WorldMapManager ms_instance;

    List<PlayerLevelStruct> m_levelStates = new List<PlayerLevelStruct>();

    /// <summary>
    /// Runs once, just before the next screen the map opens (the map or the team match) shows.
    /// </summary>
    public Action OnBeforeShowUIAction;

    /// <summary>
    /// The chapter a daily task sends the map to.
    /// </summary>
    public int dailyTaskBigID;

    /// <summary>
    /// The map was opened by the routine tasks.
    /// </summary>
    public bool isRoutineTaskMark;

    int m_curBigId;

    /// <summary>
    /// The sweeps of the last sweep order: the level's map entry, how many were asked, and the
    /// results come so far.
    /// </summary>
    int m_sweepMapId;
    int m_sweepCount;
    List<GCMobileCopySweepRst> m_sweepResults = new List<GCMobileCopySweepRst>();

    WorldMapManager()
    {
        GlobalEvent.Instance().OnInitLevelInfs += HandleOnInitLevelInfs;
        GlobalEvent.Instance().OnRefreshWipOutData += HandleOnRefreshWipOutData;
        GamePlayEvent.Instance().OnLevelUp += HandleOnLevelUp;
    }

    public static WorldMapManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new WorldMapManager();
        }
        return ms_instance;
    }

    /// <summary>
    /// The chapter the map shows: the world map entry whose copy the team match is for.
    /// </summary>
    public int CurBigid
    {
        get { return m_curBigId; }
        set { m_curBigId = value; }
    }

    public void OnEnter()
    {
        if (dailyTaskBigID != 0)
        {
            m_curBigId = dailyTaskBigID;
            dailyTaskBigID = 0;
        }
        RunBeforeShowUIAction();
        RequestLevelInfosFromServer();
    }

    public void OnExit()
    {
        OnBeforeShowUIAction = null;
        isRoutineTaskMark = false;
    }

    void RunBeforeShowUIAction()
    {
        Action action = OnBeforeShowUIAction;
        OnBeforeShowUIAction = null;
        if (action != null)
        {
            action();
        }
    }

    public void RequestLevelInfosFromServer()
    {
        NetworkProxy.SendMsg(new CGGetPlayerLevelStateReq(), false, false);
    }

    /// <summary>
    /// Page 0 starts the list again.
    /// </summary>
    void HandleOnInitLevelInfs(PlayerLevelStruct[] playerLevelState, uint packNo)
    {
        if (packNo == 0)
        {
            m_levelStates.Clear();
        }
        int start = (int)packNo * LEVELS_PER_PAGE;
        for (int i = 0; i < playerLevelState.Length; i++)
        {
            while (m_levelStates.Count <= start + i)
            {
                m_levelStates.Add(null);
            }
            m_levelStates[start + i] = playerLevelState[i];
        }
    }

    /// <summary>
    /// The server's state of the map entry's level, or null before it is listed.
    /// </summary>
    PlayerLevelStruct GetLevelState(int mapId)
    {
        int index = mapId - 1;
        return index >= 0 && index < m_levelStates.Count ? m_levelStates[index] : null;
    }

    /// <summary>
    /// A level is open once the server lists it unlocked.
    /// </summary>
    public bool CheckLevelIsOpen(int levelID)
    {
        WorldMapConfig[] wmcs = WorldMapConfigManager.Instance().FindWorldMapCfgByLevelID(levelID);
        WorldMapConfig wmc = wmcs.Length > 0 ? wmcs[0] : null;
        PlayerLevelStruct state = wmc != null ? GetLevelState(wmc.ID) : null;
        return state != null && state.levelLock == 0;
    }

    /// <summary>
    /// The map entry with its sweeps done today, or null for an unknown entry.
    /// </summary>
    public LevelMap GetLevelMap(int mapId)
    {
        WorldMapConfig wmc = WorldMapConfigManager.Instance().GetWorldMapConfig(mapId);
        if (wmc == null)
        {
            return null;
        }
        LevelMap map = new LevelMap();
        map.ID = mapId;
        map.wmc = wmc;
        PlayerLevelStruct state = GetLevelState(mapId);
        map.sweepCountToday = state != null ? (int)state.sweepNumToday : 0;
        return map;
    }

    /// <summary>
    /// Sweeps the level count times, one sweep request each; the results are shown together once all
    /// came. The kind of level and the difficulty go with the level's id.
    /// </summary>
    public void HandleWipeOutLevel(int levelID, int count, ELevelType levelType, EMobileCopyDiffcult diffcult)
    {
        WorldMapConfig[] wmcs = WorldMapConfigManager.Instance().FindWorldMapCfgByLevelID(levelID);
        WorldMapConfig wmc = wmcs.Length > 0 ? wmcs[0] : null;
        m_sweepMapId = wmc != null ? wmc.ID : 0;
        m_sweepCount = count;
        m_sweepResults.Clear();
        for (int i = 0; i < count; i++)
        {
            NetworkProxy.SendMsg(new CGMobileCopySweepReq() { levelTypeID = (uint)levelID, stoneUsed = 0 }, true, false);
        }
    }

    /// <summary>
    /// One sweep's result: the level counts one more sweep today.
    /// </summary>
    void HandleOnRefreshWipOutData(GCMobileCopySweepRst packlet)
    {
        PlayerLevelStruct state = GetLevelState(m_sweepMapId);
        if (state != null)
        {
            state.sweepNumToday++;
        }
        m_sweepResults.Add(packlet);
        if (m_sweepResults.Count == m_sweepCount)
        {
            GUIGlobalEvent.Instance().RefreshWipeOutDatas(new List<GCMobileCopySweepRst>(m_sweepResults), GetLevelMap(m_sweepMapId));
        }
    }

    /// <summary>
    /// The player's level-up (a sweep's experience) ends the sweep dialog.
    /// </summary>
    void HandleOnLevelUp(uint uiActorID, uint uiLevel)
    {
        if (uiActorID == MyPlayerInfo.Instance().ID)
        {
            GUIGlobalEvent.Instance().LevelUpCallBack();
        }
    }

    /// <summary>
    /// Shows the team match (after the waiting action, then runs onShown), or only asks for its
    /// state, which refreshes the battle dots.
    /// </summary>
    public void OpenCopyTeamMatchMenu(bool show, Action onShown = null)
    {
        if (!show)
        {
            RequestLevelInfosFromServer();
            return;
        }
        RunBeforeShowUIAction();
        ComponentSingleton<TeamMatchUI>.Ins.Show();
        if (onShown != null)
        {
            onShown();
        }
    }
}
