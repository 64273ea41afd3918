using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's overlay: a HUD (HP bar, name, damage numbers) over each fighter, the status popups
/// (block, dodge, immune, miss), the low-MP and low-HP warnings, the loot labels, the boss's HP bar,
/// the combo count, the arrows at the screen's edge pointing to enemies and PVP targets off screen,
/// the revive countdown, the boss death flash, and the boss fights' buff buttons and quiz countdown.
/// </summary>
public class BattleHUDUI : UILogicBase<BattleHUDUI>
{
    public enum E_HUDColor_Type
    {
        Enemy = 0,
        Friend = 1,
        EnemyPet,
        Green,
        Red,
    }

    public enum E_HUDFrame_Type
    {
        Player,
        Pet,
        Boss,
        Elite,
        Normal,
        AutoPVPOtherPlayer,
        EscortDartCar,
    }

    public enum E_HPWarningSpeed
    {
        Slow,
        Quick,
    }

    /// <summary>
    /// Seconds the low-MP mark stays, and one pulse of the low-HP warning at each speed.
    /// </summary>
    private const float LOW_MP_TIME = 1.0f;
    private const float HP_WARNING_SLOW = 1.0f;
    private const float HP_WARNING_QUICK = 0.4f;

    /// <summary>
    /// An arrow keeps this far inside the screen's edge.
    /// </summary>
    private const float INDICATOR_MARGIN = 40f;

    private class Indicator
    {
        public GameObject go;
        public Transform target;
        public Camera camera;
    }

    public BattleHUIAccessor m_accessor;

