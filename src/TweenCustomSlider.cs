using UnityEngine;

/// <summary>
/// Runs a CustomSprite's fill from where it is to a value over a time (an HP bar sliding down).
/// </summary>
public class TweenCustomSlider : UITweener
{
    public float from = 1.0f;
    public float to = 1.0f;

    private CustomSprite m_Sprite;

    /// <summary>
    /// The sprite's fill now; setting it stops the slide there.
    /// </summary>
    public float value
    {
        get { return m_Sprite != null ? m_Sprite.fillAmount : to; }
        set
        {
            from = to = value;
            if (m_Sprite != null)
            {
                m_Sprite.fillAmount = value;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (m_Sprite != null)
        {
            m_Sprite.fillAmount = Mathf.Lerp(from, to, factor);
        }
    }

    /// <summary>
    /// Slides sprite's fill to fValue (0 to 1) over fDuration; bLeft keeps the bar's left edge
    /// fixed and iWidth is the full bar's width.
    /// </summary>
    public static TweenCustomSlider Begin(CustomSprite sprite, float fDuration, float fValue, bool bLeft, int iWidth)
    {
        if (sprite == null)
        {
            return null;
        }
        sprite.width = iWidth;
        sprite.pivot = bLeft ? UIWidget.Pivot.Left : UIWidget.Pivot.Center;
        TweenCustomSlider tween = Begin<TweenCustomSlider>(sprite.gameObject, fDuration);
        tween.m_Sprite = sprite;
        tween.from = sprite.fillAmount;
        tween.to = Mathf.Clamp01(fValue);
        return Finish(tween, fDuration);
    }
}
