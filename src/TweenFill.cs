/*
 * Animates a sprite's fill amount by blending linearly from `from` to `to` as the tweener's factor
 * advances. Begin starts the tween at the sprite's current fill, and a duration of zero or less
 * samples the end state and disables the component at once.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Fill")]
[RequireComponent(typeof(UIWidget))]
public class TweenFill : UITweener
{
    public float to;

    private UISprite _sprite;
    public float from = 1;

    public UISprite cachedSprite
    {
        get
        {
            // Looks up the UISprite once and reuses it afterwards.
            if (this._sprite == null)
                this._sprite = this.GetComponent<UISprite>();
            return this._sprite;
        }
    }

    public float value
    {
        get
        {
            return cachedSprite.fillAmount;
        }
        set
        {
            cachedSprite.fillAmount = value;
        }
    }

    override protected void OnUpdate(float factor, bool isFinished)
    {
        // Linear blend: from 1, to 0.2 and factor 0.5 gives 0.6.
        value = from * (1.0f - factor) + to * factor;
    }

    static public TweenFill Begin(UISprite sprite, float duration, float endFill)
    {
        // The target is kept within 0..1, so 1.5 becomes 1.
        float clampedFill = Mathf.Clamp(endFill, 0.0f, 1f);
        TweenFill component = UITweener.Begin<TweenFill>(sprite.gameObject, duration);
        component.from = sprite.fillAmount;
        component.to = clampedFill;
        if (duration <= 0.0f)
        {
            component.Sample(1f, true);
            component.enabled = false;
        }
        return component;
    }
}
