// NGUI stand-in: UITweener and the tweens of alpha, scale, position and rotation. A tween advances with
// the engine's frames after its delay, shaped by its curve; played once it stops at its end and runs its
// onFinished delegates; looped it starts over; ping-ponged it turns round at each end.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool m_Started;
    float m_StartTime;
    float m_Factor;
    float m_Direction = 1f;

    void Update()
    {
        if (!m_Started)
        {
            m_Started = true;
            m_StartTime = Time.time + delay;
        }
        if (Time.time < m_StartTime)
        {
            return;
        }
        // The delay and each step are measured with Time.time and Time.deltaTime alone, so the
        // tween slows, speeds up or halts with the time scale; NGUI's UITweener has an
        // ignoreTimeScale field, on by default, that steps it by real time instead.
        m_Factor += (duration > 0f ? Time.deltaTime / duration : 1f) * m_Direction;
        if (style == Style.Loop && m_Factor > 1f)
        {
            m_Factor -= Mathf.Floor(m_Factor);
        }
        else if (style == Style.PingPong && (m_Factor > 1f || m_Factor < 0f))
        {
            m_Factor = m_Factor > 1f ? 2f - m_Factor : -m_Factor;
            m_Direction = -m_Direction;
        }
        if (style == Style.Once && (m_Factor >= 1f || m_Factor <= 0f))
        {
            m_Factor = Mathf.Clamp01(m_Factor);
            Sample(m_Factor, true);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else
        {
            Sample(m_Factor, false);
        }
    }

    public void Sample(float factor, bool isFinished)
    {
        float f = Mathf.Clamp01(factor);
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(f) : f, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void PlayForward()
    {
        m_Direction = 1f;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        m_Started = false;
        m_Factor = m_Direction < 0f ? 1f : 0f;
        Sample(m_Factor, false);
    }

    // Puts the tween on the object (or takes the one there) and starts it from the beginning.
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.m_Started = false;
        comp.m_Factor = 0f;
        comp.m_Direction = 1f;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }

    // Ends a tween of no duration at once.
    protected static T Finish<T>(T comp, float duration) where T : UITweener
    {
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    UIRect m_Rect;

    // The alpha of the widget or panel on the object, or else of the first one below it.
    public float value
    {
        get { return Rect != null ? Rect.alpha : 1f; }
        set
        {
            if (Rect != null)
            {
                Rect.alpha = value;
            }
        }
    }

    UIRect Rect
    {
        get
        {
            if (m_Rect == null)
            {
                m_Rect = GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>(true);
            }
            return m_Rect;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        return Finish(comp, duration);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = go.transform.localScale;
        comp.to = scale;
        return Finish(comp, duration);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.zero;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        return Finish(comp, duration);
    }
}

// Turns through the Euler angles from one set to the other.
public class TweenRotation : UITweener
{
    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.zero;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // This stub lerps the Euler angles and then builds one rotation from the blend, so 0 to
        // 350 degrees turns almost a full circle; NGUI's TweenRotation slerps between
        // Quaternion.Euler(from) and Quaternion.Euler(to), which takes the shorter way.
        transform.localRotation = Quaternion.Euler(from * (1f - factor) + to * factor);
    }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation comp = Begin<TweenRotation>(go, duration);
        comp.from = go.transform.localEulerAngles;
        comp.to = rot.eulerAngles;
        return Finish(comp, duration);
    }
}
