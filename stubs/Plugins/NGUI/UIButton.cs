// NGUI stand-in: UIWidgetContainer and UIButton. A click (the OnClick message) on an enabled button runs
// its onClick delegates; disabling it turns its collider off and greys its widget.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButton : UIWidgetContainer
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public Color defaultColor = Color.white;

    public bool isEnabled
    {
        get
        {
            Collider col = GetComponent<Collider>();
            return enabled && (col == null || col.enabled);
        }
        set
        {
            if (isEnabled == value)
            {
                return;
            }
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
            else
            {
                enabled = value;
            }
            UpdateColor(value);
        }
    }

    /// <summary>
    /// The stand-in's colour changes at once, so immediate changes nothing.
    /// </summary>
    public void UpdateColor(bool shouldBeEnabled, bool immediate)
    {
        UpdateColor(shouldBeEnabled);
    }

    public void UpdateColor(bool shouldBeEnabled)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null)
        {
            w.color = shouldBeEnabled ? defaultColor : Color.grey;
        }
    }

    void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}
