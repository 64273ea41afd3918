using UnityEngine;

/// <summary>
/// Runs a UISlider's value from where it is to a value over a time (the boss's HP bars draining).
/// </summary>
public class TweenSlider : UITweener
{
    public float from = 1.0f;
    public float to = 1.0f;

    private UISlider m_Slider;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (m_Slider != null)
        {
            m_Slider.value = Mathf.Lerp(from, to, factor);
        }
    }

    public static TweenSlider Begin(UISlider slider, float fDuration, float fValue)
    {
        TweenSlider tween = Begin<TweenSlider>(slider.gameObject, fDuration);
        tween.m_Slider = slider;
        tween.from = slider.value;
        tween.to = fValue;
        return Finish(tween, fDuration);
    }
}
