// NGUI stand-in: UIToggle. A click flips it; a change of value runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] bool m_Value;

    public bool value
    {
        get { return m_Value; }
        set
        {
            if (m_Value != value)
            {
                m_Value = value;
                EventDelegate.Execute(onChange);
            }
        }
    }

    void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }
}
