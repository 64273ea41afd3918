using UnityEngine;

/// <summary>
/// The wait screen shown while a request is out. An end time makes it go by itself at that time if
/// no answer took it away first.
/// </summary>
public class UILoadingUI : UILogicBase<UILoadingUI>
{
    private float m_endTime = -1f;

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuUILoading; }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    public void SetEndTime(float seconds)
    {
        m_endTime = Time.realtimeSinceStartup + seconds;
    }

    public void ClearEndTime()
    {
        m_endTime = -1f;
    }

    private void Update()
    {
        if (m_endTime >= 0f && Time.realtimeSinceStartup >= m_endTime)
        {
            m_endTime = -1f;
            Hide();
        }
    }
}
