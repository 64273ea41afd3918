// NGUI stand-in: UIProgressBar, UISlider and UIInput. A bar holds its value (0..1, in steps when it has
// them, rounded to its precision when it has one); an input holds its text (cut to its limit). A change of
// value runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public Transform thumb;
    public int numberOfSteps;
    public int precision;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float m_Value = 1f;

    public float value
    {
        get { return m_Value; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (numberOfSteps > 1)
            {
                v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
            }
            if (precision > 0)
            {
                float scale = Mathf.Pow(10f, precision);
                v = Mathf.Round(v * scale) / scale;
            }
            if (v != m_Value)
            {
                m_Value = v;
                EventDelegate.Execute(onChange);
            }
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIInput : MonoBehaviour
{
    public int characterLimit;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string m_Value = string.Empty;

    public string value
    {
        get { return m_Value; }
        set
        {
            string v = value ?? string.Empty;
            if (characterLimit > 0 && v.Length > characterLimit)
            {
                v = v.Substring(0, characterLimit);
            }
            if (v != m_Value)
            {
                m_Value = v;
                EventDelegate.Execute(onChange);
            }
        }
    }
}
