using UnityEngine;

/// <summary>
/// The HP bar of a boss or elite shown at the top of the battle screen: its name and level (a
/// skull for a level-less boss), and its bar sliding to the HP left over sliderDur.
/// </summary>
public class NormalSpecialHP : MonoBehaviour
{
    public UISlider m_hp_slider;
    public UILabel m_name;
    public UILabel m_level;
    public UISprite m_skeleton;
    public float sliderDur = 0.3f;

    /// <summary>
    /// The actor the bar shows now.
    /// </summary>
    protected uint m_uid;
    protected TweenSlider mTweenSlider;

    protected virtual void RefreshHpSlider(uint uid, int lastHP, int curHP, int maxHP, string name, int level)
    {
        float value = maxHP > 0 ? Mathf.Clamp01((float)curHP / maxHP) : 0f;
        m_name.text = name;
        m_level.enabled = level > 0;
        m_skeleton.enabled = level == 0;
        m_level.text = "Lv" + level;
        if (m_uid != uid)
        {
            m_uid = uid;
            m_hp_slider.value = value;
            return;
        }
        mTweenSlider = TweenSlider.Begin(m_hp_slider, sliderDur, value);
    }
}
