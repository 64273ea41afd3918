/// <summary>
/// Static task helpers. GetAvaiableTask works out the next task ID from TaskInfo and the task
/// configs, the two mark methods flag the matching spawned NPC as the accept or submit point, and
/// PathFindingToNPC sends the local player walking to an NPC.
/// </summary>
public static class TaskHelper
{
    #region Functions
    public static uint GetAvaiableTask()
    {
        // 0 means no new task; it is returned while a task is current, when no first task exists,
        // or when the previous task has no config.
        if (TaskInfo.Instance().CurrentTaskCfg != null)
        {
            return 0;
        }

        // PreTask 0 means no task has been done yet, so the chain starts at the first configured
        // task; otherwise it continues at the previous task's PostTaskID.
        if (TaskInfo.Instance().PreTask == 0)
        {
            TaskConfig firstTask = TaskConfigManager.Instance().GetFirstTask();
            if (firstTask != null)
            {
                return firstTask.ID; 
            }
            return 0;
        }
        TaskConfig f = TaskConfigManager.Instance().GetTaskConfig(TaskInfo.Instance().PreTask);
        if (f == null)
        {
            Logger.LogWarning("Failed to find Avaiable Task.");
            return 0;
        }
        else
        {
            return f.PostTaskID;
        }
    }

    public static void ShowTaskAvaiableMarkOnNPC(uint uiTaskID)
    {        
        if (uiTaskID == 0)
        {
            return;
        }

        TaskConfig cfg = TaskConfigManager.Instance().GetTaskConfig(uiTaskID);
        if (cfg == null)
        {
            Logger.LogWarning("Failed to find task:" + uiTaskID);
            return;
        }

        // The accept mark is shown only once the player's level reaches NeedRoleLevel, and only on
        // the first NPC whose config ID matches.
        if (MyPlayerInfo.Instance().Level >= cfg.NeedRoleLevel)
        {
            foreach (Npc n in TManager<NpcSpawner, Npc>.Instance().Dict.Values)
            {
                if (n != null)
                {
                    if(n.NpcCfg.ID == cfg.AcceptNpcID)
                    {
                        n.SetTaskAcceptable(uiTaskID);
                        break;
                    }
                }       
            }
        } 
    }

    public static void ShowTaskSubmitableMarkOnNPC(uint uiTaskID)
    {
        TaskConfig cfg = TaskConfigManager.Instance().GetTaskConfig(uiTaskID);
        if (cfg == null)
        {
            Logger.LogWarning("Failed to find task:" + uiTaskID);
            return;
        }
        // Unlike the accept mark, no level check applies here.
        foreach (Npc n in TManager<NpcSpawner, Npc>.Instance().Dict.Values)
        {
            if (n.NpcCfg.ID == cfg.SubmitNpcID)
            {
                n.SetTaskSubmitable(uiTaskID);
                break;
            }
        }
    }

    public static Npc PathFindingToNPC(uint uiNpcCfgID)
    {
        Npc npc = ActorManager.Instance().GetNpcByNpcCfgID(uiNpcCfgID);
        if (npc == null)
        {
            Logger.LogWarning("Failed to find npc in pathfinding: " + uiNpcCfgID);
            return null;
        }

        if (ActorManager.Instance().LocalPlayer == null)
        {
            return null;
        }
        LocalPlayer lp = ActorManager.Instance().LocalPlayer;
        lp.ActorEvent.RequestMoveToTarget(npc.Position, lp.Speed, -1);

        // Input is unpaused after the move request; the NPC is returned even though the walk has
        // only been requested.
        lp.SetInputPaused(false);

        return npc;
    }
    #endregion
}
