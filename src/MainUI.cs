using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The city's main screen: the hero bar, the current mission (a click walks to it), the joystick,
/// and the buttons into every menu and activity (the managers' screens open through their OnEnter),
/// with the entries the server opens for a while (union boss or dungeon boss, union fight, world
/// boss, buy limit). Each time it opens it tells the
/// game (OnOpenMainUIBC) and has the routine tasks' mark worked out again.
/// </summary>
public class MainUI : UILogicBase<MainUI>
{
    public enum E_QUICK_ENTER_TYPE
    {
        QET_UNION_BOSS,
        QET_DUNGEON_BOSS,
        UNION = QET_UNION_BOSS,
    }

    /// <summary>
    /// The mission's reward button: held down, it shows what the current task gives.
    /// </summary>
    public class MissionReward
    {
        private MainUI m_owner;
        private List<Transform> m_rows = new List<Transform>();

        public MissionReward(MainUI owner)
        {
            m_owner = owner;
        }

        public void AwardBtnPress(GameObject go, bool isPressed)
        {
            MainAccessor accessor = m_owner.m_accessor;
            bool show = isPressed && TaskInfo.Instance().CurrentTaskCfg != null;
            GUIHelper.ShowActive(accessor.m_MissionRewardTip, show);
            GUIHelper.FillItemRows(accessor.m_MissionRewardTable, m_rows, show ? TSingleton<TaskHandler>.Instance().GetTaskRewards() : null);
        }
    }

    private MainAccessor m_accessor;
    private Action m_missionGuide;
    private E_QUICK_ENTER_TYPE m_quickEnterType;

