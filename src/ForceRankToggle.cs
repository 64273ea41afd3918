/*
 * Sends its rank type through callback after a click that leaves its UIToggle on, looking up the
 * toggle on first use if it is unset.
 */
using System;
using UnityEngine;

public class ForceRankToggle : MonoBehaviour 
{
    public ForceRankManager.EType type;

    public UIToggle toggle;

    public Action<ForceRankManager.EType> callback;

    private void OnClick()
    {
        SetToggle();
    }

    public void SetToggle()
    {
        if (toggle == null)
        {
            toggle = GetComponent<UIToggle>();
        }
        if (toggle == null)
        {
            return;
        }
        if (toggle.value && callback != null)
        {
            callback.Invoke(type);
        }
    }
}
