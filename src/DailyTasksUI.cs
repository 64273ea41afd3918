/*
 * Drives the daily-task board screen: a dice wheel root, a task root and a random-grid root, a row
 * of six reward chests, reward tooltips and a progress slider. Global events subscribed in
 * InitMenuProc supply the data, and each handler chooses the visible root through SetMenu. SetMenu
 * slides the roots on a chain animation the first time each day and snaps them into place
 * afterward. An input block is raised while animations run and lowered by show callbacks or at
 * coroutine ends. Button handlers forward requests to GUIGlobalEventHandler, guarded by
 * chainPlaying and canCloseTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All fields below are per instance. DestroyMenuProc resets the ones that must start fresh when
/// the screen opens again, such as the visible root, the current type and the tooltip cache.
/// </summary>
public class DailyTasksUI : UILogicBase<DailyTasksUI>
{
    /// <summary>
    /// Which root is on screen. Null means none, and GetTransoformByEnum maps each other value to
    /// its root in the accessor.
    /// </summary>
    enum EMenuType
    {
        Null,
        Task,       // 任务
        Dial,       // 轮盘
        Radom       // 随机任务
    }

    #region Field

    /// <summary>
    /// 界面参与对象
    /// </summary>
    public DailyTaskAccessor m_accessor;
    #region 菜单以及切换
    /// <summary>
    /// 当前轮播菜单
    /// </summary>
    Transform curShowRoot;
    /// <summary>
    /// 当前菜单类型
    /// </summary>
    EMenuType m_type = EMenuType.Null;
    /// <summary>
    /// 菜单切换划入需要时间
    /// </summary>
    float dur = 1.5f;
    /// <summary>
    /// 菜单切换划出需要时间
    /// </summary>
    float hideDur = 0.7f;
    /// <summary>
    /// 轮盘菜单显示的位置
    /// </summary>
    Vector3 DIAL_SHOW_POS = new Vector3(-180f, -254f, 0f);
    /// <summary>
    /// 任务菜单显示的位置
    /// </summary>
    Vector3 MISSION_SHOW_POS = new Vector3(-180, -265f, 0);
    /// <summary>
    /// 随机菜单显示的位置
    /// </summary>
    Vector3 RADOM_SHOW_POS = new Vector3(-180, -265f, 0);
    /// <summary>
    /// 轮盘菜单隐藏时候的位置
    /// </summary>
    Vector3 DIAL_HIDE_POS = new Vector3(-180f, 270f, 0);
    /// <summary>
    /// 任务菜单隐藏时候的位置
    /// </summary>
    Vector3 MISSION_HIDE_POS = new Vector3(-180, 400f, 0);
    /// <summary>
    /// 随机菜单隐藏时候的位置
    /// </summary>
    Vector3 RADOM_HIDE_POS = new Vector3(-180, 400f, 0);
    /// <summary>
    /// 是否领取任务奖励
    /// </summary>
    bool isTaskAward;
    #endregion
    #region Menu_Task

    /// <summary>
    /// Heights applied by SetBtns to the bottom background and its two frames: the TASK_ set when
    /// its flag is true, the GETAWARD_ set when it is false.
    /// </summary>
    const int TASK_BG_HEIGHT = 536;
    const int TASK_FRAME_HEIGHT_1 = 207;
    const int TASK_FRAME_HEIGHT_2 = 205;
    const int GETAWARD_BG_HEIGHT = 432;
    const int GETAWARD_FRAME_HEIGHT_1 = 104;
    const int GETAWARD_FRAME_HEIGHT_2 = 111;
    const float waitCloseTime = 1f;
    #endregion
    #region Menu_Dial

    /// <summary>
    /// 当前宝箱的状态切入缓存数组
    /// </summary>
    E_DailyTask_RewardBoxState[] cacheBoxStateDirtys;
    /// <summary>
    /// 每个宝箱之间间隔
    /// </summary>
    float chestsWidth;
    /// <summary>
    /// 整条链子是否在播放滑动动画
    /// </summary>
    bool chainPlaying = false;
    #region 宝箱
    /// <summary>
    /// 宝箱 ui参与者list
    /// </summary>
    List<UIVisitor> m_chestsVisitors = new List<UIVisitor>();
    #endregion
    #endregion
    #region Menu_Radom
    #region 随机事件
    /// <summary>
    /// 防止重复点击关闭按钮
    /// </summary>
    float canCloseTime;
    /// <summary>
    /// 测试菜单切换
    /// </summary>
    private bool testP = false;
    /// <summary>
    /// 上一个数字 ui
    /// </summary>
    UILabel lastNumLabel;
    /// <summary>
    /// 轮播旋转速度
    /// </summary>
    float rollRate = 0;
    /// <summary>
    /// 轮播的速度
    /// </summary>
    float MaxRollRate = -2400f;
    /// <summary>
    /// 轮播轮盘速度
    /// </summary>
    float MinRollRate = -720f;
    #endregion

    #region 随机Grid
    /// <summary>
    /// 随机任务Grid结果回调
    /// </summary>
    System.Action radomCallback;
    /// <summary>
    /// 缓存的信息数组
    /// </summary>
    string[] radomMsgs;
    #endregion
    #endregion

    #region Menu_Task_Hint
    /// <summary>
    /// Hint宽度
    /// </summary>
    int hintW;
    #endregion

    #region Menu_GetAward
    /// <summary>
    /// Loaded on first use by the OpenAwardBoxAnim property, and stays null if the component cannot
    /// be loaded.
    /// </summary>
    OpenAwardBoxAnim m_openAwardBoxAnim;
    #endregion
    #endregion

    #region Menu_Dial
    /// <summary>
    /// 转盘摇晃时长
    /// </summary>
    float rockDur = 0.3f;
    #endregion
    #region Box ToolTip

    /// <summary>
    /// Chest index whose reward list the tooltip currently holds. -1 means none, so the next
    /// RefreshAwardItems always rebuilds; DestroyMenuProc resets it to -1.
    /// </summary>
    int lastPosition = -1;

    /// <summary>
    /// Fade-out time of the chest reward tip; RefreshAwardItems fades the tip in over twice this,
    /// 0.1 s.
    /// </summary>
    float awardDur = 0.05f;

    /// <summary>
    /// 记录当前宝箱 tip 放置在底部还是中间 true 表示在底部, false 表示在中间
    /// </summary>
    bool isInBottom = true;
    /// <summary>
    /// 底部宝箱提示框位置
    /// </summary>
    Vector3 ValueBoxBottomTipPos = new Vector3(0f, 78f, 0f);
    /// <summary>
    /// 居中宝箱提示框位置
    /// </summary>
    Vector3 ValueBoxCenterTipPos = Vector3.zero;

    #endregion

    #region 奖励tip item list

    /// <summary>
    /// 奖励list
    /// </summary>
    List<UIVisitor> m_awardList = new List<UIVisitor>();
    /// <summary>
    /// 宝箱 tiptemid 奖励 list
    /// </summary>
    List<UIVisitor> m_awardHintList = new List<UIVisitor>();
    /// <summary>
    /// 宝箱tip item 缓存
    /// </summary>
    List<UIVisitor> m_awardItems = new List<UIVisitor>();
    #endregion

    /// <summary>
    /// PlayerPrefs key built from the role ID, so each character keeps its own record of when the
    /// menu animation last played.
    /// </summary>
    private string DAILYTASK_ANIM_TIME_ID
    {
        get {
            return MyPlayerInfo.Instance().RoleID.ToString()+"_dailytasktime";
        }
    }

    /// <summary>
    /// True when the stored time falls on today's day of year. Only DayOfYear is compared, so the
    /// year and time of day are ignored. With no key it is false, and ChangeMenu then plays the
    /// animated switch.
    /// </summary>
    private bool dailytaskAnimIsPlay
    {
        get {
            if (PlayerPrefs.HasKey(DAILYTASK_ANIM_TIME_ID))
            {
                var timeStr = PlayerPrefs.GetString(DAILYTASK_ANIM_TIME_ID);
                var lastT = System.DateTime.Parse(timeStr);
                var nowT = System.DateTime.Now;
                if (lastT.DayOfYear == nowT.DayOfYear)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }            
        }
    }

    /// <summary>
    /// Identifies this screen as MenuDailyTasks in GUIMenuConfig.
    /// </summary>
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuDailyTasks; }
    }

    /// <summary>
    /// The accessor is fetched first because every following step reads it. Then the chests, the
    /// hidden start positions and the random grid data are prepared, and only after that are the
    /// event handlers attached.
    /// </summary>
    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        if (uiCtrlObj != null)
        {
            m_accessor = uiCtrlObj.GetComponent<DailyTaskAccessor>();
        }

        // The exit button ignores clicks until one second after opening (see ExitMenuBtnOnClick).
        canCloseTime = Time.time + 1f;

        // Six chests. InitChestsVisitor also sizes the state cache, so positions passed to
        // SetColliderState must be 0 to 5.
        InitChestsVisitor( 6 );

        //初始化菜单状态
        m_accessor.m_dialRoot.localPosition       = DIAL_HIDE_POS;
        // All three roots start at their hide positions, so the first ChangeMenu only has to bring
        // one root in.
        m_accessor.m_missionRoot.localPosition    = MISSION_HIDE_POS;
        m_accessor.m_radomRoot.localPosition      = RADOM_HIDE_POS;
        // 初始化随机奖励datas
        InitRadomAwardDatas();
        // 驱动关闭随机Grid菜单奖励 最后帧
        GUIHelper.ShowActive(m_accessor.m_random_LastFrame.mTrans, false);

        //订阅事件
        GUIGlobalEvent.Instance().OnSetDailyTaskRewardBoxState       += SetRewardBoxState;
        // DestroyMenuProc removes the same fourteen handlers. Add or remove a handler in both
        // places, or a destroyed screen keeps receiving events.
        GUIGlobalEvent.Instance().OnSetDailyTaskProgress             += SetSliderValue;
        GUIGlobalEvent.Instance().OnSetDailyTaskRemainCount          += SetRollCount;
        GUIGlobalEvent.Instance().OnDiceEnd                          += HandleRollEnd;
        GUIGlobalEvent.Instance().OnRefreshDailyTask_GetReward       += RefreshDailyTask_GetRewardMenu;
        GUIGlobalEvent.Instance().OnActiveDailyTask_BeginBtn         += ActiveBeginBtn;
        GUIGlobalEvent.Instance().OnRefreshExp                       += RefreshExp;
        GUIGlobalEvent.Instance().OnFlyMissionScroll                 += FlyMissionScroll;
        GUIGlobalEvent.Instance().OnSetDailyTaskRadomAward           += SetRadomAward;
        GUIGlobalEvent.Instance().OnRefreshDailytaskGridHint         += RefreshGridHint;
        GUIGlobalEvent.Instance().OnDailyTaskGridHintPressEvent      += GridHintPressEvent;
        GUIGlobalEvent.Instance().OnDailyTaskBoxModlePressEvent      += PressBoxModleEvent;
        GUIGlobalEvent.Instance().OnRefreshDailyTasksStepNum         += RefreshStepNum;
        GUIGlobalEvent.Instance().OnRefreshDailyTasksFixedAward      += RefreshFixedAward;
    }

    /// <summary>
    /// Clears the cached visitors and tooltip state so a reopened screen rebuilds them, then
    /// unsubscribes before handing off to the base class.
    /// </summary>
    protected override void DestroyMenuProc()
    {
        curShowRoot = null;
        m_type      = EMenuType.Null;
        m_chestsVisitors.Clear();
        m_awardList.Clear();
        m_awardHintList.Clear();
        m_awardItems.Clear();
        lastPosition = -1;
        isInBottom = true;

        GUIGlobalEvent.Instance().OnSetDailyTaskRewardBoxState       -= SetRewardBoxState;
        GUIGlobalEvent.Instance().OnSetDailyTaskProgress             -= SetSliderValue;
        GUIGlobalEvent.Instance().OnSetDailyTaskRemainCount          -= SetRollCount;
        GUIGlobalEvent.Instance().OnDiceEnd                          -= HandleRollEnd;
        GUIGlobalEvent.Instance().OnRefreshDailyTask_GetReward       -= RefreshDailyTask_GetRewardMenu;
        GUIGlobalEvent.Instance().OnActiveDailyTask_BeginBtn         -= ActiveBeginBtn;
        GUIGlobalEvent.Instance().OnRefreshExp                       -= RefreshExp;
        GUIGlobalEvent.Instance().OnFlyMissionScroll                 -= FlyMissionScroll;
        GUIGlobalEvent.Instance().OnSetDailyTaskRadomAward           -= SetRadomAward;
        GUIGlobalEvent.Instance().OnRefreshDailytaskGridHint         -= RefreshGridHint;
        GUIGlobalEvent.Instance().OnDailyTaskGridHintPressEvent      -= GridHintPressEvent;
        GUIGlobalEvent.Instance().OnDailyTaskBoxModlePressEvent      -= PressBoxModleEvent;
        GUIGlobalEvent.Instance().OnRefreshDailyTasksStepNum         -= RefreshStepNum;
        GUIGlobalEvent.Instance().OnRefreshDailyTasksFixedAward      -= RefreshFixedAward;

        base.DestroyMenuProc();
    }

    /// <summary>
    /// Shortcut for ChangeMenu with no hide callback; action runs once the target root has been
    /// shown.
    /// </summary>
    private void SetMenu( EMenuType type, System.Action action = null )
    {
        ChangeMenu( type , null, action );
    }

    /// <summary>
    /// 设置按钮状态
    /// </summary>
    /// <param name="show">是否显示领取奖励按钮; 否则显示去做任务按钮</param>
    private void SetBtns( bool show )
    {
        // Example: SetBtns(true) gives heights 536, 207 and 205; SetBtns(false) gives 432, 104 and
        // 111.
        m_accessor.m_bottomBG.height = show ? TASK_BG_HEIGHT : GETAWARD_BG_HEIGHT;
        m_accessor.m_bottomFrameBG_1.height = show ? TASK_FRAME_HEIGHT_1 : GETAWARD_FRAME_HEIGHT_1;
        m_accessor.m_bottomFrameBG_2.height = show ? TASK_FRAME_HEIGHT_2 : GETAWARD_FRAME_HEIGHT_2;
    }

    /// <summary>
    /// 经验显示
    /// </summary>
    /// <param name="curExp"></param>
    /// <param name="maxExp"></param>
    /// <param name="showAddExpEffect"></param>
    private void RefreshExp( int curExp , int maxExp , bool showAddExpEffect )
    {
        m_accessor.m_refreshExpCtrl.RefreshExp( curExp , maxExp , showAddExpEffect );
    }

    /// <summary>
    /// 打开任务菜单时候 任务表现展示动画
    /// </summary>
    private void ShowTaskAnim()
    {
        StartCoroutine( HandleShowTaskAnim() );
    }

    private IEnumerator HandleShowTaskAnim()
    {
        // Fades the title in over 0.15 s, waits 0.2 s, then fades the lower panel in. After a
        // further 0.15 s it lowers the input block, about 0.35 s in all.
        TweenAlpha.Begin( m_accessor.m_missionTitle , 0.15f , 1f );
        yield return new WaitForSeconds( 0.1f );
        yield return new WaitForSeconds( 0.1f );
        TweenAlpha.Begin( m_accessor.m_missionUnderPanel , 0.15f , 1f );
        yield return new WaitForSeconds( 0.15f );
        ActiveBlock( false );
    }

    /// <summary>
    /// Handler for the reward event. Shows the task root and sets reward mode, so
    /// GoToMissionBtnOnClick asks for the task reward instead of starting the task.
    /// </summary>
    private void RefreshDailyTask_GetRewardMenu(DailyTaskStruct task , int gridID)
    {
        // The block is lowered only after the task root has finished showing.
        SetMenu( EMenuType.Task, (() => { ActiveBlock( false ); }));
        isTaskAward = true;
        // 预备出发 去做任务
        m_accessor.m_btnLabel.text = GUIHelper.ParseStringTable( 1019012 , new object[] { } );
        // Passes yesterday's level from DailyTaskInfo, which SetAwardValue feeds into the
        // grid-award calculation.
        RefreshMission( task , task.challengeNum , gridID , DailyTaskInfo.Instance().levelYesterday);

        SetBtns( false );
    }
    /// <summary>
    /// 刷新任务菜单内容
    /// </summary>
    /// <param name="task">任务信息</param>
    /// <param name="completeCount">任务完成次数</param>
    private void RefreshMission( DailyTaskStruct task , int completeCount , int gridID, int orlevel )
    {
        // A task ID with no config is logged and leaves the award row unchanged.
        TaskConfigForDailyTaskConfig cfg = DailyTasksConfigManager.Instance().GetTaskConfigForDailyTaskConfig( (int)task.taskID );
        if ( cfg == null )
        {
            Logger.Log("Can not find this TaskConfig by iD : "+task.taskID);
            return;
        }
        RefreshAwards( cfg , gridID, orlevel );
    }
    
    /// <summary>
    /// Fills the award row in a fixed order: experience, coin, red crystal, seeing, honor, then
    /// item. Each nonzero reward takes one slot, so slot numbers shift with which rewards exist.
    /// Only the first two use the grid-scaled SetAwardValue overload; the rest show the config
    /// count as is.
    /// </summary>
    private void RefreshAwards( TaskConfigForDailyTaskConfig cfg , int gridID , int orLevel)
    {
        int index = 0;
        if ( cfg.getExp != 0 )
        {
            SetAwardValue( GetVisitor(index++ ) , 65530u , cfg.getExp, gridID, orLevel, cfg );
        }

        if ( cfg.getCoin != 0 )
        {
            SetAwardValue( GetVisitor(index++) , 65535u , cfg.getCoin , gridID , orLevel , cfg);
        }

        if ( cfg.getRedCrystal != 0 )
        {
            SetAwardValue( GetVisitor(index++) , 65529u , cfg.getRedCrystal);
        }

        if ( cfg.getSeeing != 0 )
        {
            SetAwardValue( GetVisitor( index++) , 65533u , cfg.getSeeing);
        }

        if ( cfg.getHonor != 0 )
        {
            SetAwardValue( GetVisitor( index++) , 65532u , cfg.getHonor);
        }

        if ( cfg.getItemID != 0 )
        {
            SetAwardValue( GetVisitor( index++) , (uint)cfg.getItemID , cfg.rewardItemNum );
        }

        // 多余的ui移除
        if (index < m_awardList.Count)
        {
            // Each pass removes the entry at index, so the list shrinks and later entries move
            // down. Example: with 2 rewards and 4 slots, the loop runs twice and deletes the old
            // slots 2 and 3.
            for (int i = index,max = m_awardList.Count; i < max; i++)
            {
                if (m_awardList[index] != null)
                {
                    Destroy(m_awardList[index].gameObject);
                    m_awardList.RemoveAt(index);
                }
            }
        }
    }

    private UIVisitor GetVisitor(int index)
    {
        // Slots are looked up by their Index, not by list position, and created on demand through
        // the award grid.
        UIVisitor visitor = m_awardList.Find(x=>x.Index == index);
        if (visitor == null)
        {
            Transform trans = m_accessor.m_awradEX.Add(string.Empty,true,false);
            visitor = trans.GetComponent<UIVisitor>();
            visitor.indexStr = "DTAward_";
            visitor.Index = index;
            m_awardList.Add(visitor);
        }
        return visitor;
    }

    /// <summary>
    /// 底下的奖励信息
    /// </summary>
    /// <param name="visitor"></param>
    /// <param name="itemID"></param>
    /// <param name="count"></param>
    private void SetAwardValue(UIVisitor visitor, uint itemID, int count, int gridID, int orlevel, TaskConfigForDailyTaskConfig cfg)
    {
        Logger.Log( "gridID : "+gridID + " orlevel :"+ orlevel );
        ItemConfig itemCfg = ItemConfigManager.Instance().GetItemConfigFromCSV( itemID );
        // An item ID with no config leaves the slot showing whatever it showed before.
        if ( itemCfg != null )
        {
            GUIHelper.FormatEquipView(visitor.sprites[0], itemCfg, visitor.sprites[1], true);
            // The shown count is not taken straight from the config. GUIHelper.CalcuteGridAward
            // computes it from the base count, the grid ID, the task's minimum level, the given
            // level and the config's level factors.
            int awardCount = GUIHelper.CalcuteGridAward( itemID , count , gridID , cfg.level_min , orlevel , cfg.levelExpPar , cfg.levelCoinPar);
            visitor.labels[0].text = awardCount.ToString();
            visitor.labels[1].text = itemCfg.name;
        }
    }

    /// <summary>
    /// Plain overload that shows count unchanged, for rewards not scaled by grid or level.
    /// </summary>
    private void SetAwardValue(UIVisitor visitor,uint itemID, int count)
    {
        ItemConfig itemCfg = ItemConfigManager.Instance().GetItemConfigFromCSV( itemID );
        if ( itemCfg != null )
        {
            GUIHelper.FormatEquipView(visitor.sprites[0], itemCfg, visitor.sprites[1], true);
            visitor.labels[0].text=count.ToString();
            visitor.labels[1].text=itemCfg.name;
        }
    }

    /// <summary>
    /// 菜单切换
    /// </summary>
    /// <param name="target"></param>
    private void ChangeMenu(EMenuType target, System.Action hideAction, System.Action showAction)
    {
        // Switching to the current type does nothing, so repeated events for the same menu neither
        // restart nor replay the animation.
        if (target != m_type)
        {
            m_type = target;

            // The animated switch plays at most once per day for this role. The first switch
            // stores the current time, and later switches that day snap the roots into place.
            if (dailytaskAnimIsPlay)
            {//动画播放过，转换成不播放动画的形式
                HandleShowRootNoAnim(GetTransoformByEnum(target), hideAction,showAction);
            }
            else
            {
                // The time is written before the coroutine starts, so an interrupted switch still
                // counts as played.
                PlayerPrefs.SetString(DAILYTASK_ANIM_TIME_ID,System.DateTime.Now.ToString());
                StartCoroutine(HandleShowRoot(GetTransoformByEnum(target), hideAction, showAction));
            }            
        }
    }

    /// <summary>
    /// 根据类型获得相应菜单 root节点
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private Transform GetTransoformByEnum(EMenuType type)
    {

        // Null and any other value map to no root, which makes ChangeMenu only hide the current
        // one.
        switch (type)
        {
            case EMenuType.Task:
                return m_accessor.m_missionRoot;
            case EMenuType.Dial:
                return m_accessor.m_dialRoot;
            case EMenuType.Radom:
                return m_accessor.m_radomRoot;
        }
        return null;
    }

    /// <summary>
    /// 切换菜单链条滑动动画
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    private IEnumerator HandleShowRoot(Transform target, System.Action hideAction, System.Action showAction)
    {
        //先显示
        ActiveBlock(true);
        // While chainPlaying is set, the begin-roll and mission buttons ignore clicks. The input
        // block raised above stays up after this coroutine until a show callback or other code
        // lowers it.
        chainPlaying = true;

        //再隐藏
        if (curShowRoot != null)
        {
			// Waits one frame before sliding the current root out. hideAction runs only after the
			// full hideDur, once the root is off screen.
			yield return null;
			GUISFXHelper.PlaySFX (E_SfxType.mianbanshang);
            PlayChainAnim();
            TweenPosition tp = TweenPosition.Begin(curShowRoot.gameObject, hideDur, GetTargetHidePos(curShowRoot));
            tp.animationCurve = m_accessor.m_hideMenuAnimCurve;
            yield return new WaitForSeconds(hideDur);
            if (hideAction != null)
            {
                hideAction();
            }
        }
        // curShowRoot is updated even when target is null, so after switching to Null no root
        // counts as shown.
        curShowRoot = target;
        if (target != null)
        {
			GUISFXHelper.PlaySFX (E_SfxType.mianbanxia);
            PlayChainAnim();
            TweenPosition tp = TweenPosition.Begin(target.gameObject, dur, GetTargetShowPos(target));
            tp.animationCurve = m_accessor.m_showMenuAnimCurve;
            // The dial also rocks. The rock starts 0.9 s into the 1.5 s slide, and because
            // DialRockAnim takes three 0.3 s steps, it carries on 0.3 s after this coroutine ends.
            if (target == m_accessor.m_dialRoot)
            {
                yield return new WaitForSeconds(dur - .6f);
                DialRock();
                yield return new WaitForSeconds(.6f);
            }
            else
            {
                yield return new WaitForSeconds(dur);
            }
        }
        // Total time with a root already shown is 0.7 s out plus 1.5 s in, about 2.2 s plus a
        // frame. Coming from no root it is 1.5 s.
        chainPlaying = false;

        if (showAction != null)
        {
            showAction();
        }

    }

    /// <summary>
    ///  避免下次打开任务菜单时候的动画
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    private void HandleShowRootNoAnim( Transform target , System.Action hideAction , System.Action showAction )
    {

        //再隐藏
        if ( curShowRoot != null )
        {
            // Same order as HandleShowRoot but without tweens, block or sounds. The current root
            // jumps to its hide position and hideAction runs; then the target jumps to its show
            // position and showAction runs, all in the same frame.
            curShowRoot.transform.localPosition = GetTargetHidePos( curShowRoot );
            if ( hideAction != null )
            {
                hideAction();
            }
        }
        curShowRoot = target;
        if ( target != null )
        {
            target.transform.localPosition = GetTargetShowPos(target);
        }

        if ( showAction != null )
        {
            showAction();
        }
    }

    /// <summary>
    /// 豆腐块播放动画
    /// </summary>
    private void PlayChainAnim()
    {
        m_accessor.m_chainWheelAnim_Left.Play();
        m_accessor.m_chainWheelAnim_Right.Play();
    }
    /// <summary>
    /// 得到不同菜单需要展示的位置
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    private Vector3 GetTargetShowPos(Transform target)
    {
        // A root not in the accessor gets Vector3.zero; GetTargetHidePos does the same.
        if (target == m_accessor.m_missionRoot)
        {
            return MISSION_SHOW_POS;
        }
        else if (target == m_accessor.m_dialRoot)
        {
            return DIAL_SHOW_POS;
        }
        else if (target == m_accessor.m_radomRoot)
        {
            return RADOM_SHOW_POS;
        }
        return Vector3.zero;
    }
    /// <summary>
    /// 得到不同菜单的起始位置
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    private Vector3 GetTargetHidePos(Transform target)
    {
        if (target == m_accessor.m_missionRoot)
        {
            return MISSION_HIDE_POS;
        }
        else if (target == m_accessor.m_dialRoot)
        {
            return DIAL_HIDE_POS;
        }
        else if (target == m_accessor.m_radomRoot)
        {
            return RADOM_HIDE_POS;
        }
        return Vector3.zero;
    }
    /// <summary>
    /// 测试菜单切换
    /// </summary>
    [ContextMenu( "TestMenuChange" )]
    private void Test()
    {
        // Editor test from the component's context menu; each use alternates between the dial and
        // the task root.
        if (testP)
        {
            SetMenu(EMenuType.Dial, null);
        }
        else
        {
            SetMenu(EMenuType.Task, null);   
        }
        testP = !testP;
    }
    [ContextMenu( "TestBox" )]
    private void TestBox()
    {
        // Editor test that plays the chest shake on chest 0.
        StartCoroutine( BoxShakingAnim( GetChestsVisitor( 0 ) ) );
    }
    #region 轮盘滚动
    private void HandleRollEnd(int point)
    {
        // Only points 1 to 6 match the six wheel sectors. Any other value is logged and ignored,
        // with no block raised.
        if (point > 6 || point <= 0)
        {
            Logger.LogError("DailyTasksUI -> HandleRollEnd point's value is error :" + point);
            return;
        }

        ActiveBlock(true);
        Logger.Log("point : "+point);
        StartCoroutine(RollingAnim(point));
    }

    /// <summary>
    /// Spins the wheel in phases. First comes a 0.2 s speed-up driven through m_RollRatate, then a
    /// 0.25 s pause, then a 0.2 s slow-down. Next m_RollRatate is switched off and the angle itself
    /// is eased to the sector for point; the result then pops up and the dial root is hidden. The
    /// loops measure real time.
    /// </summary>
    private IEnumerator RollingAnim(int point)
    {
        yield return 0;
        GUISFXHelper.PlaySFX( E_SfxType.zhuanpan );
        if (lastNumLabel != null)
        {
            lastNumLabel.color = Color.grey;
        }
        m_accessor.m_goLabel.color = Color.grey;

        // 主动旋转速度  角速度*时间 =旋转角度
        m_accessor.m_RollRatate.enabled = true;
        m_accessor.m_RollRatate.rate = 0;

        ActiveBeginBtn(false);
        yield return new WaitForSeconds(0.15f);
        rollRate = 0;
        float nextSpeed = MaxRollRate;
        float startTime = Time.realtimeSinceStartup;
        float endTime = startTime + 0.2f;
        // The rate is elapsed time multiplied by MaxRollRate. Example: at 0.1 s the rate is 0.1 ×
        // -2400 = -240.
        while (endTime > Time.realtimeSinceStartup)
        {
            yield return 0;
            float t = Time.realtimeSinceStartup - startTime;
            if (t > 1)
            {
                t = 1;
            }
            if (t < 0)
            {
                t = 0;
            }
            rollRate = t * nextSpeed;
            m_accessor.m_RollRatate.rate = rollRate;
        }
        // 停顿
        yield return new WaitForSeconds(0.25f);

        // 匀减速旋转

        nextSpeed = MinRollRate - MaxRollRate;
        // nextSpeed is now -720 - (-2400) = 1680, so the rate rises from -2400 toward -2400 + 0.2
        // × 1680 = -2064. The same 1680 serves below as the deceleration for the final ease.
        startTime = Time.realtimeSinceStartup;
        endTime = startTime + 0.2f;
        while (endTime > Time.realtimeSinceStartup)
        {
            yield return 0;
            float t = Time.realtimeSinceStartup - startTime;
            if (t > .2f)
            {
                t = .2f;
            }
            if (t < 0)
            {
                t = 0;
            }
            rollRate = MaxRollRate + t * nextSpeed;
            m_accessor.m_RollRatate.rate = rollRate;
        }

        // 关闭自旋
        rollRate = 0;
        m_accessor.m_RollRatate.rate = rollRate;
        m_accessor.m_RollRatate.enabled = false;
        // eulerAngles.z reads back in 0 to 360, while the target, 60 × (point - 1), lies in 0 to
        // 300.
        Vector3 temp = m_accessor.m_RollRoot.eulerAngles;
        float endAngle = GetEndAngle(point);
        float starAn = temp.z;
        // The wheel only turns toward smaller angles, matching the negative spin rates, so a
        // target above the current angle is moved one turn down. Example: z = 100 with point 3
        // gives 120, which becomes -240.
        if (endAngle > starAn)
        {
            endAngle -= 360;
        }
        // Time to cover the remaining angle at deceleration 1680 from rest, t = sqrt(2d/a).
        // Example: from 100 to -240 is 340 degrees, so sqrt(680/1680) ≈ 0.64 s.
        float endT = Mathf.Sqrt(Mathf.Abs(-2 * (endAngle - temp.z) / nextSpeed));
        startTime = Time.realtimeSinceStartup;
        endTime = startTime + endT;
        while (endTime > Time.realtimeSinceStartup)
        {
            yield return 0;
            float t = Time.realtimeSinceStartup - startTime;
            if (t > 1)
            {
                t = 1;
            }
            if (t < 0)
            {
                t = 0;
            }
            // The assignment after the loop sets the exact end angle, whatever fraction the last
            // frame reached.
            float an = Mathf.Lerp(starAn, endAngle, t / endT);
            temp.z = an;
            m_accessor.m_RollRoot.eulerAngles = temp;
        }
        temp.z = endAngle;
        m_accessor.m_RollRoot.eulerAngles = temp;
        // GridVisitors is indexed from 0, so point 1 lights entry 0; the previously lit label was
        // greyed at the start of the spin.
        lastNumLabel = m_accessor.m_GridVisitors[point - 1].labels[0];
        lastNumLabel.color = Color.white;
        m_accessor.m_goLabel.color = Color.white;
        // 展示结果
        GUIHelper.ShowActive(m_accessor.m_point_root, true);
        m_accessor.m_point_root.localScale = Vector3.one;
        m_accessor.m_point_NumLabel.alpha = 1f;
        m_accessor.m_point_GoLabel.alpha = 1f;
        m_accessor.m_point_NumLabel.text = point.ToString();
        // Result popup: grows to 3× over 0.25 s with a flash, and both labels start fading out
        // after 0.05 s.
        TweenScale.Begin(m_accessor.m_point_root.gameObject, 0.25f, new Vector3(3f, 3f, 3f));
        GUIHelper.PlayVFXByName("ui_flash06", m_accessor.m_point_root, new Vector3(200f, 200f, 200f), Vector3.zero, 2f);
        yield return new WaitForSeconds(0.05f);
        TweenAlpha.Begin(m_accessor.m_point_GoLabel.gameObject, 0.1f, 0);
        TweenAlpha.Begin(m_accessor.m_point_NumLabel.gameObject, 0.1f, 0);
        yield return new WaitForSeconds(0.15f);

        // 菜单退出
        SetMenu(EMenuType.Null,null);

        // Called after the dial root has been told to hide. This coroutine does not lower the
        // input block raised in HandleRollEnd.
        GUIGlobalEventHandler.Instance().EndDiceEndCallBack();

    }

    /// <summary>
    /// 通过距离来计算时间
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <returns></returns>
    private float getDur(float from, float to)
    {
        // Time to stop from MinRollRate under uniform deceleration over the given distance, 2 ×
        // distance / speed. Example: 360 degrees at 720 gives 1 s.
        return 2 * Mathf.Abs(from - to) / Mathf.Abs(MinRollRate);
    }
    #endregion
    /// <summary>
    /// 设置剩余轮盘次数
    /// </summary>
    /// <param name="curCount"></param>
    /// <param name="maxCount"></param>
    private void SetRollCount(int curCount, int maxCount)
    {
        //轮盘进来时候需要
        SetMenu(EMenuType.Dial,()=>{ActiveBlock( false );});
        // A roll-count event always shows the dial root and lowers the block once the root is in
        // place. The label, e.g. "2/5", is set at once, before the slide finishes.
        m_accessor.m_remainCountLabel.text = curCount.ToString() + "/" + maxCount.ToString();
    }

    private void DialRock()
    {
        StartCoroutine(DialRockAnim(null));
    }


    private IEnumerator DialRockAnim(System.Action action)
    {
        Vector3 tempAngles = m_accessor.m_RollRoot.localEulerAngles;
        // Rocks the wheel 6 degrees back, then to 4 degrees past its start, then back to the start
        // angle, 0.3 s each. All three use the angle read when the rock begins.
        TweenRotation tr = TweenRotation.Begin(m_accessor.m_RollRoot.gameObject, rockDur, Quaternion.Euler(0f, 0f, tempAngles.z - 6));
        yield return new WaitForSeconds(rockDur);
        tr = TweenRotation.Begin(m_accessor.m_RollRoot.gameObject, rockDur, Quaternion.Euler(0f, 0f, tempAngles.z + 4));
        yield return new WaitForSeconds(rockDur);
        tr = TweenRotation.Begin(m_accessor.m_RollRoot.gameObject, rockDur, Quaternion.Euler(tempAngles));
        yield return new WaitForSeconds(rockDur);

        if (action != null)
        {
            action();
        }
    }


    /// <summary>
    /// 根据最后停在多少结束
    /// </summary>
    /// <returns></returns>
    private float GetEndAngle(int point)
    {
        // Sectors are 60 degrees apart: point 1 is 0, point 4 is 180 and point 6 is 300.
        return 60 * (point - 1);
    }
    /// <summary>
    /// 开始按钮freshAniSetBtn
    /// </summary>
    /// <param name="active"></param>
    private void ActiveBeginBtn( bool active )
    {
        // Every toggle pushes the close guard one second forward, so the exit button ignores
        // clicks just after a roll starts or the button returns.
        canCloseTime = Time.time + 1;
        if ( active )
        {
            // Scale and alpha are restored directly because the hide branch leaves the sprite at
            // 3× and transparent.
            m_accessor.m_beginSprite.enabled = active;
            m_accessor.m_beginSprite.transform.localScale = Vector3.one;
            m_accessor.m_beginSprite.alpha = 1;
        }
        else
        {
            TweenAlpha ta = TweenAlpha.Begin( m_accessor.m_beginSprite.gameObject , 0.25f , 0 );
            // The sprite is disabled only when the 0.25 s fade finishes. The true argument makes
            // this a one-shot delegate, so it does not fire on later uses of the same tween.
            EventDelegate.Add( ta.onFinished , new EventDelegate.Callback( ()=> {
                m_accessor.m_beginSprite.enabled = active;
            } ) ,true );
            TweenScale.Begin( m_accessor.m_beginSprite.gameObject , 0.25f , new Vector3( 3f ,3f ,3f ) );
        }
    }
    /// <summary>
    /// 主界面显示需要, 走马灯上面的ui信息显示
    /// </summary>
    private void SetSliderValue( int curCount, int maxCount, EventDelegate.Callback action)
    {
        Logger.Log( "SetSliderValue curCount : " + curCount + "  maxCount : " + maxCount );
        float value = 0;
        if ( curCount > maxCount )
        {
            value = 1f;
        }
        // The fill is curCount over maxCount, e.g. 3 of 10 gives 0.3.
        value = curCount / (float)maxCount;
        // The running sprite animation starts once, with a prefix picked by job; later calls only
        // move the slider.
        if ( !m_accessor.m_spriteAnim.enabled )
        {
            m_accessor.m_spriteAnim.namePrefix = GetSpriteName();
            m_accessor.m_spriteAnim.enabled = true;
        }
        m_accessor.m_leftSlider.value = value; 

        // The caller's callback runs right after the slider is set, without waiting for any
        // animation.
        if (action != null)
        {
            action();
        }
    }

    private string GetSpriteName()
    {
        E_JOB_TYPE jobType = (E_JOB_TYPE)MyPlayerInfo.Instance().JobType;
        if ( jobType == E_JOB_TYPE.ARCHER )
        {
            return "a_run";
        }
        else if ( jobType == E_JOB_TYPE.MAGICIAN )
        {
            return "m_run";
        }
        else if ( jobType == E_JOB_TYPE.CIKE )
        {
            return "C_run";
        }
        // Any other job, including unknown values, falls back to this prefix.
        return "w_run";
    }
    #region 宝箱奖励
    /// <summary>
    /// Applies a chest's new state: the sprite first, then the collider and events through
    /// SetColliderState. An index with no chest is ignored.
    /// </summary>
    private void SetRewardBoxState(int position ,E_DailyTask_RewardBoxState state)
    {
        UIVisitor visitor = GetChestsVisitor( position );
        if ( visitor == null )
        {
            return;
        }
        UISprite sprite = visitor.sprites[0];
        if (sprite != null)
        {
            sprite.spriteName = GetRewardBoxSpriteName(position, state);
            sprite.MakePixelPerfect();
        }
        SetColliderState(position, state);
    }

    /// <summary>
    /// 初始化宝箱Visitor
    /// </summary>
    /// <param name="count"></param>
    private void InitChestsVisitor( int count )
    {
        // A count of one or less leaves the chest row and the state cache untouched.
        if ( count <= 1 )
        {
            return;
        }

        m_chestsVisitors.Clear();
        cacheBoxStateDirtys = new E_DailyTask_RewardBoxState[count];
        // Integer division gives 850 / 6 = 141, used both as the cell width and as an extra
        // rightward offset of the grid.
        chestsWidth = 850 / count;
        m_accessor.m_chestsEX.repos.cellWidth = chestsWidth;
        m_accessor.m_chestsEX.transform.localPosition += new Vector3( chestsWidth , 0f , 0f );
        for ( int i = 0; i < count; i++ )
        {
            // Every chest starts as Unknow, so the first Close or CanGet for it always counts as a
            // change.
            cacheBoxStateDirtys[i] = E_DailyTask_RewardBoxState.Unknow;//缓存也做初始化
            Transform tran = m_accessor.m_chestsEX.Add( string.Empty , false , false );
            UIVisitor visitor = tran.GetComponent<UIVisitor>();

            visitor.indexStr = "chests_";
            visitor.Index = i;
            visitor.labels[0].text = ( i + 1).ToString();
            m_chestsVisitors.Add( visitor );
        }

        m_accessor.m_awradEX.repositionNow = true;
    }
    #endregion
    /// <summary>
    /// Looks up by the Index given at creation rather than by list position, and returns null for a
    /// missing index.
    /// </summary>
    private UIVisitor GetChestsVisitor( int index )
    {
        return m_chestsVisitors.Find( x=> x.Index == index );    
    }

    /// <summary>
    /// 奖励宝箱对应的展示sprite名字
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    private string GetRewardBoxSpriteName( int position, E_DailyTask_RewardBoxState state )
    {
        string spriteName = string.Empty;
        if ( state == E_DailyTask_RewardBoxState.Close )
        {
            spriteName = "ChestsGold_Close";
        }
        else if ( state == E_DailyTask_RewardBoxState.CanGet )
        {
            spriteName = "ChestsGold_Open";
        }
        else
        {
            spriteName = "ChestsGold_Null";
        }
        return spriteName;
    }

    /// <summary>
    /// 设置ui碰撞
    /// </summary>
    /// <param name="position"></param>
    /// <param name="state"></param>
    private void SetColliderState( int position, E_DailyTask_RewardBoxState state )
    {
        UIVisitor visitor = GetChestsVisitor( position );
        if ( visitor == null )
        {
            return;
        }
        //先将动效sprite 给取消激活,并且状态是初始化状态也将ui设置
        if ( visitor.sprites[1].gameObject.activeSelf )
        {
            GUIHelper.ShowActive( visitor.sprites[1].transform , false );
        }
        UnityEngine.Collider boxCollider = visitor.mTrans.GetComponent<UnityEngine.Collider>();
        if ( boxCollider != null )
        {
            // Each branch acts only when the state differs from the cached one. Repeated events
            // for the same state therefore neither restart the shake nor register events again.
            if ( state == E_DailyTask_RewardBoxState.Close && cacheBoxStateDirtys[position] != state )//关闭状态需要激活碰撞
            {
                boxCollider.enabled = true;
                if ( cacheBoxStateDirtys[position] == E_DailyTask_RewardBoxState.CanGet )//这种状态用于两次都不是激活状态类型
                {
                    // Coming from CanGet, the shake pose is undone and the click handler cleared
                    // before the tooltip press handler is set.
                    visitor.mTrans.localRotation = Quaternion.identity;
                    visitor.sprites[2].enabled = false;
                    GUIHelper.RegistButtonEvent( boxCollider.gameObject , null , false );
                }

                UIEventListener.Get( boxCollider.gameObject ).onPress = AwardBtnPress;
            }
            else if ( state == E_DailyTask_RewardBoxState.CanGet && cacheBoxStateDirtys[position] != state )//被激活状态需要打开碰撞注册事件,并且播放子物体动画
            {
                // Coming from Close, the tooltip press handler is removed first; then a click
                // claims the reward, and the box starts shaking.
                boxCollider.enabled = true;
                if ( cacheBoxStateDirtys[position] == E_DailyTask_RewardBoxState.Close )
                {
                    UIEventListener.Get( boxCollider.gameObject ).onPress = null;
                }
                GUIHelper.RegistButtonEvent( boxCollider.gameObject , OnBoxBtnClick , false );
                StartCoroutine( BoxShakingAnim( visitor ) );
            }
            else if ( cacheBoxStateDirtys[position] != state )//state为unknown,也就是其他状态时候都没有礼包
            {
                if ( cacheBoxStateDirtys[position] == E_DailyTask_RewardBoxState.CanGet )
                {
                    // Leaving CanGet stops the ping-pong rotation started by BoxShakingAnim and
                    // hides sprites[2]. The collider is then switched off, so the chest takes no
                    // input.
                    TweenRotation tr = visitor.mTrans.GetComponent<TweenRotation>();
                    if ( tr != null )
                    {
                        tr.enabled = false;
                    }
                    visitor.mTrans.localRotation = Quaternion.identity;
                    visitor.sprites[2].enabled = false;
                }
                boxCollider.enabled = false;
            }
            // The cache is updated only when the chest has a collider; without one, every call
            // leaves the cache as it was.
            cacheBoxStateDirtys[position] = state;
        }
    }

    /// <summary>
    /// 领取宝箱奖励
    /// </summary>
    /// <param name="go"></param>
    private void OnBoxBtnClick( GameObject go )
    {
        UIVisitor visitor = go.GetComponent<UIVisitor>();
        if ( visitor == null )
        {
            return;
        }
        int index = visitor.Index;
        // An index of -1 is not sent.
        if ( index != -1 )
        {
            GUIGlobalEventHandler.Instance().GetBoxAwardDailyTask( index );
        }
    }
    /// <summary>
    /// 可以领取宝箱抖动的动画
    /// </summary>
    /// <returns></returns>
    private IEnumerator BoxShakingAnim( UIVisitor visitor )
    {
        // sprites[1] is an open-chest copy that bursts out: reset to full size and alpha, then,
        // one frame later, grown to 3× while fading out.
        GUIHelper.ShowActive( visitor.sprites[1].transform , true );
        visitor.sprites[1].transform.localScale = Vector3.one;
        visitor.sprites[1].alpha = 1f;
        visitor.sprites[1].spriteName = GetRewardBoxSpriteName(visitor.Index, E_DailyTask_RewardBoxState.CanGet);
        visitor.sprites[1].MakePixelPerfect();
        yield return new WaitForEndOfFrame();
        GUISFXHelper.PlaySFX( E_SfxType.baoxiangdoudong );
        TweenScale.Begin( visitor.sprites[1].gameObject , 0.3f , new Vector3( 3f , 3f , 3f ) );
        TweenAlpha.Begin( visitor.sprites[1].gameObject , 0.4f , 0f );
        // 播放流星特效
        GUIHelper.PlayVFXByName( "ui_star_break", visitor.mTrans, new Vector3(150f, 150f, 150f), Vector3.zero, 2f);
        // The chest keeps swinging between -5 and 5 degrees in ping-pong until SetColliderState
        // disables this tween when the chest leaves CanGet.
        TweenRotation tr = TweenRotation.Begin(visitor.gameObject, 0.15f, Quaternion.Euler(new Vector3(0f, 0f, 5)));
        tr.from = new Vector3(0, 0, -5);
        tr.style = UITweener.Style.PingPong;
        tr.animationCurve = m_accessor.m_canGetAwardAnim;
        visitor.sprites[2].enabled = true;
    }
    private void AwardBtnPress( GameObject go, bool state )
    {
        UIVisitor visitor = go.GetComponent<UIVisitor>();
        if ( visitor == null )
        {
            return;
        }
        int index = visitor.Index;
        if ( index != -1 )
        {
            // Pressing a closed chest opens its reward tip above the chest row. Releasing fades
            // the tip out over awardDur and shrinks the chest back.
            if (state)
            {
                SetValueBossParent(true);
                int awardItemWidth = 0;
                RefreshAwardItems( index , ref awardItemWidth );
                //宝箱往右偏移一个宽度,再往左偏移settingWidth,tip根据pivot设置默认为中间点则需要再往左偏移 tip width 的一半
                float targetWidth = index == 5 ? GetTransformBox( index ).x + chestsWidth - awardItemWidth + 35f :
                                                GetTransformBox( index ).x + chestsWidth - awardItemWidth * 0.5f;
                // Example with six chests (cell width 141) and three reward items (width 350):
                // chest 2 at x puts the tip at x + 141 - 175, while the last chest, index 5, uses
                // x + 141 - 350 + 35.
                m_accessor.m_RewardTip.transform.localPosition = new Vector3( targetWidth , m_accessor.m_RewardTip.transform.localPosition.y , 0f );
                TweenScale.Begin( visitor.mTrans.gameObject , 0.2f , new Vector3( 1.5f , 1.5f , 1.5f ) );
            }
            else
            {
                TweenAlpha.Begin( m_accessor.m_RewardTip.gameObject , awardDur , 0 );
                TweenScale.Begin( visitor.mTrans.gameObject , 0.2f , Vector3.one );
            }
        }
    }

    /// <summary>
    /// Rebuilds the tip's title and item list only when the chest changes. The width is recomputed
    /// and the tip faded in on every call, and the width is handed back through tempWidth.
    /// </summary>
    private void RefreshAwardItems( int position , ref int tempWidth )
    {
        DailyTasksConfigManager.BoxReward boxReward = DailyTasksConfigManager.Instance().GetBoxReward( position );
        if ( lastPosition != position )
        {
            lastPosition = position;
            // The title takes the 1-based chest number, so position 0 shows as 1.
            m_accessor.m_awardTitle.text = GUIHelper.ParseStringTable( 1019017 , new object[] { position + 1 } );
            // A missing reward for a new chest returns before the width and fade-in, so the caller
            // keeps a width of 0.
            if ( boxReward == null )
            {
                return;
            }

            // 多余方块销毁
            if ( m_awardItems.Count > boxReward.boxRewardITems.Count )
            {
                // Example: with 5 cached items and 3 rewards, items 3 and 4 are destroyed and both
                // are removed from the list.
                int length = boxReward.boxRewardITems.Count;
                int addCount = m_awardItems.Count - length;
                for ( int i = length , max = m_awardItems.Count; i < max; i++ )
                {
                    if ( m_awardItems[i] != null )
                    {
                        GameObject.Destroy( m_awardItems[i].gameObject ); 
                    }
                }
                m_awardItems.RemoveRange( length , addCount );
            }           
            //刷新item tip 内容     
            int start = 0;
            int end = boxReward.boxRewardITems.Count;
            for ( int i = start; i < end; i++ )
            {
                // Items are reused by Index, so only missing slots are instantiated.
                UIVisitor visitor = m_awardItems.Find( x => x.Index == i );
                if ( visitor == null )
                {
                    Transform trans = m_accessor.m_awardItemEX.Add( string.Empty , false , false );
                    visitor = trans.GetComponent<UIVisitor>();
                    visitor.indexStr = "Award_";
                    visitor.Index = i;
                    m_awardItems.Add( visitor );
                }
                visitor.labels[0].text = GUIHelper.GetDailyTask_AwardCount(boxReward, i).ToString();
                visitor.labels[1].text = GUIHelper.GetItemName( boxReward.boxRewardITems[i].cfg );
                GUIHelper.FormatEquipView( visitor.sprites[0] , boxReward.boxRewardITems[i].cfg, visitor.sprites[1], true );
            }

            m_accessor.m_awardItemEX.repositionNow = true;
        }

        // 100 per item plus 50, so 3 items give 350.
        tempWidth = boxReward.boxRewardITems.Count * 100 + 50;
        m_accessor.m_awardBG.width = tempWidth;
        TweenAlpha.Begin( m_accessor.m_RewardTip.gameObject , 2 * awardDur , 1 );
    }

    /// <summary>
    /// Press on a chest model in the scene. The tip moves to the centre root and to the side away
    /// from the press, then shows that chest's rewards.
    /// </summary>
    private void PressBoxModleEvent( Vector2 screenPressPos, int position )
    {
        SetValueBossParent(false);
        SetPressModleTipPos( screenPressPos , m_accessor.m_RewardTip );
        int awardItemWidth = 0;
        RefreshAwardItems( position , ref awardItemWidth );
    }

    /// <summary>
    /// 设置宝箱父级
    /// </summary>
    /// <param name="bottom"></param>
    private void SetValueBossParent( bool bottom )
    {
        // Skips when the tip already has the requested parent, so its position is reset only on an
        // actual move.
        if ( isInBottom == bottom )
        {
            return;
        }
        isInBottom = bottom;
        if (bottom)
        {
            m_accessor.m_RewardTip.parent = m_accessor.m_bottom_tipRoot;
            m_accessor.m_RewardTip.localPosition = ValueBoxBottomTipPos;
        }
        else
        {
            m_accessor.m_RewardTip.parent = m_accessor.transform;
            m_accessor.m_RewardTip.localPosition = ValueBoxCenterTipPos;
        }
    }

    /// <summary>
    /// 得到对应宝箱的坐标
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    private Vector3 GetTransformBox(int position)
    {
        // position must be within the list. Chests were added in Index order, so list position and
        // Index match.
        return m_chestsVisitors[position].mTrans.localPosition;
    }
    #region Buttons

    private void ExitMenuBtnOnClick()
    {
        // Clicks are ignored until canCloseTime, which opening the screen and each begin-button
        // toggle set one second ahead.
        if ( Time.time > canCloseTime )
        {
            GUIGlobalEventHandler.Instance().CloseDailyTasksMenu();
        }        
    }
    /// <summary>
    /// 开始旋转按钮
    /// </summary>
    private void BeginRollBtnOnClick()
    {//播放动画阶段
        // Ignored while a menu slide is running.
        if ( chainPlaying )
        {
            return;
        }
        GUIGlobalEventHandler.Instance().BeginDice();
    }
    /// <summary>
    /// 去做任务按钮
    /// </summary>
    private void GoToMissionBtnOnClick()
    {//播放动画阶段
        if ( chainPlaying )
        {
            return;
        }

        //不需要判断直接单向根据任务状态进行处理
        if ( isTaskAward )
        {
            // isTaskAward is set when the reward event arrives. In that case the button claims the
            // reward with a sound; otherwise it asks to go do the task.
            GUIGlobalEventHandler.Instance().RequestGetTaskGiftByDailyTask();
            GUISFXHelper.PlaySFX( E_SfxType.qianchongta_lingjiang );
        }
        else
        {
            GUIGlobalEventHandler.Instance().RequestGoToDoDailyTask();
        }
    }

    /// <summary>
    /// 立即使命
    /// </summary>
    private void CompleteMissionBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestCompleteTaskRN();
    }
    /// <summary>
    /// 放弃任务
    /// </summary>
    private void AbandonMissionBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().RequestAbandonTask();
    }
    /// <summary>
    /// 点击随机Grid格子上确认按钮回调
    /// </summary>
    private void ConfirmBtnOnClick()
    {
        // Hides the random root, then runs the callback once and clears it, so another click
        // cannot run it again.
        SetMenu(EMenuType.Null,null);
        if (radomCallback != null)
        {
            radomCallback();
            radomCallback = null;
        }
    }

    private void UseAddDiceBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().UseAddDiceItem();
    }

    #endregion
    #region private 飞行特效

    private void FlyMissionScroll( Transform missionScroll , EventDelegate.Callback callback )
    {
        // Before the fly animation, the scroll is moved under this screen's root, reset to zero
        // scale and put on layer 8.
        missionScroll.parent = m_accessor.transform;
        missionScroll.localPosition = Vector3.zero;
        missionScroll.localRotation = Quaternion.Euler( new Vector3( 0 , 0 , 0 ) );
        missionScroll.localScale = Vector3.zero;
        NGUITools.SetLayer( missionScroll.gameObject , 8 );
        StartCoroutine( HandleFlyMissionScroll( missionScroll , callback ) );
    }

    private IEnumerator HandleFlyMissionScroll( Transform missionScroll , EventDelegate.Callback callback )
    {
        MeshRenderer meshRender = missionScroll.GetComponentInChildren<MeshRenderer>();
        yield return new WaitForEndOfFrame();

        int x = -30;
        int y = 180;
        // Names are compared with their (Clone)(Clone) suffixes. These two tilt the other way on
        // x, and the Exp one gets no yaw.
        if ( missionScroll.name == "Experience(Clone)(Clone)" || missionScroll.name =="Mall_Daily(Clone)(Clone)" )
        {
            x = 30;

        }
        if ( missionScroll.name == "Exp(Clone)(Clone)" )
        {

            y = 0;
        }

        // Grows to 70 over 0.2 s, waits 0.65 s, flashes, then stretches to 500 × 500 × 2 over 0.5
        // s. The callback is attached to that last tween and runs once when it finishes.
        TweenRotation.Begin( missionScroll.gameObject , 0.2f , Quaternion.Euler( x , y , 0 ) );
        TweenScale.Begin( missionScroll.gameObject , 0.2f , new Vector3( 70 , 70 , 70 ) );
        yield return new WaitForSeconds( 0.65f );
        GUIHelper.PlayVFXByName( "ui_flash_12" , missionScroll , new Vector3( 2 , 2 , 2 ) , Vector3.zero , 2f );
        yield return new WaitForEndOfFrame();
        var ts = TweenScale.Begin( missionScroll.gameObject , 0.5f , new Vector3( 500 , 500 ,2 ) );
        if ( callback != null )
        {
            EventDelegate.Add( ts.onFinished , callback , true );
        }
    }


    #endregion

    /// <summary>
    /// Entry for a random grid result. The confirm button stays off until the roll stops, the
    /// rolling strip is reset, and the result message is built before the animation coroutine
    /// starts.
    /// </summary>
    public void SetRadomAward( RandGridForDailyTaskConfig rewardCfg, int count , System.Action callback )
    {
        Logger.Log("SetRadomAward : ========== count : "+count+ "   rewardCfg ID"+ rewardCfg.ID);

        GUIHelper.SetButtonActive( false , m_accessor.m_confirmBtn.buttons[0] );
        m_accessor.m_radomRolling.Reset();
        ParseRadomMSG( rewardCfg , count );
        StartCoroutine( PlayRadomAnimtaion( rewardCfg , callback ) );
    }

    /// <summary>
    /// 随机Grid事件动画
    /// </summary>
    /// <returns></returns>
    private IEnumerator PlayRadomAnimtaion(RandGridForDailyTaskConfig rewardCfg,System.Action callback)
    {
        //1.显示 Last Frame
        GUIHelper.ShowActive(m_accessor.m_random_LastFrame.mTrans,true);
        // The last frame's sprites are reset to full size and alpha and the frame hidden again,
        // ready for PlayRandomEndAnim to show and burst them.
        m_accessor.m_random_LastFrame.sprites[0].spriteName = rewardCfg.icon;
        int i = 0;
        int imax = m_accessor.m_random_LastFrame.sprites.Length;
        while (i < imax)
        {
            m_accessor.m_random_LastFrame.sprites[i].transform.localScale = Vector3.one;
            m_accessor.m_random_LastFrame.sprites[i].alpha = 1f;
            i++;
        }

        GUIHelper.ShowActive(m_accessor.m_random_LastFrame.mTrans, false);
        yield return new WaitForEndOfFrame();

        // Stored here and run by ConfirmBtnOnClick.
        radomCallback = callback;

        // 如果没有在随机界面则
        if (m_type != EMenuType.Radom)
        {
            // The wait covers the slide: 1.5 s when nothing is shown, and 3 s when another root
            // must slide out first (0.7 + 1.5 s).
            float waitTime = m_type == EMenuType.Null ? dur : dur * 2;
            SetMenu( EMenuType.Radom , null );
            yield return new WaitForSeconds(waitTime);
        }
        GUISFXHelper.PlaySFX(E_SfxType.laohuji);
        m_accessor.m_radomRolling.StartRolling();

        //后面实际改变
        yield return new WaitForSeconds(0.5f);
        m_accessor.m_radomAwardSprite.spriteName = rewardCfg.icon;
        // Slot 3 of the message table is replaced with this result's text, so UpdateCurIndexEvent
        // shows it whenever the strip reports index 3.
        radomMsgs[3] = radommsg;

        yield return new WaitForSeconds(2f);
        // After about 2.5 s of rolling the strip stops. Its callback lowers the input block,
        // enables confirm and plays the end burst.
        m_accessor.m_radomRolling.StopRolling( ()=> {
            ActiveBlock( false );
            GUIHelper.SetButtonActive( true , m_accessor.m_confirmBtn.buttons[0] );

            PlayRandomEndAnim();
        } , Vector3.zero);
    }
    /// <summary>
    /// 播放抽取结束动画
    /// </summary>
    private void PlayRandomEndAnim()
    {
        //结束动画表现
        m_accessor.m_radomAwardMsg.text = radommsg;

        // Shows the frame prepared in PlayRadomAnimtaion and bursts each sprite to 3× while fading
        // it over 0.3 s.
        GUIHelper.ShowActive( m_accessor.m_random_LastFrame.mTrans , true );
        int max = m_accessor.m_random_LastFrame.sprites.Length;
        int i = 0;
        while ( i < max )
        {
            TweenAlpha.Begin( m_accessor.m_random_LastFrame.sprites[i].gameObject , 0.3f , 0 );
            TweenScale.Begin( m_accessor.m_random_LastFrame.sprites[i].gameObject , 0.3f , new Vector3( 3f , 3f , 3f ) );
            i++;
        }
    }

    /// <summary>
    /// Holds the output of ParseRadomMSG; each call overwrites it.
    /// </summary>
    private string radommsg = string.Empty;
    private void ParseRadomMSG( RandGridForDailyTaskConfig cfg , int count )
    {
        radommsg = cfg.des;
        if ( !string.IsNullOrEmpty(radommsg) )
        {

            if ( cfg.resultType == 1 )
            {//钱
                // Result type 1 gets an explicit sign, so 50 gives "+50" and -30 gives "-30".
                // Other types insert the number as is, and an empty description stays empty.
                string dir = count >= 0 ? "+" : "-";
                string countStr = dir+Mathf.Abs(count);
                radommsg = string.Format( radommsg , countStr );

            }
            else
            {//挖
                radommsg = string.Format( radommsg , count );
            }
        }
    }

    /// <summary>
    /// 初始化datas
    /// </summary>
    private void InitRadomAwardDatas()
    {
        UIVisitor[] visitors = m_accessor.m_radomRolling.transform.GetComponentsInChildren<UIVisitor>();
        if ( visitors == null )
        {
            return;
        }
        RandGridForDailyTaskConfig[] cfgs = DailyTasksConfigManager.Instance().GetRandGridForDailyTaskConfigs();
        if ( cfgs == null )
        {
            return;
        }

        // One message per visitor; UpdateCurIndexEvent reads it by the strip's current index.
        radomMsgs = new string[visitors.Length];
        int cfgLength = cfgs.Length;
        for (int i = 0, max = visitors.Length; i < max;i++ )
        {
            // The last visitor always gets the last config, and the others cycle through the
            // configs. Example: 5 visitors and 3 configs give 0, 1, 2, 0, then 2.
            if (i == max - 1)
            {
                int cfgIndex = cfgLength - 1;
                visitors[i].sprites[0].spriteName = cfgs[cfgIndex].icon;
                visitors[i].sprites[0].MakePixelPerfect();
                ParseRadomMSG( cfgs[cfgIndex] , cfgs[cfgIndex].resultParameter);
                radomMsgs[i] = radommsg;
            }
            else
            {
                visitors[i].sprites[0].spriteName = cfgs[i % cfgLength].icon;
                visitors[i].sprites[0].MakePixelPerfect();
                ParseRadomMSG( cfgs[i % cfgLength] , cfgs[i % cfgLength].resultParameter);
                radomMsgs[i] = radommsg;
            }
            
        }
        // Turns on index callbacks from the strip, so the message label follows the rolling.
        m_accessor.m_radomRolling.enableUpdateEvent = true;
        m_accessor.m_radomRolling.onSendUpdateCurIndex = UpdateCurIndexEvent;
    }

    private void UpdateCurIndexEvent(int curIndex)
    {
        if (radomMsgs != null)
        {
            m_accessor.m_radomAwardMsg.text = radomMsgs[curIndex];
        }
    }

    private void RefreshFixedAward(int coin,int exp)
    {
        m_accessor.m_random_Coin.text = coin.ToString();
        m_accessor.m_random_Exp.text = exp.ToString();
    }

    private void RefreshGridHint( DailyTaskGridSpawn dtgs, Vector2 screenPressPos)
    {
        Logger.Log("screenPressPos : "+screenPressPos);
        string content = string.Empty;
        string title = string.Empty;
        // Three cases. The starting grid and random grids show fixed string-table text in a
        // 216-wide box. Task grids use a 320-wide box with the award row and empty texts. A null
        // grid clears both labels.
        if ( dtgs != null )
        {
            if ( dtgs.isOrigin() )
            {//初始
                title = GUIHelper.ParseStringTable( 1019013 , new object[] { } );
                content = GUIHelper.ParseStringTable( 1019014 , new object[] { } );

                SetHintBGWidth( 216 );
                SetActiveHintAwardRoot( false );
            }
            else if( dtgs.gridCfg.isRandGird  )
            {//随机
                title = GUIHelper.ParseStringTable( 1019015 , new object[] { } );
                content = GUIHelper.ParseStringTable( 1019016 , new object[] { } );

                SetHintBGWidth( 216 );
                SetActiveHintAwardRoot( false );
            }
            else
            {//任务
                SetHintBGWidth( 320 );
                SetActiveHintAwardRoot( true );
                // A task ID of 0, or one without config, leaves the award row as it was and both
                // labels empty.
                uint taskID = DailyTaskInfo.Instance().taskList[dtgs.mIndex];
                if ( taskID != 0 )
                {
                    TaskConfigForDailyTaskConfig tc = DailyTasksConfigManager.Instance().GetTaskConfigForDailyTaskConfig( (int)taskID );
                    if ( tc != null )
                    {
                        title = string.Empty;
                        content = string.Empty;
                        // 任务奖励提示
                        RefreshHintAwards( tc , dtgs.mIndex, DailyTaskInfo.Instance().levelYesterday);
                    }
                }
            }
        }
        m_accessor.m_gridHintLabel.text = content;
        m_accessor.m_girdHintTitleLabel.text = title;
        SetPressModleTipPos( screenPressPos , m_accessor.m_Hint );
    }

    /// <summary>
    /// 设置tipWidget
    /// </summary>
    /// <param name="screenPressPos"></param>
    /// <param name="trans"></param>
    private void SetPressModleTipPos( Vector2 screenPressPos , Transform trans )
    {
        // A press in the left half gives x = 200, otherwise -200. Example: on a 1280-wide screen,
        // a press at x = 900 gives -200.
        bool left = screenPressPos.x > Screen.width * 0.5f ? false : true;
        Vector3 tipPos = trans.localPosition;
        tipPos.x = left ? 200 : -200;
        trans.localPosition = tipPos;
    }

    private void SetActiveHintAwardRoot(bool active)
    {
        // Toggles only when the state differs.
        if ( m_accessor.m_hintAwardRoot.gameObject.activeSelf != active )
        {
            GUIHelper.ShowActive( m_accessor.m_hintAwardRoot , active );
        }
    }

    private void SetHintBGWidth( int width )
    {
        // hintW caches the last width, so the background is resized only on change.
        if ( hintW != width )
        {
            hintW = width;
            m_accessor.m_hintbkg.width = width;
        }
    }
    private void GridHintPressEvent( bool press )
    {
        if ( press )
        {
            TweenAlpha.Begin( m_accessor.m_gridHintRoot , 0.05f , 1f );
        }
        else
        {
            // Release hides both the grid hint and the chest reward tip.
            TweenAlpha.Begin( m_accessor.m_gridHintRoot , 0.05f , 0f );
            TweenAlpha.Begin( m_accessor.m_RewardTip.gameObject, 0.05f , 0);
        }
    }

    /// <summary>
    /// Same fill as RefreshAwards, but into the hint's own list and grid, so the hint and the award
    /// row can show different tasks at once.
    /// </summary>
    private void RefreshHintAwards(TaskConfigForDailyTaskConfig cfg , int gridID , int orLevel)
    {
        int index = 0;
        if (cfg.getExp != 0)
        {
            SetAwardValue(GetHintVisitor(index++), 65530u, cfg.getExp, gridID, orLevel, cfg);
        }

        if (cfg.getCoin != 0)
        {
            SetAwardValue(GetHintVisitor(index++), 65535u, cfg.getCoin, gridID, orLevel, cfg);
        }

        if (cfg.getRedCrystal != 0)
        {
            SetAwardValue(GetHintVisitor(index++), 65529u, cfg.getRedCrystal);
        }

        if (cfg.getSeeing != 0)
        {
            SetAwardValue(GetHintVisitor(index++), 65533u, cfg.getSeeing);
        }

        if (cfg.getHonor != 0)
        {
            SetAwardValue(GetHintVisitor(index++), 65532u, cfg.getHonor);
        }

        if (cfg.getItemID != 0)
        {
            SetAwardValue(GetHintVisitor(index++), (uint)cfg.getItemID, cfg.rewardItemNum);
        }

        // 多余的ui移除
        if ( index < m_awardHintList.Count )
        {
            for ( int i = index , max = m_awardHintList.Count; i < max; i++ )
            {
                if ( m_awardHintList[index] != null )
                {
                    Destroy( m_awardHintList[index].gameObject );
                    m_awardHintList.RemoveAt( index );
                }
            }
        }
    }
    /// <summary>
    /// Same lookup-or-create as GetVisitor, on the hint list.
    /// </summary>
    private UIVisitor GetHintVisitor( int index )
    {
        UIVisitor visitor = m_awardHintList.Find( x => x.Index == index );
        if ( visitor == null )
        {
            Transform trans = m_accessor.m_gridHintAEx.Add( string.Empty , true , false );
            visitor = trans.GetComponent<UIVisitor>();
            visitor.indexStr = "DTHintAward_";
            visitor.Index = index;
            m_awardHintList.Add( visitor );
        }
        return visitor;
    }

    /// <summary>
    /// Shows or hides the accessor's block object. It is raised around animations and lowered by
    /// show callbacks and coroutine ends.
    /// </summary>
    private void ActiveBlock(bool active)
    {
        GUIHelper.ShowActive( m_accessor.m_block , active );
    }

    /// <summary>
    /// 刷新步骤剩余展示
    /// </summary>
    /// <param name="stepInfo"></param>
    private void RefreshStepNum( string stepInfo )
    {
        m_accessor.m_numLabel.text = stepInfo;
    }

    #region 开启宝箱动画
    OpenAwardBoxAnim OpenAwardBoxAnim
    {
        get
        {
            if (m_openAwardBoxAnim == null)
            {
                // Loaded under the accessor root with a depth three above this panel's. A failed
                // load leaves the field null, so the next access tries again.
                GameObject go = GUIHelper.LoadMenuComponent("OpenAwardBoxAnim", m_accessor.transform, this.gameObject, m_accessor.GetComponent<UIPanel>().depth+3);
                if (go != null)
                {
                    Transform tran = go.transform;
                    tran.localPosition = Vector3.zero;
                    tran.localRotation = Quaternion.identity;
                    tran.localScale = Vector3.one;
                    m_openAwardBoxAnim = go.GetComponent<OpenAwardBoxAnim>();
                }
            }
            return m_openAwardBoxAnim;
        }
    }
   public void PlayOpenAwardAnim (QTELateUI.ItemData[] datas)
    {
        // Does nothing if the component cannot be loaded.
        if (OpenAwardBoxAnim != null)
        {
            OpenAwardBoxAnim.Play(datas);
        }
    }
    #endregion

}
