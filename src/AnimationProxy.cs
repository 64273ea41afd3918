using UnityEngine;

/// <summary>
/// Plays an actor's clips on its legacy Animation by name: a clip already playing goes on unless
/// the call breaks it (restarts it), and every clip is passed on to the follower (the wing's own
/// animation). A clip the model does not have is remembered as current but plays nothing and has no
/// length.
/// </summary>
public class AnimationProxy
{
    private Animation m_Animation;
    private Actor m_OwnerActor;
    private string m_strCurrAnim;

    /// <summary>
    /// Plays the same clips as this proxy (the wing follows the body).
    /// </summary>
    public AnimationProxy m_AnimFollower;

    public AnimationProxy(Animation animation, Actor owner)
    {
        m_Animation = animation;
        m_OwnerActor = owner;
    }

    /// <summary>
    /// Plays strAnim at fSpeed, fading over fFade. bBreak restarts a clip that is already playing;
    /// bQueue starts it once the current clip has ended; bOnlySelf keeps the follower out of it.
    /// </summary>
    public void PlayAnimation(string strAnim, bool bBreak, float fFade = 0.3f, float fSpeed = 1.0f, bool bQueue = false, bool bOnlySelf = false)
    {
        if (string.IsNullOrEmpty(strAnim))
        {
            return;
        }
        if (!bOnlySelf && m_AnimFollower != null)
        {
            m_AnimFollower.PlayAnimation(strAnim, bBreak, fFade, fSpeed, bQueue, true);
        }

        AnimationState state = m_Animation != null ? m_Animation[strAnim] : null;
        bool bPlaying = m_strCurrAnim == strAnim && state != null && state.enabled;
        m_strCurrAnim = strAnim;
        if (state == null)
        {
            return;
        }
        float fScale = m_OwnerActor != null ? m_OwnerActor.TimeScale : 1.0f;
        state.speed = fSpeed * fScale;
        if (bPlaying && !bBreak)
        {
            return;
        }
        if (bQueue)
        {
            m_Animation.CrossFadeQueued(strAnim, fFade, QueueMode.CompleteOthers);
            return;
        }
        state.time = 0f;
        if (fFade > 0f)
        {
            m_Animation.CrossFade(strAnim, fFade);
        }
        else
        {
            m_Animation.Play(strAnim);
        }
    }

    /// <summary>
    /// Seconds the current clip takes at its speed; 0 when the model lacks it.
    /// </summary>
    public float GetAnimLength()
    {
        AnimationState state = _CurrState();
        if (state == null || state.speed == 0f)
        {
            return 0f;
        }
        return state.length / Mathf.Abs(state.speed);
    }

    /// <summary>
    /// True once the current clip has stopped (a clip played once reached its end).
    /// </summary>
    public bool IsAnimFinished()
    {
        AnimationState state = _CurrState();
        return state == null || !state.enabled;
    }

    public void SetAnimMode(string strAnim, WrapMode mode)
    {
        if (m_AnimFollower != null)
        {
            m_AnimFollower.SetAnimMode(strAnim, mode);
        }
        AnimationState state = m_Animation != null ? m_Animation[strAnim] : null;
        if (state != null)
        {
            state.wrapMode = mode;
        }
    }

    private AnimationState _CurrState()
    {
        if (m_Animation == null || string.IsNullOrEmpty(m_strCurrAnim))
        {
            return null;
        }
        return m_Animation[m_strCurrAnim];
    }
}
