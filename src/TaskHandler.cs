/*
 * Drives the local player's task guide and NPC dialogs. OnEnter hooks global and GUI events and
 * OnExit unhooks them. Update runs each frame: it counts down a 0.2 s cooldown that throttles
 * GuideCallBack, places NPC task marks once after a request, walks the player to a target NPC and
 * opens its task dialog on arrival, and advances timed dialog sections. _BeginDialog sets the
 * dialog fields, HandleOnRequestNextDialog moves through sections, and _EndDialog clears them.
 * _ShowTaskGuideUI builds the mission HUD from the task status, and the HaveTaskDialog flag set by
 * _EndDialog lets the next refresh continue guidance on its own.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TaskHandler : TSingleton<TaskHandler>
{
    /// <summary>
    /// Static, so one value is shared by every instance. _EndDialog sets it after accept and submit
    /// dialogs, and _ShowTaskGuideUI consumes it in the city to call GuideCallBack once.
    /// </summary>
    public static bool HaveTaskDialog = false;
    /// <summary>
    /// Request flag set by NPC init and RefreshTaskUI. Update reads it in City levels, places the
    /// marks, then clears it, so marks are placed once per request.
    /// </summary>
    private bool m_bInitNPCTaskMark;
    /// <summary>
    /// The NPC being walked to. Update clears it on arrival within 3 units, or when the player
    /// steers or input is paused.
    /// </summary>
    private Npc m_PathFindingTarget;

    private DialogConfig m_DialogCfg;
    /// <summary>
    /// -1 means no active section, and _UpdateAutoDialog does nothing while it holds that value.
    /// </summary>
    private int m_iDlgSecIdx = -1;
    /// <summary>
    /// Seconds the current section has been shown, compared against that section's Time to
    /// auto-advance.
    /// </summary>
    private float m_fDialogSectionElapsed;
    private ENpcDlgType m_eDlgType;
    private bool m_bShowTaskGuide;
    private Npc m_DialogNpc;
    /// <summary>
    /// While this is positive, GuideCallBack returns at once. Dialog steps set it to 0.2, so guide
    /// calls in the next 0.2 s are ignored.
    /// </summary>
    private float m_fPathFindingCD;
    /// <summary>
    /// Records whether the NPC button was visible when the dialog began, so _EndDialog can show it
    /// again.
    /// </summary>
    private bool m_bNPCButtonShow;
    public bool IsPathFindingToTeleporter
    {
        get;
        set;
    }
    /// <summary>
    /// Call this in pairs with OnExit. Because these are C# events, a second OnEnter adds each
    /// handler again and it would then run twice per event.
    /// </summary>
    public void OnEnter()
    {   
        GlobalEvent.Instance().OnNpcInited += HandleOnNpcInited;
        GlobalEvent.Instance().OnPathFindingToNpc += HandleOnPathFindingToNpc;
        GUIGlobalEventHandler.Instance().OnRequestNextDialog += HandleOnRequestNextDialog;
        GUIGlobalEventHandler.Instance().OnRequestAwardDialog += TaskHandler_OnRequestAwardDialog;
        GUIGlobalEventHandler.Instance().OnRequestExitDialog += TaskHandler_OnRequestExitDialog;
        GUIGlobalEventHandler.Instance().OnClickDialogSkip += HandleOnClickDialogSkip;
        GUIGlobalEventHandler.Instance().OnOpenBagMenu += HandleOnOpenBagMenu;
        m_bInitNPCTaskMark = false;

        // _ShowTaskGuideUI repeats this level check and also returns early until TaskInfo is
        // initialised.
        if (GameInfo.Instance().LevelType == ELevelType.City || GameInfo.Instance().LevelType == ELevelType.PVE)
        {
            _ShowTaskGuideUI();
        }
    }
	
	/// <summary>
	/// If the player was path-finding, it clears the target and requests a stop at speed 0.
	/// Otherwise it sends a zero-direction move at the player's own speed. A missing local player
	/// makes this do nothing.
	/// </summary>
	public void ResetPathFinding()
	{
		LocalPlayer player = ActorManager.Instance().LocalPlayer;
        if (player == null)
        {
            return;
        }
        
        if (m_PathFindingTarget != null)
        {
            m_PathFindingTarget = null;        
			player.ActorEvent.RequestMove(Vector3.zero, 0);
        }
        else
        {
			player.ActorEvent.RequestMove(Vector3.zero, player.Speed);
        }
	}

    private void HandleOnOpenBagMenu()
    {
        ResetPathFinding();
    }

    private void HandleOnClickDialogSkip()
    {
        _EndDialog();
    }

    /// <summary>
    /// Moves a dialog forward by one section. _EndDialog keeps DialogUI open for accept and submit
    /// dialogs but nulls m_DialogCfg, so the first branch is what closes that leftover window and
    /// reopens the cached menus.
    /// </summary>
    private void HandleOnRequestNextDialog()
    {
        if (m_DialogCfg == null && ComponentSingleton<DialogUI>.Ins.IsShowAndActive())
        {
            ComponentSingleton<DialogUI>.Ins.Hide(true);
            MenuPlatform.Ins.OpenAllCacheMenus();
            return;
        }

        // A submit dialog stays on its last section. It ends through the reward callback or the
        // exit request, not through "next".
        if ((m_eDlgType == ENpcDlgType.SubmitTask) && (m_iDlgSecIdx == m_DialogCfg.DialogSections.Length - 1))
        {
            return;
        }

        // Example: with 3 sections, index 2 becomes 3, which is out of range, so the dialog ends.
        m_iDlgSecIdx++;
        if (m_iDlgSecIdx >= m_DialogCfg.DialogSections.Length)
        {
            _EndDialog();
            return;
        }

        // Example: with 3 sections, index 2 is last because 3 == 2 + 1. A submit dialog then also
        // shows its reward items.
        bool bIsLastSection = (m_DialogCfg.DialogSections.Length == (m_iDlgSecIdx + 1));
        DialogSection ds = m_DialogCfg.DialogSections[m_iDlgSecIdx];
        if (!String.IsNullOrEmpty(ds.Voice))
        {
            BattleHelper.PlayVoice(ds.Voice);
        }
        GUIGlobalEvent.Instance().RefreshDialogInfo(ds, bIsLastSection, 0f, 0, false);

        if ((m_eDlgType == ENpcDlgType.SubmitTask) && (bIsLastSection == true))
        {
            _RefreshTaskRewardItems();
        }

        // Restarts the auto-advance timer for the new section and blocks guide calls for 0.2 s.
        m_fDialogSectionElapsed = 0;
        m_fPathFindingCD = 0.2f;
    }

    /// <summary>
    /// Sends the submit request for the current task. The dialog itself stays open here.
    /// </summary>
    void TaskHandler_OnRequestAwardDialog()
    {
        NetworkProxy.SendSubmitTaskRequest(TaskInfo.Instance().CurrentTask);
        m_fDialogSectionElapsed = 0;
        m_fPathFindingCD = 0.2f;
    }

    void TaskHandler_OnRequestExitDialog()
    {
        _EndDialog();
        m_fDialogSectionElapsed = 0;
        m_fPathFindingCD = 0.2f;
    }

    /// <summary>
    /// Stores whatever NPC TaskHelper returns, and Update then tracks it until arrival or cancel.
    /// </summary>
    private void HandleOnPathFindingToNpc(uint uiNpcCfgID)
    {
        m_PathFindingTarget = TaskHelper.PathFindingToNPC(uiNpcCfgID);
    }

    private void HandleOnNpcInited(Npc npc)
    {
        m_bInitNPCTaskMark = true;
    }

    /// <summary>
    /// Rebuilds the HUD, clears the marks on every NPC, and raises the flag so the next City Update
    /// puts the correct marks back.
    /// </summary>
    public void RefreshTaskUI(bool bTryNextStep = true)
    {
        _ShowTaskGuideUI(bTryNextStep);

        foreach (Npc npc in ActorManager.Instance().Npcs.Values)
        {
            npc.ClearTaskMark();
        }
        m_bInitNPCTaskMark = true;
    }

    /// <summary>
    /// Fills a UIMissionData by task status in the city, or as a plain label elsewhere, then passes
    /// it or null to ShowMissionHUD. If bTryNextStep is set, it may also start guidance at once.
    /// </summary>
    private void _ShowTaskGuideUI(bool bTryNextStep = true)
    {
        if (TaskInfo.Instance().Inited == false)
        {
            return;
        }
        if (GameInfo.Instance().LevelType != ELevelType.City && GameInfo.Instance().LevelType != ELevelType.PVE)
        {
            return;
        }

        // 多人副本不显示再战一局导致的任务重置提示
        if (GameInfo.Instance().LevelType == ELevelType.PVE)
        {
            LevelConfig levelConfig = LevelConfigManager.Instance().GetLevelConfig(GameInfo.Instance().LevelID);
            if (levelConfig != null && levelConfig.RequestPlayerNum > 1)
            {
                return;
            }
        }

        // Starts as the current task. The not-accepted branch replaces it with the available task.
        TaskConfig taskConfig = TaskInfo.Instance().CurrentTaskCfg;

        UIMissionData data = new UIMissionData();

        bool bIsInCity = (GameStateCity.Instance() != null);  // 现在在city地图还是PVE地图?
        if (bIsInCity)
        {
            if (TaskInfo.Instance().Status == EMobileTaskStatus.EMobileTaskNotAccept)
            {
                data.mType = UIMissionData.Type.NPCPIC;
                // A value of 0 means no task is available, and data becomes null.
                UInt32 avaiableTask = TaskHelper.GetAvaiableTask();
                if (avaiableTask != 0)
                {
                    taskConfig = TaskConfigManager.Instance().GetTaskConfig(avaiableTask);
                    data.status = UIMissionData.EMissionStatus.Begin;

                    TaskConfig task2 = TaskConfigManager.Instance().GetTaskConfig(avaiableTask);
                    // The HUD icon comes from the accepting NPC's actor config.
                    NpcConfig npcCfg = NpcConfigManager.Instance().GetNpcConfig((Int32)task2.AcceptNpcID);
                    ActorConfig actorCfg = ActorConfigManager.Instance().GetActorConfig(npcCfg.ActorCfgID);
                    data.npcAtlas = actorCfg.IconAtlas;
                    data.npcSpriteName = actorCfg.Icon;

                    // Below the required level, the status becomes Unfulfiled and the under-level
                    // text is used. Unfulfiled later turns m_bShowTaskGuide off.
                    if (MyPlayerInfo.Instance().Level >= task2.NeedRoleLevel)
                    {
                        data = _ShowTaskProcedure(taskConfig, taskConfig.NewTaskDesc, data);
                    }
                    else
                    {
                        data.status = UIMissionData.EMissionStatus.Unfulfiled;
                        data = _ShowTaskProcedure(taskConfig, taskConfig.NewTaskUnderLevelDesc, data);
                    }
                }
                else
                {
                    data = null;
                }
            }
            else if (TaskInfo.Instance().Status == EMobileTaskStatus.EMobileTaskCondFulfiled)
            {
                // For a fulfilled condition the icon comes from the submit NPC. If formatting left
                // no message, a string-table text is used.
                data = _ShowTaskProcedure(taskConfig, taskConfig.FinishTaskDesc, data);
                if (data != null)
                {
                    data.mType = UIMissionData.Type.NPCPIC;
                    data.status = UIMissionData.EMissionStatus.Complete;
                }

                UInt32 taskID = TaskInfo.Instance().CurrentTask;
                if (taskID != 0)
                {
                    if (data != null)
                    {
                        TaskConfig task2 = TaskConfigManager.Instance().GetTaskConfig(taskID);
                        NpcConfig npcCfg = NpcConfigManager.Instance().GetNpcConfig((Int32)task2.SubmitNpcID);
                        ActorConfig actorCfg = ActorConfigManager.Instance().GetActorConfig(npcCfg.ActorCfgID);
                        data.npcAtlas = actorCfg.IconAtlas;
                        data.npcSpriteName = actorCfg.Icon;

                        if (String.IsNullOrEmpty(data.msg))
                        {
                            data.msg = StringTable.GetString(EStrCategory.OperationFeedback, 1007002);
                        }
                    }
                }
                else
                {
                    data = null;
                }
            }
            else if (TaskInfo.Instance().Status == EMobileTaskStatus.EMobileTaskInProcedure)
            {
                // This fixed icon is set before formatting. _ShowTaskProcedure changes only msg,
                // so the icon survives unless null is returned.
                data.npcAtlas = "ActorAtlasRef";
                data.npcSpriteName = "warrior_Icon";
                data = _ShowTaskProcedure(taskConfig, taskConfig.Desc, data);
                if (data != null)
                {
                    data.mType = UIMissionData.Type.NPCPIC;
                }
            }
        }
        else
        {
            // Outside the city the HUD is a text label, and a missing current task config means
            // null.
            data.mType = UIMissionData.Type.LABEL;
            if (TaskInfo.Instance().CurrentTaskCfg == null)
            {
                data = null;
            }
            else
            {
                data = _ShowTaskProcedure(taskConfig, taskConfig.Desc, data);
            }
        }

        // The guide flag is on for every status except Unfulfiled.
        if (data != null)
        {
            if (data.status != UIMissionData.EMissionStatus.Unfulfiled)
            {
                m_bShowTaskGuide = true;
            }
            else
            {
                m_bShowTaskGuide = false;
            }
            GUIGlobalEvent.Instance().ShowMissionHUD(data, GuideCallBack);
        }
        else
        {
            m_bShowTaskGuide = false;
            GUIGlobalEvent.Instance().ShowMissionHUD(null, GuideCallBack);
        }


        // Auto-continue after an accept or submit dialog. HaveTaskDialog is reset first so this
        // fires once, and the cooldown is zeroed so GuideCallBack is not skipped.
        if (bIsInCity && HaveTaskDialog && bTryNextStep)
        {
            if (TaskInfo.Instance().Status == EMobileTaskStatus.EMobileTaskInProcedure || TaskInfo.Instance().Status == EMobileTaskStatus.EMobileTaskCondFulfiled)
            {
                HaveTaskDialog = false;
                m_fPathFindingCD = 0.0f;
                GuideCallBack();
            }
        }

        ShowTaskArrowHint();
    }

    /// <summary>
    /// The arrow is on in the city outside a guide and off otherwise. MainUI is touched only while
    /// it is shown and active.
    /// </summary>
    public void ShowTaskArrowHint()
    {
        bool bIsInCity = (GameStateCity.Instance() != null);  // 现在在city地图还是PVE地图?
        if (bIsInCity && !TSingleton<GuideHandler>.Instance().InGuide)
        {
            if (ComponentSingleton<MainUI>.Ins.IsShowAndActive())
            {
                ComponentSingleton<MainUI>.Ins.ActiveMissionArrowHint(true);
            }
        }
        else
        {
            if (ComponentSingleton<MainUI>.Ins.IsShowAndActive())
            {
                ComponentSingleton<MainUI>.Ins.ActiveMissionArrowHint(false);
            }
        }
    }

    /// <summary>
    /// Formats the description with arguments chosen by task type and stores the result in
    /// data.msg. It returns null on null input or a missing level, monster or item config. Example:
    /// kill-monster with Progress 3 and TaskCondValue 10 passes {0} level Desc, {1} monster Name,
    /// {2} "3/10", {3} NeedRoleLevel. Other task types leave msg unchanged.
    /// </summary>
    static private UIMissionData _ShowTaskProcedure(TaskConfig taskCfg, string strTaskDesc, UIMissionData data)
    {
        if (taskCfg == null || strTaskDesc == null || data == null)
        {
            return null;
        }

        if (taskCfg.TaskType == ETaskCondType.EMobileTaskCondPassCopyStar)
        {
            LevelConfig lvlCfgFirst = LevelConfigManager.Instance().GetLevelConfig((Int32)taskCfg.TaskCondID);
            if (lvlCfgFirst == null)
            {
                Logger.LogWarning("Failed to find level:" + taskCfg.TaskCondID, null);
                return null;
            }
            data.msg = String.Format(strTaskDesc, lvlCfgFirst.Desc, taskCfg.TaskCondValue, taskCfg.NeedRoleLevel);
        }
        else if (taskCfg.TaskType == ETaskCondType.EMobileTaskCondKillMonster)
        {
            MonsterConfig monsterCfg = MonsterConfigManager.Instance().GetMonsterConfigFromCSV((Int32)taskCfg.TaskCondID);
            if (monsterCfg == null)
            {
                Logger.LogWarning("Failed to find monster:" + taskCfg.TaskCondID, null);
                return null;
            }

            LevelConfig lvlCfgFirst = LevelConfigManager.Instance().GetLevelConfig((Int32)taskCfg.RelevaneLevelID);
            if (lvlCfgFirst == null)
            {
                Logger.LogWarning("Failed to find level:" + taskCfg.RelevaneLevelID, null);
                return null;
            }
            data.msg = String.Format(strTaskDesc, lvlCfgFirst.Desc, monsterCfg.Name, TaskInfo.Instance().Progress + "/" + taskCfg.TaskCondValue, taskCfg.NeedRoleLevel);
        }
        else if (taskCfg.TaskType == ETaskCondType.EMobileTaskCondGatherItem)
        {
            ItemConfig item = ItemConfigManager.Instance().GetItemConfigFromCSV(taskCfg.TaskCondID);
            if (item == null)
            {
                Logger.LogWarning("Failed to find item:" + taskCfg.TaskCondID, null);
                return null;
            }

            LevelConfig lvlCfgFirst = LevelConfigManager.Instance().GetLevelConfig((Int32)taskCfg.RelevaneLevelID);
            if (lvlCfgFirst == null)
            {
                Logger.LogWarning("Failed to find level:" + taskCfg.RelevaneLevelID, null);
                return null;
            }
            data.msg = String.Format(strTaskDesc, lvlCfgFirst.Desc, item.name, TaskInfo.Instance().Progress + "/" + taskCfg.TaskCondValue, taskCfg.NeedRoleLevel);
        }
        else if (taskCfg.TaskType == ETaskCondType.EMobileTaskCondLevel)
        {
            // The level and fighting-number types both pass the task name, target value and
            // required level.
            data.msg = String.Format(strTaskDesc, taskCfg.Name, taskCfg.TaskCondValue, taskCfg.NeedRoleLevel);
        }
        else if (taskCfg.TaskType == ETaskCondType.EMobileTaskPlayerFightingNum)
        {
            data.msg = String.Format(strTaskDesc, taskCfg.Name, taskCfg.TaskCondValue, taskCfg.NeedRoleLevel);
        }
        else if (taskCfg.TaskType == ETaskCondType.EMobileTaskCondPassCopyTimes)
        {
            LevelConfig lvlCfgFirst = LevelConfigManager.Instance().GetLevelConfig((Int32)taskCfg.TaskCondID);
            if (lvlCfgFirst == null)
            {
                Logger.LogWarning("Failed to find level:" + taskCfg.TaskCondID, null);
                return null;
            }
            // TaskCondValue appears twice: once as {1} and again inside the progress text {2}.
            data.msg = String.Format(strTaskDesc, lvlCfgFirst.Desc, taskCfg.TaskCondValue, TaskInfo.Instance().Progress + "/" + taskCfg.TaskCondValue, taskCfg.NeedRoleLevel);
        }
        else if (taskCfg.TaskType == ETaskCondType.EMobileTaskCondChat)
        {
            // Chat tasks name the accepting NPC as {0} and the submitting NPC as {1}.
            NpcConfig npc1 = NpcConfigManager.Instance().GetNpcConfig((Int32)taskCfg.AcceptNpcID);
            NpcConfig npc2 = NpcConfigManager.Instance().GetNpcConfig((Int32)taskCfg.SubmitNpcID);
            data.msg = String.Format(strTaskDesc, npc1.Name, npc2.Name, taskCfg.NeedRoleLevel);
        }

        if (String.IsNullOrEmpty(data.msg))
        {
            return data;
        }

        return data;
    }

    /// <summary>
    /// Starts moving the player toward the next task step, at most once per 0.2 s. Not accepted:
    /// walk to the accept NPC if the level is high enough, else show the level hyperlink.
    /// Fulfilled: walk to the submit NPC. In procedure: fighting-number tasks open a guide, and
    /// other types path-find to a fixed NPC config ID and flag the teleporter route.
    /// </summary>
    public void GuideCallBack()
    {
        if (m_fPathFindingCD > 0)
        {
            return;
        }
        
        m_fPathFindingCD = 0.2f;

        if (TaskInfo.Instance().Status == EMobileTaskStatus.EMobileTaskNotAccept)
        {
            UInt32 avaiableTask = TaskHelper.GetAvaiableTask();
            if (avaiableTask != 0)
            {
                TaskConfig task = TaskConfigManager.Instance().GetTaskConfig(avaiableTask);
                if (task != null)
                {
                    if (MyPlayerInfo.Instance().Level >= task.NeedRoleLevel)
                    {
                        m_PathFindingTarget = TaskHelper.PathFindingToNPC(task.AcceptNpcID);
                    }
                    else
                    {
                        Helper.ShowAssetHyperlink(E_HyperlinkCheckAsset_Type.LevelEnough);
                    }
                }
            }
        }
        else if (TaskInfo.Instance().Status == EMobileTaskStatus.EMobileTaskCondFulfiled)
        {
            m_PathFindingTarget = TaskHelper.PathFindingToNPC(TaskInfo.Instance().CurrentTaskCfg.SubmitNpcID);
        }
        else if (TaskInfo.Instance().Status == EMobileTaskStatus.EMobileTaskInProcedure)
        {
            if (TaskInfo.Instance().CurrentTaskCfg.TaskType == ETaskCondType.EMobileTaskPlayerFightingNum)
            {
                GUIGlobalEventHandler.Instance().PlayGuideOpen();
            }
            else
            {
                // 新手第一个随机特殊任务：去找支线npc，应该往危险传送门封印点寻路
                m_PathFindingTarget = TaskHelper.PathFindingToNPC(10007);
                IsPathFindingToTeleporter = true;
                // If the player already stands in a trigger, this opens the world map from there.
                if (ActorManager.Instance().LocalPlayer && ActorManager.Instance().LocalPlayer.m_bIsInTrigger)
                    ActorManager.Instance().LocalPlayer.OpenWorldMapIfInTrigger();
                // The coroutine runs on GameDirector's runner. _DelayClearGCD waits one frame
                // before zeroing s_gcdEndFrame.
                GameDirector.Instance().StartCoroutine(_DelayClearGCD());
            }
        }
    }

    IEnumerator _DelayClearGCD()
    {
        yield return null;
        GUIHelper.s_gcdEndFrame = 0;    // 清空走路GCD避免突然开启传送
    }

    /// <summary>
    /// Order per frame: cooldown, NPC marks, path-finding arrival and cancel, then dialog
    /// auto-advance.
    /// </summary>
    public void Update()
    {
        if (m_fPathFindingCD > 0)
        {
            m_fPathFindingCD -= Time.deltaTime;
        }

        // The flag is cleared even when the status matches neither branch, so marks are not
        // retried every frame.
        if (m_bInitNPCTaskMark && GameInfo.Instance().LevelType == ELevelType.City)
        {
            if (TaskInfo.Instance().Status == EMobileTaskStatus.EMobileTaskNotAccept)
            {
                UInt32 avaiableTask = TaskHelper.GetAvaiableTask();
                TaskHelper.ShowTaskAvaiableMarkOnNPC(avaiableTask);
            }
            else if (TaskInfo.Instance().Status == EMobileTaskStatus.EMobileTaskCondFulfiled)
            {
                TaskHelper.ShowTaskSubmitableMarkOnNPC(TaskInfo.Instance().CurrentTask);
            }
            m_bInitNPCTaskMark = false;
        }

        if (m_PathFindingTarget != null)
        {
            LocalPlayer player = ActorManager.Instance().LocalPlayer;
            float fDist = ActorHelper.SimpleDistance(player, m_PathFindingTarget);
            // On arrival the player stops and turns at 180 deg/s to face the NPC along the
            // normalised player-to-NPC vector. The accept dialog opens first, then the submit
            // dialog. The target is cleared either way.
            if (fDist <= 3)
            {
                player.ActorEvent.RequestMove(Vector3.zero, 0);
				player.AngularSpeed = 180f;
				player.TargetRotation = Quaternion.LookRotation(Vector3.Normalize(m_PathFindingTarget.Position - player.Position));
				if (m_PathFindingTarget.AcceptableTask != 0)
				{
					TaskConfig task = TaskConfigManager.Instance().GetTaskConfig(m_PathFindingTarget.AcceptableTask);
					_BeginDialog(task.AcceptChatID, ENpcDlgType.AcceptTask);
				}
				else if (m_PathFindingTarget.SubmitableTask != 0)
				{
					TaskConfig task = TaskConfigManager.Instance().GetTaskConfig(m_PathFindingTarget.SubmitableTask);
					_BeginDialog(task.SubmitChatID, ENpcDlgType.SubmitTask);
				}
                m_PathFindingTarget = null;
            }

            // Any steering input or paused input cancels the path-finding. This runs after the
            // arrival check, so the target may already be null here.
            if (player)
            {
                if (player.InputDirection != Vector3.zero || player.IsInputPaused())
                {
                    m_PathFindingTarget = null;
                }
            }
        }

        _UpdateAutoDialog();
    }

    /// <summary>
    /// Auto-advances the open dialog. Example: for a section with Time 2.5, once the summed
    /// deltaTime passes 2.5 s, HandleOnRequestNextDialog moves on and the timer restarts at 0.
    /// </summary>
    private void _UpdateAutoDialog()
    {
        if (m_DialogCfg != null)
        {
            if (m_iDlgSecIdx == -1)
            {
                return;
            }
            if (m_iDlgSecIdx >= m_DialogCfg.DialogSections.Length)
            {
                return;
            }

            DialogSection ds = m_DialogCfg.DialogSections[m_iDlgSecIdx];
            if (ds == null)
            {
                return;
            }

            m_fDialogSectionElapsed += Time.deltaTime;
            if (m_fDialogSectionElapsed > ds.Time)
            {
                HandleOnRequestNextDialog();
                m_fDialogSectionElapsed = 0;
            }
        }
    }

    /// <summary>
    /// Public entry with the same rules as _BeginDialog.
    /// </summary>
    public void BeginDialog(uint uiDialogID, ENpcDlgType eType, float fWaitTime = 0f, int iPerChar = 0, bool bWriterEffect = false)
    {
        _BeginDialog(uiDialogID, eType, fWaitTime, iPerChar, bWriterEffect);
    }

    /// <summary>
    /// Ignores ID 0 or an already visible DialogUI, so dialogs never nest. It logs and stops on an
    /// unknown ID. Otherwise it shows section 0, hides the NPC button while remembering its state,
    /// and closes and caches the open menus.
    /// </summary>
    private void _BeginDialog(uint uiDialogID, ENpcDlgType eType, float fWaitTime = 0f, int iPerChar = 0, bool bWriterEffect = false)
    {
        if (uiDialogID == 0)
        {
            return;
        }

        if (ComponentSingleton<DialogUI>.Ins.IsShowAndActive())
        {
            return;
        }

        m_DialogCfg = DialogConfigManager.Instance().GetDialogConfig(uiDialogID);
        if (m_DialogCfg == null)
        {
            Logger.LogError("Failed to find Dialog ID:" + uiDialogID, null);
            return;
        }
        m_iDlgSecIdx = 0;
        m_eDlgType = eType;

        bool bIsLastSection = (m_DialogCfg.DialogSections.Length == (m_iDlgSecIdx + 1));
        DialogSection ds = m_DialogCfg.DialogSections[m_iDlgSecIdx];
        if (!String.IsNullOrEmpty(ds.Voice))
        {
            BattleHelper.PlayVoice(ds.Voice);
        }

        if (GUIGlobalEvent.Instance().GetDialogBtnIsShow())
        {
            GUIGlobalEvent.Instance().ShowNPCButtonBtn(false);
            m_bNPCButtonShow = true;
        }
        else
        {
            m_bNPCButtonShow = false;
        }
        // Cached menus are reopened by OpenAllCacheMenus in _EndDialog or
        // HandleOnRequestNextDialog.
        MenuPlatform.Ins.CloseAndCacheMenus(true);
        ComponentSingleton<DialogUI>.Ins.Show();

        GUIGlobalEvent.Instance().RefreshDialogInfo(ds, bIsLastSection, fWaitTime, iPerChar, bWriterEffect);

        // For a one-section submit dialog, section 0 is also the last one, so rewards appear at
        // once.
        if ((m_eDlgType == ENpcDlgType.SubmitTask) && (bIsLastSection == true))
        {
            _RefreshTaskRewardItems();
        }
    }

    public void EndDialog()
    {
        _EndDialog();
    }

    /// <summary>
    /// Accept dialogs send the accept request and submit dialogs only set HaveTaskDialog; both
    /// leave DialogUI open for HandleOnRequestNextDialog to close. Normal dialogs hide the UI and
    /// reopen menus. All types then restore the NPC button, report DialogEnd and reset the fields.
    /// </summary>
    private void _EndDialog()
    {

        if (m_eDlgType == ENpcDlgType.AcceptTask)
        {
            // The ID sent is whatever GetAvaiableTask returns at this moment, not an ID stored
            // with the dialog.
            NetworkProxy.SendAcceptTaskRequest(TaskHelper.GetAvaiableTask());
            HaveTaskDialog = true;
        }
        else if (m_eDlgType == ENpcDlgType.SubmitTask)
        {
            HaveTaskDialog = true;
        }
        else
        {
            ComponentSingleton<DialogUI>.Ins.Hide(true);
            MenuPlatform.Ins.OpenAllCacheMenus();
        }

        if (m_bNPCButtonShow)
        {
            GUIGlobalEvent.Instance().ShowNPCButtonBtn(true);
        }
        // This reads m_DialogCfg before it is cleared below, so the reset of the fields has to stay
        // after it; a conversation already ended has none left to end.
        if (m_DialogCfg != null)
        {
            GamePlayEvent.Instance().DialogEnd((int)m_DialogCfg.ID);
        }
        // The function UI opens only for Normal dialogs started through OpenNpcDialog, and only
        // once the guide progress reaches the NPC's FuncCondition.
        if (m_DialogNpc != null && m_eDlgType == ENpcDlgType.Normal && m_DialogNpc.NpcCfg.FunctionUI != GUIMenuConfig.E_UINameType.Unknow)
        {
            if (TSingleton<GuideHandler>.Instance().GuideAchievedID >= m_DialogNpc.NpcCfg.FuncCondition)
                _OpenFunctionUI(m_DialogNpc.NpcCfg.FunctionUI);
        }
        m_DialogCfg = null;
        m_iDlgSecIdx = -1;
        m_DialogNpc = null;
        // Resetting to Normal means a second call takes the Normal branch and hides the UI.
        m_eDlgType = ENpcDlgType.Normal;
        m_fPathFindingCD = 0.2f;
    }
    /// <summary>
    /// Opens the NPC's feature menu once the player's level meets its world parameter. Values not
    /// listed do nothing. Pet first calls CommonUIManager.OnEnter with Num.
    /// </summary>
    private void _OpenFunctionUI(GUIMenuConfig.E_UINameType eUI)
    {
        switch (eUI)
        {
            case GUIMenuConfig.E_UINameType.MenuUnion:
                {
                    if (!checkOpenLev(E_WORLD_PAR.UNION_OPEN))
                        return;
                    Helper.QuickOpenMenu(E_COMMON_UI.UNION);
                }
                break;
            case GUIMenuConfig.E_UINameType.MenuPet:
                {
                    if (!checkOpenLev(E_WORLD_PAR.PET_NO_1))
                        return;
                    CommonUIManager.Instance().OnEnter(E_COMMON_UI.Num);
                    Helper.QuickOpenMenu(E_COMMON_UI.PET);
                }
                break;
            case GUIMenuConfig.E_UINameType.MenuStrengthen:
                {
                    if (!checkOpenLev(E_WORLD_PAR.STREN_OPEN))
                        return;
                    Helper.QuickOpenMenu(E_COMMON_UI.STRENGTH);
                }
                break;
            case GUIMenuConfig.E_UINameType.MenuAstrology:
                {
                    if (!checkOpenLev(E_WORLD_PAR.ASTROLOGY_OPEN))
                        return;
                    Helper.QuickOpenMenu(E_COMMON_UI.ASTROLOGY);
                }
                break;
            case GUIMenuConfig.E_UINameType.MenuQualifying:
                {
                    if (!checkOpenLev(E_WORLD_PAR.CHALLENGE_OPEN))
                        return;
                    GUIGlobalEventHandler.Instance().OpenQualifyingMenu();
                }
                break;
        }
    }

    /// <summary>
    /// Returns true when the player's level is at least parValue. Example: parValue 20 at level 18
    /// shows the operation message with 20 and returns false.
    /// </summary>
    private bool checkOpenLev(E_WORLD_PAR type)
    {
        WorldParConfig config = WorldParConfigManager.Instance().getParConfig(type);
        if (config.parValue > MyPlayerInfo.Instance().Level)
        {
            Helper.showOpMsg(1000005, config.parValue);
            return false;
        }
        return true;
    }
    /// <summary>
    /// GetRewardCallback is handed to the UI, so invoking it ends the dialog.
    /// </summary>
    private void _RefreshTaskRewardItems()
    {
        UIItem[] rewardItems = GetTaskRewards();

        GUIGlobalEvent.Instance().RefreshDialogRewardItems(rewardItems, GetRewardCallback);
    }

    /// <summary>
    /// Always returns exp then gold, plus a job-specific item when its ID is not 0. Example: a
    /// warrior whose PrizeItemForWarrior is 0 gets 2 entries. Job types not listed also leave
    /// itemId at 0.
    /// </summary>
    public UIItem[] GetTaskRewards()
    {
        JobConfig job = JobConfigManager.Instance().GetJobConfigFromCSV(MyPlayerInfo.Instance().JobID);
        UInt32 itemId = 0;
        if (job.JobType == E_JOB_TYPE.WARRIOR)
        {
            itemId = TaskInfo.Instance().CurrentTaskCfg.PrizeItemForWarrior;
        }
        else if (job.JobType == E_JOB_TYPE.ARCHER)
        {
            itemId = TaskInfo.Instance().CurrentTaskCfg.PrizeItemForArcher;
        }
        else if (job.JobType == E_JOB_TYPE.MAGICIAN)
        {
            itemId = TaskInfo.Instance().CurrentTaskCfg.PrizeItemForMage;
        }
        else if (job.JobType == E_JOB_TYPE.CIKE)
        {
            itemId = TaskInfo.Instance().CurrentTaskCfg.PrizeItemForAssassin;
        }

        UIItem[] resultItems = null;
        if (itemId != 0)
        {
            resultItems = new UIItem[3];
        }
        else
        {
            resultItems = new UIItem[2];
        }
        resultItems[0] = new UIItem();
        resultItems[0].Cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(UIItem.EXPID);
        resultItems[0].Count = (int)TaskInfo.Instance().CurrentTaskCfg.PrizeExp;
        resultItems[1] = new UIItem();
        resultItems[1].Cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(UIItem.COINID);
        resultItems[1].Count = (int)TaskInfo.Instance().CurrentTaskCfg.PrizeGold;
        if (itemId != 0)
        {
            resultItems[2] = new UIItem();
            resultItems[2].Cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(itemId);
            resultItems[2].Count = (int)TaskInfo.Instance().CurrentTaskCfg.PrizeItemNum;
            // Only the item entry carries a level; exp and gold keep the UIItem default.
            resultItems[2].Level = (int)TaskInfo.Instance().CurrentTaskCfg.PrizeItemLevel;
        }
        return resultItems;

    }

    void GetRewardCallback()
    {
        _EndDialog();
    }


    /// <summary>
    /// Stores the NPC for _EndDialog's function-UI step. It then picks the accept chat, else the
    /// submit chat, else the NPC's own dialog. eType comes from the caller, not from the branch
    /// taken.
    /// </summary>
    public void OpenNpcDialog(Npc npc, ENpcDlgType eType)
    {
        m_DialogNpc = npc;
        if (npc.AcceptableTask != 0)
        {
            TaskConfig task = TaskConfigManager.Instance().GetTaskConfig(npc.AcceptableTask);
            _BeginDialog(task.AcceptChatID, eType);
        }
        else if (npc.SubmitableTask != 0)
        {
            TaskConfig task = TaskConfigManager.Instance().GetTaskConfig(npc.SubmitableTask);
            _BeginDialog(task.SubmitChatID, eType);
        }
        else
        {
            _BeginDialog(npc.DialogID, eType);
        }

    }

    /// <summary>
    /// Removes exactly the handlers OnEnter added.
    /// </summary>
    public void OnExit()
    {
        GlobalEvent.Instance().OnNpcInited -= HandleOnNpcInited;
        GlobalEvent.Instance().OnPathFindingToNpc -= HandleOnPathFindingToNpc;
        GUIGlobalEventHandler.Instance().OnRequestNextDialog -= HandleOnRequestNextDialog;
        GUIGlobalEventHandler.Instance().OnRequestAwardDialog -= TaskHandler_OnRequestAwardDialog;
        GUIGlobalEventHandler.Instance().OnRequestExitDialog -= TaskHandler_OnRequestExitDialog;
        GUIGlobalEventHandler.Instance().OnClickDialogSkip -= HandleOnClickDialogSkip;
        GUIGlobalEventHandler.Instance().OnOpenBagMenu -= HandleOnOpenBagMenu;
    }
}