    public MissionReward MissionRewardCom { get; private set; }

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuMainUI; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<MainAccessor>();
        MissionRewardCom = new MissionReward(this);
        UIEventListener.Get(m_accessor.m_MissionAwardBtn).onPress = MissionRewardCom.AwardBtnPress;
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnGetMoveDir += GUIHelper.GetJoystickMoveDir;
        ge.OnRefreshHeroInfo += RefreshHeroInfo;
        ge.OnRefreshFightForce += RefreshFightForce;
        ge.OnRefreshVIPInfo += RefreshVIPInfo;
        ge.OnRefreshActionPoint += RefreshActionPoint;
        ge.OnNoticeActionPointTime += NoticeActionPointTime;
        ge.OnRefreshExp += RefreshExp;
        ge.OnShowMissionHUD += ShowMissionHUD;
        ge.OnRefreshUnionBossQuickEnter += RefreshUnionBossQuickEnter;
        ge.OnRefreshUnionFightQuickEnter += RefreshUnionFightQuickEnter;
        ge.OnAcitveQualifyBtn += AcitveQualifyBtn;
        ge.OnShowBuyLimitBtnInMainUI += ShowBuyLimitBtnInMainUI;
        ge.OnBroadcastWorldBossStatus += BroadcastWorldBossStatus;
        ge.OnShowNPCButtonBtn += ShowNPCButtonBtn;
        ge.OnGetDialogBtnIsShow += GetDialogBtnIsShow;
        ge.OnRoutineMissionTip += RoutineMissionTip;
        GlobalEvent.Instance().OnVipLevelChangeDelegate += RefreshVIPInfo;
        ge.OnPopupRedTip += PopupRedTip;
        PopupRedTip(NoticeManager.Instance().PopupNews);
        OnShowActive();
    }

    protected override void OnShowActive()
    {
        GUIGlobalEventHandler.Instance().OnOpenMainUIBC();
        GUIGlobalEventHandler.Instance().ExamineRoutineTaskRedTip();
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnGetMoveDir -= GUIHelper.GetJoystickMoveDir;
        ge.OnRefreshHeroInfo -= RefreshHeroInfo;
        ge.OnRefreshFightForce -= RefreshFightForce;
        ge.OnRefreshVIPInfo -= RefreshVIPInfo;
        ge.OnRefreshActionPoint -= RefreshActionPoint;
        ge.OnNoticeActionPointTime -= NoticeActionPointTime;
        ge.OnRefreshExp -= RefreshExp;
        ge.OnShowMissionHUD -= ShowMissionHUD;
        ge.OnRefreshUnionBossQuickEnter -= RefreshUnionBossQuickEnter;
        ge.OnRefreshUnionFightQuickEnter -= RefreshUnionFightQuickEnter;
        ge.OnAcitveQualifyBtn -= AcitveQualifyBtn;
        ge.OnShowBuyLimitBtnInMainUI -= ShowBuyLimitBtnInMainUI;
        ge.OnBroadcastWorldBossStatus -= BroadcastWorldBossStatus;
        ge.OnShowNPCButtonBtn -= ShowNPCButtonBtn;
        ge.OnGetDialogBtnIsShow -= GetDialogBtnIsShow;
        ge.OnRoutineMissionTip -= RoutineMissionTip;
        GlobalEvent.Instance().OnVipLevelChangeDelegate -= RefreshVIPInfo;
        ge.OnPopupRedTip -= PopupRedTip;
        m_missionGuide = null;
        base.DestroyMenuProc();
    }

    /// <summary>
    /// Run by Invoke at the time the city set (a world boss window opening): the city rechecks the
    /// world boss entry.
    /// </summary>
    private void upDateWorldBossState()
    {
        GlobalEvent.Instance().UpdateWorldbossEntry();
    }

    public void ActiveMissionArrowHint(bool active)
    {
        GUIHelper.ShowActive(m_accessor.m_MissionArrow, active);
    }

    /// <summary>
    /// Follows the current mission, as a click on the mission panel does.
    /// </summary>
    public void ActiveMissionOnClick()
    {
        if (m_missionGuide != null)
        {
            m_missionGuide();
        }
    }

    private void MissionBtnOnClick()
    {
        ActiveMissionOnClick();
    }

    /// <summary>
    /// No data means no mission to show.
    /// </summary>
    private void ShowMissionHUD(UIMissionData data, Action guideCallBack)
    {
        m_missionGuide = guideCallBack;
        m_accessor.m_MissionLabel.text = data != null ? data.msg : string.Empty;
        bool npcPic = data != null && data.mType == UIMissionData.Type.NPCPIC;
        GUIHelper.ShowActive(m_accessor.m_MissionNpcSprite.transform, npcPic);
        if (npcPic)
        {
            m_accessor.m_MissionNpcSprite.spriteName = data.npcSpriteName;
        }
    }

    private void RefreshHeroInfo(E_JOB_TYPE job, string name, int level)
    {
        m_accessor.m_NameLabel.text = name.ToString();
        m_accessor.m_LevelLabel.text = level.ToString();
    }

    private void RefreshFightForce(int serverPower)
    {
        m_accessor.m_FightForceLabel.text = serverPower.ToString();
    }

    private void RefreshVIPInfo(uint vipLevel)
    {
        m_accessor.m_VipLabel.text = vipLevel.ToString();
    }

    private void RefreshActionPoint(int curPoint, int maxPoint, int fullTime)
    {
        m_accessor.m_ActionPointLabel.text = curPoint + "/" + maxPoint;
    }

    /// <summary>
    /// Counts down to the next action point.
    /// </summary>
    private void NoticeActionPointTime(uint seconds)
    {
        TimeCoolDown.Begin(m_accessor.m_ActionPointTimeLabel.gameObject, seconds).mTimeType = TimeCoolDown.TimeType.FormatTimeSpanMS;
    }

    private void RefreshExp(int curExp, int maxExp, bool showAddExpEffect)
    {
        m_accessor.m_ExpSlider.value = maxExp > 0 ? Mathf.Clamp01((float)curExp / maxExp) : 0f;
    }

    /// <summary>
    /// The union boss (or dungeon boss) entry shows while its fight has time left.
    /// </summary>
    private void RefreshUnionBossQuickEnter(int leftTime, MainUI.E_QUICK_ENTER_TYPE type)
    {
        m_quickEnterType = type;
        ShowTimedEntry(m_accessor.m_UnionBossQuickBtn, m_accessor.m_UnionBossQuickTimeLabel, leftTime);
    }

    private void RefreshUnionFightQuickEnter(int leftTime)
    {
        ShowTimedEntry(m_accessor.m_UnionFightQuickBtn, m_accessor.m_UnionFightQuickTimeLabel, leftTime);
    }

    /// <summary>
    /// The entry shows while its time runs and goes when it is out.
    /// </summary>
    private void ShowTimedEntry(Transform entry, UILabel timeLabel, float leftTime)
    {
        GUIHelper.ShowActive(entry, leftTime > 0);
        if (leftTime > 0)
        {
            TimeCoolDown tcd = TimeCoolDown.Begin(timeLabel.gameObject, leftTime);
            tcd.mTimeType = TimeCoolDown.TimeType.FormatTimeSpanMS;
            tcd.OnFinish = () => { GUIHelper.ShowActive(entry, false); };
        }
    }

    /// <summary>
    /// While a world boss waits or fights the entry counts down its time.
    /// </summary>
    private void BroadcastWorldBossStatus(uint bossID, int state, ulong cdTime)
    {
        bool open = state == WorldBossStatus.WBS_WAITING || state == WorldBossStatus.WBS_START;
        ShowTimedEntry(m_accessor.m_WorldBossBtn, m_accessor.m_WorldBossTimeLabel, open ? cdTime : 0);
    }

    private void AcitveQualifyBtn(bool active)
    {
        GUIHelper.ShowActive(m_accessor.m_QualifyBtn, active);
    }

    private void ShowBuyLimitBtnInMainUI(bool show)
    {
        GUIHelper.ShowActive(m_accessor.m_BuyLimitBtn, show);
    }

    private void ShowNPCButtonBtn(bool show)
    {
        GUIHelper.ShowActive(m_accessor.m_NPCBtn, show);
    }

    private bool GetDialogBtnIsShow()
    {
        return m_accessor.m_NPCBtn.gameObject.activeSelf;
    }

    private void RoutineMissionTip(bool show)
    {
        GUIHelper.ShowActive(m_accessor.m_RoutineTaskRedTip, show);
    }

    /// <summary>
    /// New activities wait on the popup button until it is pressed, over rebuilds of the screen and while
    /// it is not built (a first login gets this mark instead of the popups).
    /// </summary>
    private void PopupRedTip(bool show)
    {
        GUIHelper.ShowActive(m_accessor.m_PopupRedTip, show);
    }

    private void PopupBtnOnClick()
    {
        PopupRedTip(false);
        GUIGlobalEventHandler.Instance().OpenPopupMenu();
    }

    /// <summary>
    /// The server's notice board, in the popup's server layout.
    /// </summary>
    private void NoticeBtnOnClick()
    {
        PopupData[] notices = NoticeManager.Instance().NoticePopUpData;
        if (notices == null || notices.Length == 0)
        {
            Helper.ShowOpHint(1030002);
            return;
        }
        ComponentSingleton<PopupUI>.Ins.Show();
        GUIGlobalEvent.Instance().PopupDataToUI(notices, null, true);
    }

    /// <summary>
    /// Talks to the NPC the hero stands by: the task it gives, else the one it takes back, else its own talk.
    /// </summary>
    private void NPCBtnOnClick()
    {
        Npc npc = Npc.Near;
        if (npc != null)
        {
            ENpcDlgType eType = npc.AcceptableTask != 0 ? ENpcDlgType.AcceptTask
                : npc.SubmitableTask != 0 ? ENpcDlgType.SubmitTask : ENpcDlgType.Normal;
            TSingleton<TaskHandler>.Instance().OpenNpcDialog(npc, eType);
        }
    }

    private void HeroBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenCommonSystemMenu();
    }

    private void MapBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenMapLevelMenu();
    }

    private void MailBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenMailMenu();
    }

    private void QualifyBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenQualifyingMenu();
    }

    private void StoreBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenStoreMenu();
    }

    private void AddActionPointBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().AddActionPoint();
    }

    private void ChatBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenChatMenu();
    }

    private void ActivityBtnOnClick()
    {
        ComponentSingleton<ActivityUI>.Ins.Show();
    }

    private void DailyTasksBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenDailyTaskMenu();
    }

    private void RoutineTasksBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().openRoutineTasksUI();
    }

    private void UnionBossQuickBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().QuickEnterUnionBoss(m_quickEnterType);
    }

    private void UnionFightQuickBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().QuickEnterUnionFight();
    }

    private void WorldBossBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenWorldBossMenu();
    }

    private void BuyLimitBtnOnClick()
    {
        BuyLimitManager.Instance().OnEnter();
    }

    private void SettingBtnOnClick()
    {
        SettingManager.Instance().OnEnter();
    }

    private void VipBtnOnClick()
    {
        VipManager.Instance().OnEnter();
    }

    private void AchievementBtnOnClick()
    {
        AchievementManager.Instance().OnEnter();
    }

    private void ExchangeBtnOnClick()
    {
        ExchangeInMainUIManager.Instance().OnEnter();
    }

    private void SignSysBtnOnClick()
    {
        SignSysManager.Instance().OnEnter();
    }

    private void GoldTreeBtnOnClick()
    {
        GoldTreeManager.Instance().OnEnter();
    }

    private void Update()
    {
        // The town's stick works while this screen is the top one again (a screen, a box or the
        // common menu closed): asking MenuPlatform turns it on or off.
        _ = MenuPlatform.Ins.IsCurMainUI;
    }
}
