/*
 * Plays configurable open animations for a popup over up to four channels (scale, alpha, position
 * and rotation), each described by a PopUIAnimBase. Start calls ResetState, which puts the
 * transform and panel at each enabled channel's start value. PlayAnim then starts a tween for each
 * enabled channel, either at once or after a delay, and destroys any tween left on a channel that
 * is now off. SetBaseToTweener copies the channel's curve, duration, delay and endpoints onto its
 * tween. Each channel's finish Action is wired through a private wrapper. Both entry points do
 * nothing while the player's UI-animation setting is off or the component is disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PopupUIAnim : MonoBehaviour
{
    /// <summary>
    /// Selects which concrete tween type SetBaseToTweener casts to and which endpoints it copies.
    /// </summary>
    public enum E_TWEENTYPE
    {
        TweenScale = 0,
        TweenAlpha,
        TweenPosition,
        TweenRotation,
    }

    /// <summary>
    /// Per-channel settings edited in the inspector; a null or disabled entry turns that channel
    /// off.
    /// </summary>
    public PopUIAnimBase m_BaseScale;
    public PopUIAnimBase m_BaseAlpha;
    public PopUIAnimBase m_BasePosition;
    public PopUIAnimBase m_BaseRotation;

    /// <summary>
    /// Tweens last created by PlayAnimDirect, kept so a later play can detach handlers from them or
    /// destroy them.
    /// </summary>
    private TweenScale m_TweenScale;
    private TweenAlpha m_TweenAlpha;
    private TweenPosition m_TweenPosition;
    private TweenRotation m_TweenRotation;

    /// <summary>
    /// Optional per-channel finish callbacks; each is only hooked up if it is non-null when the
    /// play starts.
    /// </summary>
    public Action m_ScaleOnFinish;
    public Action m_AlphaOnFinish;
    public Action m_PositionOnFinish;
    public Action m_RotationOnFinish;

    private UIPanel m_uiPanel;

    /// <summary>
    /// Looks up the UIPanel on this object lazily; if there is none, it returns null and repeats
    /// the lookup on every access.
    /// </summary>
    public UIPanel MUIPanel
    {
        get
        {
            if (m_uiPanel == null)
            {
                m_uiPanel = transform.GetComponent<UIPanel>();
            }
            return m_uiPanel;
        }
    }

    public void Start()
    {
        ResetState();
    }

    IEnumerator RepeatAnim()
    {
        yield return new WaitForSeconds(1);

        PlayAnim();
    }

    /// <summary>
    /// Replaces what Begin set with the channel's curve, duration, start delay and endpoints. The
    /// type picks the cast, so the tweener must be of the matching kind or the cast throws. Scale,
    /// position and rotation share from/to, with rotation as Euler angles; alpha uses
    /// alphaFrom/alphaTo.
    /// </summary>
    void SetBaseToTweener(PopUIAnimBase _base, UITweener _tweener, E_TWEENTYPE type)
    {
        _tweener.animationCurve = _base.animationCurve;
        _tweener.duration = _base.duration;
        _tweener.delay = _base.startDelay;

        if (type == E_TWEENTYPE.TweenAlpha)
        {
            m_TweenAlpha = (TweenAlpha)_tweener;
            m_TweenAlpha.from = _base.alphaFrom;
            m_TweenAlpha.to = _base.alphaTo;
        }
        else if(type == E_TWEENTYPE.TweenScale)
        {
            m_TweenScale = (TweenScale)_tweener;
            m_TweenScale.from = _base.from;
            m_TweenScale.to = _base.to;
        }
        else if (type == E_TWEENTYPE.TweenRotation)
        {
            m_TweenRotation = (TweenRotation)_tweener;
            m_TweenRotation.from = _base.from;
            m_TweenRotation.to = _base.to;
        }
        else if (type == E_TWEENTYPE.TweenPosition)
        {
            m_TweenPosition = (TweenPosition)_tweener;
            m_TweenPosition.from = _base.from;
            m_TweenPosition.to = _base.to;
        }
    }

    /// <summary>
    /// Example: PlayAnim(0.5f) starts a coroutine that waits half a second and then starts the
    /// tweens, while zero or a negative delay plays in the same frame. The enabled check happens at
    /// call time, not after the wait.
    /// </summary>
    public void PlayAnim(float delay = 0.0f)
    {
        //check settings
        if (!MyPlayerInfo.Instance().GetUIAnimationIsOpen())
        {
            return;
        }

        if (enabled)
        {
            if (delay <= 0.0f)
            {
                PlayAnimDirect();
            }
            else
            {
                StartCoroutine(PlayAnimIE(delay));
            }
        }
    }

    IEnumerator PlayAnimIE(float delay, Action OnFinish = null)
    {
        yield return new WaitForSeconds(delay);

        PlayAnimDirect();
    }

    void PlayAnimDirect()
    {
        #region 缩放
        if (m_BaseScale != null && m_BaseScale.enable)
        {
            // Begin gives back the scale tween on this object aimed at the target; the
            // SetBaseToTweener call after it overwrites from, to, curve, duration and delay with
            // the configured values.
            m_TweenScale = TweenScale.Begin(gameObject, m_BaseScale.duration, m_BaseScale.to);
            SetBaseToTweener(m_BaseScale, m_TweenScale, E_TWEENTYPE.TweenScale);

            // The handler is removed before it is added again, so a replay keeps a single handler
            // and the callback runs once per finish.
            EventDelegate.Remove(m_TweenScale.onFinished, OnScaleFinished);
            if (m_ScaleOnFinish != null)
                EventDelegate.Add(m_TweenScale.onFinished, OnScaleFinished);
        }
        else
        {
            // A disabled channel removes any tween a previous play left behind, so that tween
            // stops affecting the object.
            SafeDestroy(m_TweenScale);
        }
        #endregion

        #region 阿法
        if (m_BaseAlpha != null && m_BaseAlpha.enable)
        {
            m_TweenAlpha = TweenAlpha.Begin(this.gameObject, m_BaseAlpha.duration, m_BaseAlpha.alphaTo);
            SetBaseToTweener(m_BaseAlpha, m_TweenAlpha, E_TWEENTYPE.TweenAlpha);

            EventDelegate.Remove(m_TweenAlpha.onFinished, OnAlphaFinished);
            if (m_AlphaOnFinish != null)
                EventDelegate.Add(m_TweenAlpha.onFinished, OnAlphaFinished);
        }
        else
        {
            SafeDestroy(m_TweenAlpha);
        }
        #endregion

        #region 位置
        if (m_BasePosition != null && m_BasePosition.enable)
        {
            m_TweenPosition = TweenPosition.Begin(gameObject, m_BasePosition.duration, m_BasePosition.to);
            SetBaseToTweener(m_BasePosition, m_TweenPosition, E_TWEENTYPE.TweenPosition);

            EventDelegate.Remove(m_TweenPosition.onFinished, OnPositionFinished);
            if (m_PositionOnFinish != null)
                EventDelegate.Add(m_TweenPosition.onFinished, OnPositionFinished);
        }
        else
        {
            SafeDestroy(m_TweenPosition);
        }
        #endregion

        #region 旋转
        if (m_BaseRotation != null && m_BaseRotation.enable)
        {
            // Begin takes a Quaternion, so the Euler target is converted here; SetBaseToTweener
            // then stores the raw Euler vectors.
            m_TweenRotation = TweenRotation.Begin(gameObject, m_BaseRotation.duration, Quaternion.Euler(m_BaseRotation.to));

            SetBaseToTweener(m_BaseRotation, m_TweenRotation, E_TWEENTYPE.TweenRotation);

            EventDelegate.Remove(m_TweenRotation.onFinished, OnRotationFinished);
            if (m_RotationOnFinish != null)
                EventDelegate.Add(m_TweenRotation.onFinished, OnRotationFinished);
        }
        else
        {
            SafeDestroy(m_TweenRotation);
        }
        #endregion
    }

    /// <summary>
    /// Puts the object at each enabled channel's start value, so its end state doesn't show before
    /// PlayAnim runs. Alpha is applied to the UIPanel and is skipped when this object has no panel.
    /// </summary>
    public void ResetState()
    {
        //check settings
        if (!MyPlayerInfo.Instance().GetUIAnimationIsOpen())
        {
            return;
        }

        if (!enabled)
        {
            return;
        }

        if (m_BaseScale != null && m_BaseScale.enable)
        {
            transform.localScale = m_BaseScale.from;
        }

        if (m_BaseAlpha != null && m_BaseAlpha.enable && MUIPanel != null)
        {
            MUIPanel.alpha = m_BaseAlpha.alphaFrom;
        }

        if (m_BaseRotation != null && m_BaseRotation.enable)
        {
            transform.localRotation = Quaternion.Euler(m_BaseRotation.from);
        }

        if (m_BasePosition != null && m_BasePosition.enable)
        {
            transform.localPosition = m_BasePosition.from;
        }
    }

    void SafeDestroy(UITweener _tweener)
    {
        if (_tweener != null)
            Destroy(_tweener);
    }

    /// <summary>
    /// Wrapper registered on the tween. It reads the field at finish time, so changing or clearing
    /// m_ScaleOnFinish after the play takes effect without registering again.
    /// </summary>
    private void OnScaleFinished()
    {
        if (m_ScaleOnFinish != null)
            m_ScaleOnFinish();
    }

    private void OnAlphaFinished()
    {
        if (m_AlphaOnFinish != null)
            m_AlphaOnFinish();
    }

    private void OnPositionFinished()
    {
        if (m_PositionOnFinish != null)
            m_PositionOnFinish();
    }

    private void OnRotationFinished()
    {
        if (m_RotationOnFinish != null)
            m_RotationOnFinish();
    }
}

/// <summary>
/// Settings for one animation channel, serialized so they can be edited on the PopupUIAnim
/// component.
/// </summary>
[Serializable]
public class PopUIAnimBase
{
    [SerializeField]
    public bool enable;
    /// <summary>
    /// The default curve runs from value 0 at time 0 to value 1 at time 1, with slope 1 at both
    /// ends.
    /// </summary>
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    public float duration;
    public float startDelay;
    /// <summary>
    /// Used by the scale, position and rotation channels; rotation reads them as Euler angles in
    /// degrees.
    /// </summary>
    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.zero;

    /// <summary>
    /// Both default to 1, so an alpha channel left unedited keeps the panel fully opaque.
    /// </summary>
    public float alphaFrom = 1f;
    public float alphaTo = 1f;
}
