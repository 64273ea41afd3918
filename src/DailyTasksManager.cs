using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The daily-task board in the town: its grids (DailyTaskGridSpawn), the hero standing and walking
/// on them, and the camera looking down on the board (god look) or following the hero's walk.
/// </summary>
public class DailyTasksManager
{
    /// <summary>
    /// Seconds the hero takes from one grid to the next.
    /// </summary>
    private const float STEP_TIME = 0.3f;

    private static DailyTasksManager ms_Instance;

    private DailyTaskGridSpawn[] m_Grids = new DailyTaskGridSpawn[0];
    private int m_iStartGrid;
    private int m_iBeginRound;
    private bool m_bWalking;
    private List<DailyTaskGridSpawn> m_listPath = new List<DailyTaskGridSpawn>();
    private Vector3 m_PlayerPosBeforeBoard;
    private Quaternion m_PlayerRotBeforeBoard;
    private GameObject m_FlyingScroll;

    /// <summary>
    /// Set when a walk ended in a new round: the round's chest is offered when it stops.
    /// </summary>
    public bool markGetRoundAwardTip;

    public static DailyTasksManager Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new DailyTasksManager();
        }
        return ms_Instance;
    }

    /// <summary>
    /// Finds the board's grids in the town, in board order, each with its grid config.
    /// </summary>
    public void LoadDailyTaskScene()
    {
        m_Grids = UnityEngine.Object.FindObjectsOfType<DailyTaskGridSpawn>();
        Array.Sort(m_Grids, (a, b) => a.mIndex.CompareTo(b.mIndex));
        foreach (DailyTaskGridSpawn grid in m_Grids)
        {
            grid.gridCfg = DailyTasksConfigManager.Instance().GetGridConfigForDailyTaskConfig(grid.mIndex);
        }
    }

    /// <summary>
    /// Puts the hero on the grid reached, looks down on the board and opens the town's board menu.
    /// </summary>
    public void InitGrid()
    {
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        DailyTaskGridSpawn grid = _GetGrid(DailyTaskInfo.Instance().curGirdID);
        if (player != null && grid != null)
        {
            m_PlayerPosBeforeBoard = player.Position;
            m_PlayerRotBeforeBoard = player.Rotation;
            player.OnTeleport(grid.transform.position);
        }
        EnterToGodLook();
        LookAtNextGrid();
        GameStateCity.Instance().OpenDailyTaskUI();
    }

    public bool CheckCanExit()
    {
        return !m_bWalking;
    }

    public void SetBeginRound(int iRound)
    {
        m_iBeginRound = iRound;
    }

    public void SetStartGridIndex(int iGridID)
    {
        m_iStartGrid = iGridID;
    }

    /// <summary>
    /// Walks the hero iSteps grids on from the start grid, one grid a step, then calls onEnd.
    /// </summary>
    public void MarkWalkingPath(int iSteps, Action onEnd)
    {
        m_listPath.Clear();
        for (int i = 1; i <= iSteps; i++)
        {
            DailyTaskGridSpawn grid = _GetGrid((m_iStartGrid + i) % DailyTaskInfo.GRID_COUNT);
            if (grid != null)
            {
                m_listPath.Add(grid);
            }
        }
        m_bWalking = true;
        GameDirector.Instance().StartCoroutine(_Walk(onEnd));
    }

    IEnumerator _Walk(Action onEnd)
    {
        foreach (DailyTaskGridSpawn grid in m_listPath)
        {
            yield return new WaitForSeconds(STEP_TIME);
            LocalPlayer player = ActorManager.Instance().LocalPlayer;
            if (player == null)
            {
                break;
            }
            player.OnTeleport(grid.transform.position);
        }
        m_bWalking = false;
        if (onEnd != null)
        {
            onEnd();
        }
    }

    /// <summary>
    /// The walk is over: its path is forgotten.
    /// </summary>
    public void ResumeMarkWalkingPath()
    {
        m_listPath.Clear();
    }

    /// <summary>
    /// Raises the walk's end (GamePlayEvent.CustomEvnet) for the grid reached, noting a round begun
    /// since the throw.
    /// </summary>
    public void HandleWalkingAfterRoll(int iGridID, int iEventID)
    {
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        DailyTaskGridSpawn grid = _GetGrid(iGridID);
        if (player != null && grid != null)
        {
            player.OnTeleport(grid.transform.position);
        }
        if (DailyTaskInfo.Instance().round != m_iBeginRound)
        {
            markGetRoundAwardTip = true;
        }
        GamePlayEvent.Instance().CustomEvnet(player, iEventID);
    }

    /// <summary>
    /// Turns the hero towards the next grid.
    /// </summary>
    public void LookAtNextGrid()
    {
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        DailyTaskGridSpawn next = _GetGrid((DailyTaskInfo.Instance().curGirdID + 1) % DailyTaskInfo.GRID_COUNT);
        if (player != null && next != null)
        {
            player.transform.LookAt(new Vector3(next.transform.position.x, player.Position.y, next.transform.position.z));
        }
    }

    /// <summary>
    /// A copy of the reached grid's task scroll flies to the task panel (DailyTasksUI); onEnd follows
    /// its flight. A grid without a scroll ends at once.
    /// </summary>
    public void FlyMissionScroll(int iGridID, Action onEnd)
    {
        DailyTaskGridSpawn grid = _GetGrid(iGridID);
        if (grid == null || grid.transform.childCount == 0)
        {
            if (onEnd != null)
            {
                onEnd();
            }
            return;
        }
        m_FlyingScroll = UnityEngine.Object.Instantiate(grid.transform.GetChild(0).gameObject);
        GUIGlobalEvent.Instance().FlyMissionScroll(m_FlyingScroll.transform, delegate
        {
            if (onEnd != null)
            {
                onEnd();
            }
        });
    }

    /// <summary>
    /// Takes the flown scroll away before the next throw.
    /// </summary>
    public void RevertMissionScroll()
    {
        if (m_FlyingScroll != null)
        {
            UnityEngine.Object.Destroy(m_FlyingScroll);
            m_FlyingScroll = null;
        }
    }

    /// <summary>
    /// Opens the chest of the grid reached (its Animation).
    /// </summary>
    public void PlayTreasureBoxOpen()
    {
        DailyTaskGridSpawn grid = _GetGrid(DailyTaskInfo.Instance().curGirdID);
        Animation anim = grid != null ? grid.GetComponentInChildren<Animation>() : null;
        if (anim != null && anim.clip != null)
        {
            anim.Play(anim.clip.name);
        }
    }

    /// <summary>
    /// Shows the round chests as the board's data has them.
    /// </summary>
    public void SetTreasureBoxState()
    {
        E_DailyTask_RewardBoxState[] states = DailyTaskInfo.Instance().roundValuableBoxStates;
        for (int i = 0; i < states.Length; i++)
        {
            GUIGlobalEvent.Instance().SetRewardBoxState(i, states[i]);
        }
    }

    public void EnterToGodLook()
    {
        TargetFollowCamera follow = _GetCamera<TargetFollowCamera>();
        if (follow != null)
        {
            follow.m_active = false;
        }
        GodLookCamera god = _GetCamera<GodLookCamera>();
        if (god != null)
        {
            god.enabled = true;
            god.ToFreeMode(new Vector2(60.0f, 0.0f), 1.0f);
        }
    }

    public void OutFromGodLook()
    {
        GodLookCamera god = _GetCamera<GodLookCamera>();
        if (god != null)
        {
            god.enabled = false;
        }
    }

    public void EnterToFollowLook()
    {
        TargetFollowCamera follow = _GetCamera<TargetFollowCamera>();
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        if (follow != null)
        {
            follow.m_active = true;
            if (player != null)
            {
                follow.SetTarget(player.CamFocus, GamePlayConfig.PlayerCameraOffset, 1.0f);
            }
        }
    }

    /// <summary>
    /// Leaves the board: the camera follows the hero again, who may move, back where it stood
    /// before the board when bTeleport is set.
    /// </summary>
    public void UnRefPlayerAndResume(bool bTeleport)
    {
        OutFromGodLook();
        EnterToFollowLook();
        LocalPlayer player = ActorManager.Instance().LocalPlayer;
        if (player != null)
        {
            if (bTeleport)
            {
                player.OnTeleport(m_PlayerPosBeforeBoard);
                player.transform.rotation = m_PlayerRotBeforeBoard;
            }
            player.SetInputPaused(false);
        }
    }

    DailyTaskGridSpawn _GetGrid(int iGridID)
    {
        foreach (DailyTaskGridSpawn grid in m_Grids)
        {
            if (grid != null && grid.mIndex == iGridID)
            {
                return grid;
            }
        }
        return null;
    }

    static T _GetCamera<T>() where T : Component
    {
        return Camera.main != null ? Camera.main.GetComponent<T>() : null;
    }
}
