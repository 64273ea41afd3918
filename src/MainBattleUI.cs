/*
 * Drives the battle HUD. On init it subscribes to GUIGlobalEvent for the joystick direction, skill
 * queries, EX rage, auto-fight, timers, hints, the blood castle countdown and the sacred ruins
 * score and mini-map, and on destroy it unsubscribes the same set. Skill buttons don't cast
 * directly: a press stores a slot that the game reads and clears through OnGetIssureSkillSlotID.
 * Update ticks the blood castle countdown and fires its callback once. The mini-map keeps one
 * point per id. SetCityOrBattle can be called before init, and its type is applied when init runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle screen: the joystick, the skill, EX, potion, pet and auto buttons, the level timer and
/// hints, and the parts of each kind of level (SetCityOrBattle): the blood castle's countdown, the
/// sacred ruins' score, time and map.
/// </summary>
public class MainBattleUI : UILogicBase<MainBattleUI>
{
    /// <summary>
    /// Each value's number indexes m_accessor.m_ModeRoots, so the order must match the roots.
    /// </summary>
    public enum E_MainUIType
    {
        BattleState,
        BloodCastle,
        Tower,
        Escort,
        SacredRuins,
    }

    /// <summary>
    /// Each value's number indexes SKILL_SLOTS and m_SkillBtns, so the order must match both.
    /// </summary>
    public enum E_SkillSlotID
    {
        Attack,
        Skill_1,
        Skill_2,
        Skill_3,
        EX,
        HP,
    }

    /// <summary>
    /// Each value's number indexes m_MinMapPointTemplates.
    /// </summary>
    public enum E_MinMapPointType
    {
        Self,
        Blue,
        Red,
        Halidom,
        BluePlaceItem,
        RedPlaceItem,
    }

    /// <summary>
    /// The actor's skill slot of each E_SkillSlotID; the potion is no skill (-1).
    /// </summary>
    private static readonly int[] SKILL_SLOTS = { 0, 1, 2, 3, 6, -1 };

    private MainBattleAccessor m_accessor;
    private E_MainUIType m_eMainUIType = E_MainUIType.BattleState;
    /// <summary>
    /// -1 means no press is waiting.
    /// </summary>
    private int m_iIssuedSkillSlot = -1;
    /// <summary>
    /// The seconds left, counted down in Update as a float.
    /// </summary>
    private float m_fBloodLeftTime;
    private bool m_bBloodTimePaused;
    /// <summary>
    /// Non-null only while a blood countdown is running; Update does nothing when it is null.
    /// </summary>
    private Action m_onBloodTimerOver;
    /// <summary>
    /// Keys are ulong ids boxed as object. Equal values still find the same entry, because the
    /// lookup uses Equals.
    /// </summary>
    private Dictionary<object, Transform> m_minMapPoints = new Dictionary<object, Transform>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuMainBattle; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<MainBattleAccessor>();
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnGetIssureSkillSlotID += GetIssureSkillSlotID;
        // The joystick direction comes from a static GUIHelper method, so it doesn't depend on
        // this instance's state.
        ge.OnGetMoveDir += GUIHelper.GetJoystickMoveDir;
        ge.OnActiveEXButton += ActiveEXButton;
        ge.OnRefreshEXFillAmount += RefreshEXFillAmount;
        ge.OnSetAutoBtnState += SetAutoBtnState;
        ge.OnShowLevelTimer += ShowLevelTimer;
        ge.OnSetBattleHit += SetBattleHit;
        ge.OnBloodLevelTimeCountDown += BloodLevelTimeCountDown;
        ge.OnBloodTimePause += BloodTimePause;
        ge.OnHandleOnSacredRuinsShowScore += ShowScore;
        ge.OnShowSacredRuinsLeftTime += ShowSacredRuinsLeftTime;
        ge.OnHandleOnAddSacredRuinsMinMapPoint += AddMinMapPoint;
        ge.OnHandleOnSacredRuinsMinMapUpdate += UpdateMinMapPoint;
        ge.OnHandleOnDeleteSacredRuinsMinMapPoint += DeleteMinMapPoint;
        // Applies a type stored by a SetCityOrBattle call made before m_accessor existed.
        SetCityOrBattle(m_eMainUIType);
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnGetIssureSkillSlotID -= GetIssureSkillSlotID;
        ge.OnGetMoveDir -= GUIHelper.GetJoystickMoveDir;
        ge.OnActiveEXButton -= ActiveEXButton;
        ge.OnRefreshEXFillAmount -= RefreshEXFillAmount;
        ge.OnSetAutoBtnState -= SetAutoBtnState;
        ge.OnShowLevelTimer -= ShowLevelTimer;
        ge.OnSetBattleHit -= SetBattleHit;
        ge.OnBloodLevelTimeCountDown -= BloodLevelTimeCountDown;
        ge.OnBloodTimePause -= BloodTimePause;
        ge.OnHandleOnSacredRuinsShowScore -= ShowScore;
        ge.OnShowSacredRuinsLeftTime -= ShowSacredRuinsLeftTime;
        ge.OnHandleOnAddSacredRuinsMinMapPoint -= AddMinMapPoint;
        ge.OnHandleOnSacredRuinsMinMapUpdate -= UpdateMinMapPoint;
        ge.OnHandleOnDeleteSacredRuinsMinMapPoint -= DeleteMinMapPoint;
        m_onBloodTimerOver = null;
        m_minMapPoints.Clear();
        base.DestroyMenuProc();
    }

    /// <summary>
    /// Shows the parts of the given kind of level and hides the others.
    /// </summary>
    public void SetCityOrBattle(E_MainUIType type)
    {
        m_eMainUIType = type;
        // Before init only the type is stored; the roots are set during InitMenuProc.
        if (m_accessor == null)
        {
            return;
        }
        for (int i = 0; i < m_accessor.m_ModeRoots.Length; i++)
        {
            // Only the root whose index equals the enum value is active. For example, SacredRuins
            // (4) shows root 4 and hides roots 0 to 3.
            GUIHelper.ShowActive(m_accessor.m_ModeRoots[i], i == (int)type);
        }
    }

    /// <summary>
    /// Whether the local player's skill in that slot is still cooling down.
    /// </summary>
    public bool IsSkillInCD(E_SkillSlotID slotID)
    {
        Actor player = ActorManager.Instance().LocalPlayer;
        // EX maps to actor slot 6. The potion maps to -1, and both -1 and a slot beyond SkillCD's
        // length count as not cooling down.
        int slot = SKILL_SLOTS[(int)slotID];
        if (player == null || slot < 0 || slot >= player.ActorData.SkillCD.Length)
        {
            return false;
        }
        // Any remaining cooldown above 0 blocks the skill.
        return player.ActorData.SkillCD[slot] > 0;
    }

    /// <summary>
    /// Brings out a skill button the guide has just given the player.
    /// </summary>
    public void ShowGuadeButton(E_SkillSlotID slotID)
    {
        GUIHelper.ShowActive(m_accessor.m_SkillBtns[(int)slotID], true);
    }

    /// <summary>
    /// The skill slot a button asked for since the last call, or -1; each press is used once.
    /// </summary>
    private int GetIssureSkillSlotID()
    {
        int slot = m_iIssuedSkillSlot;
        // Cleared on read, so a second read before the next press returns -1.
        m_iIssuedSkillSlot = -1;
        return slot;
    }

    private void IssueSkill(E_SkillSlotID slotID)
    {
        // A press during cooldown is dropped, not queued. A later press before the read overwrites
        // an earlier one: Skill_1 then EX issues slot 6.
        if (!IsSkillInCD(slotID))
        {
            // Stores the actor's slot, not the button's enum number.
            m_iIssuedSkillSlot = SKILL_SLOTS[(int)slotID];
        }
    }

    private void AttackBtnOnClick()
    {
        IssueSkill(E_SkillSlotID.Attack);
    }

    private void Skill1BtnOnClick()
    {
        IssueSkill(E_SkillSlotID.Skill_1);
    }

    private void Skill2BtnOnClick()
    {
        IssueSkill(E_SkillSlotID.Skill_2);
    }

    private void Skill3BtnOnClick()
    {
        IssueSkill(E_SkillSlotID.Skill_3);
    }

    private void EXBtnOnClick()
    {
        IssueSkill(E_SkillSlotID.EX);
    }

    private void HPBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().ClickHPButton();
    }

    private void AutoBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().AutoBattleClick();
    }

    private void PetBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().PullbackPet();
    }

    private void ExitBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().ExitLevel();
    }

    private void ActiveEXButton(bool active)
    {
        GUIHelper.ShowActive(m_accessor.m_EXBtn, active);
    }

    private void RefreshEXFillAmount(int rage, int maxRage)
    {
        // The float conversion avoids integer division. For example, 30 rage of 120 gives 0.25,
        // then clamped to 0..1.
        m_accessor.m_EXFill.fillAmount = Mathf.Clamp01(Convert.ToSingle(rage) / maxRage);
    }

    private void SetAutoBtnState(bool show, E_AutoBattle_Type autoFightType)
    {
        GUIHelper.ShowActive(m_accessor.m_AutoBtn, show);
        for (int i = 0; i < m_accessor.m_AutoTypeMarks.Length; i++)
        {
            // Only the mark at the auto-fight type's enum index is shown.
            GUIHelper.ShowActive(m_accessor.m_AutoTypeMarks[i], i == (int)autoFightType);
        }
    }

    private void ShowLevelTimer(uint leftTime, ELevelType levelType)
    {
        // Each call restarts the label's countdown from the server's seconds.
        TimeCoolDown tcd = TimeCoolDown.Begin(m_accessor.m_LevelTimeLabel.gameObject, leftTime);
        tcd.mTimeType = TimeCoolDown.TimeType.FormatTimeSpanMS;
    }

    private void SetBattleHit(string hint)
    {
        m_accessor.m_BattleHitLabel.text = hint;
    }

    /// <summary>
    /// The blood castle's time runs in Update; when it is out the policy's callback runs once.
    /// </summary>
    private void BloodLevelTimeCountDown(uint leftTime, Action handleOnTimerOver)
    {
        // A new countdown replaces any running one and clears any pause.
        m_fBloodLeftTime = leftTime;
        m_bBloodTimePaused = false;
        m_onBloodTimerOver = handleOnTimerOver;
    }

    private void BloodTimePause(bool pause)
    {
        m_bBloodTimePaused = pause;
    }

    private void Update()
    {
        // Time stops while the screen is hidden or paused, and after the callback has fired.
        if (m_onBloodTimerOver == null || m_bBloodTimePaused || !IsShow)
        {
            return;
        }
        m_fBloodLeftTime -= Time.deltaTime;
        // The label shows whole seconds, floored at 0, so it never shows a negative time.
        m_accessor.m_BloodTimeLabel.text = GUIHelper.ConvertTimeToString((uint)Mathf.Max(0f, m_fBloodLeftTime));
        if (m_fBloodLeftTime <= 0f)
        {
            // The callback is cleared before it runs. A callback that starts a new countdown
            // therefore keeps the new one instead of having it wiped.
            Action onOver = m_onBloodTimerOver;
            m_onBloodTimerOver = null;
            onOver();
        }
    }

    private void ShowScore(uint blueScore, uint redScore)
    {
        // For example, 12 and 7 show as 12 : 7.
        m_accessor.m_ScoreLabel.text = blueScore + " : " + redScore;
    }

    private void ShowSacredRuinsLeftTime(uint countDown)
    {
        TimeCoolDown tcd = TimeCoolDown.Begin(m_accessor.m_SacredRuinsTimeLabel.gameObject, countDown);
        tcd.mTimeType = TimeCoolDown.TimeType.FormatTimeSpanMS;
    }

    /// <summary>
    /// A point of the given kind for the role or item, at its world x and z.
    /// </summary>
    private void AddMinMapPoint(ulong id, MainBattleUI.E_MinMapPointType pointType, float x, float z)
    {
        // Adding an id that already has a point replaces it, so the Add below never meets a
        // duplicate key.
        DeleteMinMapPoint(id);
        GameObject template = m_accessor.m_MinMapPointTemplates[(int)pointType];
        GameObject point = NGUITools.AddChild(m_accessor.m_MinMap.gameObject, template);
        point.SetActive(true);
        m_minMapPoints.Add(id, point.transform);
        // A new point starts with no rotation.
        UpdateMinMapPoint(id, x, z, Quaternion.identity);
    }

    private void UpdateMinMapPoint(ulong id, float x, float z, Quaternion rotation)
    {
        Transform point;
        if (m_minMapPoints.TryGetValue(id, out point))
        {
            // World x and z become the map's x and y, scaled by m_MinMapScale. For example, (10,
            // 20) with a scale of 0.5 gives (5, 10).
            point.localPosition = new Vector3(Convert.ToSingle(x), Convert.ToSingle(z), 0f) * m_accessor.m_MinMapScale;
            // The world yaw is negated to become the flat map's z rotation, so a yaw of 90 gives
            // -90.
            point.localRotation = Quaternion.Euler(0f, 0f, -rotation.eulerAngles.y);
        }
    }

    /// <summary>
    /// Unknown ids are ignored, which lets AddMinMapPoint call this for every new id.
    /// </summary>
    private void DeleteMinMapPoint(ulong id)
    {
        Transform point;
        if (m_minMapPoints.TryGetValue(id, out point))
        {
            m_minMapPoints.Remove(id);
            Destroy(point.gameObject);
        }
    }
}
