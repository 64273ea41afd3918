/*
 * Drives a boss finisher as a timed state machine: QTEBegin freezes player input, hides other UI,
 * loads the boss's QTE config and enters CameraMove, after which Update advances one sub-state at
 * a time through the config's steps. Each step plays a boss animation, opens an input window (tap,
 * left, right or continuous cutting) and then judges it, adding or subtracting score. Input
 * arrives through QTEUI callbacks and the finger-gesture detectors, which only act while the
 * sub-state is QTE. After the last step QTEEnd restores input and a coroutine kills the boss,
 * reports the graded score to the server and chains the reward UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QTEHandler : TSingleton<QTEHandler>
{
    /// <summary>
    /// Values run consecutively from CameraMove (0) to Done (7) because _GotoNextState advances by
    /// adding 1, so reordering or inserting members changes the flow.
    /// </summary>
    private enum ESubState
    {
        Unknow = -1,
        CameraMove,     // 相机跳转
        Opening,        // 开场动画
        BeginStep,      // 开始QTE小节
        BeforeQTE,      // 第一段延迟判定时间
        QTE,            // 判定时间
        QTEResult,      // 结算
        FinishStep,     // 完成QTE小节
        Done,           // 完成
        Num,
    }

    /// <summary>
    /// Unknow until QTEBegin; no branch of Update matches it or Done, so the handler idles in both.
    /// </summary>
    private ESubState m_eSubState = ESubState.Unknow;
    private QTEFingerEvent m_FingerEvent = new QTEFingerEvent();

    public QTEHandler()
    {
    }

    private Monster m_Boss = null;
    private QTEConfig m_QTECfg = null;
    private QTEStep m_QTEStep = null;   // 当前小节
    private bool m_bOpRight = false;
  
    /// <summary>
    /// Accumulates Time.deltaTime, which Unity scales by Time.timeScale, so limits read from the
    /// step are in game time, not real time; reset to 0 on every sub-state change.
    /// </summary>
    private float m_fSubStateElapsed = 0f;   // 当前进行时间

    private Transform m_CamTrans = null;
    private Transform m_CamFocus = null;
    private VFX m_BGVFX = null;
    private Transform m_BGVFXTrans = null;

    private FingerHoverDetector m_FingerHoverDetector;
    private FingerMotionDetector m_FingerMotionDetector;

    /// <summary>
    /// Seconds since the last accepted cut; starting above the 0.025 s cooldown lets the very first
    /// cut count at once.
    /// </summary>
    private float m_fCutElapsed = 0.1f;

    /// <summary>
    /// Starts at 300 and is clamped at 0 from below but not capped above; the UI bar shows it as a
    /// fraction of ms_fMaxScore, e.g. 300 gives 0.3.
    /// </summary>
    private float m_fScore = 300f;
    /// <summary>
    /// Counts every _AddScore call, penalties included, and is sent with the QTE result.
    /// </summary>
    private int iQTECut = 0;
    private static float ms_fMaxScore = 1000f;
    public float QTEScore
    {
        get { return m_fScore; }
    }

    // Public:
    public void QTEBegin( Monster boss )
    {
        m_Boss = boss;
        m_Boss.InQTE = true;
        // 关闭所有菜单
        MenuPlatform.Ins.CloseAndCacheMenus(true);

        // 禁用玩家输入
        if (ActorManager.Instance().LocalPlayer)
        {
            // Input is paused for the local player and for every actor in the list; QTEEnd
            // unpauses both the same way.
            ActorManager.Instance().LocalPlayer.SetInputPaused(true);
        }
        foreach (Actor player in ActorManager.Instance().Actors)
        {
            player.SetInputPaused(true);
            if (player.PlayerType == EPlayerType.Local)
            {
            }
        }

        // 准备UI
        ComponentSingleton<QTEUI>.Ins.Show();
        // Left and right buttons route to OnLeftClick and OnRightClick, which ignore presses
        // outside the QTE sub-state.
        ComponentSingleton<QTEUI>.Ins.RegisterLeftRightCallback(OnLeftClick, OnRightClick);

        ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = true;

        // 去掉小怪
        Camera.main.cullingMask = 1 << 10;

        // 手势
        _InitFingerGestures();

        // 语音
        BattleHelper.PlayVoice("QTEBegin");

        // 读取QTECfg
        m_QTECfg = QTEConfigManager.Instance().GetQTEConfig(m_Boss.MonsterCfg.QteID);
        if (null == m_QTECfg)
        {
            Logger.LogError("Failed to find QTE Config:" + m_Boss.MonsterCfg.QteID);
        }
        // Clearing the current step makes _GotoNextStep start from Steps[0] when BeginStep is
        // entered.
        m_QTEStep = null;

        // 进入状态
        _GotoSubState(ESubState.CameraMove);
    }

    /// <summary>
    /// Instantiates a fresh gesture object per QTE and wires its hover and motion events into
    /// m_FingerEvent, whose HaveCut and CutPos Update polls. Both detectors start disabled and are
    /// enabled only for ContinueCut windows.
    /// </summary>
    private void _InitFingerGestures()
    {
        Object obj = PrefabCache.Instance().LoadPrefab("Prefabs/Misc/FingerGestures", E_LOADASSET_TYPE.UNKNOW);
        GameObject goGesture = GameObject.Instantiate(obj) as GameObject;
        m_FingerHoverDetector = goGesture.GetComponent<FingerHoverDetector>();
        m_FingerHoverDetector.OnFingerHover += m_FingerEvent.HandleOnFingerHover;
        m_FingerHoverDetector.enabled = false;

        m_FingerMotionDetector = goGesture.GetComponent<FingerMotionDetector>();
        m_FingerMotionDetector.OnFingerMove += m_FingerEvent.HandleOnFingerMove;
        m_FingerMotionDetector.OnFingerStationary += m_FingerEvent.HandleOnFingerStationary;
        m_FingerMotionDetector.enabled = false;
    }

    public void Update()
    {
        m_fSubStateElapsed += Time.deltaTime;

        if (ESubState.CameraMove == m_eSubState)
        {
            // The background is created one second after _DoQTECamera set the camera target, using
            // the camera's transform at that moment.
            if (m_fSubStateElapsed > 1f)
            {
                _CreateBGVFX();
                _GotoNextState();
            }
        }
        else if (ESubState.Opening == m_eSubState)
        {
            if (m_fSubStateElapsed > 0.5f)
            {
                _GotoNextState();
            }
        }
        else if (ESubState.BeginStep == m_eSubState)
        {
            // BeginStep's entry already chose the step, so it moves on to BeforeQTE on the next
            // frame.
            _GotoNextState();
        }
        else if (ESubState.BeforeQTE == m_eSubState)
        {
            // 第一段等待
            if (m_fSubStateElapsed >= m_QTEStep.StartTime)
            {
                _GotoNextState();
            }
        }
        else if (ESubState.QTE == m_eSubState)
        {
            // The window closes when QTETime of game time passes, e.g. QTETime 2 with AnimSpeed
            // 0.5 lasts 4 real seconds; tap, left and right windows can end earlier through their
            // callbacks.
            if (m_fSubStateElapsed >= m_QTEStep.QTETime)
            {
                // 超时退出
                _GotoNextState();
            }
            else if (m_QTEStep.Gesture == EGesture.ContinueCut)
            {
                m_fCutElapsed += Time.deltaTime;
                // A cut is accepted only when the gesture handler flagged one and 0.025 s have
                // passed since the previous accepted cut; each accepted cut plays a hit, damages
                // the boss, adds the step's Score and clears the flag, so at most one cut counts
                // per frame.
                if (m_FingerEvent.HaveCut && m_fCutElapsed >= 0.025f)
                {
                    m_Boss.AnimationProxy.PlayAnimation(_GetHitAnim(), true, 0.1f);
                    m_Boss.BeAttacked(ActorManager.Instance().LocalPlayer, 0u);
                    m_FingerEvent.HaveCut = false;
                    m_fCutElapsed = 0f;
                    _AddScore(m_QTEStep.Score);

                    _SetCutPos(m_FingerEvent.CutPos);

                    BattleHelper.PlaySFX("QTE");
                }
                
                // Between cuts the boss returns to its first idle animation once a hit animation
                // ends.
                if (m_Boss.AnimationProxy.IsAnimFinished())
                {
                    m_Boss.AnimationProxy.PlayAnimation(m_Boss.ActorCfg.IdleAnims[0], false, 0.3f);
                }
            }
        }
        else if (ESubState.QTEResult == m_eSubState)
        {
            // Leaves after 2 s or once elapsed passes the boss's current animation length minus
            // 0.2 s, whichever comes first; e.g. a 1 s hit animation ends the result phase at 0.8
            // s.
            if (m_fSubStateElapsed >= 2f || m_fSubStateElapsed > m_Boss.AnimationProxy.GetAnimLength()-0.2f )
            {
                _GotoNextState();
            }
        }
        else if (ESubState.FinishStep == m_eSubState)
        {
            // Detectors are turned off after every step, whatever its gesture.
            m_FingerMotionDetector.enabled = false;
            m_FingerHoverDetector.enabled = false;
            // _IsLastStep looks for Index + 1, the same lookup _GotoNextStep uses, so both agree
            // on when the sequence ends.
            if (_IsLastStep(m_QTEStep))
            {
                _GotoSubState(ESubState.Done);
            }
            else
            {
                _GotoSubState(ESubState.BeginStep);
            }
        }
    }

    // Private:
    private void _GotoNextState()
    {
        // Moves to the enum member after the current one, e.g. QTE (4) to QTEResult (5).
        ESubState eNewState = (ESubState)((int)m_eSubState + 1);
        _GotoSubState(eNewState);
    }

    /// <summary>
    /// Sets the new sub-state, resets the timer, then runs that state's entry actions while Update
    /// supplies the exit conditions. Entry actions may themselves call _GotoSubState, as BeginStep
    /// does when no step is left.
    /// </summary>
    private void _GotoSubState( ESubState eSubState )
    {
        m_eSubState = eSubState;
        m_fSubStateElapsed = 0f;

        if (ESubState.CameraMove == eSubState)
        {
            _DoQTECamera();
        }
        else if (ESubState.BeginStep == eSubState)
        {
            _GotoNextStep();
        }
        else if (ESubState.BeforeQTE == eSubState)
        {
            // 进行QTE之前进行的战斗演出，多少时间后通过真正需要判定的步骤
            m_Boss.AnimationProxy.PlayAnimation(m_QTEStep.Anim, false, 0.3f, 1f);
            // The step VFX is parented to the named bone so it follows the animation; without a
            // bone name no VFX is played.
            if (!string.IsNullOrEmpty(m_QTEStep.VFXBone))
            {
                Transform goBone = ActorHelper.FindChild(m_Boss.Transform, m_QTEStep.VFXBone);
                VFX vfx = BattleHelper.PlayVFX(m_QTEStep.VFX, m_QTEStep.VFXTime, goBone.position, goBone.rotation);
                vfx.Transform.parent = goBone;
            }

            // Each step starts as failed; only a correct input during the QTE window sets this to
            // true.
            m_bOpRight = false;
        }
        else if (ESubState.QTE == eSubState)
        {
            _ShowQTEIcon();
            // Changes the global time scale for the whole window; QTEResult's entry sets it back
            // to 1.
            Time.timeScale = m_QTEStep.AnimSpeed;

            // 切割或滑动模式中持续检测手势
            if (m_QTEStep.Gesture == EGesture.ContinueCut)
            {
                m_FingerHoverDetector.enabled = true;
                m_FingerMotionDetector.enabled = true;

                // Only cutting windows drive the shared countdown display; QTEResult's entry
                // clears it with 0.
                GUIGlobalEvent.Instance().SetQTELeftTime(m_QTEStep.QTETime);
            }
        }
        else if (ESubState.QTEResult == eSubState)
        {
            ComponentSingleton<QTEUI>.Ins.RemoveQTEIcon(m_bOpRight);
            Time.timeScale = 1f;

            GUIGlobalEvent.Instance().SetQTELeftTime(0f);
            if (m_QTEStep.Gesture == EGesture.ContinueCut)
            {
                // Cutting steps get a blood effect on their bone at the end of the window whether
                // or not any cut landed.
                Transform goBone = ActorHelper.FindChild(m_Boss.Transform, m_QTEStep.Bone);
                if (goBone != null)
                {
                    VFX goVFX = BattleHelper.PlayVFX("Prefabs/VFX/qte/qte_blood", 3f, goBone.position, goBone.rotation);
                    if (goVFX != null)
                    {
                        goVFX.Transform.parent = goBone;
                    }
                }
            }

            _DoQTEJudge();
        }
        else if (ESubState.FinishStep == eSubState)
        {
            ;
        }
        else if (ESubState.Done == eSubState)
        {
            // Reaching Done ends the QTE at once, from inside the transition.
            QTEEnd();
        }
    }

    /// <summary>
    /// Aims the level camera at the boss's QTECamFocus child, keeping the offset of its QTECam
    /// child; if either is missing only a warning is logged and no target is set. The focus and
    /// main camera transforms are stored for _CreateBGVFX.
    /// </summary>
    private void _DoQTECamera()
    {
        Transform goCam = ActorHelper.FindChild(m_Boss.Transform, "QTECam");
        Transform goFocus = ActorHelper.FindChild(m_Boss.Transform, "QTECamFocus");
        if (goCam == null || goFocus == null)
        {
            Logger.LogWarning("Fail to find QTECam or QTECamFocus.");
        }
        else
        {
            _Level.Instance().SetCameraTarget(goFocus, goCam.position - goFocus.position, 1f);
        }
        m_CamFocus = goFocus;
        m_CamTrans = Camera.main.transform;
    }

    /// <summary>
    /// Tap icons sit on the step's bone, call OnTap and show the QTETime timer; cut icons sit on
    /// the bone with no callback and no timer (-1); left and right icons are not anchored and are
    /// answered through the left and right callbacks.
    /// </summary>
    private void _ShowQTEIcon()
    {
        if (m_QTEStep.Gesture == EGesture.Tap)
        {
            Transform goBone = ActorHelper.FindChild(m_Boss.Transform, m_QTEStep.Bone);
            ComponentSingleton<QTEUI>.Ins.ShowQTEIcon(QTEUI.EQTEIcon.Tap, goBone, Camera.main, OnTap, m_QTEStep.QTETime);
        }
        else if (m_QTEStep.Gesture == EGesture.ContinueCut)
        {
            Transform goBone = ActorHelper.FindChild(m_Boss.Transform, m_QTEStep.Bone);
            ComponentSingleton<QTEUI>.Ins.ShowQTEIcon(QTEUI.EQTEIcon.Cut, goBone, Camera.main, null, -1f);
        }
        else if (m_QTEStep.Gesture == EGesture.Left)
        {
            ComponentSingleton<QTEUI>.Ins.ShowQTEIcon(QTEUI.EQTEIcon.Left, null, Camera.main, null, m_QTEStep.QTETime);
        }
        else if (m_QTEStep.Gesture == EGesture.Right)
        {
            ComponentSingleton<QTEUI>.Ins.ShowQTEIcon(QTEUI.EQTEIcon.Right, null, Camera.main, null, m_QTEStep.QTETime);
        }
    }

    /// <summary>
    /// The first step is Steps[0] by array position; each following one is looked up by Index + 1,
    /// so indexes must run consecutively from Steps[0].Index. When no step is found the QTE jumps
    /// to Done.
    /// </summary>
    private void _GotoNextStep()
    {
        if (null == m_QTEStep)
        {
            m_QTEStep = m_QTECfg.Steps[0];
        }
        else
        {
            m_QTEStep = _GetStepByIndex(m_QTEStep.Index +1);
        }

        if (null == m_QTEStep)
        {
            _GotoSubState(ESubState.Done);
        }
    }

    private string _GetHitAnim()
    { 
        // The int overload of Random.Range excludes the upper bound, so each hit animation has an
        // even chance.
        int iRand = Random.Range(0, 2);
        if (0 == iRand)
        {
            return "QTE_hit1";
        }
        else
        {
            return "QTE_hit2";
        }
    }

    /// <summary>
    /// Success: tap steps also hit the boss here because cutting steps already hit per cut, and all
    /// but cutting steps add Score. Failure: left and right steps flash the screen and smash glass,
    /// and all but cutting steps subtract Punish, clamped at 0, e.g. 300 minus 400 gives 0.
    /// </summary>
    private void _DoQTEJudge()
    {
        if (m_bOpRight)
        {
            if (m_QTEStep.Gesture == EGesture.Tap)
            {
                m_Boss.AnimationProxy.PlayAnimation(_GetHitAnim(), true, 0.1f);
                m_Boss.BeAttacked(ActorManager.Instance().LocalPlayer, 0u);
            }

            if (m_QTEStep.Gesture != EGesture.ContinueCut)
            {
                _AddScore(m_QTEStep.Score);
            }
        }
        else
        {
            if (m_QTEStep.Gesture == EGesture.Left || m_QTEStep.Gesture == EGesture.Right)
            {
                ComponentSingleton<FadingUI>.Ins.Flickering(0.1f, 0.1f, 2);
                ComponentSingleton<SmashGlassUI>.Ins.SmashGlass(2f);
            }

            // 连续判定不处理失败的表现
            if (m_QTEStep.Gesture != EGesture.ContinueCut)
            {
                _AddScore(-m_QTEStep.Punish);
            }
        }
    }

    /// <summary>
    /// Linear search by Index; the first match wins and null means none.
    /// </summary>
    private QTEStep _GetStepByIndex(int iIdx)
    {
        for (int i = 0; i < m_QTECfg.Steps.Length; ++i )
        {
            if (m_QTECfg.Steps[i].Index == iIdx)
                return m_QTECfg.Steps[i];
        }
        return null;
    }

    private bool _IsLastStep( QTEStep step  )
    {
        QTEStep next = _GetStepByIndex(step.Index + 1);
        if (null == next)
            return true;
        return false;
    }

    /// <summary>
    /// Starts a one-second sideways nudge of the camera, 2 units along the camera's current right
    /// vector, negated for left.
    /// </summary>
    private void _CameraDodge( bool bLeft )
    {
        Vector3 vRight = Camera.main.transform.right;
        _Level.Instance().StartCoroutine(_CameraDodgeTask(1f, bLeft ? -vRight * 2f : vRight * 2f));
    }

    /// <summary>
    /// Moves the camera along offset by sin(elapsed·π/fTime), out to the full offset at half time
    /// and back, e.g. fTime 1 reaches the full offset at 0.5 s; the final line restores the start
    /// position exactly. It uses scaled deltaTime, so a slowed window slows the dodge.
    /// </summary>
    private IEnumerator _CameraDodgeTask( float fTime, Vector3 offset )
    {
        Camera cam = Camera.main;
        Transform camTrans = cam.transform;
        Vector3 pos = camTrans.position;

        float fElapsed = 0f;
        float fSpeed = 3.1416f / fTime;
        while (fElapsed < fTime)
        {
            // WaitForSeconds(0) resumes on a later frame, so the loop advances once per frame.
            yield return new WaitForSeconds(0f);
            fElapsed += Time.deltaTime;
            camTrans.position = pos + offset * Mathf.Sin(fElapsed * fSpeed);
        }

        camTrans.position = pos;
    }

    private void OnLeftClick(GameObject button)
    {
        if (null == m_QTEStep || m_eSubState != ESubState.QTE)
            return;

        _CameraDodge(true);
        // The camera dodges on any press in the window, but only a Left step counts it as correct.
        // For every gesture except ContinueCut the press closes the window, so pressing the wrong
        // side fails the step at once; during cutting the window keeps running.
        if (m_QTEStep.Gesture == EGesture.Left)
        {
            m_bOpRight = true;
        }
        // 其他模式不进行判定，自动结束判定时间
        if (m_QTEStep.Gesture != EGesture.ContinueCut)
        {
            _GotoNextState();
        }
    }

    private void OnRightClick(GameObject button)
    {
        if (null == m_QTEStep || m_eSubState != ESubState.QTE)
            return;

        _CameraDodge(false);
        if (m_QTEStep.Gesture == EGesture.Right)
        {
            m_bOpRight = true;
        }
        // 其他模式不进行判定，自动结束判定时间
        if (m_QTEStep.Gesture != EGesture.ContinueCut)
        {
            _GotoNextState();
        }
    }

    /// <summary>
    /// A tap during the window always succeeds and closes the window immediately, before the
    /// timeout.
    /// </summary>
    private void OnTap(GameObject button)
    {
        if (null == m_QTEStep || m_eSubState != ESubState.QTE)
            return;

        ComponentSingleton<QTEUI>.Ins.QTEResult(QTEUI.EQTEIcon.Tap, true);
        m_bOpRight = true;
        _GotoNextState();
    }

    private void _AddScore(float fScore)
    {
        m_fScore += fScore;
        if (m_fScore < 0f)
        {
            m_fScore = 0f;
        }
        iQTECut++;
        ComponentSingleton<QTEUI>.Ins.SetScore(m_fScore / ms_fMaxScore);
    }

    private void _SetCutPos( Vector3 pos )
    {
        ComponentSingleton<QTEUI>.Ins.PlayCutAnimation(pos);
    }

    /// <summary>
    /// Hands the camera back to the local player's focus with the standard gameplay offset.
    /// </summary>
    private void _ResetCamera()
    {
        Transform focus = ActorManager.Instance().LocalPlayer.CamFocus;
        _Level.Instance().SetCameraTarget(focus, GamePlayConfig.PlayerCameraOffset, 1f);
    }

    /// <summary>
    /// Input is unpaused immediately, while the boss's death runs over the next second as a
    /// coroutine on _Level.
    /// </summary>
    public void QTEEnd()
    {
        // boss死亡
        _Level.Instance().StartCoroutine(_BossDead());
       
        if (ActorManager.Instance().LocalPlayer)
        {
            ActorManager.Instance().LocalPlayer.SetInputPaused(false);
        }
        foreach (Actor player in ActorManager.Instance().Actors)
        {
            player.SetInputPaused(false);
        }
    }

    /// <summary>
    /// The boss dies at once; after a one-second wait the UI, rendering and camera are restored,
    /// the death and the graded result are sent, and the reward handler is subscribed for the
    /// server's reply.
    /// </summary>
    IEnumerator _BossDead()
    {
        m_Boss.InQTE = false;
        m_Boss.ActorData.HP = 0;
        m_Boss.IsAlive = false;
        m_Boss.ChangeState(EActorState.Die);

        // A score of 1000 or more hides the body and plays the crit corpse effect, aligned to the
        // boss's normal with a random yaw.
        if (m_fScore >= 1000f)
        {
            m_Boss.HideMeshes(true);
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, m_Boss.Normal) * Quaternion.AngleAxis(Random.Range(0, 360), Vector3.up);
            BattleHelper.PlayVFX(GamePlayConfig.CRIT_DEAD_BODY_VFX, 4f, m_Boss.Transform.position, rot);
        }

        yield return new WaitForSeconds(1f);

        GUIGlobalEvent.Instance().RefreshMiddleHp(m_Boss.ID, 1, 0, m_Boss.ActorData.MaxHP, m_Boss.MonsterCfg.Name, m_Boss.MonsterCfg.Level, m_Boss.MonsterType);

        // 隐藏UI
        ComponentSingleton<QTEUI>.Ins.Hide();

        ComponentSingleton<GetItemUI>.Ins.IsSkipQueue = false;

        // In newbie levels the cached menus stay closed and the battle UI mode is not set.
        if (GameStatePlay.Instance().GetLevelType() != ELevelType.Newbie)
        {
            MenuPlatform.Ins.OpenAllCacheMenus();
            ComponentSingleton<MainBattleUI>.Ins.SetCityOrBattle(MainBattleUI.E_MainUIType.BattleState);
        }

        // 开启小怪判定距离
        Camera.main.cullingMask = ~(1 << 3);

        _ResetCamera();

        // BG
        if (null != m_BGVFX)
        {
            VFXPool.Instance().ReleaseVFX(m_BGVFX, true);
        }

        // 下一个流程---QTE结束奖励ui
        GamePlayEvent.Instance().MonsterDead(m_Boss, -1);
        // The handler unsubscribes itself on the first reward message, so one QTE shows one reward
        // panel.
        GamePlayEvent.Instance().OnPlayerQteRewardList += HandleOnPlayerQteRewardList;

        m_Boss.SendHurtRecord();
        NetworkProxy.SendActorDie(ActorManager.Instance().LocalPlayer, m_Boss);
        uint uiResult = 0;
        // Grades the score as 1 below 500, 2 from 500 up to 1000 and 3 from 1000; e.g. 600 sends 2
        // and later shows a silver box.
        if (m_fScore < 500)
        {
            uiResult = 1;
        }
        else if (m_fScore < 1000)
        {
            uiResult = 2;
        }
        else
        {
            uiResult = 3;
        }
        NetworkProxy.SendBossQTEResult((uint)m_Boss.MonsterCfg.ID, m_Boss.ID, uiResult, iQTECut);
        // The finisher is over: whoever is left may fight again.
        Release();
    }


    // 下一个流程——QTE结束奖励ui
    void HandleOnPlayerQteRewardList(GCPlayerQteRewardList msg)
    {
        GamePlayEvent.Instance().OnPlayerQteRewardList -= HandleOnPlayerQteRewardList;

        ComponentSingleton<QTELateUI>.Ins.Show();
        QTELateUI.ERewardType type = QTELateUI.ERewardType.CopperBox;
        // Box tiers use the same 500 and 1000 thresholds as the grade sent to the server.
        if (m_fScore >= 1000)
        {
            type = QTELateUI.ERewardType.GoldBox;
        }
        else if (m_fScore >= 500)
        {
            type = QTELateUI.ERewardType.SilverBox;
        }

        List<QTELateUI.ItemData> itemList = new List<QTELateUI.ItemData>();
        // Each reward array ends at the first entry with item id 0; race items are listed before
        // general items.
        for (int i = 0; i < msg.raceItemArr.Length; ++i)
        {
            PlayerQteReward reward = msg.raceItemArr[i];
            if (reward.itemID == 0)
            {
                break;
            }

            QTELateUI.ItemData item = new QTELateUI.ItemData();
            item.itemId = (int)reward.itemID;
            item.count = (int)reward.itemNum;

            itemList.Add(item);
        }

        for (int i = 0; i < msg.genralItemArr.Length; ++i)
        {
            PlayerQteReward reward = msg.genralItemArr[i];
            if (reward.itemID == 0)
            {
                break;
            }

            QTELateUI.ItemData item = new QTELateUI.ItemData();
            item.itemId = (int)reward.itemID;
            item.count = (int)reward.itemNum;

            itemList.Add(item);
        }
        ComponentSingleton<QTELateUI>.Ins.SetInfo(type, itemList);

        // Subscribed only after the panel is filled; the close handler removes itself.
        GUIGlobalEventHandler.Instance().OnQTELateCloseDelegate += HandleOnQTELateCloseDelegate;
    }

    /// <summary>
    /// Sets the level's QTEEnd bool once, skipping it if the level already holds that value, then
    /// unsubscribes.
    /// </summary>
    void HandleOnQTELateCloseDelegate()
    {
        if (_Level.Instance() != null)
        {
            if (!_Level.Instance().HaveValue(_Level.EValueType.Bool, "QTEEnd"))
            {
                _Level.Instance().StartCoroutine(_Level.Instance().AddBoolValue("QTEEnd", true));
            }
        }

        GUIGlobalEventHandler.Instance().OnQTELateCloseDelegate -= HandleOnQTELateCloseDelegate;
    }

    private void _CreateBGVFX()
    {
        // Places the background one unit past the camera focus along the camera's forward, turned
        // to face the camera, and scales it 3×3 in its plane.
        Vector3 pos = m_CamFocus.position + m_CamTrans.forward * 1f;
        Quaternion rot = Quaternion.LookRotation(-m_CamTrans.forward);
        // The long lifetime keeps it alive until _BossDead releases it to the pool.
        m_BGVFX = BattleHelper.PlayVFX( "Prefabs/VFX/qte/qte_bg", 99999f, pos, rot);
        if (null != m_BGVFX)
        {
            m_BGVFXTrans = m_BGVFX.Transform;
            m_BGVFXTrans.localScale = new Vector3(3f, 3f, 1f);

            // Layer 10 is the only layer the camera renders during the QTE, set by the 1 << 10
            // culling mask in QTEBegin, so the background must be on it to be seen.
            m_BGVFX.gameObject.layer = 10; // QTEBG
        }
    }

    /// <summary>
    /// Recomputes the same placement as _CreateBGVFX from the current camera and focus.
    /// </summary>
    private void _UpdateBGVFX()
    {
        if (null != m_BGVFXTrans)
        {
            m_BGVFXTrans.position = m_CamFocus.position + m_CamTrans.forward * 1f;
            m_BGVFXTrans.rotation = Quaternion.LookRotation(-m_CamTrans.forward);
        }
    }
}
