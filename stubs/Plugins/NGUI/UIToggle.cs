// NGUI stand-in: UIToggle. A click flips it; a change of value runs onChange; toggles of one group (not
// 0) let only one of them be on.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    static readonly List<UIToggle> ms_Grouped = new List<UIToggle>();

    public int group;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] bool m_Value;

    public bool value
    {
        get { return m_Value; }
        set
        {
            if (m_Value == value)
            {
                return;
            }
            m_Value = value;
            if (value && group != 0)
            {
                ms_Grouped.RemoveAll(t => !t);
                foreach (UIToggle other in ms_Grouped.ToArray())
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

    void Awake()
    {
        ms_Grouped.Add(this);
    }

    void OnDestroy()
    {
        ms_Grouped.Remove(this);
    }

    // A toggle that is on in a group stays on when clicked again.
    void OnClick()
    {
        if (enabled && (group == 0 || !value))
        {
            value = !value;
        }
    }
}