    private Dictionary<uint, HUDElement> m_HUDs = new Dictionary<uint, HUDElement>();
    private Dictionary<Transform, BattleHUDUIHurt> m_Hurts = new Dictionary<Transform, BattleHUDUIHurt>();
    private Dictionary<ulong, DropHintElement> m_DropHints = new Dictionary<ulong, DropHintElement>();
    private Dictionary<uint, Indicator> m_EnemyIndicators = new Dictionary<uint, Indicator>();
    private Dictionary<uint, Indicator> m_PVPIndicators = new Dictionary<uint, Indicator>();
    private int m_iCombo;
    private float m_fComboEndTime;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuBattleHUD; }
    }

    protected override bool NeedModal
    {
        get { return false; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<BattleHUIAccessor>();
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnAddBattleHUD += AddBattleHUD;
        ge.OnDeleteBattleHUD += DeleteBattleHUD;
        ge.OnRefreshBattleHPslider += RefreshBattleHPslider;
        ge.OnShowBattleRoleDB += ShowBattleRoleDB;
        ge.OnSetPlayerLowMp += SetPlayerLowMp;
        ge.OnHpWarnning += HpWarnning;
        ge.OnAddDropHint += AddDropHint;
        ge.OnRemoveDropHint += RemoveDropHint;
        ge.OnAddComobo += AddComobo;
        ge.OnResetComobo += ResetComobo;
        ge.OnRefreshMiddleHp += RefreshMiddleHp;
        ge.OnSetBuffBuyBtnEnable += SetBuffBuyBtnEnable;
        ge.OnShowQuesWorldBoss += ShowQuesWorldBoss;
        UIEventListener.Get(m_accessor.m_bufGoldBtn.gameObject).onClick = go => GUIGlobalEventHandler.Instance().BuffGoldBtnCallBack(go);
        UIEventListener.Get(m_accessor.m_bufCrystalBtn.gameObject).onClick = go => GUIGlobalEventHandler.Instance().BuffCrystalBtnCallBack(go);
    }

    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent ge = GUIGlobalEvent.Instance();
        ge.OnAddBattleHUD -= AddBattleHUD;
        ge.OnDeleteBattleHUD -= DeleteBattleHUD;
        ge.OnRefreshBattleHPslider -= RefreshBattleHPslider;
        ge.OnShowBattleRoleDB -= ShowBattleRoleDB;
        ge.OnSetPlayerLowMp -= SetPlayerLowMp;
        ge.OnHpWarnning -= HpWarnning;
        ge.OnAddDropHint -= AddDropHint;
        ge.OnRemoveDropHint -= RemoveDropHint;
        ge.OnAddComobo -= AddComobo;
        ge.OnResetComobo -= ResetComobo;
        ge.OnRefreshMiddleHp -= RefreshMiddleHp;
        ge.OnSetBuffBuyBtnEnable -= SetBuffBuyBtnEnable;
        ge.OnShowQuesWorldBoss -= ShowQuesWorldBoss;
        m_HUDs.Clear();
        m_Hurts.Clear();
        m_DropHints.Clear();
        m_EnemyIndicators.Clear();
        m_PVPIndicators.Clear();
        base.DestroyMenuProc();
    }

    /// <summary>
    /// Fades every widget under t to fAlpha over fDuration seconds.
    /// </summary>
    public static void AlphaGradual(Transform t, float fDuration, float fAlpha)
    {
        TweenAlpha.Begin(t.gameObject, fDuration, fAlpha);
    }

    // Fighter HUDs ====================================================

    /// <summary>
    /// A fighter's HUD over its head (one per ID: a second call restyles it).
    /// </summary>
    private void AddBattleHUD(Camera gameCamera, Transform headTransform, uint id, BattleHUDUI.E_HUDColor_Type colorType, BattleHUDUI.E_HUDFrame_Type frameType, string name)
    {
        HUDElement element;
        if (!m_HUDs.TryGetValue(id, out element) || element == null)
        {
            GameObject go = NGUITools.AddChild(m_accessor.m_PlayerHpRoot.gameObject, m_accessor.m_HPViewPrototype.gameObject);
            go.SetActive(true);
            element = go.GetComponent<HUDElement>();
            m_HUDs[id] = element;
        }
        element.m_HUDType = frameType;
        element.SetCameras(gameCamera, MenuPlatform.Ins.m_MenuCamera, headTransform, name, id);
        element.SetShowHitType(colorType);
        element.SetViewType(colorType == E_HUDColor_Type.Enemy || colorType == E_HUDColor_Type.EnemyPet || colorType == E_HUDColor_Type.Red ? Color.red : Color.green);
    }

    private void DeleteBattleHUD(uint id, Transform headTransform)
    {
        HUDElement element;
        if (m_HUDs.TryGetValue(id, out element))
        {
            m_HUDs.Remove(id);
            if (element != null)
            {
                element.HandleRecycle();
                Destroy(element.gameObject);
            }
        }
    }

    private void RefreshBattleHPslider(Transform headTransform, int iHP, int iMaxHP)
    {
        foreach (HUDElement element in m_HUDs.Values)
        {
            if (element != null && element.m_UIFollowTarget.target == headTransform)
            {
                element.RefreshHPSlider(iMaxHP > 0 ? (float)iHP / iMaxHP : 0f);
                return;
            }
        }
    }

    /// <summary>
    /// A damage number over the fighter uiID.
    /// </summary>
    public void ShowHit(uint uiID, string msg, EActorType eAttackerType)
    {
        HUDElement element;
        if (m_HUDs.TryGetValue(uiID, out element) && element != null)
        {
            element.ShowHit(msg, eAttackerType);
        }
    }

    private void ShowBattleRoleDB(Camera gameCamera, Transform headTransform, EBattleRoleDB type)
    {
        BattleHUDUIHurt hurt;
        if (!m_Hurts.TryGetValue(headTransform, out hurt) || hurt == null)
        {
            GameObject go = NGUITools.AddChild(m_accessor.m_PlayerHpRoot.gameObject, m_accessor.m_BattleHUDUIHurt.gameObject);
            go.SetActive(true);
            hurt = go.GetComponent<BattleHUDUIHurt>();
            m_Hurts[headTransform] = hurt;
        }
        hurt.SetInfo(MenuPlatform.Ins.m_MenuCamera, gameCamera, headTransform, type);
    }

    // Warnings ========================================================

    private void SetPlayerLowMp(Camera gameCamera, Transform transform)
    {
        GameObject go = NGUITools.AddChild(m_accessor.m_PlayerHpRoot.gameObject, m_accessor.LowMpTemplate);
        go.SetActive(true);
        UIFollowTarget follow = go.GetComponent<UIFollowTarget>();
        if (follow != null)
        {
            follow.gameCamera = gameCamera;
            follow.uiCamera = MenuPlatform.Ins.m_MenuCamera;
            follow.target = transform;
        }
        Destroy(go, LOW_MP_TIME);
    }

    /// <summary>
    /// The red edge of low HP pulses, faster at the quick speed.
    /// </summary>
    private void HpWarnning(bool bShow, BattleHUDUI.E_HPWarningSpeed speed)
    {
        Transform blood = m_accessor.m_bloodVFX;
        blood.gameObject.SetActive(bShow);
        if (bShow)
        {
            TweenAlpha tween = TweenAlpha.Begin(blood.gameObject, speed == E_HPWarningSpeed.Quick ? HP_WARNING_QUICK : HP_WARNING_SLOW, 0f);
            tween.from = 1f;
            tween.style = UITweener.Style.PingPong;
        }
    }

    // Loot labels =====================================================

    private void AddDropHint(Camera gameCamera, Transform tsHint, ulong uid, bool bEquip, E_UI_ITEMS_QUALITY eQuality, string strName)
    {
        RemoveDropHint(uid);
        GameObject go = NGUITools.AddChild(m_accessor.m_DropHintRoot.gameObject, m_accessor.m_dropHint.gameObject);
        go.SetActive(true);
        DropHintElement hint = go.GetComponent<DropHintElement>();
        hint.SetCameras(gameCamera, MenuPlatform.Ins.m_MenuCamera, tsHint, bEquip, eQuality, strName);
        m_DropHints[uid] = hint;
    }

    private void RemoveDropHint(ulong uid)
    {
        DropHintElement hint;
        if (m_DropHints.TryGetValue(uid, out hint))
        {
            m_DropHints.Remove(uid);
            if (hint != null)
            {
                Destroy(hint.gameObject);
            }
        }
    }

    // Combo and boss ==================================================

    /// <summary>
    /// One more hit in the combo; the count shows while hits come within the limit.
    /// </summary>
    private void AddComobo(float comboLimit)
    {
        m_iCombo++;
        m_fComboEndTime = Time.time + (float)comboLimit;
        HUDText text = m_accessor.m_ComoboText;
        text.gameObject.SetActive(true);
        UILabel label = text.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = m_iCombo.ToString();
        }
    }

    private void ResetComobo()
    {
        m_iCombo = 0;
        m_accessor.m_ComoboText.gameObject.SetActive(false);
    }

    /// <summary>
    /// The boss bar at the top goes from iLastHP to iCurHP (0: the boss is down, and the bar hides
    /// itself).
    /// </summary>
    private void RefreshMiddleHp(uint id, int iLastHP, int iCurHP, int maxHP, string name, int level, EMonsterType monsterType)
    {
        BossSpecialHP bossHp = m_accessor.m_bossHp;
        bossHp.gameObject.SetActive(true);
        bossHp.RefreshHP(id, iLastHP, iCurHP, maxHP, name, level, monsterType);
    }

    /// <summary>
    /// A boss fight's buff panel shows once its policy sets the buy buttons; they take a buy while
    /// enabled.
    /// </summary>
    private void SetBuffBuyBtnEnable(bool bEnable)
    {
        GUIHelper.ShowActive(m_accessor.m_worldBossBuff, true);
        m_accessor.m_bufGoldBtn.isEnabled = bEnable;
        m_accessor.m_bufCrystalBtn.isEnabled = bEnable;
    }

    /// <summary>
    /// The quiz panel counts the question's seconds down; at zero it goes and the answer time is up.
    /// </summary>
    private void ShowQuesWorldBoss(Question question, int iSeconds)
    {
        GUIHelper.ShowActive(m_accessor.m_questionPanel, true);
        TimeCoolDown tcd = TimeCoolDown.Begin(m_accessor.m_questionTimerlbl.gameObject, iSeconds);
        tcd.OnFinish = delegate
        {
            GUIHelper.ShowActive(m_accessor.m_questionPanel, false);
            GUIGlobalEventHandler.Instance().QuestionTimerFinish();
        };
    }

    /// <summary>
    /// The flash of a boss's death over the boss.
    /// </summary>
    public void AtachBossDieVFX(Camera gameCamera, Transform boss)
    {
        NcCurveAnimation nca = m_accessor.m_NCA;
        nca.gameObject.SetActive(true);
        UIFollowTarget follow = nca.GetComponent<UIFollowTarget>();
        if (follow != null)
        {
            follow.gameCamera = gameCamera;
            follow.uiCamera = MenuPlatform.Ins.m_MenuCamera;
            follow.target = boss;
        }
        StartCoroutine(_HideAfter(nca.gameObject, nca.m_fDurationTime));
    }

    /// <summary>
    /// Counts the seconds to the player's revive down on the timer.
    /// </summary>
    public void HandleTimeCountDieInUnionManor(int iSeconds)
    {
        StopCoroutine("_CountDown");
        StartCoroutine("_CountDown", iSeconds);
    }

    private IEnumerator _CountDown(int iSeconds)
    {
        m_accessor.m_transTimer.gameObject.SetActive(true);
        for (int i = iSeconds; i > 0; --i)
        {
            m_accessor.m_lblTimer.text = i.ToString();
            yield return new WaitForSeconds(1f);
        }
        m_accessor.m_transTimer.gameObject.SetActive(false);
    }

    private IEnumerator _HideAfter(GameObject go, float fTime)
    {
        yield return new WaitForSeconds(fTime);
        go.SetActive(false);
    }

    // Edge arrows =====================================================

    public void ShowEnemyIndicator(Camera gameCamera, uint uiID, Transform target)
    {
        _AddIndicator(m_EnemyIndicators, m_accessor.m_EnemyIndicator, gameCamera, uiID, target);
    }

    public void RemoveEnemyIndicator(uint uiID)
    {
        _RemoveIndicator(m_EnemyIndicators, uiID);
    }

    /// <summary>
    /// An arrow to a PVP target, its head showing what the target is (icon: a buff's icon).
    /// </summary>
    public void ShowPVPIndicator(Camera gameCamera, uint uiID, Transform target, UIEnemyIndicator.E_INDICATOR_PVP_TYPE eType, E_JOB_TYPE eJob, string icon)
    {
        _AddIndicator(m_PVPIndicators, m_accessor.m_PVPIndicator, gameCamera, uiID, target);
        _SetIndicatorHead(m_PVPIndicators[uiID], eType, eJob, icon);
    }

    public void ChangeIndicatorHead(uint uiID, UIEnemyIndicator.E_INDICATOR_PVP_TYPE eType, E_JOB_TYPE eJob)
    {
        Indicator ind;
        if (m_PVPIndicators.TryGetValue(uiID, out ind))
        {
            _SetIndicatorHead(ind, eType, eJob, string.Empty);
        }
    }

    public void RemovePVPIndicator(uint uiID)
    {
        _RemoveIndicator(m_PVPIndicators, uiID);
    }

    public void RemovePVPIndicator()
    {
        foreach (uint uiID in new List<uint>(m_PVPIndicators.Keys))
        {
            _RemoveIndicator(m_PVPIndicators, uiID);
        }
    }

    private void _AddIndicator(Dictionary<uint, Indicator> dict, UIEnemyIndicator prototype, Camera gameCamera, uint uiID, Transform target)
    {
        if (m_accessor == null)
        {
            return;
        }
        _RemoveIndicator(dict, uiID);
        Indicator ind = new Indicator();
        ind.go = NGUITools.AddChild(prototype.transform.parent.gameObject, prototype.gameObject);
        ind.target = target;
        ind.camera = gameCamera;
        dict[uiID] = ind;
    }

    private void _RemoveIndicator(Dictionary<uint, Indicator> dict, uint uiID)
    {
        Indicator ind;
        if (dict.TryGetValue(uiID, out ind))
        {
            dict.Remove(uiID);
            Destroy(ind.go);
        }
    }

    /// <summary>
    /// The head is the given icon, else the job's portrait for a player, else the kind's own.
    /// </summary>
    private static void _SetIndicatorHead(Indicator ind, UIEnemyIndicator.E_INDICATOR_PVP_TYPE eType, E_JOB_TYPE eJob, string icon)
    {
        UISprite head = ind.go.GetComponentInChildren<UISprite>();
        if (head == null)
        {
            return;
        }
        if (!string.IsNullOrEmpty(icon))
        {
            head.spriteName = icon;
        }
        else if (eType == UIEnemyIndicator.E_INDICATOR_PVP_TYPE.ENEMY || eType == UIEnemyIndicator.E_INDICATOR_PVP_TYPE.FRIEND)
        {
            head.spriteName = GUIHelper.GetJobPortraitIcon(eJob);
        }
        else
        {
            head.spriteName = eType.ToString().ToLower();
        }
    }

    /// <summary>
    /// An arrow shows only while its target is off screen, at the edge in the target's direction.
    /// </summary>
    private void _UpdateIndicators(Dictionary<uint, Indicator> dict)
    {
        foreach (Indicator ind in dict.Values)
        {
            if (ind.target == null || ind.camera == null)
            {
                ind.go.SetActive(false);
                continue;
            }
            Vector3 vp = ind.camera.WorldToViewportPoint(ind.target.position);
            bool bOnScreen = vp.z > 0 && vp.x >= 0 && vp.x <= 1 && vp.y >= 0 && vp.y <= 1;
            ind.go.SetActive(!bOnScreen);
            if (bOnScreen)
            {
                continue;
            }
            Vector2 dir = new Vector2(vp.x - 0.5f, vp.y - 0.5f);
            if (vp.z < 0)
            {
                dir = -dir;
            }
            float fHalfW = Screen.width * 0.5f - INDICATOR_MARGIN;
            float fHalfH = Screen.height * 0.5f - INDICATOR_MARGIN;
            float fScale = Mathf.Min(fHalfW / Mathf.Max(Mathf.Abs(dir.x), 0.0001f), fHalfH / Mathf.Max(Mathf.Abs(dir.y), 0.0001f));
            ind.go.transform.localPosition = new Vector3(dir.x * fScale, dir.y * fScale, 0);
            ind.go.transform.localRotation = Quaternion.AngleAxis(Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg, Vector3.forward);
        }
    }

    private void Update()
    {
        if (m_accessor == null)
        {
            return;
        }
        if (m_iCombo > 0 && Time.time > m_fComboEndTime)
        {
            ResetComobo();
        }
        _UpdateIndicators(m_EnemyIndicators);
        _UpdateIndicators(m_PVPIndicators);
        // The battle's stick works while this screen is the top one: asking MenuPlatform turns it
        // on or off.
        _ = MenuPlatform.Ins.IsCurMainUI;
    }
}
