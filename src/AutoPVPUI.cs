/*
 * Plays the automatic PVP intro sequence. InitMenuProc finds the accessor, parks both player
 * panels off screen and subscribes to two global events. The player-info event fills portraits and
 * names and starts the coroutine chain, while the end event only stores the result and a callback.
 * The chain slides the players in, rocks them, flashes white, shows the VS effect, hits one side,
 * shrinks one side and invokes the stored callback. The win flag is read only when PlayFighting
 * runs, so SetEnd has to arrive before then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoPVPUI : UILogicBase<AutoPVPUI>
{
    public AutoPVPAccessor m_accessor;
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuAutoPVP; }
    }

    private TweenPosition leftTp;
    private TweenPosition rightTp;
    private Vector3 leftPlayerEndPos = new Vector3(-265, 0, 0);
    private Vector3 rightPlayerEndPos = new Vector3(265, 0, 0);
    private float enterPosDur = 0.3f;
    /// <summary>
    /// With this offset the left player swings between x -255 and -275, and the right player
    /// between 255 and 275.
    /// </summary>
    private Vector3 rockOffset = new Vector3(10, 0, 0);
    private bool win;
    private System.Action OnEndCallback;

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        // Without a control object, m_accessor keeps whatever value it already had, and
        // InitElements dereferences it right after.
        if (uiCtrlObj != null)
        {
            m_accessor = uiCtrlObj.GetComponent<AutoPVPAccessor>();
        }
        InitElements();
        // Both subscriptions are removed in DestroyMenuProc, which also drops the stored callback.
        GUIGlobalEvent.Instance().OnInitPVPPlayerInfos += InitPlayers;
        GUIGlobalEvent.Instance().OnAutoPVPEnd += SetEnd;
    }

    protected override void DestroyMenuProc()
    {
        OnEndCallback = null;
        GUIGlobalEvent.Instance().OnInitPVPPlayerInfos -= InitPlayers;
        GUIGlobalEvent.Instance().OnAutoPVPEnd -= SetEnd;
        base.DestroyMenuProc();
    }

    private void InitPlayers(E_JOB_TYPE myJob, string myName, E_JOB_TYPE enemyJob, string enemyName)
    {
        Logger.Log("myJob" + myJob.ToString() + "  enemyJob" + enemyJob.ToString(), null);
        //设置icon
        UIAtlas myAtlas = UIAtlasManager.Ins.GetNPCAtlas(GUIHelper.GetJobPortraitAtlas(myJob));
        UIAtlas enemyAtlas = UIAtlasManager.Ins.GetNPCAtlas(GUIHelper.GetJobPortraitAtlas(enemyJob));
        m_accessor.m_leftIcon.atlas = myAtlas;
        m_accessor.m_leftIcon.spriteName = GUIHelper.GetJobPortraitIcon(myJob);
        m_accessor.m_leftIcon.MakePixelPerfect();
        m_accessor.m_leftHitIcon.atlas = myAtlas;
        m_accessor.m_leftHitIcon.spriteName = GUIHelper.GetJobPortraitIcon(myJob);
        // Hit portraits get a fixed 450 by 450 size instead of the sprite's pixel-perfect size,
        // and they stay hidden until HitAnimation shows them.
        SetIconSize(m_accessor.m_leftHitIcon);
        GUIHelper.ShowActive(m_accessor.m_leftHitIcon.transform, false);
        m_accessor.m_rightIcon.atlas = enemyAtlas;
        m_accessor.m_rightIcon.spriteName = GUIHelper.GetJobPortraitIcon(enemyJob);
        m_accessor.m_rightIcon.MakePixelPerfect();
        m_accessor.m_rightHitIcon.atlas = enemyAtlas;
        m_accessor.m_rightHitIcon.spriteName = GUIHelper.GetJobPortraitIcon(enemyJob);
        SetIconSize(m_accessor.m_rightHitIcon);
        GUIHelper.ShowActive(m_accessor.m_rightHitIcon.transform, false);
        //set player id
        m_accessor.m_leftName.text = myName;
        m_accessor.m_rightName.text = enemyName;

        PlayStartFight();
    }

    private void SetIconSize(UISprite sprite)
    {
        sprite.width = sprite.height = 450;
    }

    private void SetEnd(bool _win, System.Action endCallback)
    {
        win = _win;
        OnEndCallback = endCallback;
    }

    private void InitElements()
    {
        GUIHelper.ShowActive(m_accessor.m_whiteFading, false);
        Vector2 screenSize = GUIHelper.GetRealScreenSize();
        //玩家 player id个vs动画初始位置
        float leftPlayerStartPos = -screenSize.x * 0.5f + m_accessor.m_leftplayerRoot.transform.localPosition.x - 50f;
        m_accessor.m_leftplayerRoot.transform.localPosition = new Vector3(leftPlayerStartPos, 0, 0);
        float rightPlayerStartPos = screenSize.x * 0.5f + m_accessor.m_rightplayerRoot.transform.localPosition.x + 50;
        m_accessor.m_rightplayerRoot.transform.localPosition = new Vector3(rightPlayerStartPos, 0, 0);
        // The panel fades to transparent in 0.1 s; PlayersInitAnimation fades it back to 1 while
        // the players slide in.
        TweenAlpha.Begin(m_accessor.m_alphaPanel.gameObject, 0.1f, 0f);
    }

    private void PlayStartFight()
    {
        StartCoroutine(PlayersInitAnimation());
    }

    IEnumerator PlayersInitAnimation()
    {
        yield return new WaitForEndOfFrame();
        leftTp = TweenPosition.Begin(m_accessor.m_leftplayerRoot.gameObject, enterPosDur, leftPlayerEndPos);
        rightTp = TweenPosition.Begin(m_accessor.m_rightplayerRoot.gameObject, enterPosDur, rightPlayerEndPos);
        TweenAlpha.Begin(m_accessor.m_alphaPanel.gameObject, enterPosDur, 1);
        // The handlers are registered as one-shot, so each runs once when its slide ends, even
        // though it then reuses the same tweener.
        EventDelegate.Add(leftTp.onFinished, leftRockAnimation, true);
        EventDelegate.Add(rightTp.onFinished, rightRockAnimation, true);
        yield return new WaitForSeconds(enterPosDur);
        //白光
        PlayVSAnimation();
        // The rocking tweens are stopped 0.2 s after the white flash starts; leftTp and rightTp
        // are the tweeners that the rock handlers reconfigured.
        yield return new WaitForSeconds(0.2f);
        if (leftTp != null)
        {
            leftTp.enabled = false;
        }
        if (rightTp != null)
        {
            rightTp.enabled = false;
        }
    }

    private void leftRockAnimation()
    {
        if (leftTp != null)
        {
            // The enter tweener is reused: its curve, endpoints and duration are replaced, and
            // PingPong style keeps it oscillating around the rest position until
            // PlayersInitAnimation disables it.
            leftTp.animationCurve = m_accessor.m_rockCurve;
            leftTp.from = leftPlayerEndPos + rockOffset;
            leftTp.to = leftPlayerEndPos - rockOffset;
            leftTp.duration = 0.08f;
            leftTp.style = UITweener.Style.PingPong;
            leftTp.PlayForward();
        }
    }

    private void rightRockAnimation()
    {
        if (rightTp != null)
        {
            rightTp.animationCurve = m_accessor.m_rockCurve;
            rightTp.from = rightPlayerEndPos - rockOffset;
            rightTp.to = rightPlayerEndPos + rockOffset;
            rightTp.duration = 0.08f;
            rightTp.style = UITweener.Style.PingPong;
            rightTp.PlayForward();
        }
    }

    private void PlayVSAnimation()
    {
        GUIHelper.ShowActive(m_accessor.m_whiteFading, true);
        // The white overlay is shown and then faded to zero alpha over 0.2 s, which gives a short
        // flash.
        TweenAlpha.Begin(m_accessor.m_whiteFading.gameObject, 0.2f, 0);
        StartCoroutine(VSVFXFadeIn());
    }

    private void VSFadeOut()
    {
        TweenAlpha.Begin(m_accessor.m_vsRoot.gameObject, 0.2f, 0);
        StartCoroutine(PlayFighting());
    }

    IEnumerator VSVFXFadeIn()
    {
        yield return new WaitForEndOfFrame();
        GUIHelper.ShowActive(m_accessor.m_vsFVX, true);
        GUISFXHelper.PlaySFX(E_SfxType.paiweisaivs);
        yield return new WaitForSeconds(1.2f);
        StartCoroutine(PlayFighting());
    }

    IEnumerator PlayFighting()
    {
        // The fight part of the sequence starts 1.4 s after the VS effect appears, counting the
        // 1.2 s wait in VSVFXFadeIn; the hit follows 0.1 s later and FightEnd 1 s after that.
        yield return new WaitForSeconds(0.2f);
        CastSkill(win);
        yield return new WaitForSeconds(0.1f);
        // The hit side is passed as !win: when win is true, mine is false and the right panel is
        // hit; when win is false, the left panel is hit.
        PVPHit(!win);
        yield return new WaitForSeconds(1f);
        FightEnd(win);
    }

    private void CastSkill(bool mine)
    {
        if (mine)
        {
            MeCastSkill();
        }
        else
        {
            EnemyCastSkill();
        }
    }

    private void MeCastSkill()
    { }

    private void EnemyCastSkill()
    { }

    private void PVPHit(bool mine)
    {
        // mine picks the left set of objects and otherwise the right set, so all three always come
        // from the same side.
        TweenScale ts = mine ? m_accessor.m_leftplayerHit : m_accessor.m_rightplayerHit;
        TweenRotation tr = mine ? m_accessor.m_leftTR : m_accessor.m_rightTR;
        Transform vfxTarget = mine ? m_accessor.m_leftplayerRoot : m_accessor.m_rightplayerRoot;
        StartCoroutine(HitAnimation(ts, tr, vfxTarget));
    }

    IEnumerator HitAnimation(TweenScale ts, TweenRotation tr, Transform vfxTarget)
    {
        GUISFXHelper.PlaySFX("zs02");
        // The hit effect spawns only when the config flag is set, and it is turned 45 degrees
        // about z only when the call returns an object.
        if (GamePlayConfig.VIOLENCE_EFFECT_OPEN)
        {
            GameObject dam = GUIHelper.PlayVFXByName("ui_hit", vfxTarget, new Vector3(150, 150, 150), Vector3.zero, 5f);
            if (null != dam)
            {
                dam.transform.localEulerAngles = new Vector3(0, 0, 45);
            }
        }
        GUIHelper.ShowActive(ts.transform, true);
        ts.enabled = true;
        tr.enabled = true;

        yield return new WaitForSeconds(0.4f);
        ts.enabled = false;
        tr.enabled = false;
        // Scale is reset to the tween's start value so that the next hit begins from the same
        // size.
        ts.transform.localScale = ts.from;
        GUIHelper.ShowActive(ts.transform, false);
    }

    private void FightEnd(bool win)
    {
        // When win is true the right panel shrinks to 0.9 over 0.2 s, and otherwise the left one
        // does; this is the same side that PVPHit hit.
        Transform tf = win ? m_accessor.m_rightplayerRoot : m_accessor.m_leftplayerRoot;
        if (tf != null)
        {
            GUIHelper.SetButtonActive(false, tf.GetComponentsInChildren<UISprite>(), tf.GetComponentsInChildren<UILabel>(), null);
            TweenScale.Begin(tf.gameObject, 0.2f, new Vector3(0.9f, 0.9f, 0.9f));
        }
        StartCoroutine(OutEndFight());
    }

    IEnumerator OutEndFight()
    {
        yield return new WaitForSeconds(0.1f);
        // The right panel is hidden only on a win, 0.1 s after FightEnd; on a loss the left panel
        // is still visible when the callback runs.
        if (win)
        {
            GUIHelper.ShowActive(m_accessor.m_rightplayerRoot, false);
        }
        if (OnEndCallback != null)
        {
            OnEndCallback();
        }
    }
}
