using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The routine tasks of the day (the set of the level at the server's last refresh): each with its
/// progress, a reward to take once done, and a link to the screen where it is done.
/// </summary>
public class RoutineTasksUI : UILogicBase<RoutineTasksUI>
{
    private RoutineTasksAccessor m_accessor;
    private BranchTaskInfo m_tasksInfo;
    private List<Transform> m_taskRows = new List<Transform>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuRoutineTasks; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<RoutineTasksAccessor>();
        GUIGlobalEvent.Instance().OnGetBranchTaskRst += GetBranchTaskRst;
        GUIGlobalEvent.Instance().OnPickBranchTaskRewardRst += PickBranchTaskRewardRst;
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnGetBranchTaskRst -= GetBranchTaskRst;
        GUIGlobalEvent.Instance().OnPickBranchTaskRewardRst -= PickBranchTaskRewardRst;
        m_tasksInfo = null;
        m_taskRows.Clear();
        base.DestroyMenuProc();
    }

    private void GetBranchTaskRst(BranchTaskInfo tasksInfo)
    {
        m_tasksInfo = tasksInfo;
        RefreshTasks();
    }

    /// <summary>
    /// The task info the city keeps already has the reward marked taken.
    /// </summary>
    private void PickBranchTaskRewardRst(int type)
    {
        if (m_tasksInfo != null)
        {
            RefreshTasks();
        }
    }

    /// <summary>
    /// Task type N has its progress at performDatas[N-1] and its reward taken when bit N-1 of
    /// pickRewards is set.
    /// </summary>
    private void RefreshTasks()
    {
        foreach (Transform row in m_taskRows)
        {
            m_accessor.m_TaskTable.Remove(row);
        }
        m_taskRows.Clear();
        int level = MyPlayerInfo.Instance().Level;
        foreach (RoutineTasksConfig cfg in RoutineTasksConfigManager.Instance().getTasksConfigdata(m_tasksInfo.lastRefreshLevel))
        {
            int type = cfg.m_TaskType;
            int progress = m_tasksInfo.performDatas[type - 1];
            bool picked = ((m_tasksInfo.pickRewards >> (type - 1)) & 1) == 1;
            Transform row = m_accessor.m_TaskTable.Add(string.Empty, true, false);
            UIVisitor visitor = row.GetComponent<UIVisitor>();
            visitor.labels[0].text = cfg.m_TaskName;
            visitor.labels[1].text = Mathf.Min(progress, cfg.m_ChallengeNum) + "/" + cfg.m_ChallengeNum;
            GUIHelper.ShowActive(visitor.buttons[0].transform, !picked && progress >= cfg.m_ChallengeNum && level >= cfg.m_OpenLevel);
            GUIHelper.ShowActive(visitor.buttons[1].transform, !picked && progress < cfg.m_ChallengeNum && level >= cfg.m_OpenLevel);
            UIEventListener.Get(visitor.buttons[0].gameObject).onClick = go => { GUIGlobalEventHandler.Instance().GetPickTaskReward(type); };
            UIEventListener.Get(visitor.buttons[1].gameObject).onClick = go => { GUIGlobalEventHandler.Instance().QuickLinksTask(type); };
            m_taskRows.Add(row);
        }
    }

    private void CloseBtnOnClick()
    {
        GUIHelper.CheckDailyTaskBeforeOpenMainUI(() => { Hide(true); }, false);
    }
}
