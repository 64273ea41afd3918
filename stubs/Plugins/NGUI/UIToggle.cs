// NGUI stand-in: UIToggle. A click flips it; a change of value runs onChange. Toggles of one group
// (not 0) are one choice: ticking one unticks the others of the group that show.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public int group;
    [SerializeField] bool m_Value;

    public bool value
    {
        get { return m_Value; }
        set
        {
            if (m_Value != value)
            {
                m_Value = value;
                if (value && group != 0)
                {
                    foreach (UIToggle other in FindObjectsOfType<UIToggle>())
                    {
                        if (other != this && other.group == group)
                        {
                            other.value = false;
                        }
                    }
                }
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
